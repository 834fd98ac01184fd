/*
 * Wraps a native iterator pointer in a disposable .NET object. The ownership flag decides whether
 * disposal passes the pointer to amplcsharpPINVOKE.delete_ParameterIteratorWrapper. Dispose then
 * zeroes the handle, so later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

public class ParameterIteratorWrapper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// When cMemoryOwn is true, Dispose or the finalizer passes the pointer to the delete call. When
  /// it is false, the pointer is only borrowed and is never deleted from here.
  /// </summary>
  internal ParameterIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ParameterIteratorWrapper obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Passes ownership to the caller. The flag is cleared before Dispose, so no delete runs, and the
  /// copied handle is returned while the field is zeroed. A wrapper that does not own its pointer
  /// throws ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(ParameterIteratorWrapper obj) {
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

  ~ParameterIteratorWrapper() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_ParameterIteratorWrapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}
