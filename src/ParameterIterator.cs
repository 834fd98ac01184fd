/*
 * Wraps a native iterator handle for managed code, forwarding comparison, dereference, copying and
 * stepping to amplcsharpPINVOKE calls. Each call passes the held HandleRef, then rethrows any
 * exception the native side left pending before returning its result. The swigCMemOwn flag decides
 * whether disposal deletes the native object, and swigRelease hands the pointer to a new owner by
 * clearing that flag before disposing.
 */
using System;
using System.Runtime.InteropServices;

public class ParameterIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ParameterIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ParameterIterator obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of the
    // wrapper throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ParameterIterator obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // Clearing ownership first stops the following Dispose from deleting the native object, so
      // the returned pointer stays usable by whoever takes it.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  ~ParameterIterator() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock and the zero-handle check mean repeated or concurrent disposal, including from the
    // finalizer, deletes the native object at most once.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_ParameterIterator(swigCPtr);
        }
        // Zeroing the handle marks the wrapper disposed even when it never owned the memory.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(ParameterIterator other) {
    bool ret = amplcsharpPINVOKE.ParameterIterator_equals(swigCPtr, ParameterIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(ParameterIterator other) {
    bool ret = amplcsharpPINVOKE.ParameterIterator_differs(swigCPtr, ParameterIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ParameterIteratorPair __ref__() {
    // The pair is wrapped as owner, so disposing it deletes the native result.
    ParameterIteratorPair ret = new ParameterIteratorPair(amplcsharpPINVOKE.ParameterIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ParameterIterator clone(ParameterIterator other) {
    // Wrapped with ownership false, so disposing this result never deletes the native object.
    ParameterIterator ret = new ParameterIterator(amplcsharpPINVOKE.ParameterIterator_clone(swigCPtr, ParameterIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ParameterIterator postIncrement() {
    ParameterIterator ret = new ParameterIterator(amplcsharpPINVOKE.ParameterIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ParameterIterator postIncrementBy(int arg0) {
    // Unlike postIncrement, this result is wrapped as owner, so disposing it deletes the native
    // object.
    ParameterIterator ret = new ParameterIterator(amplcsharpPINVOKE.ParameterIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
