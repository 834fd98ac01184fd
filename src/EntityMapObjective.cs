/*
 * Wraps a native map of objectives looked up by name, plus its iterator, and routes every call
 * through amplcsharpPINVOKE. After each native call, any exception the native side left pending is
 * rethrown. Each wrapper holds a HandleRef and an ownership flag. Dispose deletes the native
 * object only when the flag is set, then zeroes the handle so later disposes do nothing. begin,
 * end and find return owned iterators that callers should dispose. getIndex, postIncrement and the
 * Objective accessors return non-owning wrappers whose native memory is never freed by them. The
 * iterator forwards entity queries, suffix setters and nested instance iteration to the native
 * side.
 */
using System;
using System.Runtime.InteropServices;

internal class EntityMapObjective : IDisposable {
  /// <summary>
  /// Native address wrapped in a HandleRef with this object as the wrapper, which keeps the wrapper
  /// reachable for the length of each P/Invoke call so the finalizer cannot run mid-call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object; cleared on release or
  /// disposal so the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal EntityMapObjective(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(EntityMapObjective obj) {
    // A null wrapper maps to a zero handle, so native functions receive a null pointer instead of
    // the call throwing NullReferenceException here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller. It throws if this wrapper never owned it,
  /// and otherwise returns a handle that still points at live native memory.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef swigRelease(EntityMapObjective obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      // Clearing the flag before Dispose makes Dispose only zero the handle instead of deleting
      // the object whose handle is being returned.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~EntityMapObjective() {
    // Passes false, but Dispose(bool) never reads the argument, so an owned native object is still
    // deleted from the finalizer.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native side is already released, so finalization would only repeat a no-op.
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Serialises concurrent disposals so two callers cannot both see a nonzero handle and delete
    // the native object twice.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EntityMapObjective(swigCPtr);
        }
        // Zeroed even when not owned, so every later Dispose skips the block and calls made
        // afterwards pass a null pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public Objective getIndex(string name) {
    // The returned Objective does not own its native memory: disposing it frees nothing, and it
    // depends on this map's native object staying alive.
    Objective ret = new Objective(amplcsharpPINVOKE.EntityMapObjective_getIndex(swigCPtr, name), false);
    // Native errors are recorded rather than thrown across the boundary; checking right after the
    // call turns them into a managed exception, and the wrapper already built is simply discarded.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint size() {
    // Returned as uint, matching the unsigned native size.
    uint ret = amplcsharpPINVOKE.EntityMapObjective_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator begin() {
    // Owned iterator: its native copy is deleted when it is disposed or finalized. A traversal
    // pairs it with end() and compares the two with differs or equals.
    EntityMapObjective.iterator ret = new EntityMapObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator end() {
    EntityMapObjective.iterator ret = new EntityMapObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator find(string name) {
    // Also an owned iterator, built from the name passed through to the native find.
    EntityMapObjective.iterator ret = new EntityMapObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_find(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses the same handle-plus-ownership scheme as the enclosing map, with its own native delete
  /// entry.
  /// </summary>
  public class iterator : IDisposable {
    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(global::System.IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    internal static global::System.Runtime.InteropServices.HandleRef getCPtr(EntityMapObjective.iterator obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

    internal static global::System.Runtime.InteropServices.HandleRef swigRelease(EntityMapObjective.iterator obj) {
      if (obj != null) {
        if (!obj.swigCMemOwn)
          throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
        global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
        obj.swigCMemOwn = false;
        obj.Dispose();
        return ptr;
      } else {
        return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }

    ~iterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      global::System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != global::System.IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_EntityMapObjective_iterator(swigCPtr);
          }
          swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
        }
      }
    }

    public iterator postIncrement() {
      // Wrapped with ownership false, so disposing the returned iterator never deletes native
      // memory.
      EntityMapObjective.iterator ret = new EntityMapObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(iterator other) {
      // A null other is sent as a zero handle via getCPtr rather than failing here.
      bool ret = amplcsharpPINVOKE.EntityMapObjective_iterator_equals(swigCPtr, EntityMapObjective.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapObjective_iterator_differs(swigCPtr, EntityMapObjective.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public Objective __ref__() {
      // Always wraps the returned pointer, even a zero one, whereas __deref__ below maps zero to
      // null.
      Objective ret = new Objective(amplcsharpPINVOKE.EntityMapObjective_iterator___ref__(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public Objective __deref__() {
      global::System.IntPtr cPtr = amplcsharpPINVOKE.EntityMapObjective_iterator___deref__(swigCPtr);
      // A zero pointer becomes null instead of a wrapper around nothing.
      Objective ret = (cPtr == global::System.IntPtr.Zero) ? null : new Objective(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public DataFrameBase getValues(string[] args, int count) {
      // args and count are passed separately and are not checked against each other here. The
      // returned DataFrameBase is owned and should be disposed.
      DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.EntityMapObjective_iterator_getValues(swigCPtr, args, count), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public double value() {
      double ret = amplcsharpPINVOKE.EntityMapObjective_iterator_value(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string astatus() {
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_astatus(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string sstatus() {
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_sstatus(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int exitcode() {
      int ret = amplcsharpPINVOKE.EntityMapObjective_iterator_exitcode(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string message() {
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_message(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string result() {
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_result(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void drop() {
      // Nothing is returned, so the pending-exception check is the only way a native failure shows
      // up.
      amplcsharpPINVOKE.EntityMapObjective_iterator_drop(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void restore() {
      // Same pattern as drop: a void native call followed by the pending-exception check.
      amplcsharpPINVOKE.EntityMapObjective_iterator_restore(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public bool minimization() {
      // Read directly from the native side on each call, with no caching on this wrapper.
      bool ret = amplcsharpPINVOKE.EntityMapObjective_iterator_minimization(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntityObjective.iterator begin() {
      // Owned iterators over instances, of the BasicEntityObjective type, separate from this map
      // iterator.
      BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_iterator_begin(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntityObjective.iterator end() {
      // Owned like begin(), so both ends of a traversal must be disposed by the caller.
      BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_iterator_end(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntityObjective.iterator find(TupleBase index) {
      // A null index is passed as a zero handle through TupleBase.getCPtr.
      BasicEntityObjective.iterator ret = new BasicEntityObjective.iterator(amplcsharpPINVOKE.EntityMapObjective_iterator_find(swigCPtr, TupleBase.getCPtr(index)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.ObjectiveInstance get() {
      // The overload without an index calls the __SWIG_0 native entry and the indexed one calls
      // __SWIG_1. Both return an owned instance wrapper.
      selvonex.ObjectiveInstance ret = new selvonex.ObjectiveInstance(amplcsharpPINVOKE.EntityMapObjective_iterator_get__SWIG_0(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.ObjectiveInstance get(TupleBase index) {
      // Uses the same null handling for index as find.
      selvonex.ObjectiveInstance ret = new selvonex.ObjectiveInstance(amplcsharpPINVOKE.EntityMapObjective_iterator_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string toString() {
      // Each string is produced by the native side and marshalled on every call.
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_toString(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string name() {
      // Same marshalling path as toString, routed to the native name entry.
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_name(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string expand() {
      // Same marshalling path as toString, routed to the native expand entry.
      string ret = amplcsharpPINVOKE.EntityMapObjective_iterator_expand(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int indexarity() {
      // Passed back unchanged as an int from the native indexarity entry.
      int ret = amplcsharpPINVOKE.EntityMapObjective_iterator_indexarity(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool isScalar() {
      // Passed back unchanged as a bool from the native isScalar entry.
      bool ret = amplcsharpPINVOKE.EntityMapObjective_iterator_isScalar(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int numInstances() {
      // Passed back unchanged as an int from the native numInstances entry.
      int ret = amplcsharpPINVOKE.EntityMapObjective_iterator_numInstances(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public StringArray getIndexingSets() {
      // The StringArray is owned by the caller and its native copy is freed on dispose.
      StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapObjective_iterator_getIndexingSets(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public StringArray xref() {
      // Also an owned StringArray, like getIndexingSets.
      StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapObjective_iterator_xref(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setValues(DataFrameBase data) {
      // The data frame keeps its own ownership; only its handle is passed, and HandleRef keeps it
      // reachable during the call.
      amplcsharpPINVOKE.EntityMapObjective_iterator_setValues(swigCPtr, DataFrameBase.getCPtr(data));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setSuffixes(DataFrameBase data) {
      // Same handle passing as setValues, routed to the native setSuffixes entry.
      amplcsharpPINVOKE.EntityMapObjective_iterator_setSuffixes(swigCPtr, DataFrameBase.getCPtr(data));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setSuffix(string suffix, double value) {
      // The overloads are told apart by the value type: a double goes to __SWIG_0 and a string to
      // __SWIG_1.
      amplcsharpPINVOKE.EntityMapObjective_iterator_setSuffix__SWIG_0(swigCPtr, suffix, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setSuffix(string suffix, string value) {
      // Same pending-exception check as every other call after the native setter returns.
      amplcsharpPINVOKE.EntityMapObjective_iterator_setSuffix__SWIG_1(swigCPtr, suffix, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
