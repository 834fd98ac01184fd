/// <summary>
/// Wraps a native parameter object and forwards reads and writes of its values to
/// amplcsharpPINVOKE. The constructor hands the base class an upcast pointer and keeps the derived
/// pointer in its own swigCPtr, so each class holds its own view of the same object. Disposal
/// deletes through the derived pointer when this wrapper owns it, then runs the base disposal under
/// the same lock. Scalar and indexed get and set overloads pick a distinct native entry by argument
/// types. setValues forwards whole arrays with separate counts. After each native call, any queued
/// native error is rethrown.
/// </summary>
class Parameter : BasicEntityParameter {
  /// <summary>
  /// Hides the base handle; this holds the derived pointer that Parameter's native calls need.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to the base, and the unconverted cPtr stays here.
  /// </summary>
  internal Parameter(global::System.IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.Parameter_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(Parameter obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reads and clears the inherited ownership flag, then returns the derived handle for the caller
  /// to free.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef swigRelease(Parameter obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
      System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the shared flag before base.Dispose means the base sees the object as not
          // owned and does not delete it a second time.
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_Parameter(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Runs inside the same lock, so the base sees this class's cleanup already done.
      base.Dispose(disposing);
    }
  }

  public DataFrameBase getValues(string[] args, int count) {
    // The returned frame owns its native object (true), so disposing it frees that result.
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.Parameter_getValues(swigCPtr, args, count), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isSymbolic() {
    bool ret = amplcsharpPINVOKE.Parameter_isSymbolic(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool hasDefault() {
    bool ret = amplcsharpPINVOKE.Parameter_hasDefault(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.Variant get() {
    // The Variant is created as owner of the returned native value.
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.Parameter_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public selvonex.Variant get(TupleBase index) {
    // The index goes over as its native handle; nothing here checks that it is valid.
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.Parameter_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set(selvonex.Variant value) {
    amplcsharpPINVOKE.Parameter_set__SWIG_0(swigCPtr, selvonex.Variant.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set(double value) {
    amplcsharpPINVOKE.Parameter_set__SWIG_1(swigCPtr, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set(string value) {
    amplcsharpPINVOKE.Parameter_set__SWIG_2(swigCPtr, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set(TupleBase index, selvonex.Variant value) {
    amplcsharpPINVOKE.Parameter_set__SWIG_3(swigCPtr, TupleBase.getCPtr(index), selvonex.Variant.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set(TupleBase index, double value) {
    amplcsharpPINVOKE.Parameter_set__SWIG_4(swigCPtr, TupleBase.getCPtr(index), value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set(TupleBase index, string value) {
    amplcsharpPINVOKE.Parameter_set__SWIG_5(swigCPtr, TupleBase.getCPtr(index), value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValues(TupleArray indices, double[] values, uint nvalues) {
    // nvalues is passed separately, and nothing here compares it with the length of values or
    // indices.
    amplcsharpPINVOKE.Parameter_setValues__SWIG_0(swigCPtr, TupleArray.getCPtr(indices), values, nvalues);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValues(TupleArray indices, string[] args, uint nvalues) {
    amplcsharpPINVOKE.Parameter_setValues__SWIG_1(swigCPtr, TupleArray.getCPtr(indices), args, nvalues);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValues(double[] values, uint n) {
    amplcsharpPINVOKE.Parameter_setValues__SWIG_2(swigCPtr, values, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValues(string[] args, uint n) {
    amplcsharpPINVOKE.Parameter_setValues__SWIG_3(swigCPtr, args, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Row and column labels and the value array go over unchanged, with transpose passed through,
  /// and no sizes are checked before the native call.
  /// </summary>
  public void setValues(uint num_rows, string[] row_indices, uint num_cols, string[] col_indices, double[] values, bool transpose) {
    amplcsharpPINVOKE.Parameter_setValues__SWIG_4(swigCPtr, num_rows, row_indices, num_cols, col_indices, values, transpose);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the string overload, but with numeric row and column labels through a separate native
  /// entry.
  /// </summary>
  public void setValues(uint num_rows, double[] row_indices, uint num_cols, double[] col_indices, double[] values, bool transpose) {
    amplcsharpPINVOKE.Parameter_setValues__SWIG_5(swigCPtr, num_rows, row_indices, num_cols, col_indices, values, transpose);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
