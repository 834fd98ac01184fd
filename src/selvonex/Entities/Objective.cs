using System;
using System.Collections;
using System.Collections.Generic;

namespace selvonex.Entities {

/// <summary>
/// An objective: its value, its direction and the result of the last solve, dropping and restoring it, and its instances.
/// </summary>
public class Objective : EntityBase, IEnumerable<ObjectiveInstance> {
  private readonly global::Objective impl;

  internal Objective(global::Objective impl) : base(impl) {
    this.impl = impl;
  }

  public double Value {
    get { return impl.value(); }
  }

  public string Astatus {
    get { return impl.astatus(); }
  }

  public string Sstatus {
    get { return impl.sstatus(); }
  }

  public int ExitCode {
    get { return impl.exitcode(); }
  }

  public string Message {
    get { return impl.message(); }
  }

  public string Result {
    get { return impl.result(); }
  }

  public void Drop() {
    impl.drop();
  }

  public void Restore() {
    impl.restore();
  }

  public bool Minimization {
    get { return impl.minimization(); }
  }

  /// <summary>
  /// The instance of a scalar objective.
  /// </summary>
  public ObjectiveInstance Get() {
    return impl.get();
  }

  public ObjectiveInstance Get(Tuple key) {
    return impl.get(key.Impl);
  }

  public IEnumerator<ObjectiveInstance> GetEnumerator() {
    return Utils.Utils.Walk<BasicEntityObjective.iterator, ObjectiveInstance>(impl.begin(), impl.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => it.getInstance()).GetEnumerator();
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
