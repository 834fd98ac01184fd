/*
 * Wraps a native value handle so .NET code can build a number or string value, read it back as
 * text, as a double or as its VariantType, and release it. Each native call is followed by a check
 * for a pending native exception, which is then rethrown in managed code.
 */
using System;
using System.Runtime.InteropServices;

namespace selvonex {

/// <summary>
/// One native value: a number or a string, or empty.
/// </summary>
public class Variant : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Variant(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null Variant maps to a zero handle rather than throwing, so callers can pass null straight
  /// through to native code.
  /// </summary>
  internal static HandleRef getCPtr(Variant obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Variant() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Frees native memory only when this wrapper owns it, then zeroes the handle, so a second
  /// Dispose or a later finalizer run does nothing; the lock keeps the two paths from freeing
  /// twice.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_selvonex_Variant(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Variant(string s) : this(amplcsharpPINVOKE.new_selvonex_Variant__SWIG_0(s), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public Variant(double d) : this(amplcsharpPINVOKE.new_selvonex_Variant__SWIG_1(d), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public string str() {
    string ret = amplcsharpPINVOKE.selvonex_Variant_str(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double dbl() {
    double ret = amplcsharpPINVOKE.selvonex_Variant_dbl(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariantType type() {
    int ret = amplcsharpPINVOKE.selvonex_Variant_type(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return (VariantType)ret;
  }

}

public enum VariantType {
  EMPTY = 0,
  NUMERIC = 1,
  STRING = 2
}

}
