/*
 * Wraps a native map of named sets, and the iterators over it, as managed objects that call into
 * the native library through amplcsharpPINVOKE. Each wrapper keeps a handle to its native object
 * and a flag saying whether this wrapper must delete that object. Dispose, the finalizer and
 * swigRelease all route through Dispose(bool), which deletes at most once and then zeroes the
 * handle. Every call into the native side is followed by a check for a pending native exception,
 * which is then rethrown in managed code. Results come back either owned (the caller should
 * Dispose them) or borrowed (disposing them frees nothing).
 */
using System;
using System.Runtime.InteropServices;

internal class EntityMapSet : IDisposable {
  /// <summary>
  /// A HandleRef, not a bare IntPtr, keeps this wrapper reachable until each P/Invoke call using
  /// the handle returns, so the finalizer cannot delete the native object mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; when false, the native object is left for other
  /// code to free.
  /// </summary>
  protected bool swigCMemOwn;

  internal EntityMapSet(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, so native calls receive a null pointer instead of a
  /// NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(EntityMapSet obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object over to other code: the flag is cleared before Dispose, so Dispose
  /// only zeroes this wrapper's handle and the returned handle still points at live native memory.
  /// </summary>
  internal static HandleRef swigRelease(EntityMapSet obj) {
    if (obj != null) {
      // A borrowed wrapper cannot give away memory it does not own.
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
  ~EntityMapSet() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native object is already freed, so a second pass from the finalizer would be wasted
    // work.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps a Dispose call and a finalizer call, or two Dispose calls, from both passing
    // the zero check and deleting the same native object twice.
    lock(this) {
      // A zero handle means the object was already disposed or released, so repeated calls do
      // nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call so that even a re-entrant call cannot
          // delete again.
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EntityMapSet(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Set getIndex(string name) {
    // The Set is created as not owned, so disposing it never frees the native set.
    Set ret = new Set(amplcsharpPINVOKE.EntityMapSet_getIndex(swigCPtr, name), false);
    // The wrapper is built before this check, so if a native exception is pending, the result is
    // dropped and only the exception reaches the caller.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.EntityMapSet_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator begin() {
    // Iterators from begin, end and find are owned, so each one should be disposed, or its native
    // iterator is freed only when the finalizer runs.
    iterator ret = new iterator(amplcsharpPINVOKE.EntityMapSet_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator end() {
    iterator ret = new iterator(amplcsharpPINVOKE.EntityMapSet_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator find(string name) {
    iterator ret = new iterator(amplcsharpPINVOKE.EntityMapSet_find(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The nested iterator follows the same ownership and disposal pattern as the outer class.
  /// Besides stepping and comparing, it also forwards entity-level queries and updates to the
  /// native iterator.
  /// </summary>
  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(EntityMapSet.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(EntityMapSet.iterator obj) {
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
            amplcsharpPINVOKE.delete_EntityMapSet_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public iterator postIncrement() {
      // Unlike begin, end and find, the iterator returned here is not owned, so disposing it never
      // deletes the native iterator it points at.
      iterator ret = new iterator(amplcsharpPINVOKE.EntityMapSet_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(iterator other) {
      // A null other is passed as a zero handle rather than rejected on the managed side.
      bool ret = amplcsharpPINVOKE.EntityMapSet_iterator_equals(swigCPtr, iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapSet_iterator_differs(swigCPtr, iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public Set __ref__() {
      // The pointer is wrapped as is, even when it is zero, whereas __deref__ turns a zero pointer
      // into null.
      Set ret = new Set(amplcsharpPINVOKE.EntityMapSet_iterator___ref__(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public Set __deref__() {
      IntPtr cPtr = amplcsharpPINVOKE.EntityMapSet_iterator___deref__(swigCPtr);
      // A zero native pointer becomes null here, so callers must check for null before using the
      // result.
      Set ret = (cPtr == IntPtr.Zero) ? null : new Set(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public uint arity() {
      uint ret = amplcsharpPINVOKE.EntityMapSet_iterator_arity(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The result is owned by the caller, but this method is private, so only code inside this
    /// class can obtain the values.
    /// </summary>
    private DataFrameBase getValues() {
      DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.EntityMapSet_iterator_getValues(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public uint size() {
      uint ret = amplcsharpPINVOKE.EntityMapSet_iterator_size(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setValues(DataFrameBase data) {
      // A null data argument becomes a zero handle through DataFrameBase.getCPtr.
      amplcsharpPINVOKE.EntityMapSet_iterator_setValues__SWIG_0(swigCPtr, DataFrameBase.getCPtr(data));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(TupleArray t, uint n) {
      // The count n is passed separately from the array, and nothing on the managed side checks it
      // against the array's size; the same holds for the two overloads below.
      amplcsharpPINVOKE.EntityMapSet_iterator_setValues__SWIG_1(swigCPtr, TupleArray.getCPtr(t), n);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(double[] values, uint n) {
      // The managed array is marshalled to the native call together with the count n.
      amplcsharpPINVOKE.EntityMapSet_iterator_setValues__SWIG_2(swigCPtr, values, n);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(string[] args, uint n) {
      amplcsharpPINVOKE.EntityMapSet_iterator_setValues__SWIG_3(swigCPtr, args, n);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public bool contains(TupleBase t) {
      // Asks the native side whether the given index tuple is present, passing a null tuple as a
      // zero handle.
      bool ret = amplcsharpPINVOKE.EntityMapSet_iterator_contains(swigCPtr, TupleBase.getCPtr(t));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntitySet.iterator begin() {
      // These are iterators of a different type, BasicEntitySet.iterator. They walk the members of
      // the current entry, not the outer map, and each one is owned by the caller.
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.EntityMapSet_iterator_begin(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntitySet.iterator end() {
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.EntityMapSet_iterator_end(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntitySet.iterator find(TupleBase index) {
      // The index tuple is passed by handle; the returned iterator is owned and should be
      // disposed.
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.EntityMapSet_iterator_find(swigCPtr, TupleBase.getCPtr(index)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.SetInstance get() {
      // With no index, this fetches the instance straight from the native side; the overload below
      // takes an index tuple. Both return an owned SetInstance.
      selvonex.SetInstance ret = new selvonex.SetInstance(amplcsharpPINVOKE.EntityMapSet_iterator_get__SWIG_0(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.SetInstance get(TupleBase index) {
      selvonex.SetInstance ret = new selvonex.SetInstance(amplcsharpPINVOKE.EntityMapSet_iterator_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string toString() {
      string ret = amplcsharpPINVOKE.EntityMapSet_iterator_toString(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string name() {
      string ret = amplcsharpPINVOKE.EntityMapSet_iterator_name(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string expand() {
      string ret = amplcsharpPINVOKE.EntityMapSet_iterator_expand(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int indexarity() {
      // indexarity and numInstances return int, while arity and size return uint, following the
      // native signatures.
      int ret = amplcsharpPINVOKE.EntityMapSet_iterator_indexarity(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool isScalar() {
      bool ret = amplcsharpPINVOKE.EntityMapSet_iterator_isScalar(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int numInstances() {
      int ret = amplcsharpPINVOKE.EntityMapSet_iterator_numInstances(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public StringArray getIndexingSets() {
      // The returned StringArray is owned, like the one from xref, so it should be disposed.
      StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapSet_iterator_getIndexingSets(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public StringArray xref() {
      StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapSet_iterator_xref(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setSuffixes(DataFrameBase data) {
      // Sends a whole data frame of suffix values in one call, in contrast to setSuffix, which
      // sets a single named suffix.
      amplcsharpPINVOKE.EntityMapSet_iterator_setSuffixes(swigCPtr, DataFrameBase.getCPtr(data));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setSuffix(string suffix, double value) {
      // The double and string overloads of setSuffix differ only in the native entry point that
      // receives the value.
      amplcsharpPINVOKE.EntityMapSet_iterator_setSuffix__SWIG_0(swigCPtr, suffix, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setSuffix(string suffix, string value) {
      amplcsharpPINVOKE.EntityMapSet_iterator_setSuffix__SWIG_1(swigCPtr, suffix, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

  }
}
