/*
 * Holds a native pair of a TupleRefBase and a selvonex.TableInstance, which is what
 * TableIterator.__ref__ yields. Both public constructors create an owned native pair, one from two
 * parts and one from another pair. The first and second properties write a value's handle into the
 * native field, and reading them wraps the returned pointer without ownership, or returns null
 * when it is zero.
 */
using System;
using System.Runtime.InteropServices;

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
  /// A null first or second reaches native code as a zero handle from getCPtr.
  /// </summary>
  public TableIteratorPair(TupleRefBase first, selvonex.TableInstance second) : this(amplcsharpPINVOKE.new_TableIteratorPair__SWIG_0(TupleRefBase.getCPtr(first), selvonex.TableInstance.getCPtr(second)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The new pair is always marked owned, whatever the ownership flag of other is.
  /// </summary>
  public TableIteratorPair(TableIteratorPair other) : this(amplcsharpPINVOKE.new_TableIteratorPair__SWIG_1(TableIteratorPair.getCPtr(other)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public TupleRefBase first {
    set {
      amplcsharpPINVOKE.TableIteratorPair_first_set(swigCPtr, TupleRefBase.getCPtr(value));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = amplcsharpPINVOKE.TableIteratorPair_first_get(swigCPtr);
      // Non-owning wrapper: disposing it never deletes the field's object, and each read builds a
      // new wrapper, so two reads give distinct .NET objects.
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
      // Same rule as first: a zero pointer gives null, otherwise a new non-owning wrapper on each
      // read.
      selvonex.TableInstance ret = (cPtr == IntPtr.Zero) ? null : new selvonex.TableInstance(cPtr, false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }
}
