using System;
using System.Runtime.InteropServices;
public class ParameterIteratorPair : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal ParameterIteratorPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, which the native side receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ParameterIteratorPair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller. It throws if this wrapper is not the owner, and null
  /// yields a zero handle. The wrapper is disposed afterwards, but the returned handle still refers
  /// to the native object.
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
    // The lock plus clearing the flag before the native delete makes a second Dispose, or the
    // finalizer racing Dispose, a no-op. The handle is zeroed even when this wrapper never owned
    // the object.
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
    // Native errors are recorded during the call and rethrown here; every native call is followed
    // by this check.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public ParameterIteratorPair(TupleBase first, selvonex.Variant second) : this(amplcsharpPINVOKE.new_ParameterIteratorPair__SWIG_1(TupleBase.getCPtr(first), selvonex.Variant.getCPtr(second)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The new wrapper owns its native object independently of other, so disposing one does not free
  /// the other.
  /// </summary>
  public ParameterIteratorPair(ParameterIteratorPair other) : this(amplcsharpPINVOKE.new_ParameterIteratorPair__SWIG_2(ParameterIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleBase first {
    set {
      amplcsharpPINVOKE.ParameterIteratorPair_first_set(swigCPtr, TupleBase.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.ParameterIteratorPair_first_get(swigCPtr);
      // The wrapper is created with ownership false, so disposing it never frees the tuple held by
      // this pair. A zero native pointer yields null.
      TupleBase ret = (cPtr == IntPtr.Zero) ? null : new TupleBase(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public selvonex.Variant second {
    set {
      amplcsharpPINVOKE.ParameterIteratorPair_second_set(swigCPtr, selvonex.Variant.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.ParameterIteratorPair_second_get(swigCPtr);
      selvonex.Variant ret = (cPtr == IntPtr.Zero) ? null : new selvonex.Variant(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

public class PresolveException : runtime_error {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base keeps the upcast pointer with the same ownership flag, and this class keeps the
  /// original pointer.
  /// </summary>
  internal PresolveException(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.PresolveException_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static new HandleRef getCPtr(PresolveException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static new HandleRef swigRelease(PresolveException obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_PresolveException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // swigCMemOwn is already false when the object was deleted above, so the base only zeroes
      // its handle and does not delete a second time.
      base.Dispose(disposing);
    }
  }

  public PresolveException(string msg) : this(amplcsharpPINVOKE.new_PresolveException(msg), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}

public class Runnable : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Runnable(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Runnable obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Runnable obj) {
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

  ~Runnable() {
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
          amplcsharpPINVOKE.delete_Runnable(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual void run() {
    amplcsharpPINVOKE.Runnable_run(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public Runnable() : this(amplcsharpPINVOKE.new_Runnable(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    // Runs only after the pending-exception check, so a failed native construction never registers
    // callbacks.
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateRunnable_0();

  private SwigDelegateRunnable_0 swigDelegate0;

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("run", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRunnable_0(SwigDirectorMethodrun);
    // A null delegate is passed when run is not overridden. The field keeps a non-null delegate
    // reachable for as long as this wrapper lives.
    amplcsharpPINVOKE.Runnable_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo[] methodInfos = this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
    foreach (System.Reflection.MethodInfo methodInfo in methodInfos) {
      if (methodInfo.DeclaringType == null || methodInfo.Name != methodName)
        continue;
      System.Reflection.ParameterInfo[] parameters = methodInfo.GetParameters();
      if (parameters.Length != methodTypes.Length)
        continue;
      bool sameParameters = true;
      for (int index = 0; index < parameters.Length; index++) {
        if (parameters[index].ParameterType != methodTypes[index]) {
          sameParameters = false;
          break;
        }
      }
      // Only a virtual run declared in a subclass counts. Runnable's own run has itself as base
      // definition, so a plain Runnable leaves the delegate null.
      if (sameParameters && methodInfo.IsVirtual && methodInfo.DeclaringType.IsSubclassOf(typeof(Runnable)) && methodInfo.DeclaringType != methodInfo.GetBaseDefinition().DeclaringType)
        return true;
    }
    return false;
  }

  /// <summary>
  /// Entry point for calls coming from native code; dispatches virtually to the subclass override.
  /// </summary>
  private void SwigDirectorMethodrun() {
    run();
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
}

/// <summary>
/// The native message is read through what(), which Message returns.
/// </summary>
public class runtime_error : ApplicationException, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal runtime_error(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(runtime_error obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(runtime_error obj) {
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

  ~runtime_error() {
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
          amplcsharpPINVOKE.delete_runtime_error(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public override string Message {
    get {
      return what();
    }
  }

  public string what() {
    string ret = amplcsharpPINVOKE.runtime_error_what(swigCPtr);
    return ret;
  }

}
