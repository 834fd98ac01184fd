/*
 * Wraps a native objective instance. It adds reads of status strings, message, result, value, exit
 * code and direction, plus Drop and Restore commands, each a native call followed by a
 * pending-exception check. It keeps its own handle to the derived native object, while the base
 * holds the upcast one, and disposal releases both in order.
 */
using System;
using System.Runtime.InteropServices;

namespace selvonex {

public class ObjectiveInstance : Instance {
  /// <summary>
  /// Derived-type handle. It hides the base field, which holds the pointer returned by the upcast
  /// call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer and the same ownership flag, so both levels refer to one
  /// native object through different types.
  /// </summary>
  internal ObjectiveInstance(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.selvonex_ObjectiveInstance_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ObjectiveInstance obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Returns the derived handle, not the base one. Ownership is dropped before Dispose, so neither
  /// level deletes the native object.
  /// </summary>
  internal static HandleRef swigRelease(ObjectiveInstance obj) {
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
  /// While it owns the object, this deletes it through the derived delete and clears the shared
  /// flag first. The chained base Dispose then only zeroes its own handle instead of deleting
  /// again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_selvonex_ObjectiveInstance(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public string Astatus {
    get {
      return astatus();
    } 
  }

  public string Sstatus {
    get {
      return sstatus();
    } 
  }

  public string Message {
    get {
      return message();
    } 
  }

  public string Result {
    get {
      return result();
    } 
  }

  private string astatus() {
    string ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_astatus(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string sstatus() {
    string ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_sstatus(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string message() {
    string ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_message(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string result() {
    string ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_result(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Drop and Restore return nothing, and any native failure surfaces as the rethrown pending
  /// exception.
  /// </summary>
  public void Drop() {
    amplcsharpPINVOKE.selvonex_ObjectiveInstance_Drop(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Restore() {
    amplcsharpPINVOKE.selvonex_ObjectiveInstance_Restore(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Value, ExitCode and IsMinimization are read from the native object on every access.
  /// </summary>
  public double Value {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_Value_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int ExitCode {
    get {
      int ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_ExitCode_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool IsMinimization {
    get {
      bool ret = amplcsharpPINVOKE.selvonex_ObjectiveInstance_IsMinimization_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
