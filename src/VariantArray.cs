/*
 * Exposes a native array of selvonex.Variant elements to managed code. The array is either
 * allocated here with a given element count and owned by the wrapper, or wrapped around an
 * existing Variant pointer by frompointer without ownership. Elements are read and written by
 * index through native calls, and cast returns a non-owning Variant obtained from the array's
 * handle.
 */
using System;
using System.Runtime.InteropServices;

public class VariantArray : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VariantArray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VariantArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(VariantArray obj) {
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

  ~VariantArray() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_VariantArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// nelements goes to native code unchecked on the managed side. The new array is owned, so
  /// Dispose or the finalizer deletes it.
  /// </summary>
  public VariantArray(int nelements) : this(amplcsharpPINVOKE.new_VariantArray(nelements), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call returns a new Variant created with ownership true, so the caller must dispose it.
  /// index reaches native code with no managed bounds check.
  /// </summary>
  public selvonex.Variant getitem(int index) {
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.VariantArray_getitem(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setitem(int index, selvonex.Variant value) {
    amplcsharpPINVOKE.VariantArray_setitem(swigCPtr, index, selvonex.Variant.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public selvonex.Variant cast() {
    IntPtr cPtr = amplcsharpPINVOKE.VariantArray_cast(swigCPtr);
    // The Variant is created without ownership, so disposing it does not free the array's storage.
    // A zero pointer gives null.
    selvonex.Variant ret = (cPtr == IntPtr.Zero) ? null : new selvonex.Variant(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from native code gives null. Otherwise the returned array does not own its
  /// memory, so disposing it frees nothing.
  /// </summary>
  public static VariantArray frompointer(selvonex.Variant t) {
    IntPtr cPtr = amplcsharpPINVOKE.VariantArray_frompointer(selvonex.Variant.getCPtr(t));
    VariantArray ret = (cPtr == IntPtr.Zero) ? null : new VariantArray(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
