/*
 * Wraps a native set iterator. equals and differs compare it with another iterator's handle, and
 * __ref__ reads the current element as a SetIteratorPair. clone, postIncrement and postIncrementBy
 * return iterators from native calls. Each native call is followed by a SWIGPendingException check
 * that rethrows any error recorded during it. clone and postIncrement wrap a borrowed pointer,
 * while __ref__ and postIncrementBy wrap an owned one.
 */
using System;
using System.Runtime.InteropServices;

public class SetIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SetIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetIterator obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(SetIterator obj) {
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

  ~SetIterator() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // Zeroing the handle after the optional delete turns any repeated Dispose call into a no-op.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_SetIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(SetIterator other) {
    // A null other goes to native code as a zero handle rather than failing on this side.
    bool ret = amplcsharpPINVOKE.SetIterator_equals(swigCPtr, SetIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(SetIterator other) {
    bool ret = amplcsharpPINVOKE.SetIterator_differs(swigCPtr, SetIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIteratorPair __ref__() {
    SetIteratorPair ret = new SetIteratorPair(amplcsharpPINVOKE.SetIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIterator clone(SetIterator other) {
    // Wrapped with ownership false, so disposing the result never calls delete_SetIterator on it.
    SetIterator ret = new SetIterator(amplcsharpPINVOKE.SetIterator_clone(swigCPtr, SetIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIterator postIncrement() {
    SetIterator ret = new SetIterator(amplcsharpPINVOKE.SetIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIterator postIncrementBy(int arg0) {
    // Unlike postIncrement, this result is owned, so Dispose or the finalizer passes it to
    // delete_SetIterator.
    SetIterator ret = new SetIterator(amplcsharpPINVOKE.SetIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
