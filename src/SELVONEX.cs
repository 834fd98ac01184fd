/*
 * Wraps a single SELVONEXBase engine and forwards nearly every call to it, adapting native results
 * to plain C# types. Optional option values become nullable values or null strings. Native
 * entities are wrapped in new entity objects, and each kind of entity is exposed as an EntityMap
 * whose size, lookup and enumeration all read the engine anew on each use. The object also keeps
 * references to the handlers and callbacks it passes to the engine, so that they stay alive while
 * the engine may still call them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selvonex.Entities;

namespace selvonex {

/// <summary>
/// The library's start: one engine, which reads and evaluates statements in the modelling language,
/// takes data, solves, and gives access to the entities of its model.
/// </summary>
public class SELVONEX : IDisposable {
  /// <summary>
  /// Set once by a constructor; every public member below goes through it, and Dispose releases it.
  /// </summary>
  private readonly SELVONEXBase impl;
  // The engine keeps only the native pointers of these; the fields keep the C# objects alive.
  private OutputHandler outputHandler;
  private ErrorHandler errorHandler;
  /// <summary>
  /// Holds only the callback from the most recent async call, because each async method overwrites
  /// it.
  /// </summary>
  private Runnable callback;

  public SELVONEX() {
    impl = new SELVONEXBase();
  }

  public SELVONEX(Environment environment) {
    impl = new SELVONEXBase(environment);
  }

  /// <summary>
  /// Only the engine is disposed; the stored handler and callback objects are left for their
  /// creators to dispose.
  /// </summary>
  public void Dispose() {
    impl.Dispose();
  }

  public static void AddToPath(string path) {
    SELVONEXBase.addToPath(path);
  }

  public bool IsRunning {
    get { return impl.isRunning(); }
  }

  public bool IsBusy {
    get { return impl.isBusy(); }
  }

  public void Close() {
    impl.close();
  }

  public override string ToString() {
    return impl.toString();
  }

  public OutputHandler OutputHandler {
    get { return impl.getOutputHandler(); }
    // The engine is updated before the field, so if setOutputHandler throws, the field still holds
    // the previous handler.
    set {
      impl.setOutputHandler(value);
      outputHandler = value;
    }
  }

  public ErrorHandler ErrorHandler {
    get { return impl.getErrorHandler(); }
    set {
      // Same order as OutputHandler: the engine first, then the field that keeps the object
      // reachable.
      impl.setErrorHandler(value);
      errorHandler = value;
    }
  }

  public void Eval(string statements) {
    impl.eval(statements);
  }

  public void Read(string fileName) {
    impl.read(fileName);
  }

  public void ReadData(string fileName) {
    impl.readData(fileName);
  }

  public string Cd() {
    return impl.cd();
  }

  public string Cd(string path) {
    return impl.cd(path);
  }

  /// <summary>
  /// Runs the statements and returns what they printed instead of sending it to the output handler.
  /// </summary>
  public string GetOutput(string statements) {
    return impl.getOutput(statements);
  }

  /// <summary>
  /// The value of a scalar expression: a double or a string.
  /// </summary>
  public object GetValue(string scalarExpression) {
    return Utils.Utils.VariantToObject(impl.getValue(scalarExpression));
  }

  public void SetOption(string name, string value) {
    impl.setOption(name, value);
  }

  /// <summary>
  /// The option's value, or null when it is not set.
  /// </summary>
  public string GetOption(string name) {
    OptionalString value = impl.getOption(name);
    return value.hasValue() ? value.value() : null;
  }

  public void SetIntOption(string name, int value) {
    impl.setIntOption(name, value);
  }

  /// <summary>
  /// The cast to int? gives both branches of the conditional a common type, so an unset option
  /// returns null rather than 0.
  /// </summary>
  public int? GetIntOption(string name) {
    OptionalInt value = impl.getIntOption(name);
    return value.hasValue() ? value.value() : (int?)null;
  }

  public void SetDblOption(string name, double value) {
    impl.setDblOption(name, value);
  }

  public double? GetDblOption(string name) {
    OptionalDouble value = impl.getDblOption(name);
    return value.hasValue() ? value.value() : (double?)null;
  }

  public void SetBoolOption(string name, bool value) {
    impl.setBoolOption(name, value);
  }

  public bool? GetBoolOption(string name) {
    OptionalBool value = impl.getBoolOption(name);
    return value.hasValue() ? value.value() : (bool?)null;
  }

  public string CurrentObjectiveName {
    get { return impl.getCurrentObjectiveName(); }
  }

  public void Reset() {
    impl.reset();
  }

  public void ResetData() {
    impl.resetData();
  }

  public void ResetOptions() {
    impl.resetOptions();
  }

  /// <summary>
  /// No caching: each call builds a new wrapper, so two calls with the same name return distinct
  /// objects.
  /// </summary>
  public EntityBase GetEntity(string name) {
    return new EntityBase(impl.getEntity(name));
  }

  public Entities.Variable GetVariable(string name) {
    return new Entities.Variable(impl.getVariable(name));
  }

  public Entities.Constraint GetConstraint(string name) {
    return new Entities.Constraint(impl.getConstraint(name));
  }

  public Entities.Objective GetObjective(string name) {
    return new Entities.Objective(impl.getObjective(name));
  }

  public Entities.Set GetSet(string name) {
    return new Entities.Set(impl.getSet(name));
  }

  public Entities.Parameter GetParameter(string name) {
    return new Entities.Parameter(impl.getParameter(name));
  }

  /// <summary>
  /// Nothing is read up front: the lambdas capture map, which keeps it alive as long as the
  /// EntityMap. Size calls map.size on each access, the indexer calls getIndex, and each
  /// enumeration walks a fresh begin/end pair, advancing with postIncrement while differs(end) is
  /// true and wrapping __ref__ at each step.
  /// </summary>
  public EntityMap<Entities.Variable> Variables {
    get {
      EntityMapVariable map = impl.getVariables();
      return new EntityMap<Entities.Variable>(map.size, name => new Entities.Variable(map.getIndex(name)),
        () => Utils.Utils.Walk(map.begin(), map.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => new Entities.Variable(it.__ref__())));
    }
  }

  /// <summary>
  /// Same lazy pattern as Variables, applied to the constraint map.
  /// </summary>
  public EntityMap<Entities.Constraint> Constraints {
    get {
      EntityMapConstraint map = impl.getConstraints();
      return new EntityMap<Entities.Constraint>(map.size, name => new Entities.Constraint(map.getIndex(name)),
        () => Utils.Utils.Walk(map.begin(), map.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => new Entities.Constraint(it.__ref__())));
    }
  }

  /// <summary>
  /// Same lazy pattern as Variables, applied to the objective map.
  /// </summary>
  public EntityMap<Entities.Objective> Objectives {
    get {
      EntityMapObjective map = impl.getObjectives();
      return new EntityMap<Entities.Objective>(map.size, name => new Entities.Objective(map.getIndex(name)),
        () => Utils.Utils.Walk(map.begin(), map.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => new Entities.Objective(it.__ref__())));
    }
  }

  /// <summary>
  /// Same lazy pattern as Variables, applied to the set map.
  /// </summary>
  public EntityMap<Entities.Set> Sets {
    get {
      EntityMapSet map = impl.getSets();
      return new EntityMap<Entities.Set>(map.size, name => new Entities.Set(map.getIndex(name)),
        () => Utils.Utils.Walk(map.begin(), map.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => new Entities.Set(it.__ref__())));
    }
  }

  /// <summary>
  /// Same lazy pattern as Variables, applied to the parameter map.
  /// </summary>
  public EntityMap<Entities.Parameter> Parameters {
    get {
      EntityMapParameter map = impl.getParameters();
      return new EntityMap<Entities.Parameter>(map.size, name => new Entities.Parameter(map.getIndex(name)),
        () => Utils.Utils.Walk(map.begin(), map.end(), (it, end) => it.differs(end), it => it.postIncrement(), it => new Entities.Parameter(it.__ref__())));
    }
  }

  /// <summary>
  /// Assigns the tuples of the index columns to the set setName, and each other column to the
  /// parameter named by its header.
  /// </summary>
  public void SetData(DataFrame df, string setName) {
    impl.setData(df.Impl, setName);
  }

  public void SetData(DataFrame df) {
    impl.setData(df.Impl);
  }

  /// <summary>
  /// The index columns and one column for each item (an entity, or an entity with a suffix).
  /// </summary>
  public DataFrame GetData(params string[] items) {
    // The count is passed alongside the array; with no items it is 0.
    return new DataFrame(impl.getData(items, items.Length));
  }

  public void Display(params EntityBase[] entities) {
    // The entities are first converted to native arguments by CreateEntityArgs.
    impl.display(CreateEntityArgs(entities));
  }

  public void Display(params string[] items) {
    impl.display(items, items.Length);
  }

  public string Show() {
    return impl.show();
  }

  public void Show(params EntityBase[] entities) {
    impl.show(CreateEntityArgs(entities));
  }

  public string Expand() {
    return impl.expand();
  }

  public void Expand(params EntityBase[] entities) {
    impl.expand(CreateEntityArgs(entities));
  }

  public string ExportModel() {
    return impl.exportModel();
  }

  public void ExportModel(string fileName) {
    impl.exportModel(fileName);
  }

  public string ExportData() {
    return impl.exportData();
  }

  public void ExportData(string dataFileName) {
    impl.exportData(dataFileName);
  }

  /// <summary>
  /// The chosen parts of the engine's state as statements, written to fileName when it is not
  /// empty.
  /// </summary>
  public string Snapshot(string fileName, bool model, bool data, bool options) {
    return impl.snapshot(fileName, model, data, options);
  }

  public string Snapshot(string fileName, bool model, bool data) {
    return impl.snapshot(fileName, model, data);
  }

  public string Snapshot(string fileName, bool model) {
    return impl.snapshot(fileName, model);
  }

  public string Snapshot(string fileName) {
    return impl.snapshot(fileName);
  }

  public string Snapshot() {
    return impl.snapshot();
  }

  public void Solve(string problem, string solver) {
    impl.solve(problem, solver);
  }

  public void Solve(string problem) {
    impl.solve(problem);
  }

  public void Solve() {
    impl.solve();
  }

  public void Write(string filename, string auxfiles) {
    impl.write(filename, auxfiles);
  }

  public void Write(string filename) {
    impl.write(filename);
  }

  public void ReadTable(string tableName) {
    impl.readTable(tableName);
  }

  public void WriteTable(string tableName) {
    impl.writeTable(tableName);
  }

  public void ReadAsync(string fileName, Runnable callback) {
    // The callback is stored before the engine starts the operation, so it is already referenced
    // by the time the engine can call it.
    this.callback = callback;
    impl.readAsync(fileName, callback);
  }

  public void ReadDataAsync(string fileName, Runnable callback) {
    // Replaces any callback kept by an earlier async call.
    this.callback = callback;
    impl.readDataAsync(fileName, callback);
  }

  public void EvalAsync(string statements, Runnable callback) {
    // Replaces any callback kept by an earlier async call.
    this.callback = callback;
    impl.evalAsync(statements, callback);
  }

  public void SolveAsync(Runnable callback) {
    // Replaces any callback kept by an earlier async call.
    this.callback = callback;
    impl.solveAsync(callback);
  }

  public void Interrupt() {
    impl.interrupt();
  }

  /// <summary>
  /// Copies each entity's native part into an EntityArray by position and hands the count over as
  /// unsigned. For example, two entities fill slots 0 and 1 and give a count of 2u.
  /// </summary>
  private static EntityArgs CreateEntityArgs(EntityBase[] entities) {
    EntityArray array = new EntityArray(entities.Length);
    for (int i = 0; i < entities.Length; i++)
      array.setitem(i, entities[i].Impl);
    return EntityArgs.Factory(array, (uint)entities.Length);
  }
}

/// <summary>
/// The entities of one kind in the engine's model, by name and in the order of their declarations.
/// </summary>
public class EntityMap<T> : IEnumerable<T> {
  /// <summary>
  /// All three fields are delegates evaluated on each use, so the map caches nothing.
  /// </summary>
  private readonly Func<uint> size;
  private readonly Func<string, T> find;
  private readonly Func<IEnumerable<T>> entities;

  internal EntityMap(Func<uint> size, Func<string, T> find, Func<IEnumerable<T>> entities) {
    this.size = size;
    this.find = find;
    this.entities = entities;
  }

  public int Size {
    get { return (int)size(); }
  }

  public T this[string name] {
    get { return find(name); }
  }

  public IEnumerator<T> GetEnumerator() {
    // Calls entities() again on each enumeration, so every foreach begins a new walk over the
    // engine's current entities.
    return entities().GetEnumerator();
  }

  /// <summary>
  /// The non-generic enumerator forwards to the generic one, so both run the same walk.
  /// </summary>
  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
