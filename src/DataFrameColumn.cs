/*
 * Wraps a native data-frame column and its native iterator in managed IDisposable classes, and
 * forwards each query to amplcsharpPINVOKE together with the stored handle. Each wrapper pairs a
 * native pointer with an ownership flag, and only an owning wrapper deletes the native object,
 * from Dispose or from its finalizer. After every native call the pending-exception slot is
 * checked, so a native failure surfaces as a managed exception before any result is returned. Cell
 * values come back as owned selvonex.Variant wrappers, and iteration compares an iterator from
 * begin() against one from end() with equals or differs.
 */
using System;
using System.Runtime.InteropServices;

public class DataFrameColumn : IDisposable {
  /// <summary>
  /// Native pointer wrapped in a HandleRef so this wrapper cannot be collected while a native call
  /// that uses it is still running; it is set to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object; disposal and swigRelease
  /// clear it, so deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal DataFrameColumn(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so native calls receive a null argument instead of
  /// failing here with a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(DataFrameColumn obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership to the caller. The flag is cleared before Dispose, so Dispose only zeroes
  /// the handle and deletes nothing, and the saved handle is returned still pointing at live native
  /// memory. A non-owning object throws instead.
  /// </summary>
  internal static HandleRef swigRelease(DataFrameColumn obj) {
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

  ~DataFrameColumn() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes an explicit Dispose against the finalizer. Once the handle is zero, later
  /// calls skip everything, so calling Dispose repeatedly does nothing more.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_DataFrameColumn(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.DataFrameColumn_size(swigCPtr);
    // The native side records a failure instead of throwing across the boundary, and the failure
    // is raised here as a managed exception.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator begin() {
    // Both begin() and end() return owning iterators. If the pending check throws, the wrapper
    // already built is left for its finalizer, which then deletes the native iterator.
    iterator ret = new iterator(amplcsharpPINVOKE.DataFrameColumn_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator end() {
    iterator ret = new iterator(amplcsharpPINVOKE.DataFrameColumn_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each call creates a new owned Variant. The index is passed through as given, and no range
  /// check against size() is made here.
  /// </summary>
  public selvonex.Variant getIndex(uint index) {
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.DataFrameColumn_getIndex(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps a native iterator under the same ownership and disposal rules as the column: the handle
  /// is zeroed on disposal, and deletion happens only while the iterator is owned.
  /// </summary>
  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(DataFrameColumn.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(DataFrameColumn.iterator obj) {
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
            amplcsharpPINVOKE.delete_DataFrameColumn_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public bool equals(iterator other) {
      // A null other reaches native code as a zero pointer through getCPtr, and differs() treats
      // it the same way.
      bool ret = amplcsharpPINVOKE.DataFrameColumn_iterator_equals(swigCPtr, DataFrameColumn.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.DataFrameColumn_iterator_differs(swigCPtr, DataFrameColumn.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.Variant __ref__() {
      selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.DataFrameColumn_iterator___ref__(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator clone(iterator other) {
      // The result is wrapped with ownership false, so disposing it or finalizing it never deletes
      // the native iterator it points to.
      iterator ret = new iterator(amplcsharpPINVOKE.DataFrameColumn_iterator_clone(swigCPtr, DataFrameColumn.iterator.getCPtr(other)), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator postIncrement() {
      // As with clone, the returned iterator does not own its native object.
      iterator ret = new iterator(amplcsharpPINVOKE.DataFrameColumn_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator postIncrementBy(int arg0) {
      // Unlike postIncrement, this result is owned and is deleted when disposed. arg0 is forwarded
      // unchanged.
      iterator ret = new iterator(amplcsharpPINVOKE.DataFrameColumn_iterator_postIncrementBy(swigCPtr, arg0), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
