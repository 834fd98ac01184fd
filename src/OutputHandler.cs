/*
 * Wraps a native output handler behind a HandleRef and lets C# subclasses receive its output
 * callbacks. The public constructor creates and owns the native object, then connects a callback
 * delegate only if a derived class overrides output(Kind, string). The native side calls back
 * through SwigDirectorMethodoutput, which dispatches virtually to that override. The swigCMemOwn
 * flag decides whether disposal deletes the native object, and swigRelease hands that duty to the
 * caller. Dispose and the finalizer share Dispose(bool), which zeroes the handle so later calls do
 * nothing.
 */
using System.Linq;

public class OutputHandler : System.IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable until each platform invoke call that receives it
  /// returns.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object; Dispose and swigRelease both clear it.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Stays null unless a subclass overrides output; the field keeps the delegate reachable for as
  /// long as this wrapper is.
  /// </summary>
  private SwigDelegateOutputHandler_0 swigDelegate0;
  
  internal OutputHandler(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(OutputHandler obj) {
    // A null wrapper maps to a zero handle, not an exception.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The flag is cleared before Dispose, so Dispose only zeroes the handle without deleting the
  /// native object, and the returned handle becomes the caller's to free.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef swigRelease(OutputHandler obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
      System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~OutputHandler() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A zeroed handle makes repeat calls, including the finalizer after an explicit release, do
      // nothing.
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_OutputHandler(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public virtual void output(Kind kind, string msg) {
    amplcsharpPINVOKE.OutputHandler_output(swigCPtr, (int)kind, msg);
    // Errors raised natively are queued rather than thrown, so every native call is followed by
    // this check.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public OutputHandler() : this(amplcsharpPINVOKE.new_OutputHandler(), true) {
    // The pending-exception check runs before the director is connected, so a failed construction
    // never registers callbacks.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("output", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateOutputHandler_0(SwigDirectorMethodoutput);
    // Connects even when swigDelegate0 is null, which is the case when no override exists.
    amplcsharpPINVOKE.OutputHandler_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, System.Type[] methodTypes) {
    // Matches only a virtual method with this exact name and parameter types, declared in a
    // subclass, whose base definition lies in another type; OutputHandler's own output fails both
    // the subclass test and the base-definition test, so the base class alone never connects a
    // callback.
    return this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Where(mi => mi.DeclaringType != null).Any(mi => mi.Name.Equals(methodName) && mi.GetParameters().Select(pi => pi.ParameterType).SequenceEqual(methodTypes) &&
        mi.IsVirtual && mi.DeclaringType.IsSubclassOf(typeof(OutputHandler)) &&
        (mi.DeclaringType != mi.GetBaseDefinition().DeclaringType));
  }

  public delegate void SwigDelegateOutputHandler_0(int kind, string msg);

  private void SwigDirectorMethodoutput(int kind, string msg) {
    // The native side passes kind as an int; the cast restores Kind before virtual dispatch
    // reaches the override.
    output((Kind)kind, msg);
  }

  /// <summary>
  /// Must list output's parameter types in order, or SequenceEqual rejects the override.
  /// </summary>
  private static System.Type[] swigMethodTypes0 = new System.Type[] { typeof(Kind), typeof(string) };
}
