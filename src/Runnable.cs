/*
 * Lets managed code supply the body of a native run callback. The public constructor creates and
 * owns a native object, then uses reflection to see whether the runtime type overrides run(). If
 * it does, it builds a delegate that calls the virtual run() and hands it to
 * Runnable_director_connect; otherwise it passes a null delegate. Calling run() directly goes to
 * Runnable_run.
 */
using System;
using System.Runtime.InteropServices;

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

  /// <summary>
  /// The pending check comes before connecting, so a failed native construction throws before any
  /// delegate is registered.
  /// </summary>
  public Runnable() : this(amplcsharpPINVOKE.new_Runnable(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateRunnable_0();

  /// <summary>
  /// Held in a field so the delegate handed to native code stays reachable for as long as this
  /// wrapper is.
  /// </summary>
  private SwigDelegateRunnable_0 swigDelegate0;

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("run", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRunnable_0(SwigDirectorMethodrun);
    amplcsharpPINVOKE.Runnable_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo[] methodInfos = this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
    foreach (System.Reflection.MethodInfo methodInfo in methodInfos) {
      if (methodInfo.DeclaringType == null || methodInfo.Name != methodName)
        continue;
      System.Reflection.ParameterInfo[] parameters = methodInfo.GetParameters();
      // Parameter types must match exactly and in order, so the empty swigMethodTypes0 matches
      // only a run() with no parameters.
      if (parameters.Length != methodTypes.Length)
        continue;
      bool sameParameters = true;
      for (int index = 0; index < parameters.Length; index++) {
        if (parameters[index].ParameterType != methodTypes[index]) {
          sameParameters = false;
          break;
        }
      }
      // Example: for class Job : Runnable overriding run(), the match is declared in Job, Job is a
      // subclass of Runnable, and its base definition lives in Runnable, so the result is true.
      // For a plain Runnable, IsSubclassOf(typeof(Runnable)) is false for Runnable itself, so the
      // result is false.
      if (sameParameters && methodInfo.IsVirtual && methodInfo.DeclaringType.IsSubclassOf(typeof(Runnable)) && methodInfo.DeclaringType != methodInfo.GetBaseDefinition().DeclaringType)
        return true;
    }
    return false;
  }

  /// <summary>
  /// Calls the virtual run(), so the derived override runs rather than the native Runnable_run.
  /// </summary>
  private void SwigDirectorMethodrun() {
    run();
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
}
