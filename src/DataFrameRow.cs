/*
 * Gives managed code access to a native data-frame row: element count, positional access and a
 * nested iterator, each call forwarded to amplcsharpPINVOKE. Every wrapper holds a native pointer
 * plus a flag saying whether it must delete that pointer, and that flag drives disposal and
 * ownership transfer. Native errors are stored as pending and are rethrown right after each call
 * returns. Elements are produced as owned selvonex.Variant objects, and a row is walked by
 * advancing an iterator from begin() until it no longer differs from end().
 */
using System;
using System.Runtime.InteropServices;

public class DataFrameRow : IDisposable {
  /// <summary>
  /// Pointer to the native row. Using HandleRef keeps this object reachable for the duration of
  /// each native call, and disposal resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Marks whether this wrapper deletes the native row; it becomes false after deletion or after
  /// ownership is handed off.
  /// </summary>
  protected bool swigCMemOwn;

  internal DataFrameRow(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Yields a zero-pointer handle for null, which lets a null row be passed to native functions as
  /// a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(DataFrameRow obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Example: for an owning row, the flag becomes false, Dispose then zeroes the handle without
  /// deleting, and the caller receives the original pointer and with it the duty to free it.
  /// Calling it on a non-owning row raises ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(DataFrameRow obj) {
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

  ~DataFrameRow() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletion happens only when the handle is non-zero and owned. Resetting the handle afterwards
  /// makes the finalizer, or a second Dispose, do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_DataFrameRow(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.DataFrameRow_size(swigCPtr);
    // A failure recorded by the native call is turned into a thrown exception here, before the
    // count is returned.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator begin() {
    // The returned iterator owns its native object and should be disposed when iteration ends.
    iterator ret = new iterator(amplcsharpPINVOKE.DataFrameRow_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator end() {
    iterator ret = new iterator(amplcsharpPINVOKE.DataFrameRow_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.Variant getIndex(uint index) {
    // Returns a newly owned Variant for the element at index. Bounds are not checked in managed
    // code.
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.DataFrameRow_getIndex(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Managed handle to a native row iterator. Its finalizer, Dispose and swigRelease follow the
  /// same ownership flag as the row itself.
  /// </summary>
  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(DataFrameRow.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(DataFrameRow.iterator obj) {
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
            amplcsharpPINVOKE.delete_DataFrameRow_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public bool equals(iterator other) {
      // getCPtr turns a null argument into a zero pointer before the native comparison.
      bool ret = amplcsharpPINVOKE.DataFrameRow_iterator_equals(swigCPtr, DataFrameRow.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.DataFrameRow_iterator_differs(swigCPtr, DataFrameRow.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public selvonex.Variant __ref__() {
      selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.DataFrameRow_iterator___ref__(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator clone(iterator other) {
      // Wrapped as non-owning: the managed object can be dropped or disposed without freeing the
      // native iterator.
      iterator ret = new iterator(amplcsharpPINVOKE.DataFrameRow_iterator_clone(swigCPtr, DataFrameRow.iterator.getCPtr(other)), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator postIncrement() {
      // Also non-owning, the same as clone.
      iterator ret = new iterator(amplcsharpPINVOKE.DataFrameRow_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator postIncrementBy(int arg0) {
      // This result is owning, so its native iterator is deleted on disposal. The step arg0 is
      // passed unchanged.
      iterator ret = new iterator(amplcsharpPINVOKE.DataFrameRow_iterator_postIncrementBy(swigCPtr, arg0), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
