using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native object that it either owns or borrows. When swigCMemOwn is true, the native
/// object is deleted at most once, by Dispose or by the finalizer.
/// </summary>
public class ParameterIteratorWrapper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ParameterIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable for the length of each P/Invoke call that receives
    // it, so the finalizer cannot free the native object in the middle of a call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ParameterIteratorWrapper obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    // A null wrapper maps to a zero pointer, so null arguments reach the native side as null.
    return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Hands ownership of the native object to the caller. It throws when this wrapper is only
  /// borrowing the object, since there is no ownership to hand over.
  /// </summary>
  internal static HandleRef swigRelease(ParameterIteratorWrapper obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // The pointer is read before Dispose, because Dispose replaces swigCPtr with a zero handle.
      HandleRef ptr = obj.swigCPtr;
      // Ownership is cleared before Dispose so that Dispose only drops the handle and leaves the
      // native object alive for the caller who now owns it.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  ~ParameterIteratorWrapper() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Shared by Dispose and the finalizer. The disposing argument is not consulted, so both paths
  /// free the native object in the same way.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    // The lock serializes concurrent Dispose calls on the same wrapper, so the check-and-delete
    // below runs at most once.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so a repeated Dispose never deletes again,
          // even if the delete call throws.
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_ParameterIteratorWrapper(swigCPtr);
        }
        // A borrowed handle is zeroed too, so any later call on this wrapper passes a zero
        // pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

/// <summary>
/// Iterator over a set. __ref__ and postIncrementBy return owned wrappers; clone and postIncrement
/// return borrowed ones.
/// </summary>
public class SetIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SetIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetIterator obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(SetIterator obj) {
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

  ~SetIterator() {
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
          amplcsharpPINVOKE.delete_SetIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null other is passed to the native side as a zero pointer.
  /// </summary>
  public bool equals(SetIterator other) {
    bool ret = amplcsharpPINVOKE.SetIterator_equals(swigCPtr, SetIterator.getCPtr(other));
    // Native errors are recorded and not thrown across the boundary. Each call checks for a
    // recorded error and rethrows it as a managed exception.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(SetIterator other) {
    bool ret = amplcsharpPINVOKE.SetIterator_differs(swigCPtr, SetIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIteratorPair __ref__() {
    // The returned pair owns its native object. It is built before the error check, so if an error
    // is pending it is left to its finalizer.
    SetIteratorPair ret = new SetIteratorPair(amplcsharpPINVOKE.SetIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIterator clone(SetIterator other) {
    // The result is a borrowed wrapper: disposing it never deletes the native iterator.
    SetIterator ret = new SetIterator(amplcsharpPINVOKE.SetIterator_clone(swigCPtr, SetIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIterator postIncrement() {
    // Borrowed as well, unlike the result of postIncrementBy.
    SetIterator ret = new SetIterator(amplcsharpPINVOKE.SetIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SetIterator postIncrementBy(int arg0) {
    // The result is owned; dispose it to free the native iterator promptly.
    SetIterator ret = new SetIterator(amplcsharpPINVOKE.SetIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

/// <summary>
/// Ownership and disposal follow the same rules as ParameterIteratorWrapper; this class exposes no
/// other operations.
/// </summary>
public class SetIteratorWrapper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SetIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetIteratorWrapper obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(SetIteratorWrapper obj) {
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

  ~SetIteratorWrapper() {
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
          amplcsharpPINVOKE.delete_SetIteratorWrapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

/// <summary>
/// Both the Table pointer and the upcast base pointer are released by one Dispose call.
/// </summary>
internal class Table : BasicEntityTable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer produced by Table_SWIGUpcast, while this class keeps the raw
  /// cPtr, so native Table calls go through this class's own swigCPtr and not the base's.
  /// </summary>
  internal Table(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.Table_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Table obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Returns the Table pointer, not the base pointer. Dispose then zeroes both without deleting
  /// anything.
  /// </summary>
  internal static HandleRef swigRelease(Table obj) {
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
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Table shares the inherited swigCMemOwn flag with its base, and it is cleared here, so
        // the following base.Dispose sees it false and does not delete the same native object a
        // second time.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_Table(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when this handle was already zero, so the base pointer is cleared as well.
      base.Dispose(disposing);
    }
  }

}

/// <summary>
/// Iterator over tables, with the same result ownership as SetIterator: __ref__ and postIncrementBy
/// return owned wrappers, clone and postIncrement return borrowed ones.
/// </summary>
public class TableIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TableIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TableIterator obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(TableIterator obj) {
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

  ~TableIterator() {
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
          amplcsharpPINVOKE.delete_TableIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(TableIterator other) {
    bool ret = amplcsharpPINVOKE.TableIterator_equals(swigCPtr, TableIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(TableIterator other) {
    bool ret = amplcsharpPINVOKE.TableIterator_differs(swigCPtr, TableIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TableIteratorPair __ref__() {
    TableIteratorPair ret = new TableIteratorPair(amplcsharpPINVOKE.TableIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TableIterator clone(TableIterator other) {
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.TableIterator_clone(swigCPtr, TableIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TableIterator postIncrement() {
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.TableIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TableIterator postIncrementBy(int arg0) {
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.TableIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

/// <summary>
/// Pair of a tuple reference and a table instance. The fields are read and written through the
/// native pair.
/// </summary>
public class TableIteratorPair : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TableIteratorPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TableIteratorPair obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(TableIteratorPair obj) {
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

  ~TableIteratorPair() {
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
          amplcsharpPINVOKE.delete_TableIteratorPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The new pair owns its native object; null arguments are passed as zero pointers.
  /// </summary>
  public TableIteratorPair(TupleRefBase first, selvonex.TableInstance second) : this(amplcsharpPINVOKE.new_TableIteratorPair__SWIG_0(TupleRefBase.getCPtr(first), selvonex.TableInstance.getCPtr(second)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a separate native pair that this wrapper owns, created from other's native pair.
  /// </summary>
  public TableIteratorPair(TableIteratorPair other) : this(amplcsharpPINVOKE.new_TableIteratorPair__SWIG_1(TableIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The getter returns a borrowed wrapper, or null when the native field pointer is zero.
  /// Disposing that wrapper never frees the field.
  /// </summary>
  public TupleRefBase first {
    set {
      // A null value is passed as a zero pointer.
      amplcsharpPINVOKE.TableIteratorPair_first_set(swigCPtr, TupleRefBase.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.TableIteratorPair_first_get(swigCPtr);
      TupleRefBase ret = (cPtr == IntPtr.Zero) ? null : new TupleRefBase(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public selvonex.TableInstance second {
    set {
      amplcsharpPINVOKE.TableIteratorPair_second_set(swigCPtr, selvonex.TableInstance.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.TableIteratorPair_second_get(swigCPtr);
      // Borrowed, with null for a zero pointer, the same as first.
      selvonex.TableInstance ret = (cPtr == IntPtr.Zero) ? null : new selvonex.TableInstance(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }
}

/// <summary>
/// Ownership and disposal follow the same rules as ParameterIteratorWrapper.
/// </summary>
public class TableIteratorWrapper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TableIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TableIteratorWrapper obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(TableIteratorWrapper obj) {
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

  ~TableIteratorWrapper() {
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
          amplcsharpPINVOKE.delete_TableIteratorWrapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

/// <summary>
/// Reference to a tuple whose size, text and elements are read from the native object.
/// </summary>
public class TupleRefBase : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TupleRefBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TupleRefBase obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(TupleRefBase obj) {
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

  ~TupleRefBase() {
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
          amplcsharpPINVOKE.delete_TupleRefBase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The new reference is owned and is built from t's native pointer.
  /// </summary>
  public TupleRefBase(TupleBase t) : this(amplcsharpPINVOKE.new_TupleRefBase(TupleBase.getCPtr(t)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returned as uint, so the count is never negative.
  /// </summary>
  public uint size() {
    uint ret = amplcsharpPINVOKE.TupleRefBase_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string toString() {
    string ret = amplcsharpPINVOKE.TupleRefBase_toString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each call returns a new owned Variant; dispose it to free its native object.
  /// </summary>
  public selvonex.Variant getIndex(int index) {
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.TupleRefBase_getIndex(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

/// <summary>
/// Iterator over variables, with the same result ownership as SetIterator: __ref__ and
/// postIncrementBy return owned wrappers, clone and postIncrement return borrowed ones.
/// </summary>
public class VariableIterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VariableIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VariableIterator obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(VariableIterator obj) {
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

  ~VariableIterator() {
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
          amplcsharpPINVOKE.delete_VariableIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool equals(VariableIterator other) {
    bool ret = amplcsharpPINVOKE.VariableIterator_equals(swigCPtr, VariableIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool differs(VariableIterator other) {
    bool ret = amplcsharpPINVOKE.VariableIterator_differs(swigCPtr, VariableIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIteratorPair __ref__() {
    // The returned pair is owned, and it is left to its finalizer if an error is pending.
    VariableIteratorPair ret = new VariableIteratorPair(amplcsharpPINVOKE.VariableIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIterator clone(VariableIterator other) {
    VariableIterator ret = new VariableIterator(amplcsharpPINVOKE.VariableIterator_clone(swigCPtr, VariableIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIterator postIncrement() {
    VariableIterator ret = new VariableIterator(amplcsharpPINVOKE.VariableIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VariableIterator postIncrementBy(int arg0) {
    VariableIterator ret = new VariableIterator(amplcsharpPINVOKE.VariableIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

/// <summary>
/// Ownership and disposal follow the same rules as ParameterIteratorWrapper.
/// </summary>
public class VariableIteratorWrapper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VariableIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VariableIteratorWrapper obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef swigRelease(VariableIteratorWrapper obj) {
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

  ~VariableIteratorWrapper() {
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
          amplcsharpPINVOKE.delete_VariableIteratorWrapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}
