using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SELVONEX {
/// <summary>
/// EnvironmentIterator
/// </summary>
/// <remarks>
/// <p>A ConstIterator for Environments</p>
/// </remarks>
public class EnvironmentIterator : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal EnvironmentIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EnvironmentIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(EnvironmentIterator obj) {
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

 ~EnvironmentIterator() {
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
  /// <p>Releases a EnvironmentIterator object</p>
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
          amplcsharpPINVOKE.delete_EnvironmentIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// EnvironmentIterator : instance of EnvironmentIterator
  /// <p>Instantiates a EnvironmentIterator instance</p>
  /// </summary>
  public EnvironmentIterator() : this(amplcsharpPINVOKE.new_EnvironmentIterator(), true) {
    // This check runs after this(...) has stored the owned pointer. If it throws, the partly built
    // object still has its finalizer, which frees the native iterator.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
