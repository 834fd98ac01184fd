/*
 * Internal wrapper built on BasicEntityTable that passes the Table_SWIGUpcast form of its pointer
 * to the base and keeps the original for itself. Dispose deletes through delete_Table when owned,
 * zeroes its own handle, then calls base.Dispose.
 */
using System;
using System.Runtime.InteropServices;

internal class Table : BasicEntityTable {
  private HandleRef swigCPtr;

  internal Table(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.Table_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Table obj) {
    if (obj != null) {
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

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
        // The shared ownership flag is cleared here first, so it is already false by the time
        // base.Dispose runs.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_Table(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

}
