/*
 * Wraps one native object behind a handle and forwards each public call to a matching entry point
 * in amplcsharpPINVOKE. The handle lives in swigCPtr next to an ownership flag. Apart from the
 * constructor, only Dispose(bool) and swigRelease change either field. Every forwarding method
 * passes swigCPtr and then checks SWIGPendingException.Pending, rethrowing the stored exception,
 * so a native error surfaces as a managed exception as soon as the call returns. Methods that
 * return native objects wrap the pointer in a new managed wrapper, marked as owner except in the
 * two handler getters.
 */
using System;
using System.Runtime.InteropServices;
using selvonex;

/// <summary>
/// Implements IDisposable because the native object is released only through Dispose or the
/// finalizer, not by the garbage collector freeing the managed object.
/// </summary>
internal class SELVONEXBase : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this managed instance, so the instance is kept alive for
  /// the duration of each native call that receives it; it is set to a zero handle once released.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object; Dispose deletes it only
  /// when this flag is set, and swigRelease clears it when ownership is handed to the caller.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Shared by the public constructors and by callers that already hold a native pointer; passing
  /// false makes the wrapper a view that never deletes the pointer.
  /// </summary>
  internal SELVONEXBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets a null wrapper be passed where a handle is expected: null maps to a zero handle instead
  /// of throwing, and any other object returns its current handle.
  /// </summary>
  internal static HandleRef getCPtr(SELVONEXBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native pointer to the caller and detaches this wrapper: for an owning obj holding
  /// pointer P it returns P, clears the flag so Dispose skips the delete, then zeroes the handle.
  /// The caller then holds the only reference to P.
  /// </summary>
  internal static HandleRef swigRelease(SELVONEXBase obj) {
    if (obj != null) {
      // A non-owning wrapper cannot give away memory it never held, so it throws before touching
      // any state.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // The handle is copied before Dispose, because Dispose replaces swigCPtr with a zero handle.
      HandleRef ptr = obj.swigCPtr;
      // Clearing ownership first is what stops the following Dispose from deleting the object
      // being handed over.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization; it releases
  /// the native object through the same path.
  /// </summary>
  ~SELVONEXBase() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After Dispose(true) the handle is already zero, so suppressing finalization avoids a
    // redundant finalizer run.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Both the explicit and the finalizer path do the same work here, since the body never reads
  /// disposing. Repeated calls are no-ops because the handle is zeroed on the first call.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    // Locks on the instance so that two concurrent Dispose calls cannot both see a non-zero handle
    // and delete the native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the native delete, so a later call that still sees the old
          // handle will not try the delete again.
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_SELVONEXBase(swigCPtr);
        }
        // The handle is zeroed even when the object was not owned, so a non-owning wrapper also
        // ends up detached after Dispose.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a fresh native object and takes ownership. If an error is pending, the already built
  /// instance is abandoned to the finalizer, which will delete the native object.
  /// </summary>
  public SELVONEXBase()
    : this(amplcsharpPINVOKE.new_SELVONEXBase__SWIG_0(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the default constructor, but the native object is created from the given environment's
  /// handle; a null environment is passed as a zero handle by getCPtr.
  /// </summary>
  public SELVONEXBase(selvonex.Environment e)
    : this(amplcsharpPINVOKE.new_SELVONEXBase__SWIG_1(selvonex.Environment.getCPtr(e)), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The overloads differ only in which arguments are sent. Each shorter form calls its own native
  /// entry point, so the values of the omitted flags are decided on the native side, not here.
  /// </summary>
  public string snapshot(string fileName, bool model, bool data, bool options) {
    string ret = amplcsharpPINVOKE.SELVONEXBase_snapshot__SWIG_0(swigCPtr, fileName, model, data, options);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string snapshot(string fileName, bool model, bool data) {
    string ret = amplcsharpPINVOKE.SELVONEXBase_snapshot__SWIG_1(swigCPtr, fileName, model, data);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string snapshot(string fileName, bool model) {
    string ret = amplcsharpPINVOKE.SELVONEXBase_snapshot__SWIG_2(swigCPtr, fileName, model);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string snapshot(string fileName) {
    string ret = amplcsharpPINVOKE.SELVONEXBase_snapshot__SWIG_3(swigCPtr, fileName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string snapshot() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_snapshot__SWIG_4(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Without a file name the exported text is returned as a string; the overload below takes a file
  /// name and returns nothing.
  /// </summary>
  public string exportModel() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_exportModel__SWIG_0(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void exportModel(string fileName) {
    amplcsharpPINVOKE.SELVONEXBase_exportModel__SWIG_1(swigCPtr, fileName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public string exportData() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_exportData__SWIG_0(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void exportData(string dataFileName) {
    amplcsharpPINVOKE.SELVONEXBase_exportData__SWIG_1(swigCPtr, dataFileName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native result is wrapped with ownership before the pending-error check, so on failure the
  /// new wrapper is dropped and left to its finalizer. The typed getters below follow the same
  /// pattern.
  /// </summary>
  public Entity getEntity(string name) {
    Entity ret = new Entity(amplcsharpPINVOKE.SELVONEXBase_getEntity(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Variable getVariable(string name) {
    Variable ret = new Variable(amplcsharpPINVOKE.SELVONEXBase_getVariable(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Constraint getConstraint(string name) {
    Constraint ret = new Constraint(amplcsharpPINVOKE.SELVONEXBase_getConstraint(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Objective getObjective(string name) {
    Objective ret = new Objective(amplcsharpPINVOKE.SELVONEXBase_getObjective(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Set getSet(string name) {
    Set ret = new Set(amplcsharpPINVOKE.SELVONEXBase_getSet(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Parameter getParameter(string name) {
    Parameter ret = new Parameter(amplcsharpPINVOKE.SELVONEXBase_getParameter(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void eval(string amplstatements) {
    amplcsharpPINVOKE.SELVONEXBase_eval(swigCPtr, amplstatements);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void reset() {
    amplcsharpPINVOKE.SELVONEXBase_reset(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void resetData() {
    amplcsharpPINVOKE.SELVONEXBase_resetData(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void resetOptions() {
    amplcsharpPINVOKE.SELVONEXBase_resetOptions(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void close() {
    amplcsharpPINVOKE.SELVONEXBase_close(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Status queries also go through the pending-error check, so even a boolean query can throw.
  /// </summary>
  public bool isRunning() {
    bool ret = amplcsharpPINVOKE.SELVONEXBase_isRunning(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isBusy() {
    bool ret = amplcsharpPINVOKE.SELVONEXBase_isBusy(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void solve(string problem, string solver) {
    amplcsharpPINVOKE.SELVONEXBase_solve__SWIG_0(swigCPtr, problem, solver);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void solve(string problem) {
    amplcsharpPINVOKE.SELVONEXBase_solve__SWIG_1(swigCPtr, problem);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void solve() {
    amplcsharpPINVOKE.SELVONEXBase_solve__SWIG_2(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The callback is passed as a native handle via Runnable.getCPtr; a null callback becomes a zero
  /// handle. The four async methods share this shape.
  /// </summary>
  public void readAsync(string filename, Runnable cb) {
    amplcsharpPINVOKE.SELVONEXBase_readAsync(swigCPtr, filename, Runnable.getCPtr(cb));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void readDataAsync(string filename, Runnable cb) {
    amplcsharpPINVOKE.SELVONEXBase_readDataAsync(swigCPtr, filename, Runnable.getCPtr(cb));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void evalAsync(string amplstatement, Runnable cb) {
    amplcsharpPINVOKE.SELVONEXBase_evalAsync(swigCPtr, amplstatement, Runnable.getCPtr(cb));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void solveAsync(Runnable cb) {
    amplcsharpPINVOKE.SELVONEXBase_solveAsync(swigCPtr, Runnable.getCPtr(cb));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void interrupt() {
    amplcsharpPINVOKE.SELVONEXBase_interrupt(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public string cd() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_cd__SWIG_0(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string cd(string path) {
    string ret = amplcsharpPINVOKE.SELVONEXBase_cd__SWIG_1(swigCPtr, path);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setOption(string name, string value) {
    amplcsharpPINVOKE.SELVONEXBase_setOption(swigCPtr, name, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The getters return optional wrappers that own their native result; each typed getter has a
  /// matching setter that forwards the value unchanged.
  /// </summary>
  public OptionalString getOption(string name) {
    OptionalString ret = new OptionalString(amplcsharpPINVOKE.SELVONEXBase_getOption(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OptionalInt getIntOption(string name) {
    OptionalInt ret = new OptionalInt(amplcsharpPINVOKE.SELVONEXBase_getIntOption(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setIntOption(string name, int value) {
    amplcsharpPINVOKE.SELVONEXBase_setIntOption(swigCPtr, name, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public OptionalDouble getDblOption(string name) {
    OptionalDouble ret = new OptionalDouble(amplcsharpPINVOKE.SELVONEXBase_getDblOption(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setDblOption(string name, double value) {
    amplcsharpPINVOKE.SELVONEXBase_setDblOption(swigCPtr, name, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public OptionalBool getBoolOption(string name) {
    OptionalBool ret = new OptionalBool(amplcsharpPINVOKE.SELVONEXBase_getBoolOption(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getCurrentObjectiveName() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_getCurrentObjectiveName(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setBoolOption(string name, bool value) {
    amplcsharpPINVOKE.SELVONEXBase_setBoolOption(swigCPtr, name, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void read(string fileName) {
    amplcsharpPINVOKE.SELVONEXBase_read(swigCPtr, fileName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void readData(string fileName) {
    amplcsharpPINVOKE.SELVONEXBase_readData(swigCPtr, fileName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public selvonex.Variant getValue(string scalarExpression) {
    selvonex.Variant ret = new selvonex.Variant(amplcsharpPINVOKE.SELVONEXBase_getValue(swigCPtr, scalarExpression), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getOutput(string amplstatement) {
    string ret = amplcsharpPINVOKE.SELVONEXBase_getOutput(swigCPtr, amplstatement);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The data frame is passed by handle only; this wrapper takes no ownership of it, and a null
  /// frame becomes a zero handle.
  /// </summary>
  public void setData(DataFrameBase df, string setName) {
    amplcsharpPINVOKE.SELVONEXBase_setData__SWIG_0(swigCPtr, DataFrameBase.getCPtr(df), setName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setData(DataFrameBase df) {
    amplcsharpPINVOKE.SELVONEXBase_setData__SWIG_1(swigCPtr, DataFrameBase.getCPtr(df));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public string toString() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_toString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string expand() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_expand__SWIG_0(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string show() {
    string ret = amplcsharpPINVOKE.SELVONEXBase_show__SWIG_0(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void readTable(string tableName) {
    amplcsharpPINVOKE.SELVONEXBase_readTable(swigCPtr, tableName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void writeTable(string tableName) {
    amplcsharpPINVOKE.SELVONEXBase_writeTable(swigCPtr, tableName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void write(string filename, string auxfiles) {
    amplcsharpPINVOKE.SELVONEXBase_write__SWIG_0(swigCPtr, filename, auxfiles);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void write(string filename) {
    amplcsharpPINVOKE.SELVONEXBase_write__SWIG_1(swigCPtr, filename);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void display(EntityArgs entities) {
    amplcsharpPINVOKE.SELVONEXBase_display__SWIG_0(swigCPtr, EntityArgs.getCPtr(entities));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void show(EntityArgs entities) {
    amplcsharpPINVOKE.SELVONEXBase_show__SWIG_1(swigCPtr, EntityArgs.getCPtr(entities));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void expand(EntityArgs entities) {
    amplcsharpPINVOKE.SELVONEXBase_expand__SWIG_1(swigCPtr, EntityArgs.getCPtr(entities));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setOutputHandler(OutputHandler outputhandler) {
    amplcsharpPINVOKE.SELVONEXBase_setOutputHandler(swigCPtr, OutputHandler.getCPtr(outputhandler));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setErrorHandler(ErrorHandler errorhandler) {
    amplcsharpPINVOKE.SELVONEXBase_setErrorHandler(swigCPtr, ErrorHandler.getCPtr(errorhandler));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public OutputHandler getOutputHandler() {
    IntPtr cPtr = amplcsharpPINVOKE.SELVONEXBase_getOutputHandler(swigCPtr);
    // A zero pointer becomes null. Otherwise the wrapper is built with the ownership flag false,
    // so unlike the other getters the returned object is not marked as owner of the native
    // handler.
    OutputHandler ret = (cPtr == IntPtr.Zero) ? null : new OutputHandler(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ErrorHandler getErrorHandler() {
    IntPtr cPtr = amplcsharpPINVOKE.SELVONEXBase_getErrorHandler(swigCPtr);
    ErrorHandler ret = (cPtr == IntPtr.Zero) ? null : new ErrorHandler(cPtr, false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EntityMapVariable getVariables() {
    EntityMapVariable ret = new EntityMapVariable(amplcsharpPINVOKE.SELVONEXBase_getVariables(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EntityMapConstraint getConstraints() {
    EntityMapConstraint ret = new EntityMapConstraint(amplcsharpPINVOKE.SELVONEXBase_getConstraints(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EntityMapObjective getObjectives() {
    EntityMapObjective ret = new EntityMapObjective(amplcsharpPINVOKE.SELVONEXBase_getObjectives(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EntityMapSet getSets() {
    EntityMapSet ret = new EntityMapSet(amplcsharpPINVOKE.SELVONEXBase_getSets(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public EntityMapParameter getParameters() {
    EntityMapParameter ret = new EntityMapParameter(amplcsharpPINVOKE.SELVONEXBase_getParameters(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it sends no instance handle and can be called before any instance is constructed.
  /// </summary>
  public static void addToPath(string path) {
    amplcsharpPINVOKE.SELVONEXBase_addToPath(path);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// args and count are forwarded exactly as given; this method does no length checking of its own.
  /// </summary>
  public void display(string[] args, int count) {
    amplcsharpPINVOKE.SELVONEXBase_display__SWIG_1(swigCPtr, args, count);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned data frame owns its native object and is built before the pending-error check,
  /// like the entity getters.
  /// </summary>
  public DataFrameBase getData(string[] args, int count) {
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.SELVONEXBase_getData(swigCPtr, args, count), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
