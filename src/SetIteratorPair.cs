/*
 * Wraps a native pair of a TupleBase and a selvonex.SetInstance behind a managed handle, and reads
 * and writes each half through amplcsharpPINVOKE calls. A wrapper either owns its native object,
 * so Dispose or the finalizer deletes it, or only views it, so disposal just zeroes the handle.
 * After every native call in the constructors and property accessors, an exception recorded on the
 * native side is rethrown in managed code.
 */
using System;
using System.Runtime.InteropServices;

public class SetIteratorPair : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposal must delete the native object; swigRelease and Dispose clear it first, so
  /// deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal SetIteratorPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetIteratorPair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller. The flag is cleared before Dispose so the object is not
  /// deleted, Dispose zeroes this wrapper's handle, and the original handle is returned. A null
  /// argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(SetIteratorPair obj) {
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

  ~SetIteratorPair() {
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
          amplcsharpPINVOKE.delete_SetIteratorPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public SetIteratorPair(TupleBase first, selvonex.SetInstance second) : this(amplcsharpPINVOKE.new_SetIteratorPair__SWIG_0(TupleBase.getCPtr(first), selvonex.SetInstance.getCPtr(second)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public SetIteratorPair(SetIteratorPair other) : this(amplcsharpPINVOKE.new_SetIteratorPair__SWIG_1(SetIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase first {
    set {
      amplcsharpPINVOKE.SetIteratorPair_first_set(swigCPtr, TupleBase.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.SetIteratorPair_first_get(swigCPtr);
      // The returned TupleBase is marked as not owning, so disposing it never deletes the native
      // first member; a zero pointer gives null.
      TupleBase ret = (cPtr == IntPtr.Zero) ? null : new TupleBase(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public selvonex.SetInstance second {
    set {
      amplcsharpPINVOKE.SetIteratorPair_second_set(swigCPtr, selvonex.SetInstance.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.SetIteratorPair_second_get(swigCPtr);
      selvonex.SetInstance ret = (cPtr == IntPtr.Zero) ? null : new selvonex.SetInstance(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
