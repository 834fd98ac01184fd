using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SELVONEX {
/// <summary>
/// ConstraintIteratorWrapper
/// </summary>
/// <remarks>
/// <p>Wrapper around a ConstraintIterator instance</p>
/// </remarks>
public class ConstraintIteratorWrapper : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal ConstraintIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    // Every wrapper in this namespace follows the same rule: true means Dispose or the finalizer
    // deletes the native object, and false means the wrapper only forgets the pointer.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConstraintIteratorWrapper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ConstraintIteratorWrapper obj) {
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

 ~ConstraintIteratorWrapper() {
    Dispose(false);
  }

  /// <summary>
  /// public void Dispose
  /// <p>Must call Dispose() after this object is no longer needed to avoid memory leaks</p>
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// protected virtual void Dispose
  /// <p>Releases a ConstraintIteratorWrapper  object</p>
  /// </summary>
  /// <param name="disposing">
  /// <p>true means managed memory is released</p>
  /// <p>false leaks managed (but clears swigCMemOwn)</p>
  /// </param>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Only this call frees the wrapped native object. The iterator it wraps has no separate
          // handle here.
          amplcsharpPINVOKE.delete_ConstraintIteratorWrapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}
}
