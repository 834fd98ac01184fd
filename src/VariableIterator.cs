/*
 * Wraps a native variable iterator. equals and differs compare it with another iterator's handle,
 * and __ref__ returns the current element as an owned VariableIteratorPair. clone, postIncrement
 * and postIncrementBy produce further iterators: the first two borrow their pointer and the last
 * owns it. Each native call is followed by a SWIGPendingException check so errors raised natively
 * surface as .NET exceptions.
 */
using System;
using System.Runtime.InteropServices;

public class VariableIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VariableIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VariableIterator obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Hands the pointer to the caller: ownership is cleared before Dispose so no delete runs, and
  /// the copied handle is returned. A wrapper that does not own its pointer throws
  /// ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(VariableIterator obj) {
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

  ~VariableIterator() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The lock and the zeroed handle together keep delete_VariableIterator from running twice
      // when Dispose and the finalizer, or two callers, race.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_VariableIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(VariableIterator other) {
    // A null other is passed as a zero handle, so the comparison is decided natively.
    bool ret = amplcsharpPINVOKE.VariableIterator_equals(swigCPtr, VariableIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(VariableIterator other) {
    bool ret = amplcsharpPINVOKE.VariableIterator_differs(swigCPtr, VariableIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIteratorPair __ref__() {
    // Each call returns a new owned pair, which the caller should dispose.
    VariableIteratorPair ret = new VariableIteratorPair(amplcsharpPINVOKE.VariableIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIterator clone(VariableIterator other) {
    // Ownership false: disposing the returned iterator leaves its native object in place.
    VariableIterator ret = new VariableIterator(amplcsharpPINVOKE.VariableIterator_clone(swigCPtr, VariableIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIterator postIncrement() {
    VariableIterator ret = new VariableIterator(amplcsharpPINVOKE.VariableIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIterator postIncrementBy(int arg0) {
    // Ownership true: the returned iterator is deleted through delete_VariableIterator when
    // disposed or finalized, unlike the result of postIncrement.
    VariableIterator ret = new VariableIterator(amplcsharpPINVOKE.VariableIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
