/*
 * Exposes a model variable by forwarding each property and method to its typed native handle, so
 * every read goes to the native side and nothing is cached here. Instances are reached by key
 * through Get, or one by one through GetEnumerator, which passes the native begin and end
 * iterators to Utils.Walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace selvonex.Entities {

/// <summary>
/// A variable: its value, bounds, reduced costs, slacks and statuses (of the scalar instance), fixing it, and its instances.
/// </summary>
public class Variable : EntityBase, IEnumerable<VariableInstance> {
  /// <summary>
  /// The same native object the base stores as Impl, kept under its variable type so the
  /// variable-only calls need no cast.
  /// </summary>
  private readonly global::Variable impl;

  internal Variable(global::Variable impl) : base(impl) {
    this.impl = impl;
  }

  public Integrality Integrality {
    get { return impl.integrality(); }
  }

  public void Fix() {
    impl.fix();
  }

  public void Fix(double value) {
    impl.fix(value);
  }

  public void Unfix() {
    impl.unfix();
  }

  public void SetValue(double value) {
    impl.setValue(value);
  }

  public double Value {
    get { return impl.value(); }
  }

  public string Astatus {
    get { return impl.astatus(); }
  }

  public int Defeqn {
    get { return impl.defeqn(); }
  }

  public double Dual {
    get { return impl.dual(); }
  }

  public double Init {
    get { return impl.init(); }
  }

  public double Init0 {
    get { return impl.init0(); }
  }

  public double Lb {
    get { return impl.lb(); }
  }

  public double Ub {
    get { return impl.ub(); }
  }

  public double Lb0 {
    get { return impl.lb0(); }
  }

  public double Ub0 {
    get { return impl.ub0(); }
  }

  public double Lb1 {
    get { return impl.lb1(); }
  }

  public double Ub1 {
    get { return impl.ub1(); }
  }

  public double Lb2 {
    get { return impl.lb2(); }
  }

  public double Ub2 {
    get { return impl.ub2(); }
  }

  public double Lrc {
    get { return impl.lrc(); }
  }

  public double Urc {
    get { return impl.urc(); }
  }

  public double Lslack {
    get { return impl.lslack(); }
  }

  public double Uslack {
    get { return impl.uslack(); }
  }

  public double Rc {
    get { return impl.rc(); }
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

  /// <summary>
  /// The instance of a scalar variable.
  /// </summary>
  public VariableInstance Get() {
    // Takes no key; an instance of an indexed variable is reached through Get(Tuple).
    return impl.get();
  }

  public VariableInstance Get(Tuple key) {
    // The key goes to native code as its underlying TupleBase, read from key.Impl before the call,
    // so key must not be null.
    return impl.get(key.Impl);
  }

  public IEnumerator<VariableInstance> GetEnumerator() {
    // Walk advances the iterator in place with postIncrement and discards its return value. No
    // native call runs until the enumerator is first moved, and each instance comes from
    // getInstance at the current position.
    return Utils.Utils.Walk<BasicEntityVariable.iterator, VariableInstance>(impl.begin(), impl.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => it.getInstance()).GetEnumerator();
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
