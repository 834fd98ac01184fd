/*
 * Wraps a native set entity. Each method forwards this wrapper's native pointer and turns any
 * pending native error into a managed exception after the call. get and the iterator's getInstance
 * both yield owning SetInstance wrappers: get reads directly, with or without an index tuple, and
 * the iterator walks all members from begin to end. Ownership flags decide which wrapper deletes
 * each native object, and swigRelease lets another owner take over a set without freeing it.
 */
using System;
using System.Runtime.InteropServices;

internal class BasicEntitySet : Entity {
  /// <summary>
  /// Native pointer typed as the set; the upcast form of the same pointer lives in the Entity base.
  /// </summary>
  private HandleRef swigCPtr;

  internal BasicEntitySet(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntitySet_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle; that is the form passed for a missing set or tuple.
  /// </summary>
  internal static HandleRef getCPtr(BasicEntitySet obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Fails with ApplicationException on a non-owning wrapper, because releasing would let two
  /// owners delete the object. Otherwise Dispose runs with the flag already cleared, so nothing is
  /// freed, and the caller gets the pointer.
  /// </summary>
  internal static HandleRef swigRelease(BasicEntitySet obj) {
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
  /// Deletes only when owned, then zeroes the handle so repeated or concurrent calls cannot delete
  /// again; base.Dispose runs inside the same lock.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntitySet(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BasicEntitySet.iterator begin() {
    // begin and end both return owning iterators, so each needs its own Dispose.
    BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.BasicEntitySet_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntitySet.iterator end() {
    BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.BasicEntitySet_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntitySet.iterator find(TupleBase index) {
    // The index tuple is passed by pointer only; TupleBase keeps ownership of it.
    BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.BasicEntitySet_find(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning SetInstance; the overload below picks an instance by index tuple, and a null
  /// tuple becomes a null pointer.
  /// </summary>
  public selvonex.SetInstance @get() {
    selvonex.SetInstance ret = new selvonex.SetInstance(amplcsharpPINVOKE.BasicEntitySet_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.SetInstance @get(TupleBase index) {
    selvonex.SetInstance ret = new selvonex.SetInstance(amplcsharpPINVOKE.BasicEntitySet_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Separate from Entity's flag because the iterator stands alone; postIncrement sets it to
    /// false.
    /// </summary>
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BasicEntitySet.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Same transfer rule as the outer swigRelease: the flag must be set, it is cleared before
    /// Dispose, and the pointer is returned alive.
    /// </summary>
    internal static HandleRef swigRelease(BasicEntitySet.iterator obj) {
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
    /// Runs only if Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~iterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// No base class to chain to, so this only deletes the owned native iterator and zeroes the
    /// handle.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_BasicEntitySet_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public BasicEntitySet.iterator postIncrement() {
      // Ownership false: the wrapper borrows the native iterator, and neither Dispose nor the
      // finalizer frees it.
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.BasicEntitySet_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(BasicEntitySet.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntitySet_iterator_equals(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Null other compares against a null native pointer; any native failure is thrown after the
    /// call.
    /// </summary>
    public bool differs(BasicEntitySet.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntitySet_iterator_differs(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.SetInstance getInstance() {
      // Owning SetInstance for the current position, freed when that wrapper is disposed.
      selvonex.SetInstance ret = new selvonex.SetInstance(amplcsharpPINVOKE.BasicEntitySet_iterator_getInstance(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
