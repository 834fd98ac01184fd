using System;

namespace selvonex.Entities {

/// <summary>
/// A model entity: a set, parameter, variable, constraint or objective, with its indexing, its
/// instances' values and its cross references.
/// </summary>
public class EntityBase {
  internal global::Entity Impl { get; private set; }

  internal EntityBase(global::Entity impl) {
    Impl = impl;
  }

  public string Name {
    get { return Impl.name(); }
  }

  public int IndexArity {
    get { return Impl.indexarity(); }
  }

  public bool IsScalar {
    get { return Impl.isScalar(); }
  }

  public int NumInstances {
    get { return Impl.numInstances(); }
  }

  /// <summary>
  /// The indexing sets as they are written in the declaration.
  /// </summary>
  public string[] IndexingSets {
    get { return Utils.Utils.StringArrayToArray(Impl.getIndexingSets()); }
  }

  /// <summary>
  /// The declaration of the entity.
  /// </summary>
  public override string ToString() {
    return Impl.toString();
  }

  public string Expand() {
    return Impl.expand();
  }

  /// <summary>
  /// The names of the entities whose declarations refer to this one.
  /// </summary>
  public string[] Xref() {
    return Utils.Utils.StringArrayToArray(Impl.xref());
  }

  /// <summary>
  /// The index columns and one column with the values of the entity.
  /// </summary>
  public DataFrame GetValues() {
    return new DataFrame(Impl.getValues());
  }

  /// <summary>
  /// The index columns and one column for each suffix named.
  /// </summary>
  public DataFrame GetValues(params string[] suffixes) {
    return new DataFrame(Impl.getValues(suffixes, suffixes.Length));
  }

  /// <summary>
  /// Gives each instance keyed by the index columns the value in the first other column.
  /// </summary>
  public void SetValues(DataFrame data) {
    Impl.setValues(data.Impl);
  }

  public void SetSuffixes(DataFrame data) {
    Impl.setSuffixes(data.Impl);
  }

  public void SetSuffix(string suffix, double value) {
    Impl.setSuffix(suffix, value);
  }

  public void SetSuffix(string suffix, string value) {
    Impl.setSuffix(suffix, value);
  }
}

}
