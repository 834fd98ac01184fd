/*
 * Wraps a native unsupported-operation exception derived from runtime_error. It is created from a
 * cause string and disposed in two layers: its own handle first, then the base class's upcast
 * handle.
 */
using System;
using System.Runtime.InteropServices;

public class UnsupportedOperationException : runtime_error {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base stores the pointer converted by UnsupportedOperationException_SWIGUpcast, while this
  /// class keeps the original pointer for its delete call.
  /// </summary>
  internal UnsupportedOperationException(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.UnsupportedOperationException_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UnsupportedOperationException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws ApplicationException when the inherited ownership flag is false; otherwise it clears
  /// the flag, disposes, and hands the original handle to the caller.
  /// </summary>
  internal static HandleRef swigRelease(UnsupportedOperationException obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_UnsupportedOperationException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public UnsupportedOperationException(System.String cause) : this(amplcsharpPINVOKE.new_UnsupportedOperationException(cause), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
