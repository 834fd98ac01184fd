/*
 * Adds objective-specific calls on top of BasicEntityObjective: values as a data frame, the
 * current value and direction, status strings and exit code, and drop or restore. The base
 * receives the pointer converted by Objective_SWIGUpcast. This class keeps the original pointer
 * for its own native calls.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native objective: its value, direction, the result of the last solve, and dropping and restoring it.
/// </summary>
internal class Objective : BasicEntityObjective {
  /// <summary>
  /// The Objective-typed pointer, kept apart from the base's converted one.
  /// </summary>
  private HandleRef swigCPtr;

  internal Objective(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.Objective_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Objective obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If owned, deletes through delete_Objective after clearing swigCMemOwn, then calls
  /// base.Dispose, which therefore runs with ownership already given up. The lock covers both
  /// steps.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_Objective(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// args and count are passed separately, with count unchecked against args.Length. The returned
  /// frame is owned by the caller.
  /// </summary>
  public DataFrameBase getValues(string[] args, int count) {
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.Objective_getValues(swigCPtr, args, count), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double value() {
    double ret = amplcsharpPINVOKE.Objective_value(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// astatus, sstatus, message and result return strings straight from the native side, and
  /// exitcode returns an int.
  /// </summary>
  public string astatus() {
    string ret = amplcsharpPINVOKE.Objective_astatus(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string sstatus() {
    string ret = amplcsharpPINVOKE.Objective_sstatus(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int exitcode() {
    int ret = amplcsharpPINVOKE.Objective_exitcode(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string message() {
    string ret = amplcsharpPINVOKE.Objective_message(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string result() {
    string ret = amplcsharpPINVOKE.Objective_result(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// drop and restore change native state only. Neither returns a value, and errors arrive as the
  /// pending exception.
  /// </summary>
  public void drop() {
    amplcsharpPINVOKE.Objective_drop(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void restore() {
    amplcsharpPINVOKE.Objective_restore(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool minimization() {
    bool ret = amplcsharpPINVOKE.Objective_minimization(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
