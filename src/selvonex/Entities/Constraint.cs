/*
 * Exposes a native constraint as a .NET entity. Each property and method forwards one call to the
 * wrapped global::Constraint and returns its result unchanged. Enumeration walks native iterators
 * from begin() to end() and yields the instance at each position.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace selvonex.Entities {

/// <summary>
/// A constraint: its body, bounds, duals, slacks and statuses (of the scalar instance), dropping and restoring it, and its instances.
/// </summary>
public class Constraint : EntityBase, IEnumerable<ConstraintInstance> {
  private readonly global::Constraint impl;

  internal Constraint(global::Constraint impl) : base(impl) {
    this.impl = impl;
  }

  public bool IsLogical {
    get { return impl.isLogical(); }
  }

  public void Drop() {
    impl.drop();
  }

  public void Restore() {
    impl.restore();
  }

  /// <summary>
  /// Every property asks the native side on each access, with no caching here, so values read after
  /// SetDual, Drop or Restore reflect the native state at that moment.
  /// </summary>
  public double Body {
    get { return impl.body(); }
  }

  public string Astatus {
    get { return impl.astatus(); }
  }

  public int Defvar {
    get { return impl.defvar(); }
  }

  public double Dinit {
    get { return impl.dinit(); }
  }

  public double Dinit0 {
    get { return impl.dinit0(); }
  }

  public double Dual {
    get { return impl.dual(); }
  }

  public double Lb {
    get { return impl.lb(); }
  }

  public double Ub {
    get { return impl.ub(); }
  }

  public double Lbs {
    get { return impl.lbs(); }
  }

  public double Ubs {
    get { return impl.ubs(); }
  }

  public double Ldual {
    get { return impl.ldual(); }
  }

  public double Udual {
    get { return impl.udual(); }
  }

  public double Lslack {
    get { return impl.lslack(); }
  }

  public double Uslack {
    get { return impl.uslack(); }
  }

  public double Slack {
    get { return impl.slack(); }
  }

  public string Sstatus {
    get { return impl.sstatus(); }
  }

  public string Status {
    get { return impl.status(); }
  }

  public void SetDual(double dual) {
    impl.setDual(dual);
  }

  public double Val {
    get { return impl.val(); }
  }

  /// <summary>
  /// The instance of a scalar constraint.
  /// </summary>
  public ConstraintInstance Get() {
    return impl.get();
  }

  /// <summary>
  /// key.Impl is read before any native call is made, so a null key fails on the managed side.
  /// </summary>
  public ConstraintInstance Get(Tuple key) {
    return impl.get(key.Impl);
  }

  public IEnumerator<ConstraintInstance> GetEnumerator() {
    // Each GetEnumerator call gets a fresh begin and end pair. Walk is given three delegates: the
    // loop test (differs from end), the step (postIncrement) and the value (getInstance).
    return Utils.Utils.Walk<BasicEntityConstraint.iterator, ConstraintInstance>(impl.begin(), impl.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => it.getInstance()).GetEnumerator();
  }

  /// <summary>
  /// The non-generic form returns the same typed enumerator, so both ways of enumerating see the
  /// same instances.
  /// </summary>
  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
