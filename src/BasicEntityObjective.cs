/*
 * Wraps a native objective entity for managed code. Each method passes this object's native
 * pointer to a matching native entry point, then rethrows any native error that call left pending
 * before it returns. begin, end, find, get and getInstance return new wrappers that own their
 * native object, so disposing them frees it; postIncrement returns one that does not. A flag
 * tracks ownership, and Dispose deletes the native object only while that flag is set, then zeroes
 * the handle so later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

internal class BasicEntityObjective : Entity {
  /// <summary>
  /// Pointer typed as the objective itself; the base class is given the upcast pointer instead, and
  /// both refer to the same native object.
  /// </summary>
  private HandleRef swigCPtr;

  internal BasicEntityObjective(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntityObjective_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
  /// failing here.
  /// </summary>
  internal static HandleRef getCPtr(BasicEntityObjective obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner. The flag is cleared before Dispose, so Dispose only
  /// zeroes the handle and deletes nothing, and the saved pointer is returned. Throws if this
  /// wrapper never owned the object; a null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(BasicEntityObjective obj) {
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
  /// The lock keeps two threads from both deleting. After the first call the handle is zero, so a
  /// second Dispose skips deletion and only reaches the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntityObjective(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BasicEntityObjective.iterator begin() {
    // Built with ownership true, so disposing this iterator frees its native copy. Errors recorded
    // during the native call are rethrown on the next line as managed exceptions.
    BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.BasicEntityObjective_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntityObjective.iterator end() {
    BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.BasicEntityObjective_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null index tuple reaches native code as a null pointer through TupleBase.getCPtr.
  /// </summary>
  public BasicEntityObjective.iterator find(TupleBase index) {
    BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.BasicEntityObjective_find(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload without a tuple; the one below passes the index tuple's pointer. Both return an
  /// ObjectiveInstance that owns its native object.
  /// </summary>
  public selvonex.ObjectiveInstance @get() {
    selvonex.ObjectiveInstance ret = new selvonex.ObjectiveInstance(amplcsharpPINVOKE.BasicEntityObjective_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.ObjectiveInstance @get(TupleBase index) {
    selvonex.ObjectiveInstance ret = new selvonex.ObjectiveInstance(amplcsharpPINVOKE.BasicEntityObjective_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Has its own ownership flag because the iterator does not derive from Entity; it is false for
    /// wrappers returned by postIncrement.
    /// </summary>
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BasicEntityObjective.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(BasicEntityObjective.iterator obj) {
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
    /// On the finalizer path, a native iterator that is still owned is freed when Dispose was never
    /// called.
    /// </summary>
    ~iterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // The native memory is already released, so the finalizer no longer needs to run.
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_BasicEntityObjective_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public BasicEntityObjective.iterator postIncrement() {
      // Made with ownership false, so disposing or finalizing the returned wrapper never deletes
      // the native iterator it points to.
      BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.BasicEntityObjective_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(BasicEntityObjective.iterator other) {
      // getCPtr turns a null other into a null pointer for the native comparison; differs below
      // works the same way.
      bool ret = amplcsharpPINVOKE.BasicEntityObjective_iterator_equals(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(BasicEntityObjective.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntityObjective_iterator_differs(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.ObjectiveInstance getInstance() {
      // The returned instance owns its native object, independent of this iterator's lifetime on
      // the managed side.
      selvonex.ObjectiveInstance ret = new selvonex.ObjectiveInstance(amplcsharpPINVOKE.BasicEntityObjective_iterator_getInstance(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
