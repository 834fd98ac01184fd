/*
 * Wraps a native syntax-error exception that derives from SELVONEXException, keeping its own
 * handle alongside the upcast handle held by the base class.
 */
using System;
using System.Runtime.InteropServices;

public class SyntaxErrorException : SELVONEXException {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted by SyntaxErrorException_SWIGUpcast, while this
  /// class keeps the unconverted pointer for its own native calls.
  /// </summary>
  internal SyntaxErrorException(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.SyntaxErrorException_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SyntaxErrorException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SyntaxErrorException obj) {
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
  /// Deletes through the derived delete call, then zeroes its own handle. The inherited ownership
  /// flag is already false when base.Dispose runs, and base disposal happens even if this handle
  /// was already zero.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_SyntaxErrorException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public SyntaxErrorException(System.String filename, int row, int offset, System.String message) : this(amplcsharpPINVOKE.new_SyntaxErrorException(filename, row, offset, message), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
