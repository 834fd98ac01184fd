using System;
using System.Collections.Generic;

namespace selvonex.Utils {

/// <summary>
/// The conversions that the public classes share between their values (a double or a string) and
/// the native ones.
/// </summary>
public static class Utils {
  /// <summary>
  /// A native array holding a copy of each tuple.
  /// </summary>
  public static TupleArray CreateTupleArray(Tuple[] tuples) {
    TupleArray array = new TupleArray(tuples.Length);
    for (int i = 0; i < tuples.Length; i++)
      array.setitem(i, tuples[i].Impl);
    return array;
  }

  /// <summary>
  /// A string stays a string; any other value is converted to a double.
  /// </summary>
  public static Variant CreateVariant(object value) {
    string s = value as string;
    return s != null ? new Variant(s) : new Variant(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
  }

  /// <summary>
  /// A double or a string, or null for an empty value.
  /// </summary>
  public static object VariantToObject(Variant v) {
    switch (v.type()) {
      case VariantType.NUMERIC: return v.dbl();
      case VariantType.STRING: return v.str();
      default: return null;
    }
  }

  public static TupleBase CreateTupleBase(object[] items) {
    VariantArray array = new VariantArray(items.Length);
    for (int i = 0; i < items.Length; i++)
      array.setitem(i, CreateVariant(items[i]));
    return TupleBase.Factory(array, (uint)items.Length);
  }

  public static object[] RowToArray(DataFrameRow row) {
    object[] values = new object[row.size()];
    for (uint i = 0; i < values.Length; i++)
      values[i] = VariantToObject(row.getIndex(i));
    return values;
  }

  public static object[] ColumnToArray(DataFrameColumn column) {
    object[] values = new object[column.size()];
    for (uint i = 0; i < values.Length; i++)
      values[i] = VariantToObject(column.getIndex(i));
    return values;
  }

  public static string[] StringArrayToArray(StringArray array) {
    string[] values = new string[array.size()];
    for (uint i = 0; i < values.Length; i++)
      values[i] = array.getIndex(i);
    return values;
  }

  /// <summary>
  /// The items of a matrix row by row.
  /// </summary>
  public static T[] Flatten<T>(T[,] matrix) {
    T[] values = new T[matrix.Length];
    int k = 0;
    foreach (T value in matrix)
      values[k++] = value;
    return values;
  }

  /// <summary>
  /// Walks a native iterator up to end. Each step advances the iterator in place, so the owning
  /// wrapper stays referenced until the walk ends.
  /// </summary>
  internal static IEnumerable<T> Walk<I, T>(I begin, I end, Func<I, I, bool> differs, Action<I> next, Func<I, T> current) {
    for (I it = begin; differs(it, end); next(it))
      yield return current(it);
  }
}

}
