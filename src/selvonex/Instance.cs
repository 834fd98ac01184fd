/*
 * Wraps a native instance, exposing its name, text forms, key tuple and entity through
 * amplcsharpPINVOKE calls, each followed by a pending-exception check. ObjectiveInstance and
 * SetInstance derive from it: they pass it an upcast pointer and share its ownership flag.
 */
using System;
using System.Runtime.InteropServices;

namespace selvonex {

public class Instance : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so derived wrappers can clear it before chaining to this Dispose, which then skips
  /// the base delete.
  /// </summary>
  protected bool swigCMemOwn;

  internal Instance(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Instance obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Instance obj) {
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

  ~Instance() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locked and idempotent: the flag is cleared before the native delete and the handle zeroed
  /// after, so a repeat call does nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_selvonex_Instance(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public string Name {
    get {
      return name();
    } 
  }

  public override string ToString() {
    string ret = amplcsharpPINVOKE.selvonex_Instance_ToString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string expand() {
    string ret = amplcsharpPINVOKE.selvonex_Instance_expand(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string name() {
    string ret = amplcsharpPINVOKE.selvonex_Instance_name(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Entity entity() {
    Entity ret = new Entity(amplcsharpPINVOKE.selvonex_Instance_entity(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps the native key in a new owning TupleBase on each call.
  /// </summary>
  public TupleBase key() {
    TupleBase ret = new TupleBase(amplcsharpPINVOKE.selvonex_Instance_key(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each read wraps a fresh owning object from entity() in an EntityBase, so repeated reads give
  /// distinct objects.
  /// </summary>
  public selvonex.Entities.EntityBase Entity { get { return new selvonex.Entities.EntityBase(entity()); }}
  /// <summary>
  /// Same result as expand().
  /// </summary>
  public string GetExpand() { return expand(); }
}

}
