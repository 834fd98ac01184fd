/*
 * Holds a native pair of two strings, first and second, and reads or writes each half through
 * native getters and setters. An instance made by a public constructor owns its native pair.
 * swigRelease hands that ownership to a caller as a raw handle.
 */
using System;
using System.Runtime.InteropServices;

public class EnvironmentIteratorPair : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal EnvironmentIteratorPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EnvironmentIteratorPair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws ApplicationException if this wrapper does not own the pair. Otherwise it clears the
  /// flag before Dispose, so the native pair survives while the wrapper is detached, and returns
  /// the handle captured beforehand. A null obj yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(EnvironmentIteratorPair obj) {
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

  ~EnvironmentIteratorPair() {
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
          amplcsharpPINVOKE.delete_EnvironmentIteratorPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// All three public constructors build a new native pair and own it. If the native constructor
  /// fails, the exception is thrown after the chained constructor has already stored the returned
  /// pointer.
  /// </summary>
  public EnvironmentIteratorPair() : this(amplcsharpPINVOKE.new_EnvironmentIteratorPair__SWIG_0(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public EnvironmentIteratorPair(string first, string second) : this(amplcsharpPINVOKE.new_EnvironmentIteratorPair__SWIG_1(first, second), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies other into a new native pair, and a null other is passed as a zero handle.
  /// </summary>
  public EnvironmentIteratorPair(EnvironmentIteratorPair other) : this(amplcsharpPINVOKE.new_EnvironmentIteratorPair__SWIG_2(EnvironmentIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each get and set goes to the native pair, so neither string is cached on the managed side.
  /// </summary>
  public string first {
    set {
      amplcsharpPINVOKE.EnvironmentIteratorPair_first_set(swigCPtr, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = amplcsharpPINVOKE.EnvironmentIteratorPair_first_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string second {
    set {
      amplcsharpPINVOKE.EnvironmentIteratorPair_second_set(swigCPtr, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = amplcsharpPINVOKE.EnvironmentIteratorPair_second_get(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
