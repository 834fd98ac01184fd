/*
 * Wraps a native environment iterator in a managed object that holds its pointer and a flag saying
 * whether this wrapper owns it. Each method calls into amplcsharpPINVOKE and rethrows any pending
 * native exception before returning. Iterators and pairs that come back are wrapped with an
 * ownership choice, which decides whether disposing them deletes the native object.
 */
using System;
using System.Runtime.InteropServices;

public class EnvironmentIteratorTemplate : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal EnvironmentIteratorTemplate(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native side receives a null pointer instead of
  /// managed code throwing.
  /// </summary>
  internal static HandleRef getCPtr(EnvironmentIteratorTemplate obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to the caller by clearing the flag before Dispose, so the native object
  /// survives while this wrapper's handle is zeroed; it throws if the wrapper never owned the
  /// object.
  /// </summary>
  internal static HandleRef swigRelease(EnvironmentIteratorTemplate obj) {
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

  ~EnvironmentIteratorTemplate() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock keeps a concurrent Dispose and finalizer from both deleting. Clearing the flag and
  /// zeroing the handle make any later call a no-op.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EnvironmentIteratorTemplate(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(EnvironmentIteratorTemplate other) {
    bool ret = amplcsharpPINVOKE.EnvironmentIteratorTemplate_equals(swigCPtr, EnvironmentIteratorTemplate.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(EnvironmentIteratorTemplate other) {
    bool ret = amplcsharpPINVOKE.EnvironmentIteratorTemplate_differs(swigCPtr, EnvironmentIteratorTemplate.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EnvironmentIteratorPair __ref__() {
    // The pair is wrapped as owned, so disposing it deletes the native pair.
    EnvironmentIteratorPair ret = new EnvironmentIteratorPair(amplcsharpPINVOKE.EnvironmentIteratorTemplate___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EnvironmentIteratorTemplate Clone(EnvironmentIteratorTemplate other) {
    // The result is wrapped as not owned, so disposing it leaves the native iterator alive.
    EnvironmentIteratorTemplate ret = new EnvironmentIteratorTemplate(amplcsharpPINVOKE.EnvironmentIteratorTemplate_Clone(swigCPtr, EnvironmentIteratorTemplate.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EnvironmentIteratorTemplate postIncrement() {
    EnvironmentIteratorTemplate ret = new EnvironmentIteratorTemplate(amplcsharpPINVOKE.EnvironmentIteratorTemplate_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EnvironmentIteratorTemplate postIncrementBy(int arg0) {
    // Unlike postIncrement, this result is owned and is deleted when disposed.
    EnvironmentIteratorTemplate ret = new EnvironmentIteratorTemplate(amplcsharpPINVOKE.EnvironmentIteratorTemplate_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
