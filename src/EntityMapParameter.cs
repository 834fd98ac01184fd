/*
 * Wraps a native map of parameter entities keyed by string, and an iterator over it, as disposable
 * managed objects that each hold one native pointer. Every public method passes that pointer to a
 * matching native entry point in amplcsharpPINVOKE, then checks the pending-exception slot and
 * rethrows any error recorded there before returning. A per-object ownership flag decides whether
 * disposal deletes the native object: begin, end and find hand out iterators the caller owns and
 * must dispose, while getIndex, __ref__, __deref__ and postIncrement return wrappers that never
 * delete what they point to. The nested iterator both walks the map and forwards entity operations
 * (values, suffixes, indexing) to the element it currently points at.
 */
using System;
using System.Runtime.InteropServices;

internal class EntityMapParameter : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper so the wrapper cannot be collected while a
  /// native call that received the handle is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object; cleared on release or on
  /// the first disposal so the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal EntityMapParameter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
  /// call throwing on the managed side.
  /// </summary>
  internal static HandleRef getCPtr(EntityMapParameter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller: it throws if this wrapper does not own it,
  /// and clears the flag before Dispose so Dispose only zeroes the handle without deleting. The
  /// returned handle keeps the original pointer, for example a wrapper built with (p, true) yields
  /// a handle to p and is left holding zero.
  /// </summary>
  internal static HandleRef swigRelease(EntityMapParameter obj) {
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
  /// Runs only if Dispose was never called, because Dispose suppresses finalization; the same
  /// cleanup path then deletes an owned native object.
  /// </summary>
  ~EntityMapParameter() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The zero-handle check makes repeated calls harmless, and the flag is cleared before the native
  /// delete so no second path can delete the same pointer. The disposing argument does not change
  /// what this method does.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EntityMapParameter(swigCPtr);
        }
        // Zeroing the handle also applies to non-owned objects, so a disposed wrapper passes a
        // null pointer to any later native call.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The Parameter is created with ownership false, so disposing it never deletes native memory; it
  /// refers to storage inside this map's native object.
  /// </summary>
  public Parameter getIndex(string name) {
    Parameter ret = new Parameter(amplcsharpPINVOKE.EntityMapParameter_getIndex(swigCPtr, name), false);
    // Native code records errors in a pending slot instead of throwing across the interop
    // boundary; this check turns them into managed exceptions, and every method below repeats it
    // after its native call.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The count comes back from native code as an unsigned value.
  /// </summary>
  public uint size() {
    uint ret = amplcsharpPINVOKE.EntityMapParameter_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned iterator; walk the map by comparing it with end() through differs and
  /// advancing with postIncrement, and dispose both iterators afterwards.
  /// </summary>
  public iterator begin() {
    iterator ret = new iterator(amplcsharpPINVOKE.EntityMapParameter_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator end() {
    iterator ret = new iterator(amplcsharpPINVOKE.EntityMapParameter_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The lookup is done entirely in native code; the returned iterator is owned by the caller like
  /// those from begin and end.
  /// </summary>
  public iterator find(string name) {
    iterator ret = new iterator(amplcsharpPINVOKE.EntityMapParameter_find(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership and disposal scheme as the outer class, applied to a native iterator; apart
  /// from walking the map, its methods act on the entity the iterator currently points at.
  /// </summary>
  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(iterator obj) {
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
            // Uses the iterator-specific native delete, not the map's.
            amplcsharpPINVOKE.delete_EntityMapParameter_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// The returned wrapper does not own its native pointer, so disposing it leaves the native
    /// iterator alone; it must not be used after the iterator it came from is gone.
    /// </summary>
    public iterator postIncrement() {
      iterator ret = new iterator(amplcsharpPINVOKE.EntityMapParameter_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A null other is passed as a zero handle through getCPtr, so the comparison itself happens in
    /// native code.
    /// </summary>
    public bool equals(iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapParameter_iterator_equals(swigCPtr, iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapParameter_iterator_differs(swigCPtr, iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Always wraps whatever pointer comes back, even zero, as a non-owning Parameter.
    /// </summary>
    public Parameter __ref__() {
      Parameter ret = new Parameter(amplcsharpPINVOKE.EntityMapParameter_iterator___ref__(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Unlike __ref__, a zero native pointer yields null here rather than a wrapper around nothing.
    /// </summary>
    public Parameter __deref__() {
      IntPtr cPtr = amplcsharpPINVOKE.EntityMapParameter_iterator___deref__(swigCPtr);
      Parameter ret = (cPtr == IntPtr.Zero) ? null : new Parameter(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The args array and count are passed to native code unchanged; the result is an owned data
    /// frame the caller should dispose.
    /// </summary>
    public DataFrameBase getValues(string[] args, int count) {
      DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.EntityMapParameter_iterator_getValues(swigCPtr, args, count), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool isSymbolic() {
      bool ret = amplcsharpPINVOKE.EntityMapParameter_iterator_isSymbolic(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool hasDefault() {
      bool ret = amplcsharpPINVOKE.EntityMapParameter_iterator_hasDefault(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Both get overloads return an owned Variant, so each call creates a fresh wrapper the caller
    /// should dispose.
    /// </summary>
    public selvonex.Variant get() {
      selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.EntityMapParameter_iterator_get__SWIG_0(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A null index becomes a zero handle through getCPtr and is passed to native code that way.
    /// </summary>
    public selvonex.Variant get(TupleBase index) {
      selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.EntityMapParameter_iterator_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The overloads differ only in which native setter they reach; ownership of value and index
    /// stays with the caller, since getCPtr does not release it.
    /// </summary>
    public void set(selvonex.Variant value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_set__SWIG_0(swigCPtr, selvonex.Variant.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void set(double value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_set__SWIG_1(swigCPtr, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void set(string value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_set__SWIG_2(swigCPtr, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void set(TupleBase index, selvonex.Variant value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_set__SWIG_3(swigCPtr, TupleBase.getCPtr(index), selvonex.Variant.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void set(TupleBase index, double value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_set__SWIG_4(swigCPtr, TupleBase.getCPtr(index), value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void set(TupleBase index, string value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_set__SWIG_5(swigCPtr, TupleBase.getCPtr(index), value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The element count travels separately from the arrays and nothing here compares it with their
    /// lengths, so the native side reads nvalues entries from each.
    /// </summary>
    public void setValues(TupleArray indices, double[] values, uint nvalues) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setValues__SWIG_0(swigCPtr, TupleArray.getCPtr(indices), values, nvalues);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(TupleArray indices, string[] args, uint nvalues) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setValues__SWIG_1(swigCPtr, TupleArray.getCPtr(indices), args, nvalues);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(double[] values, uint n) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setValues__SWIG_2(swigCPtr, values, n);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(string[] args, uint n) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setValues__SWIG_3(swigCPtr, args, n);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Row and column counts are passed alongside their index arrays, together with the values
    /// array and the transpose flag; none of these sizes is checked on the managed side.
    /// </summary>
    public void setValues(uint num_rows, string[] row_indices, uint num_cols, string[] col_indices, double[] values, bool transpose) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setValues__SWIG_4(swigCPtr, num_rows, row_indices, num_cols, col_indices, values, transpose);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setValues(uint num_rows, double[] row_indices, uint num_cols, double[] col_indices, double[] values, bool transpose) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setValues__SWIG_5(swigCPtr, num_rows, row_indices, num_cols, col_indices, values, transpose);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// begin, end and find return owned iterators over the instances of the current entity, a
    /// different type from this map iterator, and each must be disposed.
    /// </summary>
    public BasicEntityParameter.iterator begin() {
      BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.EntityMapParameter_iterator_begin(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntityParameter.iterator end() {
      BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.EntityMapParameter_iterator_end(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The index tuple handle is passed as is, so a null index reaches native code as a zero
    /// pointer.
    /// </summary>
    public BasicEntityParameter.iterator find(TupleBase index) {
      BasicEntityParameter.iterator ret = new BasicEntityParameter.iterator(amplcsharpPINVOKE.EntityMapParameter_iterator_find(swigCPtr, TupleBase.getCPtr(index)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string toString() {
      string ret = amplcsharpPINVOKE.EntityMapParameter_iterator_toString(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string name() {
      string ret = amplcsharpPINVOKE.EntityMapParameter_iterator_name(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string expand() {
      string ret = amplcsharpPINVOKE.EntityMapParameter_iterator_expand(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int indexarity() {
      int ret = amplcsharpPINVOKE.EntityMapParameter_iterator_indexarity(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool isScalar() {
      bool ret = amplcsharpPINVOKE.EntityMapParameter_iterator_isScalar(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int numInstances() {
      int ret = amplcsharpPINVOKE.EntityMapParameter_iterator_numInstances(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The returned string array is owned by the caller; xref below follows the same rule.
    /// </summary>
    public StringArray getIndexingSets() {
      StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapParameter_iterator_getIndexingSets(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public StringArray xref() {
      StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapParameter_iterator_xref(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The data frame is only borrowed for the call; its wrapper keeps ownership, since getCPtr
    /// does not release it.
    /// </summary>
    public void setSuffixes(DataFrameBase data) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setSuffixes(swigCPtr, DataFrameBase.getCPtr(data));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The suffix name and its value are passed straight to native code; the string overload below
    /// works the same way for text values.
    /// </summary>
    public void setSuffix(string suffix, double value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setSuffix__SWIG_0(swigCPtr, suffix, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setSuffix(string suffix, string value) {
      amplcsharpPINVOKE.EntityMapParameter_iterator_setSuffix__SWIG_1(swigCPtr, suffix, value);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }
  }

}
