/*
 * Wraps a native runtime error as a .NET ApplicationException, using the same ownership rule as
 * the other wrappers: the flag set at construction decides whether Dispose or the finalizer
 * deletes the native object.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native message is read through what(), which Message returns.
/// </summary>
public class runtime_error : ApplicationException, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal runtime_error(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(runtime_error obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(runtime_error obj) {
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

  ~runtime_error() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The flag is cleared before the delete call, so a repeated call under the lock cannot delete
  /// twice. The pointer is zeroed even when the object was never owned.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_runtime_error(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Nothing is cached. Each read of Message calls what(), which asks the native object for its
  /// text, so the result depends on swigCPtr still being set.
  /// </summary>
  public override string Message {
    get {
      return what();
    }
  }

  public string what() {
    string ret = amplcsharpPINVOKE.runtime_error_what(swigCPtr);
    return ret;
  }

}
