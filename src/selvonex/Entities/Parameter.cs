using System;
using System.Collections;
using System.Collections.Generic;

namespace selvonex.Entities {

/// <summary>
/// A parameter: its values, numbers or strings, given one at a time, as arrays or as a matrix.
/// </summary>
public class Parameter : EntityBase, IEnumerable<object> {
  private readonly global::Parameter impl;

  internal Parameter(global::Parameter impl) : base(impl) {
    this.impl = impl;
  }

  public bool IsSymbolic {
    get { return impl.isSymbolic(); }
  }

  public bool HasDefault {
    get { return impl.hasDefault(); }
  }

  /// <summary>
  /// The value of a scalar parameter: a double or a string.
  /// </summary>
  public object Get() {
    return Utils.Utils.VariantToObject(impl.get());
  }

  public object Get(Tuple key) {
    return Utils.Utils.VariantToObject(impl.get(key.Impl));
  }

  public void Set(object value) {
    impl.set(Utils.Utils.CreateVariant(value));
  }

  public void Set(double value) {
    impl.set(value);
  }

  public void Set(string value) {
    impl.set(value);
  }

  public void Set(Tuple key, object value) {
    impl.set(key.Impl, Utils.Utils.CreateVariant(value));
  }

  public void Set(Tuple key, double value) {
    impl.set(key.Impl, value);
  }

  public void Set(Tuple key, string value) {
    impl.set(key.Impl, value);
  }

  public void SetValues(Tuple[] keys, double[] values) {
    impl.setValues(Utils.Utils.CreateTupleArray(keys), values, (uint)values.Length);
  }

  public void SetValues(Tuple[] keys, string[] values) {
    impl.setValues(Utils.Utils.CreateTupleArray(keys), values, (uint)values.Length);
  }

  /// <summary>
  /// The values of a parameter over one set, in the order of its members.
  /// </summary>
  public void SetValues(double[] values) {
    impl.setValues(values, (uint)values.Length);
  }

  public void SetValues(string[] values) {
    impl.setValues(values, (uint)values.Length);
  }

  /// <summary>
  /// The values of a parameter over two sets: values[i, j] belongs to rowIndices[i] and
  /// colIndices[j], or to colIndices[i] and rowIndices[j] when transpose is true.
  /// </summary>
  public void SetValues(string[] rowIndices, string[] colIndices, double[,] values, bool transpose) {
    impl.setValues((uint)rowIndices.Length, rowIndices, (uint)colIndices.Length, colIndices, Utils.Utils.Flatten(values), transpose);
  }

  public void SetValues(double[] rowIndices, double[] colIndices, double[,] values, bool transpose) {
    impl.setValues((uint)rowIndices.Length, rowIndices, (uint)colIndices.Length, colIndices, Utils.Utils.Flatten(values), transpose);
  }

  /// <summary>
  /// The values of the instances, each a double or a string.
  /// </summary>
  public IEnumerator<object> GetEnumerator() {
    return Utils.Utils.Walk<BasicEntityParameter.iterator, object>(impl.begin(), impl.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => Utils.Utils.VariantToObject(it.getInstance())).GetEnumerator();
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
