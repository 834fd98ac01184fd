/*
 * Exception type built on runtime_error that keeps two views of one native object: the base
 * receives the pointer converted by PresolveException_SWIGUpcast, and this class keeps the
 * original. Dispose runs delete_PresolveException first, then base.Dispose. The public constructor
 * creates the native object from a message and owns it.
 */
using System;
using System.Runtime.InteropServices;

public class PresolveException : runtime_error {
  private HandleRef swigCPtr;

  internal PresolveException(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.PresolveException_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static new HandleRef getCPtr(PresolveException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static new HandleRef swigRelease(PresolveException obj) {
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
        // swigCMemOwn belongs to the base, so clearing it here before the delete means it is
        // already false when base.Dispose runs below.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_PresolveException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The pending check runs after the wrapper is built around the returned pointer, so a native
  /// failure surfaces as a throw from this constructor.
  /// </summary>
  public PresolveException(string msg) : this(amplcsharpPINVOKE.new_PresolveException(msg), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
