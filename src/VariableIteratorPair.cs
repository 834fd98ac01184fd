/*
 * Wraps a native pair that holds a TupleBase and a selvonex.VariableInstance, letting managed code
 * build or copy a pair and read or replace either member. Both public constructors create a new
 * native pair and pass true for ownership, so the finalizer or Dispose later releases it. The
 * property getters return views created without ownership that read through to the pair's members,
 * and the setters pass only the handle of the new member.
 */
using System;
using System.Runtime.InteropServices;

public class VariableIteratorPair : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VariableIteratorPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VariableIteratorPair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The handle is read before Dispose zeroes it, and the flag is cleared first so Dispose only
  /// forgets the pointer without deleting the pair.
  /// </summary>
  internal static HandleRef swigRelease(VariableIteratorPair obj) {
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
  /// The finalizer passes false, and Dispose() suppresses finalization afterwards so a disposed
  /// pair is not finalized a second time.
  /// </summary>
  ~VariableIteratorPair() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_VariableIteratorPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public VariableIteratorPair(TupleBase first, selvonex.VariableInstance second) : this(amplcsharpPINVOKE.new_VariableIteratorPair__SWIG_0(TupleBase.getCPtr(first), selvonex.VariableInstance.getCPtr(second)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy is made on the native side, so the result is a separate owned pair rather than a
  /// second view of other.
  /// </summary>
  public VariableIteratorPair(VariableIteratorPair other) : this(amplcsharpPINVOKE.new_VariableIteratorPair__SWIG_1(VariableIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase first {
    set {
      amplcsharpPINVOKE.VariableIteratorPair_first_set(swigCPtr, TupleBase.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    // The TupleBase is built with ownership false, so disposing it leaves the pair's member
    // untouched. A zero pointer from native code gives null.
    get {
      IntPtr cPtr = amplcsharpPINVOKE.VariableIteratorPair_first_get(swigCPtr);
      TupleBase ret = (cPtr == IntPtr.Zero) ? null : new TupleBase(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public selvonex.VariableInstance second {
    // Only the handle of value is sent, and a null value goes out as a zero handle through
    // getCPtr.
    set {
      amplcsharpPINVOKE.VariableIteratorPair_second_set(swigCPtr, selvonex.VariableInstance.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.VariableIteratorPair_second_get(swigCPtr);
      selvonex.VariableInstance ret = (cPtr == IntPtr.Zero) ? null : new selvonex.VariableInstance(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
