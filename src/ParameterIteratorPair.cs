/*
 * Holds a native pair of a TupleBase and a Variant, with get and set for each half. Public
 * constructors create and own the native pair. swigRelease hands that ownership to a caller as a
 * raw handle. The getters wrap what the native side returns without ownership and give null for a
 * zero pointer.
 */
using System;
using System.Runtime.InteropServices;

public class ParameterIteratorPair : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether disposal deletes the native pair. swigRelease clears it to give ownership away.
  /// </summary>
  protected bool swigCMemOwn;
  internal ParameterIteratorPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ParameterIteratorPair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if the pair is not owned. Otherwise it clears ownership first, so the following Dispose
  /// only detaches, and returns the handle saved before it was zeroed.
  /// </summary>
  internal static HandleRef swigRelease(ParameterIteratorPair obj) {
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

  ~ParameterIteratorPair() {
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
          amplcsharpPINVOKE.delete_ParameterIteratorPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public ParameterIteratorPair() : this(amplcsharpPINVOKE.new_ParameterIteratorPair__SWIG_0(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// first and second pass by handle, so a null argument becomes a zero handle.
  /// </summary>
  public ParameterIteratorPair(TupleBase first, selvonex.Variant second) : this(amplcsharpPINVOKE.new_ParameterIteratorPair__SWIG_1(TupleBase.getCPtr(first), selvonex.Variant.getCPtr(second)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public ParameterIteratorPair(ParameterIteratorPair other) : this(amplcsharpPINVOKE.new_ParameterIteratorPair__SWIG_2(ParameterIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase first {
    set {
      amplcsharpPINVOKE.ParameterIteratorPair_first_set(swigCPtr, TupleBase.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // A zero pointer yields null. Otherwise the TupleBase is not owned, so disposing it frees
      // nothing.
      IntPtr cPtr = amplcsharpPINVOKE.ParameterIteratorPair_first_get(swigCPtr);
      TupleBase ret = (cPtr == IntPtr.Zero) ? null : new TupleBase(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public selvonex.Variant second {
    set {
      // Setting null passes a zero handle to the native setter.
      amplcsharpPINVOKE.ParameterIteratorPair_second_set(swigCPtr, selvonex.Variant.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Same as first: null for a zero pointer, otherwise a Variant wrapper without ownership.
      IntPtr cPtr = amplcsharpPINVOKE.ParameterIteratorPair_second_get(swigCPtr);
      selvonex.Variant ret = (cPtr == IntPtr.Zero) ? null : new selvonex.Variant(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
