/*
 * Wraps a native constraint entity so managed code can fetch constraint instances, either without
 * an index or by an index tuple, or walk them with a native iterator. Each wrapper keeps a
 * HandleRef to its native object and a flag saying whether it owns that memory. Dispose deletes
 * the native object only when it is owned, then zeroes the handle so later calls do nothing. Each
 * query and iterator operation checks SWIGPendingException after its native call and rethrows any
 * error the native side recorded. Iterators come from begin, end or find, are compared with equals
 * or differs, advanced with postIncrement and read with getInstance.
 */
using System;
using System.Runtime.InteropServices;

internal class BasicEntityConstraint : Entity {
  private HandleRef swigCPtr;

  /// <summary>
  /// The Entity base receives an upcast pointer, so it addresses the same native object through its
  /// base view, while swigCPtr keeps the derived pointer that the constraint-specific calls use.
  /// </summary>
  internal BasicEntityConstraint(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntityConstraint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BasicEntityConstraint obj) {
    // A null wrapper maps to a zero handle, so null can be passed straight through to native
    // calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to the caller: the flag is cleared before Dispose, so Dispose only zeroes the
  /// handle and does not delete the object whose pointer is returned. It throws when the wrapper
  /// never owned the memory.
  /// </summary>
  internal static HandleRef swigRelease(BasicEntityConstraint obj) {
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
    // Locking stops two concurrent Dispose calls from both seeing a nonzero handle and deleting
    // the native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntityConstraint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so Entity still releases its own state.
      base.Dispose(disposing);
    }
  }

  public BasicEntityConstraint.iterator begin() {
    // The wrapper owns the returned native iterator (true), so disposing it deletes that iterator.
    BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.BasicEntityConstraint_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntityConstraint.iterator end() {
    BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.BasicEntityConstraint_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntityConstraint.iterator find(TupleBase index) {
    // A null index becomes a zero handle through TupleBase.getCPtr.
    BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.BasicEntityConstraint_find(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.ConstraintInstance get() {
    // The returned instance owns its native object, so it should be disposed once it is no longer
    // needed.
    selvonex.ConstraintInstance ret = new selvonex.ConstraintInstance(amplcsharpPINVOKE.BasicEntityConstraint_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses a separate native entry point from the overload without an index; the tuple is passed by
  /// handle.
  /// </summary>
  public selvonex.ConstraintInstance get(TupleBase index) {
    selvonex.ConstraintInstance ret = new selvonex.ConstraintInstance(amplcsharpPINVOKE.BasicEntityConstraint_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public class iterator : global::System.IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper must delete the native iterator; swigRelease and Dispose clear
    /// it.
    /// </summary>
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BasicEntityConstraint.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(BasicEntityConstraint.iterator obj) {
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
    /// Releases an owned native iterator that was never disposed explicitly; Dispose(false) takes
    /// the same path as an explicit call.
    /// </summary>
    ~iterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // After explicit disposal the finalizer has nothing left to do.
      global::System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_BasicEntityConstraint_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public BasicEntityConstraint.iterator postIncrement() {
      // The result is wrapped with ownership false, so disposing it never deletes that native
      // iterator.
      BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.BasicEntityConstraint_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(BasicEntityConstraint.iterator other) {
      // A null other is passed as a zero handle.
      bool ret = amplcsharpPINVOKE.BasicEntityConstraint_iterator_equals(swigCPtr, BasicEntityConstraint.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(BasicEntityConstraint.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntityConstraint_iterator_differs(swigCPtr, BasicEntityConstraint.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.ConstraintInstance getInstance() {
      selvonex.ConstraintInstance ret = new selvonex.ConstraintInstance(amplcsharpPINVOKE.BasicEntityConstraint_iterator_getInstance(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
