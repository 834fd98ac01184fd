/*
 * Wraps a native variable entity for managed callers. Every method sends this wrapper's native
 * pointer to one native function and throws any error the call left pending before it returns. get
 * reads a VariableInstance directly, either without a tuple or by index tuple, while the nested
 * iterator reaches instances one at a time through getInstance. Wrappers from get, begin, end,
 * find and getInstance own their native object; postIncrement's result does not. Dispose frees an
 * owned object once under a lock and zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

internal class BasicEntityVariable : Entity {
  /// <summary>
  /// Variable-typed native pointer; the Entity base holds the same object through the upcast
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast is done on the native side before the base constructor runs, so both layers share
  /// the ownership flag passed as cMemoryOwn.
  /// </summary>
  internal BasicEntityVariable(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntityVariable_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null variable gives a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(BasicEntityVariable obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears the ownership flag before Dispose, so the native variable survives and its pointer can
  /// be handed to another owner. Throws when the wrapper does not own it.
  /// </summary>
  internal static HandleRef swigRelease(BasicEntityVariable obj) {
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
  /// A zero handle means the object is already disposed or was released, so nothing is deleted;
  /// otherwise the native object is deleted only if owned. The base is disposed in both cases.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntityVariable(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BasicEntityVariable.iterator begin() {
    // Owning iterator; the pending-error check rethrows native failures after construction.
    BasicEntityVariable.iterator ret = new BasicEntityVariable.iterator(amplcsharpPINVOKE.BasicEntityVariable_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntityVariable.iterator end() {
    BasicEntityVariable.iterator ret = new BasicEntityVariable.iterator(amplcsharpPINVOKE.BasicEntityVariable_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BasicEntityVariable.iterator find(TupleBase index) {
    // Passes the tuple's native pointer; a null index becomes a null pointer.
    BasicEntityVariable.iterator ret = new BasicEntityVariable.iterator(amplcsharpPINVOKE.BasicEntityVariable_find(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No-tuple overload; the next one selects by index tuple. Both return an owning
  /// VariableInstance.
  /// </summary>
  public selvonex.VariableInstance @get() {
    selvonex.VariableInstance ret = new selvonex.VariableInstance(amplcsharpPINVOKE.BasicEntityVariable_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.VariableInstance @get(TupleBase index) {
    selvonex.VariableInstance ret = new selvonex.VariableInstance(amplcsharpPINVOKE.BasicEntityVariable_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Starts from the constructor argument: true from begin, end and find, false from
    /// postIncrement.
    /// </summary>
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BasicEntityVariable.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Refuses with ApplicationException when not owned, since the pointer could then be deleted by
    /// its real owner.
    /// </summary>
    internal static HandleRef swigRelease(BasicEntityVariable.iterator obj) {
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
    /// The finalizer path calls Dispose(false), which still deletes an owned native iterator.
    /// </summary>
    ~iterator() {
      Dispose(false);
    }

    /// <summary>
    /// After this explicit disposal, SuppressFinalize keeps the finalizer from running.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_BasicEntityVariable_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public BasicEntityVariable.iterator postIncrement() {
      // The result borrows its native iterator and never deletes it.
      BasicEntityVariable.iterator ret = new BasicEntityVariable.iterator(amplcsharpPINVOKE.BasicEntityVariable_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(BasicEntityVariable.iterator other) {
      // Compares the two native iterators; a null other is sent as a null pointer.
      bool ret = amplcsharpPINVOKE.BasicEntityVariable_iterator_equals(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(BasicEntityVariable.iterator other) {
      bool ret = amplcsharpPINVOKE.BasicEntityVariable_iterator_differs(swigCPtr, getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.VariableInstance getInstance() {
      // Each call returns a new owning VariableInstance that must be disposed separately from the
      // iterator.
      selvonex.VariableInstance ret = new selvonex.VariableInstance(amplcsharpPINVOKE.BasicEntityVariable_iterator_getInstance(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
