using System;

namespace selvonex {

/// <summary>
/// A tuple of values, each a double or a string, such as the key of an instance or a member of a
/// set.
/// </summary>
public class Tuple {
  internal TupleBase Impl { get; private set; }

  internal Tuple(TupleBase impl) {
    Impl = impl;
  }

  public Tuple() : this(new TupleBase()) {
  }

  public Tuple(double d) : this(new TupleBase(d)) {
  }

  public Tuple(string s) : this(new TupleBase(s)) {
  }

  public Tuple(params object[] items) : this(Utils.Utils.CreateTupleBase(items)) {
  }

  public Tuple(Tuple other) : this(TupleBase.Factory(other.Impl)) {
  }

  public int Size {
    get { return (int)Impl.size(); }
  }

  public object this[int index] {
    get { return Utils.Utils.VariantToObject(Impl.getIndex(index)); }
  }

  public override string ToString() {
    return Impl.toString();
  }

  public override bool Equals(object obj) {
    Tuple other = obj as Tuple;
    return other != null && Impl.equals(other.Impl);
  }

  public override int GetHashCode() {
    return ToString().GetHashCode();
  }
}

}
