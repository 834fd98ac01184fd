/*
 * Wraps a native array of strings and exposes its length and element access through
 * amplcsharpPINVOKE. Disposal deletes the native array only when this wrapper owns it, and a
 * second Dispose finds a zero handle and does nothing.
 */
using System;
using System.Runtime.InteropServices;

public class StringArray : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringArray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(StringArray obj) {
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

  ~StringArray() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance keeps an explicit Dispose and the finalizer from both deleting the
    // native array; the handle is zeroed whether or not the memory was owned.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_StringArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public uint size() {
    return amplcsharpPINVOKE.StringArray_size(swigCPtr);
  }

  public string getIndex(uint index) {
    return amplcsharpPINVOKE.StringArray_getIndex(swigCPtr, index);
  }

}
