/*
 * Wraps a native tuple that can be built empty, from one number, from one string, or through two
 * Factory overloads. It offers its length, a text form, element access as selvonex.Variant and
 * equality against another tuple. Constructors and factories return owning wrappers, so their
 * native tuples are deleted on Dispose or finalization. Every native call is followed by a check
 * that turns a pending native exception into a managed throw.
 */
using System;
using System.Runtime.InteropServices;

public class TupleBase : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TupleBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TupleBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(TupleBase obj) {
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

  ~TupleBase() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance lets the finalizer and an explicit Dispose run without both deleting
    // the tuple; once the handle is zero, further calls do nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_TupleBase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TupleBase() : this(amplcsharpPINVOKE.new_TupleBase__SWIG_0(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase(double d) : this(amplcsharpPINVOKE.new_TupleBase__SWIG_1(d), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase(string s) : this(amplcsharpPINVOKE.new_TupleBase__SWIG_2(s), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.TupleBase_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string toString() {
    string ret = amplcsharpPINVOKE.TupleBase_toString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.Variant getIndex(int index) {
    // The Variant is wrapped as owning, so disposing it deletes the native value it points to.
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.TupleBase_getIndex(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool equals(TupleBase other) {
    // A null other is passed as a zero handle through getCPtr.
    bool ret = amplcsharpPINVOKE.TupleBase_equals(swigCPtr, TupleBase.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes args and count to the native factory; the result owns its native tuple.
  /// </summary>
  public static TupleBase Factory(VariantArray args, uint count) {
    TupleBase ret = new TupleBase(amplcsharpPINVOKE.TupleBase_Factory__SWIG_0(VariantArray.getCPtr(args), count), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TupleBase Factory(TupleBase t) {
    // Builds an owning tuple from t's native handle; a null t passes a zero handle.
    TupleBase ret = new TupleBase(amplcsharpPINVOKE.TupleBase_Factory__SWIG_1(TupleBase.getCPtr(t)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
