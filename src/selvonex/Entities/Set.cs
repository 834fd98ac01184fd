using System;
using System.Collections;
using System.Collections.Generic;

namespace selvonex.Entities {

/// <summary>
/// A set: the members of a scalar set, or the instances of an indexed one, each a SetInstance.
/// </summary>
public class Set : EntityBase, IEnumerable<SetInstance> {
  private readonly global::Set impl;

  internal Set(global::Set impl) : base(impl) {
    this.impl = impl;
  }

  public int Arity {
    get { return (int)impl.arity(); }
  }

  public int Size {
    get { return (int)impl.size(); }
  }

  public bool Contains(Tuple t) {
    return impl.contains(t.Impl);
  }

  public void SetValues(Tuple[] values) {
    impl.setValues(Utils.Utils.CreateTupleArray(values), (uint)values.Length);
  }

  public void SetValues(double[] values) {
    impl.setValues(values, (uint)values.Length);
  }

  public void SetValues(string[] values) {
    impl.setValues(values, (uint)values.Length);
  }

  /// <summary>
  /// The instance of a scalar set.
  /// </summary>
  public SetInstance Get() {
    return impl.get();
  }

  public SetInstance Get(Tuple key) {
    return impl.get(key.Impl);
  }

  public IEnumerator<SetInstance> GetEnumerator() {
    return Utils.Utils.Walk<BasicEntitySet.iterator, SetInstance>(impl.begin(), impl.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => it.getInstance()).GetEnumerator();
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
