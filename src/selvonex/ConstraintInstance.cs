/*
 * Gives managed code a view of one native constraint instance in the selvonex namespace: Drop and
 * Restore, a settable Dual, and read-only status and numeric properties, each forwarding to its
 * own amplcsharpPINVOKE entry point. The three string properties go through private methods that
 * make the native call and run the error check. The Instance base receives the upcast pointer and
 * the ownership flag, while this class keeps its own pointer for its calls and deletes the native
 * object in Dispose only while that flag is set.
 */
using System;
using System.Runtime.InteropServices;

namespace selvonex {

public class ConstraintInstance : Instance {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by selvonex_ConstraintInstance_SWIGUpcast, and this class
  /// keeps the original for its own native calls.
  /// </summary>
  internal ConstraintInstance(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.selvonex_ConstraintInstance_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, so passing a missing constraint to native code sends a null
  /// pointer rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(ConstraintInstance obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The same hand-off as the other wrappers: the flag is checked, then cleared so Dispose only
  /// zeroes the handle, and the handle read beforehand goes back to the caller.
  /// </summary>
  internal static HandleRef swigRelease(ConstraintInstance obj) {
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
  /// Deletes through the constraint-specific entry point, then chains to Instance under the same
  /// lock. This works because a C# lock can be re-entered by the thread that holds it. Clearing the
  /// flag before deletion means a second Dispose neither deletes again nor finds a live handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_selvonex_ConstraintInstance(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// These three public properties wrap the private status methods, so callers get property syntax
  /// while the native call and the exception check stay in one place.
  /// </summary>
  public string Status
  {
    get
    {
      return status();
    }
  }

  public string Astatus
  {
    get
    {
      return astatus();
    }
  }

  public string Sstatus
  {
    get
    {
      return sstatus();
    }
  }

  /// <summary>
  /// Drop and Restore change the native constraint in place. This wrapper keeps no record of which
  /// one was called last.
  /// </summary>
  public void Drop() {
    amplcsharpPINVOKE.selvonex_ConstraintInstance_Drop(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Restore() {
    amplcsharpPINVOKE.selvonex_ConstraintInstance_Restore(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like sstatus and status below, this returns the string as marshalled from native code, with no
  /// managed post-processing.
  /// </summary>
  private string astatus() {
    string ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_astatus(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string sstatus() {
    string ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_sstatus(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string status() {
    string ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_status(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Dual is the only property here with a setter. The value is passed straight through, and any
  /// native error is thrown right after the call.
  /// </summary>
  public double Dual {
    set {
      amplcsharpPINVOKE.selvonex_ConstraintInstance_Dual_set(swigCPtr, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Dual_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Like every getter below it, this reads a fresh value from native code on each access instead
  /// of caching it.
  /// </summary>
  public double Body {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Body_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Defvar returns an int as received from native code, unlike the double-valued properties around
  /// it.
  /// </summary>
  public int Defvar {
    get {
      int ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Defvar_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Dinit {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Dinit_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Dinit0 {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Dinit0_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Lb {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Lb_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Ub {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Ub_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Lbs {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Lbs_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Ubs {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Ubs_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Ldual {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Ldual_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Udual {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Udual_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Lslack {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Lslack_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Uslack {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Uslack_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Slack {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Slack_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double Val {
    get {
      double ret = amplcsharpPINVOKE.selvonex_ConstraintInstance_Val_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
