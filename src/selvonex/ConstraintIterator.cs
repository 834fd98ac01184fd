using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SELVONEX {
/// <summary>
/// ConstraintIterator
/// </summary>
/// <remarks>
/// <p>A random access iterator to the constraint pair</p>
/// </remarks>
public class ConstraintIterator : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal ConstraintIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConstraintIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ConstraintIterator obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

 /// <summary>
 /// Runs only when Dispose was never called. The native object is still freed on this path, because
 /// Dispose(bool) does the same work for either value of disposing.
 /// </summary>
 ~ConstraintIterator() {
    Dispose(false);
  }

  /// <summary>
  /// public void Dispose
  /// <p>Must call Dispose() after this object is no longer needed to avoid memory leaks</p>
  /// </summary>
  public void Dispose() {
    Dispose(true);
    // Explicit disposal has already freed the native object, so the finalizer is removed from the
    // queue.
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// protected virtual void Dispose
  /// <p>Releases a constraint iterator</p>
  /// </summary>
  /// <param name="disposing">
  /// <p>true means managed memory is released</p>
  /// <p>false leaks managed (but clears swigCMemOwn)</p>
  /// </param>
  protected virtual void Dispose(bool disposing) {
    // The same lock, zero-check and flag-first delete as in BasicEntityTable keep a second
    // Dispose, or a finalizer racing with Dispose, from deleting twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_ConstraintIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// bool equals : bool
  /// <p>Compares two iterators</p>
  /// </summary>
  /// <param name="other">instance of ConstraintIterator to compare with</param>
  /// <returns>true if both iterators are at the same position of the same table</returns>
  public bool equals(ConstraintIterator other) {
    // A null other is passed as a zero pointer, so the comparison happens on the native side.
    bool ret = amplcsharpPINVOKE.ConstraintIterator_equals(swigCPtr, ConstraintIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// bool differs : bool
  /// <p>Check whether two iterators differ in pointer or position</p>
  /// </summary>
  /// <param name="other">the ConstraintIterator to compare with</param>
  /// <returns>true if both iterators point to different containers or are at different positions within the same container</returns>
  public bool differs(ConstraintIterator other) {
    bool ret = amplcsharpPINVOKE.ConstraintIterator_differs(swigCPtr, ConstraintIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIteratorPair __ref__
  /// <p>Dereferences the supplied ConstraintIterator instance</p>
  /// </summary>
  /// <returns>the ConstraintIteratorPair corresponding to the supplied ConstraintIterator instance</returns>
  public ConstraintIteratorPair __ref__() {
    // The pair is wrapped as owned, so each dereference yields a new object that the caller must
    // Dispose.
    ConstraintIteratorPair ret = new ConstraintIteratorPair(amplcsharpPINVOKE.ConstraintIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIterator clone : ConstraintIterator
  /// <p>clone ': given another ConstraintIterator instance, make this one a copy of the other'</p>
  /// </summary>
  /// <param name="other">is the instance to copy from</param>
  /// <returns></returns>
  public ConstraintIterator clone(ConstraintIterator other) {
    // The result is wrapped as not owned. Disposing it never deletes the native iterator, and
    // freeing that memory stays with the native side.
    ConstraintIterator ret = new ConstraintIterator(amplcsharpPINVOKE.ConstraintIterator_clone(swigCPtr, ConstraintIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIterator postIncrement : ConstraintIterator
  /// <p>Post-increment operator</p>
  /// </summary>
  /// <returns>the ConstraintIterator corresponding to the result of incrementing by one the current instance</returns>
  public ConstraintIterator postIncrement() {
    // Not owned, like clone. This differs from postIncrementBy, whose result is owned and must be
    // disposed.
    ConstraintIterator ret = new ConstraintIterator(amplcsharpPINVOKE.ConstraintIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIterator postIncrementBy(int) : ConstraintIterator
  /// <p>Advance the supplied ConstraintIterator by a number of positions</p>
  /// </summary>
  /// <param name="arg0">is a C-style integer</param>
  /// <returns>the ConstraintIterator corresponding to the result of incrementing by arg0 the current one</returns>
  public ConstraintIterator postIncrementBy(int arg0) {
    // The result is owned, so the caller must Dispose it, unlike the result of postIncrement.
    ConstraintIterator ret = new ConstraintIterator(amplcsharpPINVOKE.ConstraintIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
