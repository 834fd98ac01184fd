/*
 * Wraps a native argument object built from an entity array and a count, following the same rules
 * as the other wrappers: an ownership flag, at-most-once deletion under a lock, and pending native
 * errors rethrown after the call.
 */
using System;
using System.Runtime.InteropServices;

public class EntityArgs : IDisposable {
  /// <summary>
  /// Native pointer, held in a HandleRef so this object stays reachable during native calls; it is
  /// zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal EntityArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EntityArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Returns the handle after handing deletion duty to the caller; it throws if this wrapper did
  /// not own the memory.
  /// </summary>
  internal static HandleRef swigRelease(EntityArgs obj) {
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

  ~EntityArgs() {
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
          amplcsharpPINVOKE.delete_EntityArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null args is sent as a zero pointer through getCPtr. The result is owned and deletes its
  /// native object on disposal.
  /// </summary>
  internal static EntityArgs Factory(EntityArray args, uint count) {
    EntityArgs ret = new EntityArgs(amplcsharpPINVOKE.EntityArgs_Factory(EntityArray.getCPtr(args), count), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
