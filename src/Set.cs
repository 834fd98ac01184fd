/*
 * Wraps a native set object through interop calls. Each instance keeps a HandleRef to its native
 * pointer, and every method forwards that handle to a matching amplcsharpPINVOKE function. After
 * the call, the method checks the pending-exception flag and rethrows the stored exception before
 * returning. The ownership flag decides whether disposal deletes the native object, and
 * swigRelease hands the pointer to a caller while clearing that flag. The nested InstanceRange
 * wraps a native range with the same ownership scheme and returns owned iterators from begin, end
 * and find.
 */
using System;
using System.Runtime.InteropServices;

internal class Set : BasicEntitySet {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer after Set_SWIGUpcast, while this class keeps the
  /// unconverted pointer for its own native calls.
  /// </summary>
  internal Set(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.Set_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native code receives a null pointer instead of the
  /// call throwing here.
  /// </summary>
  internal static new HandleRef getCPtr(Set obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing the ownership flag before Dispose keeps the native object alive, and the caller takes
  /// over its pointer; a wrapper that does not own its memory throws instead.
  /// </summary>
  internal static new HandleRef swigRelease(Set obj) {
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
  /// The lock serialises disposal, and zeroing the handle makes later calls skip the native delete;
  /// the base class is still disposed on every call.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_Set(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public uint arity() {
    uint ret = amplcsharpPINVOKE.Set_arity(swigCPtr);
    // Without this check, a native error would surface only as a possibly meaningless return
    // value.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private DataFrameBase getValues() {
    // Passing true makes the new DataFrameBase own the native frame, so disposing it frees that
    // frame.
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.Set_getValues(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.Set_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setValues(DataFrameBase data) {
    amplcsharpPINVOKE.Set_setValues__SWIG_0(swigCPtr, DataFrameBase.getCPtr(data));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool contains(TupleBase t) {
    bool ret = amplcsharpPINVOKE.Set_contains(swigCPtr, TupleBase.getCPtr(t));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setValues(TupleArray t, uint n) {
    // n is forwarded unchanged; nothing here compares it with the array's length.
    amplcsharpPINVOKE.Set_setValues__SWIG_1(swigCPtr, TupleArray.getCPtr(t), n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValues(double[] values, uint n) {
    amplcsharpPINVOKE.Set_setValues__SWIG_2(swigCPtr, values, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValues(string[] args, uint n) {
    amplcsharpPINVOKE.Set_setValues__SWIG_3(swigCPtr, args, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public class InstanceRange : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal InstanceRange(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(Set.InstanceRange obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(Set.InstanceRange obj) {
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
    /// The finalizer deletes an owned native range even if Dispose is never called; Dispose()
    /// suppresses it after running.
    /// </summary>
    ~InstanceRange() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_Set_InstanceRange(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public BasicEntitySet.iterator begin() {
      // Each iterator is created with ownership true, so the caller is responsible for disposing
      // it.
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.Set_InstanceRange_begin(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntitySet.iterator end() {
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.Set_InstanceRange_end(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public BasicEntitySet.iterator find(TupleBase t) {
      // A null tuple is passed to native code as a zero pointer through TupleBase.getCPtr.
      BasicEntitySet.iterator ret = new BasicEntitySet.iterator(amplcsharpPINVOKE.Set_InstanceRange_find(swigCPtr, TupleBase.getCPtr(t)), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
