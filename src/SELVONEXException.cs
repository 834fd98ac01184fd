/*
 * Managed exception backed by a native error object, so its message, source name, line number and
 * offset are read from native code through the stored handle on each access. Each public
 * constructor creates a new native object and takes ownership of it. Dispose deletes that object
 * once and zeroes the handle. Message overrides the standard Exception property, so ordinary catch
 * blocks and logging show the native text.
 */
using System;
using System.Runtime.InteropServices;

public class SELVONEXException : runtime_error {
  private HandleRef swigCPtr;

  /// <summary>
  /// The runtime_error base gets the upcast pointer, and swigCPtr keeps the derived one for the
  /// calls specific to this class.
  /// </summary>
  internal SELVONEXException(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.SELVONEXException_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELVONEXException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears ownership before Dispose, so the returned pointer stays valid and the caller must
  /// delete it.
  /// </summary>
  internal static HandleRef swigRelease(SELVONEXException obj) {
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
    // The lock keeps concurrent Dispose calls from deleting the native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_SELVONEXException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Reads the native message on each access instead of caching it.
  /// </summary>
  public override string Message {
    get {
      return getMessage();
    }
  }

  public string SourceName {
    get {
      return getSourceName();
    }
  }

  /// <summary>
  /// Builds a new native object from e; a null e reaches the native side as a zero handle.
  /// </summary>
  public SELVONEXException(SELVONEXException e) : this(amplcsharpPINVOKE.new_SELVONEXException__SWIG_0(SELVONEXException.getCPtr(e)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELVONEXException(string cause) : this(amplcsharpPINVOKE.new_SELVONEXException__SWIG_1(cause), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELVONEXException() : this(amplcsharpPINVOKE.new_SELVONEXException__SWIG_2(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native side receives the file name, row, offset and message.
  /// </summary>
  public SELVONEXException(string filename, int row, int offset, string message) : this(amplcsharpPINVOKE.new_SELVONEXException__SWIG_3(filename, row, offset, message), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  private string getSourceName() {
    string ret = amplcsharpPINVOKE.SELVONEXException_getSourceName(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string getMessage() {
    string ret = amplcsharpPINVOKE.SELVONEXException_getMessage(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes the native object directly; the managed side keeps no copy.
  /// </summary>
  public void setSourceName(string sourceName) {
    amplcsharpPINVOKE.SELVONEXException_setSourceName(swigCPtr, sourceName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public int Offset {
    get {
      int ret = amplcsharpPINVOKE.SELVONEXException_Offset_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int LineNumber {
    get {
      int ret = amplcsharpPINVOKE.SELVONEXException_LineNumber_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
