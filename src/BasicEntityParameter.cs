/*
 * Gives managed code access to a native parameter entity, using the same pointer and ownership
 * scheme as the objective, set and variable wrappers. Each call forwards the stored native
 * pointer, then rethrows any error the native side left pending. Unlike those wrappers, it has no
 * get accessor. Values are reached through its iterator, whose getInstance returns an owning
 * Variant rather than an instance wrapper. Iterators from begin, end and find own their native
 * copy, while postIncrement returns one that does not.
 */
using System;
using System.Runtime.InteropServices;

internal class BasicEntityParameter : Entity {
  /// <summary>
  /// Parameter-typed native pointer, kept apart from the upcast pointer that the Entity base holds.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer upcast to its Entity view; the original pointer is kept here for
  /// calls specific to parameters.
  /// </summary>
  internal BasicEntityParameter(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntityParameter_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BasicEntityParameter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out: clearing the flag first makes the following Dispose zero the handle
  /// without deleting, and the captured pointer goes to the caller. Throws when this wrapper does
  /// not own the object.
  /// </summary>
  internal static HandleRef swigRelease(BasicEntityParameter obj) {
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

  /// <summary>
  /// Idempotent under the lock: only the first call with a non-zero handle can delete, and only if
  /// the flag is still set. The base Dispose then runs every time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntityParameter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BasicEntityParameter.iterator begin() {
    // The owning iterator must be disposed, or left to the finalizer, to free its native
    // counterpart.
    BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.BasicEntityParameter_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntityParameter.iterator end() {
    BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.BasicEntityParameter_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The iterator's native copy is owned whatever index is given; a null tuple is sent as a null
  /// pointer.
  /// </summary>
  public BasicEntityParameter.iterator find(TupleBase index) {
    BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.BasicEntityParameter_find(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Set once in the constructor and cleared only by swigRelease or Dispose.
    /// </summary>
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BasicEntityParameter.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(BasicEntityParameter.iterator obj) {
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

    /// <summary>
    /// Frees the native iterator if Dispose was skipped; it does nothing when the handle is already
    /// zero.
    /// </summary>
    ~iterator() {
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
            amplcsharpPINVOKE.delete_BasicEntityParameter_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public BasicEntityParameter.iterator postIncrement() {
      // Returns a non-owning wrapper, so the native iterator behind it is never deleted from the
      // managed side.
      BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.BasicEntityParameter_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(BasicEntityParameter.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntityParameter_iterator_equals(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(BasicEntityParameter.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntityParameter_iterator_differs(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Parameter values come back as an owning Variant, not as a typed instance like the other
    /// entity iterators return.
    /// </summary>
    public selvonex.Variant getInstance() {
      selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.BasicEntityParameter_iterator_getInstance(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
