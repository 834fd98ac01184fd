/*
 * Gives managed code a handle on a native data frame and forwards each operation through
 * amplcsharpPINVOKE. Every method passes swigCPtr to one native entry point, then checks
 * SWIGPendingException and rethrows any error the native call left pending, so a failure surfaces
 * as a managed exception right after the call that caused it. Frames, columns, rows and header
 * arrays that come back are wrapped as owned, so disposing them, or letting the finalizer run,
 * frees the native copy. The frame itself is released at most once, by Dispose or the finalizer,
 * after which its handle is zero.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native data frame: index columns first, then value columns, one value per row in each.
/// </summary>
internal class DataFrameBase : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper cannot be collected while
  /// a native call that received it is still running. It becomes a zero handle after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposal must delete the native frame, false for a frame the native side keeps. It
  /// is cleared before the delete, so the object is freed at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Takes a pointer the native layer already made, and cMemoryOwn decides whether disposal deletes
  /// it. Nothing is checked here, so a zero pointer gives a wrapper whose handle is already empty.
  /// </summary>
  internal DataFrameBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this frame to native calls. A null frame becomes a zero handle rather
  /// than a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(DataFrameBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Skipped once Dispose has finished, because Dispose suppresses finalization. It passes false
  /// because other managed objects may already have been finalized.
  /// </summary>
  ~DataFrameBase() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locking on this stops Dispose and the finalizer from deleting the same pointer twice. The
  /// zero-handle check makes a second call do nothing, and a frame that is not owned is only
  /// detached, never deleted.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_DataFrameBase(swigCPtr);
        }
        // Zeroing the handle marks the wrapper as disposed even when it did not own the frame.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A new frame with the first count headers, of which the first numberOfIndexColumns name the
  /// index columns.
  /// </summary>
  public static DataFrameBase factory(int numberOfIndexColumns, string[] headers, int count) {
    // The new frame is owned by this wrapper. headers is marshalled as given and count is passed
    // separately, with no length check here. For example, factory(1, {"i","x","y"}, 3) asks for i
    // as the only index column and x and y as value columns.
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.DataFrameBase_factory(numberOfIndexColumns, headers, count), true);
    // The check comes after the wrapper is built, so if the native call failed the exception is
    // thrown and the unreturned wrapper is left for the finalizer to release.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool equals(DataFrameBase other) {
    // A null other reaches the native comparison as a zero handle.
    bool ret = amplcsharpPINVOKE.DataFrameBase_equals(swigCPtr, DataFrameBase.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// getNumCols, getNumRows and getNumIndices return uint read from the native frame on each call,
  /// with nothing cached, so they reflect rows and columns added since.
  /// </summary>
  public uint getNumCols() {
    uint ret = amplcsharpPINVOKE.DataFrameBase_getNumCols(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getNumRows() {
    uint ret = amplcsharpPINVOKE.DataFrameBase_getNumRows(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getNumIndices() {
    uint ret = amplcsharpPINVOKE.DataFrameBase_getNumIndices(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The addRow overloads differ only in how the row arrives: as one TupleBase, or as one to four
  /// Variant arguments, each routed to its own native entry point. A null argument is passed as a
  /// zero handle.
  /// </summary>
  public void addRow(TupleBase value) {
    amplcsharpPINVOKE.DataFrameBase_addRow__SWIG_0(swigCPtr, TupleBase.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addRow(selvonex.Variant a) {
    amplcsharpPINVOKE.DataFrameBase_addRow__SWIG_1(swigCPtr, selvonex.Variant.getCPtr(a));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addRow(selvonex.Variant a, selvonex.Variant b) {
    amplcsharpPINVOKE.DataFrameBase_addRow__SWIG_2(swigCPtr, selvonex.Variant.getCPtr(a), selvonex.Variant.getCPtr(b));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addRow(selvonex.Variant a, selvonex.Variant b, selvonex.Variant c) {
    amplcsharpPINVOKE.DataFrameBase_addRow__SWIG_3(swigCPtr, selvonex.Variant.getCPtr(a), selvonex.Variant.getCPtr(b), selvonex.Variant.getCPtr(c));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addRow(selvonex.Variant a, selvonex.Variant b, selvonex.Variant c, selvonex.Variant d) {
    amplcsharpPINVOKE.DataFrameBase_addRow__SWIG_4(swigCPtr, selvonex.Variant.getCPtr(a), selvonex.Variant.getCPtr(b), selvonex.Variant.getCPtr(c), selvonex.Variant.getCPtr(d));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Lower-case toString is a separate method from Object.ToString, which this class does not
  /// override.
  /// </summary>
  public string toString() {
    string ret = amplcsharpPINVOKE.DataFrameBase_toString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned column wrapper, so dispose it to free the native column promptly.
  /// </summary>
  public DataFrameColumn getColumn(string header) {
    DataFrameColumn ret = new DataFrameColumn(amplcsharpPINVOKE.DataFrameBase_getColumn(swigCPtr, header), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// index is a uint row position. getRow below takes a TupleBase instead.
  /// </summary>
  public DataFrameRow getRowByIndex(uint index) {
    DataFrameRow ret = new DataFrameRow(amplcsharpPINVOKE.DataFrameBase_getRowByIndex(swigCPtr, index), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DataFrameRow getRow(TupleBase rowIndex) {
    DataFrameRow ret = new DataFrameRow(amplcsharpPINVOKE.DataFrameBase_getRow__SWIG_0(swigCPtr, TupleBase.getCPtr(rowIndex)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The headers come back as an owned StringArray.
  /// </summary>
  public StringArray getHeaders() {
    StringArray ret = new StringArray(amplcsharpPINVOKE.DataFrameBase_getHeaders(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A cell is addressed either by a TupleBase row key and a header, or by row and column numbers.
  /// Both overloads pass the Variant by handle, so a null value becomes a zero handle.
  /// </summary>
  public void setValue(TupleBase rowIndex, string header, selvonex.Variant value) {
    amplcsharpPINVOKE.DataFrameBase_setValueSWIG__SWIG_0(swigCPtr, TupleBase.getCPtr(rowIndex), header, selvonex.Variant.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setValue(uint rowNumber, uint colNumber, selvonex.Variant value) {
    amplcsharpPINVOKE.DataFrameBase_setValueSWIG__SWIG_1(swigCPtr, rowNumber, colNumber, selvonex.Variant.getCPtr(value));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Without values, only the header is added. The string[] and double[] overloads pass the array
  /// with no count, so its whole length is marshalled.
  /// </summary>
  public void addColumn(string header) {
    amplcsharpPINVOKE.DataFrameBase_addColumnSWIG__SWIG_0(swigCPtr, header);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addColumn(string header, string[] values) {
    amplcsharpPINVOKE.DataFrameBase_addColumnSWIG__SWIG_1(swigCPtr, header, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addColumn(string header, double[] values) {
    amplcsharpPINVOKE.DataFrameBase_addColumnSWIG__SWIG_2(swigCPtr, header, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// setColumn takes n separately from values, and n is passed on as given, not compared with
  /// values.Length here.
  /// </summary>
  public void setColumn(string header, string[] values, uint n) {
    amplcsharpPINVOKE.DataFrameBase_setColumnSWIG__SWIG_0(swigCPtr, header, values, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setColumn(string header, double[] values, uint n) {
    amplcsharpPINVOKE.DataFrameBase_setColumnSWIG__SWIG_1(swigCPtr, header, values, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four setArray overloads pair double or string indices with double or string values. size
  /// is forwarded unchecked alongside both arrays.
  /// </summary>
  public void setArray(double[] indices, double[] values, uint size) {
    amplcsharpPINVOKE.DataFrameBase_setArraySWIG__SWIG_0(swigCPtr, indices, values, size);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setArray(string[] indices, double[] values, uint size) {
    amplcsharpPINVOKE.DataFrameBase_setArraySWIG__SWIG_1(swigCPtr, indices, values, size);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setArray(double[] indices, string[] values, uint size) {
    amplcsharpPINVOKE.DataFrameBase_setArraySWIG__SWIG_2(swigCPtr, indices, values, size);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setArray(string[] indices, string[] values, uint size) {
    amplcsharpPINVOKE.DataFrameBase_setArraySWIG__SWIG_3(swigCPtr, indices, values, size);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The eight setMatrix overloads cover every mix of double or string row indices, column indices
  /// and values. numRows and numCols are forwarded as given, and nothing here checks them against
  /// the array lengths.
  /// </summary>
  public void setMatrix(double[] rowIndices, uint numRows, double[] colIndices, uint numCols, double[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_0(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(string[] rowIndices, uint numRows, string[] colIndices, uint numCols, double[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_1(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(double[] rowIndices, uint numRows, string[] colIndices, uint numCols, double[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_2(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(string[] rowIndices, uint numRows, double[] colIndices, uint numCols, double[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_3(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(double[] rowIndices, uint numRows, double[] colIndices, uint numCols, string[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_4(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(double[] rowIndices, uint numRows, string[] colIndices, uint numCols, string[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_5(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(string[] rowIndices, uint numRows, double[] colIndices, uint numCols, string[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_6(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setMatrix(string[] rowIndices, uint numRows, string[] colIndices, uint numCols, string[] values) {
    amplcsharpPINVOKE.DataFrameBase_setMatrixSWIG__SWIG_7(swigCPtr, rowIndices, numRows, colIndices, numCols, values);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
