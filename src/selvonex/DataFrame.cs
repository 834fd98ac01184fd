using System;

namespace selvonex {

/// <summary>
/// A table of values: index columns first, then value columns. Values cross as objects, each a
/// double or a string.
/// </summary>
public class DataFrame {
  internal DataFrameBase Impl { get; private set; }

  internal DataFrame(DataFrameBase impl) {
    Impl = impl;
  }

  /// <summary>
  /// The first numberOfIndexColumns headers name the index columns, the others the value columns.
  /// </summary>
  public DataFrame(int numberOfIndexColumns, params string[] headers)
    : this(DataFrameBase.factory(numberOfIndexColumns, headers, headers.Length)) {
  }

  public int NumCols {
    get { return (int)Impl.getNumCols(); }
  }

  public int NumRows {
    get { return (int)Impl.getNumRows(); }
  }

  public int NumIndices {
    get { return (int)Impl.getNumIndices(); }
  }

  public string[] Headers {
    get { return Utils.Utils.StringArrayToArray(Impl.getHeaders()); }
  }

  /// <summary>
  /// Adds a row given as one tuple holding all of its values.
  /// </summary>
  public void AddRow(Tuple values) {
    Impl.addRow(values.Impl);
  }

  public void AddRow(object a) {
    Impl.addRow(Utils.Utils.CreateVariant(a));
  }

  public void AddRow(object a, object b) {
    Impl.addRow(Utils.Utils.CreateVariant(a), Utils.Utils.CreateVariant(b));
  }

  public void AddRow(object a, object b, object c) {
    Impl.addRow(Utils.Utils.CreateVariant(a), Utils.Utils.CreateVariant(b), Utils.Utils.CreateVariant(c));
  }

  public void AddRow(object a, object b, object c, object d) {
    Impl.addRow(Utils.Utils.CreateVariant(a), Utils.Utils.CreateVariant(b), Utils.Utils.CreateVariant(c), Utils.Utils.CreateVariant(d));
  }

  public object[] GetColumn(string header) {
    return Utils.Utils.ColumnToArray(Impl.getColumn(header));
  }

  public object[] GetRowByIndex(int index) {
    return Utils.Utils.RowToArray(Impl.getRowByIndex((uint)index));
  }

  /// <summary>
  /// The row whose index columns hold the values of rowIndex.
  /// </summary>
  public object[] GetRow(Tuple rowIndex) {
    return Utils.Utils.RowToArray(Impl.getRow(rowIndex.Impl));
  }

  public void SetValue(Tuple rowIndex, string header, object value) {
    Impl.setValue(rowIndex.Impl, header, Utils.Utils.CreateVariant(value));
  }

  public void SetValue(int rowNumber, int colNumber, object value) {
    Impl.setValue((uint)rowNumber, (uint)colNumber, Utils.Utils.CreateVariant(value));
  }

  public void AddColumn(string header) {
    Impl.addColumn(header);
  }

  public void AddColumn(string header, string[] values) {
    Impl.addColumn(header, values);
  }

  public void AddColumn(string header, double[] values) {
    Impl.addColumn(header, values);
  }

  public void SetColumn(string header, string[] values) {
    Impl.setColumn(header, values, (uint)values.Length);
  }

  public void SetColumn(string header, double[] values) {
    Impl.setColumn(header, values, (uint)values.Length);
  }

  /// <summary>
  /// For a frame with one index column and one value column: one row for each index and value.
  /// </summary>
  public void SetArray(double[] indices, double[] values) {
    Impl.setArray(indices, values, (uint)indices.Length);
  }

  public void SetArray(string[] indices, double[] values) {
    Impl.setArray(indices, values, (uint)indices.Length);
  }

  public void SetArray(double[] indices, string[] values) {
    Impl.setArray(indices, values, (uint)indices.Length);
  }

  public void SetArray(string[] indices, string[] values) {
    Impl.setArray(indices, values, (uint)indices.Length);
  }

  /// <summary>
  /// For a frame with two index columns and one value column: one row for each pair of a row index
  /// and a column index, with the value at that place of the matrix.
  /// </summary>
  public void SetMatrix(double[] rowIndices, double[] colIndices, double[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(string[] rowIndices, string[] colIndices, double[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(double[] rowIndices, string[] colIndices, double[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(string[] rowIndices, double[] colIndices, double[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(double[] rowIndices, double[] colIndices, string[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(double[] rowIndices, string[] colIndices, string[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(string[] rowIndices, double[] colIndices, string[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public void SetMatrix(string[] rowIndices, string[] colIndices, string[,] values) {
    Impl.setMatrix(rowIndices, (uint)rowIndices.Length, colIndices, (uint)colIndices.Length, Utils.Utils.Flatten(values));
  }

  public override string ToString() {
    return Impl.toString();
  }

  /// <summary>
  /// Equal when both have the same index columns, headers and rows in the same order.
  /// </summary>
  public override bool Equals(object obj) {
    DataFrame other = obj as DataFrame;
    return other != null && Impl.equals(other.Impl);
  }

  public override int GetHashCode() {
    return ToString().GetHashCode();
  }
}

}
