/*
 * Manages a native array of entities with an ownership flag and at-most-once deletion. The public
 * constructor allocates the array natively, and getitem and setitem move single entities in and
 * out by index. cast and frompointer convert between an array and an entity pointer, returning
 * null for a zero pointer and wrapping anything else without ownership.
 */
using System;
using System.Runtime.InteropServices;

internal class EntityArray : IDisposable {
  /// <summary>
  /// HandleRef to the native array, zeroed once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal EntityArray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EntityArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears ownership, disposes without deleting, and returns the handle; a non-owning array
  /// throws.
  /// </summary>
  internal static HandleRef swigRelease(EntityArray obj) {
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

  ~EntityArray() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the native array only while it is owned; resetting the handle afterwards turns repeat
  /// calls into no-ops.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EntityArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Allocates a native array of nelements entries and wraps it as owned.
  /// </summary>
  public EntityArray(int nelements) : this(amplcsharpPINVOKE.new_EntityArray(nelements), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public Entity getitem(int index) {
    // The returned Entity is marked as owning its native pointer.
    Entity ret = new Entity(amplcsharpPINVOKE.EntityArray_getitem(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setitem(int index, Entity value) {
    // A null value is passed as a zero pointer, and index is forwarded unchecked by managed code.
    amplcsharpPINVOKE.EntityArray_setitem(swigCPtr, index, Entity.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public Entity cast() {
    IntPtr cPtr = amplcsharpPINVOKE.EntityArray_cast(swigCPtr);
    // A zero pointer gives null. Otherwise the Entity does not own the pointer, so disposing it
    // leaves the native memory alone.
    Entity ret = (cPtr == IntPtr.Zero) ? null : new Entity(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static EntityArray frompointer(Entity t) {
    IntPtr cPtr = amplcsharpPINVOKE.EntityArray_frompointer(Entity.getCPtr(t));
    // Gives null for a zero pointer; otherwise the result is a non-owning array wrapper, and a
    // null t becomes a zero pointer through getCPtr.
    EntityArray ret = (cPtr == IntPtr.Zero) ? null : new EntityArray(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
