/*
 * Wraps a native array of tuples created with a given element count. Elements are read with
 * getitem as owning TupleBase wrappers and written with setitem. cast and frompointer convert
 * between an array and a TupleBase pointer, and both yield wrappers that do not own memory. Each
 * native call is followed by a check that rethrows any exception the native side recorded.
 */
using System;
using System.Runtime.InteropServices;

public class TupleArray : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TupleArray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TupleArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(TupleArray obj) {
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

  ~TupleArray() {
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
          amplcsharpPINVOKE.delete_TupleArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TupleArray(int nelements) : this(amplcsharpPINVOKE.new_TupleArray(nelements), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase getitem(int index) {
    // The result is marked as owning, so disposing or finalizing it deletes the native TupleBase
    // returned for this index.
    TupleBase ret = new TupleBase(amplcsharpPINVOKE.TupleArray_getitem(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setitem(int index, TupleBase value) {
    // A null value is sent as a zero handle through getCPtr.
    amplcsharpPINVOKE.TupleArray_setitem(swigCPtr, index, TupleBase.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase cast() {
    IntPtr cPtr = amplcsharpPINVOKE.TupleArray_cast(swigCPtr);
    TupleBase ret = (cPtr == IntPtr.Zero) ? null : new TupleBase(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static method: it wraps the pointer behind t as a TupleArray without taking ownership, so
  /// disposing the result never deletes t's memory; a zero pointer returns null.
  /// </summary>
  public static TupleArray frompointer(TupleBase t) {
    IntPtr cPtr = amplcsharpPINVOKE.TupleArray_frompointer(TupleBase.getCPtr(t));
    TupleArray ret = (cPtr == IntPtr.Zero) ? null : new TupleArray(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
