/*
 * Holds a native objective iterator through a handle plus an ownership flag, forwarding
 * comparison, dereference, clone and advance calls to amplcsharpPINVOKE. After every native call a
 * pending exception is rethrown before the result is used. The finalizer and Dispose both run one
 * cleanup routine that deletes the native iterator at most once, and only if this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

public class ObjectiveIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ObjectiveIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Passing null yields a zero handle, which lets other be null in equals, differs and clone.
  /// </summary>
  internal static HandleRef getCPtr(ObjectiveIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership moves out: the flag is cleared first so Dispose only forgets the pointer, and the
  /// returned handle is the sole remaining reference.
  /// </summary>
  internal static HandleRef swigRelease(ObjectiveIterator obj) {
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

  ~ObjectiveIterator() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Both the handle check and the flag reset sit under the lock, so repeated or racing calls
  /// delete at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_ObjectiveIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(ObjectiveIterator other) {
    bool ret = amplcsharpPINVOKE.ObjectiveIterator_equals(swigCPtr, ObjectiveIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(ObjectiveIterator other) {
    bool ret = amplcsharpPINVOKE.ObjectiveIterator_differs(swigCPtr, ObjectiveIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ObjectiveIteratorPair __ref__() {
    // The dereferenced pair is owned by its new wrapper.
    ObjectiveIteratorPair ret = new ObjectiveIteratorPair(amplcsharpPINVOKE.ObjectiveIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ObjectiveIterator clone(ObjectiveIterator other) {
    // Not owned, so the native iterator outlives the returned wrapper.
    ObjectiveIterator ret = new ObjectiveIterator(amplcsharpPINVOKE.ObjectiveIterator_clone(swigCPtr, ObjectiveIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ObjectiveIterator postIncrement() {
    ObjectiveIterator ret = new ObjectiveIterator(amplcsharpPINVOKE.ObjectiveIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ObjectiveIterator postIncrementBy(int arg0) {
    // Owned, unlike the postIncrement result.
    ObjectiveIterator ret = new ObjectiveIterator(amplcsharpPINVOKE.ObjectiveIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
