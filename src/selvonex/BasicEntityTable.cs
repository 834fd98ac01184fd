using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SELVONEX {
/// <summary>
/// Generic BasicEntityTable
/// </summary>
/// <remarks>
/// <p>Table of SELVONEX entities</p>
/// </remarks>
internal class BasicEntityTable : Entity {
  /// <summary>
  /// Holds the pointer to the table itself. The base class receives the upcast pointer, which may
  /// have a different address, so each level keeps the pointer that matches its own native type.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Ownership is passed to the base class, so the swigCMemOwn used below is the inherited flag and
  /// not one declared in this class.
  /// </summary>
  internal BasicEntityTable(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntityTable_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef ties the pointer to this wrapper, so the wrapper cannot be finalized while a
    // native call that received the pointer is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BasicEntityTable obj) {
    // A null wrapper maps to a zero pointer, so a null argument reaches native code as a null
    // pointer instead of failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(BasicEntityTable obj) {
    if (obj != null) {
      // Only a wrapper that owns its memory can hand it over. A second release throws, because the
      // first one cleared the flag.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // This is captured before Dispose, which zeroes swigCPtr. Reading obj.swigCPtr afterwards
      // would give a zero handle.
      HandleRef ptr = obj.swigCPtr;
      // Clearing the flag first makes the Dispose below drop the pointer without deleting the
      // native object, which now belongs to whoever takes the returned handle.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // Makes the check, the delete and the reset one step, so an explicit Dispose and the finalizer
    // thread cannot both delete the same native object.
    lock(this) {
      // A zero handle means the wrapper was already disposed or released, so repeated calls do
      // nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so no later call can delete the object a
          // second time, even if the delete throws.
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntityTable(swigCPtr);
        }
        // The handle is reset even when the memory was not owned, so the wrapper stops pointing at
        // memory that something else may free.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the lock on every call, including when the handle was already zero, so the
      // base class always gets its own cleanup after this level's pointer is gone.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// begin() : TableIterator
  /// <p>Returns an iterator pointing to the beginning of the table</p>
  /// </summary>
  /// <returns></returns>
  public TableIterator begin() {
    // Native errors are stored instead of thrown across the boundary. This check rethrows them as
    // managed exceptions after the call returns. The iterator is wrapped as owned, so the caller
    // must Dispose it.
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.BasicEntityTable_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// end() : TableIterator
  /// <p>Returns an iterator pointing after the last element in the table</p>
  /// </summary>
  /// <returns></returns>
  public TableIterator end() {
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.BasicEntityTable_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// find() : TableIterator
  /// <p>Returns an iterator in the table corresponding to the requested tuple</p>
  /// </summary>
  /// <param name="t">instance of TupleBase the tuple to find</param>
  /// <returns></returns>
  public TableIterator find(TupleBase t) {
    // A null tuple is passed to native code as a zero pointer, through getCPtr.
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.BasicEntityTable_find(swigCPtr, TupleBase.getCPtr(t)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// get() : TableInstance
  /// <p>Returns the entity instance</p>
  /// </summary>
  /// <returns></returns>
  public selvonex.TableInstance get() {
    // The instance is wrapped as owned, so every call returns a separate object that needs
    // Dispose.
    selvonex.TableInstance ret = new selvonex.TableInstance(amplcsharpPINVOKE.BasicEntityTable_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// get(TupleBase) : TableInstance
  /// <p>Retrieve the instance in the table with the given index</p>
  /// </summary>
  /// <param name="index">instance of TupleBase the index to search for</param>
  /// <returns></returns>
  public selvonex.TableInstance get(TupleBase index) {
    selvonex.TableInstance ret = new selvonex.TableInstance(amplcsharpPINVOKE.BasicEntityTable_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
