/*
 * Exposes a native model entity to the rest of the assembly as an internal IDisposable wrapper,
 * with each call forwarded to amplcsharpPINVOKE. Scalar facts such as the name, the index arity
 * and the instance count come back as plain managed values. Indexing sets and cross references
 * come back as owned StringArray objects, and values come back as owned DataFrameBase objects.
 * Setters pass a DataFrameBase handle or a suffix name with a number or a string, and any pending
 * native error is thrown after each call.
 */
using System;
using System.Runtime.InteropServices;

internal class Entity : IDisposable {
  /// <summary>
  /// Native entity pointer, held in a HandleRef so this wrapper stays alive during native calls; it
  /// is zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose or the finalizer deletes the native entity.
  /// </summary>
  protected bool swigCMemOwn;

  internal Entity(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Entity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives up ownership: a non-owning entity throws, while an owning one has its flag cleared, is
  /// disposed without deletion, and its still-valid handle is returned.
  /// </summary>
  internal static HandleRef swigRelease(Entity obj) {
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

  ~Entity() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock guards against the finalizer and an explicit Dispose racing. A zeroed handle makes
  /// every later call a no-op.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_Entity(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public string toString() {
    string ret = amplcsharpPINVOKE.Entity_toString(swigCPtr);
    // Native code leaves errors pending instead of throwing, and they are rethrown here.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string name() {
    string ret = amplcsharpPINVOKE.Entity_name(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string expand() {
    string ret = amplcsharpPINVOKE.Entity_expand(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int indexarity() {
    int ret = amplcsharpPINVOKE.Entity_indexarity(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isScalar() {
    bool ret = amplcsharpPINVOKE.Entity_isScalar(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int numInstances() {
    int ret = amplcsharpPINVOKE.Entity_numInstances(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StringArray getIndexingSets() {
    // The caller receives an owning StringArray, which frees its native copy when disposed.
    StringArray ret = new StringArray(amplcsharpPINVOKE.Entity_getIndexingSets(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StringArray xref() {
    StringArray ret = new StringArray(amplcsharpPINVOKE.Entity_xref(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DataFrameBase getValues() {
    // Both getValues overloads wrap their result as owned, so each returned DataFrameBase should
    // be disposed by the caller.
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.Entity_getValues__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setValues(DataFrameBase data) {
    // Only the data's handle is passed; the DataFrameBase stays owned by the caller.
    amplcsharpPINVOKE.Entity_setValues(swigCPtr, DataFrameBase.getCPtr(data));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setSuffixes(DataFrameBase data) {
    amplcsharpPINVOKE.Entity_setSuffixes(swigCPtr, DataFrameBase.getCPtr(data));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overload resolution picks the native entry point by the value's type: setSuffix("x", 1.0) uses
  /// the numeric one, and setSuffix("x", "a") uses the one below.
  /// </summary>
  public void setSuffix(string suffix, double value) {
    amplcsharpPINVOKE.Entity_setSuffix__SWIG_0(swigCPtr, suffix, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setSuffix(string suffix, string value) {
    amplcsharpPINVOKE.Entity_setSuffix__SWIG_1(swigCPtr, suffix, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// count is forwarded exactly as given and is not taken from args.Length.
  /// </summary>
  public DataFrameBase getValues(string[] args, int count) {
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.Entity_getValues__SWIG_1(swigCPtr, args, count), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
