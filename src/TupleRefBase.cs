/*
 * Wraps a native tuple reference. The public constructor builds an owned one from a TupleBase,
 * size and toString read it, and getIndex returns one element as an owned selvonex.Variant. Every
 * native call is followed by a pending-exception check that rethrows errors raised during it.
 */
using System;
using System.Runtime.InteropServices;

public class TupleRefBase : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TupleRefBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TupleRefBase obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(TupleRefBase obj) {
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

  ~TupleRefBase() {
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
          amplcsharpPINVOKE.delete_TupleRefBase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null t is sent as a zero handle. Any native failure is thrown only after the wrapper has
  /// been built around the returned pointer.
  /// </summary>
  public TupleRefBase(TupleBase t) : this(amplcsharpPINVOKE.new_TupleRefBase(TupleBase.getCPtr(t)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint size() {
    // Returned as uint by the native call, so the size cannot be negative.
    uint ret = amplcsharpPINVOKE.TupleRefBase_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string toString() {
    string ret = amplcsharpPINVOKE.TupleRefBase_toString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.Variant getIndex(int index) {
    // Wrapped with ownership true, so each returned Variant should be disposed by the caller. The
    // index is passed to native code with no range check on this side.
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.TupleRefBase_getIndex(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
