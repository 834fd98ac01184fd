// STAND-IN: this folder is a small replacement of the engine's native layer and of the
// modelling-language interpreter behind it, written for this repository (see README.md). It is
// not the real engine. This header holds the types and the boundary rules that every file of the
// stand-in shares.
//
// Boundary contract with the C# side (src/amplcsharpPINVOKE.Helpers.cs registers the callbacks
// from the static constructor of amplcsharpPINVOKE, before any other entry point runs):
//
//   CSharp_SWIGRegisterExceptionCallbacks_selvonex(ExceptionCallback application,
//                                                  ExceptionCallback argument,
//                                                  ExceptionCallback argumentOutOfRange)
//       each callback takes the UTF-8 message and makes the C# side hold a pending
//       ApplicationException, ArgumentException or ArgumentOutOfRangeException.
//   CSharp_SWIGRegisterCustomExceptionCallbacks_selvonex(CustomExceptionCallback selvonexError,
//                                                        CustomExceptionCallback syntaxError,
//                                                        CustomExceptionCallback presolveError,
//                                                        CustomExceptionCallback unsupported)
//       each callback takes a new ErrorInfo* (the native exception object); the C# wrapper of
//       the matching type (SELVONEXException, SyntaxErrorException, PresolveException,
//       UnsupportedOperationException) takes ownership of it and becomes the pending exception.
//   CSharp_SWIGRegisterStringCallback_selvonex(StringCallback)
//       the callback returns a malloc-ed copy of its argument; every string an entry point
//       returns is made by it (ret_string), and the runtime frees it after reading.
//
// ErrorKind codes below select the callback. C# bool crosses as a 4-byte int (unsigned int here),
// strings arrive as UTF-8 const char*. No C++ exception crosses the boundary: every entry point
// that can fail runs its body through guarded(), which reports EngineError and std::exception via
// the callbacks.
// Directors: OutputHandler, ErrorHandler and Runnable keep the delegates that the C# side passes to
// *_director_connect, and call them instead of their own behaviour when set.
#pragma once

#include <cstdint>
#include <functional>
#include <map>
#include <stdexcept>
#include <string>
#include <vector>

// Every CSharp_* entry point is declared with EXPORT.
#define EXPORT extern "C" __attribute__((visibility("default")))

typedef void (*ExceptionCallback)(const char* message);
typedef void (*CustomExceptionCallback)(void* errorInfo);
typedef char* (*StringCallback)(const char* text);

enum ErrorKind {
  ERR_SELVONEX = 0,     // interpreter error                  -> SELVONEXException
  ERR_SYNTAX = 1,       // syntax error                       -> SyntaxErrorException
  ERR_PRESOLVE = 2,     // bound or constant constraint       -> PresolveException
  ERR_UNSUPPORTED = 3,  // data for a '='-defined entity      -> UnsupportedOperationException
  ERR_ARGUMENT = 4,     // bad API argument                   -> ArgumentException
  ERR_ARGUMENT_RANGE = 5,  // index out of range              -> ArgumentOutOfRangeException
  ERR_APPLICATION = 6   // anything else                      -> ApplicationException
};

// The native exception object behind SELVONEXException and its kin (all upcasts are the same
// pointer). source is "-" for eval, the file name for read/readData; line and offset start at 1.
struct ErrorInfo {
  int kind = ERR_SELVONEX;
  std::string message;
  std::string source;
  int line = 0;
  int offset = 0;
};

struct EngineError : std::exception {
  ErrorInfo info;
  explicit EngineError(ErrorInfo i) : info(std::move(i)) {}
  const char* what() const noexcept override { return info.message.c_str(); }
};

[[noreturn]] void fail(int kind, const std::string& message, const std::string& source = "",
                       int line = 0, int offset = 0);
// Hands an error to the C# side as the pending exception of the current call.
void report(const ErrorInfo& info);
// Makes the string that an entry point returns (through the registered string callback).
char* ret_string(const std::string& s);

template <class R, class F>
R guarded(R fallback, F body) {
  try {
    return body();
  } catch (const EngineError& e) {
    report(e.info);
  } catch (const std::exception& e) {
    ErrorInfo info;
    info.kind = ERR_APPLICATION;
    info.message = e.what();
    report(info);
  }
  return fallback;
}

template <class F>
void guarded_void(F body) {
  guarded(0, [&] { body(); return 0; });
}

// ---- Values -------------------------------------------------------------------------------
enum VariantType { VT_EMPTY = 0, VT_NUMERIC = 1, VT_STRING = 2 };

// Numbers print in the shortest form that reads back the same (integers without a point,
// "Infinity"/"-Infinity"); strings print inside single quotes when quoted is true.
std::string format_number(double d);

struct Variant {  // selvonex::Variant
  int type = VT_EMPTY;
  double dbl = 0;
  std::string str;
  Variant() = default;
  explicit Variant(double d) : type(VT_NUMERIC), dbl(d) {}
  explicit Variant(const std::string& s) : type(VT_STRING), str(s) {}
  std::string toString(bool quoted = true) const;
  bool operator==(const Variant& o) const;
  bool operator!=(const Variant& o) const { return !(*this == o); }
  // numbers before strings, numbers by value, strings by text
  int compare(const Variant& o) const;
  bool operator<(const Variant& o) const { return compare(o) < 0; }
};

struct Tuple {  // TupleBase; a TupleArray is a new[]-ed Tuple array, a TupleVector a std::vector<Tuple>
  std::vector<Variant> items;
  Tuple() = default;
  explicit Tuple(std::vector<Variant> v) : items(std::move(v)) {}
  // "(1, 'a')"; a tuple of one item prints as that item alone
  std::string toString() const;
  // "[1,'a']" as written after an entity name; "" for the empty tuple
  std::string subscript() const;
  bool operator==(const Tuple& o) const { return items == o.items; }
  bool operator<(const Tuple& o) const;
};

template <class T>
struct Optional {  // OptionalString, OptionalInt, OptionalDouble, OptionalBool
  bool has = false;
  T value{};
};

struct StringArray {  // StringArray (and StringRefArray)
  std::vector<std::string> items;
};

// DataFrameBase: the first nindices columns are the index columns; every column has one value per
// row. DataFrameRow and DataFrameColumn are copies (VariantList) of a row or a column.
struct DataFrame {
  size_t nindices = 0;
  std::vector<std::string> headers;
  std::vector<std::vector<Variant>> columns;
  size_t numRows() const { return columns.empty() ? 0 : columns[0].size(); }
  int columnIndex(const std::string& header) const;  // -1 when absent
  // the row whose index columns equal key, or -1
  long findRow(const Tuple& key) const;
  Tuple rowKey(size_t row) const;
  void addRow(const std::vector<Variant>& values);  // ERR_ARGUMENT when the size is wrong
  std::string toString() const;
};

struct VariantList {  // DataFrameRow, DataFrameColumn
  std::vector<Variant> items;
};

struct Environment {  // selvonex::Environment
  std::string binDir;
  std::string binName;
  std::map<std::string, std::string> vars;
};

// ---- Handlers (directors) ----------------------------------------------------------------------
// The kinds that the stand-in sends to an output handler (the C# enum Kind has the same numbers).
enum OutputKind {
  KIND_DISPLAY = 0,
  KIND_SHOW = 1,
  KIND_EXPAND = 2,
  KIND_XREF = 3,
  KIND_OPTION = 4,
  KIND_SOLVE = 5,
  KIND_WRITE = 6
};

// Variable::integrality codes (the C# enum Integrality has the same numbers).
enum IntegralityCode { INTEGRALITY_CONTINUOUS = 0, INTEGRALITY_BINARY = 1, INTEGRALITY_INTEGER = 2 };

struct OutputHandler {
  void (*callback)(int kind, const char* text) = nullptr;
  virtual ~OutputHandler() = default;
  // the C# override when connected, else the text goes to standard output
  void output(int kind, const std::string& text);
};

struct ErrorHandler {
  void (*onError)(void* errorInfo) = nullptr;
  void (*onWarning)(void* errorInfo) = nullptr;
  virtual ~ErrorHandler() = default;
  // the C# override when connected (it gets an ErrorInfo* that stays valid for the rest of the
  // process), else error throws EngineError(info) and warning prints to standard error
  void error(const ErrorInfo& info);
  void warning(const ErrorInfo& info);
};

struct Runnable {
  void (*callback)() = nullptr;
  virtual ~Runnable() = default;
  void run();  // the C# override when connected, else nothing
};

// Shared handlers that an engine uses while none is set from C#; they live for the whole process.
OutputHandler* default_output_handler();
ErrorHandler* default_error_handler();

// ---- Solving (solver.cpp, over GLPK) ------------------------------------------------------------
// The interpreter builds an LpProblem from the current objective and the constraints that are not
// dropped (linear bodies only), calls solve_lp, and writes the LpResult back into the engine.
// Bounds use -INFINITY / INFINITY for "none".
struct LpColumn {
  std::string name;  // the instance name, e.g. x['a',2]
  double lb = 0, ub = 0;
  bool integer = false;
  double objective = 0;  // coefficient in the objective
};

struct LpRow {
  std::string name;  // the instance name, e.g. c['a']
  std::vector<std::pair<int, double>> coefficients;  // (column index, coefficient)
  double lb = 0, ub = 0;  // bounds on the sum of the coefficients times the columns
};

struct LpProblem {
  bool hasObjective = false;  // false: a feasibility problem
  std::string objectiveName;
  bool maximize = false;
  double objectiveConstant = 0;
  std::vector<LpColumn> columns;
  std::vector<LpRow> rows;
};

enum LpStatus { LP_SOLVED = 0, LP_INFEASIBLE = 1, LP_UNBOUNDED = 2, LP_FAILURE = 3, LP_INTERRUPTED = 4 };

struct LpResult {
  int status = LP_FAILURE;
  std::string message;  // solve_lp's account of the outcome, e.g. "optimal solution found"
  double objective = 0;  // includes objectiveConstant
  std::vector<double> columnValue, columnReducedCost;
  std::vector<std::string> columnStatus;  // "bas", "low", "upp", "equ" or "none"
  std::vector<double> rowValue, rowDual;  // rowValue is the body (sum of the terms)
  std::vector<std::string> rowStatus;
};

// Solves with the simplex method, or branch and bound when a column is integer; interrupted is
// asked before the solve and polled during branch and bound, and a true answer ends the solve with
// LP_INTERRUPTED.
LpResult solve_lp(const LpProblem& problem, const std::function<bool()>& interrupted);
// Writes the problem in the CPLEX LP format (glp_write_lp) to path.
void write_lp(const LpProblem& problem, const std::string& path);

// ---- Argument helpers for entry points ----------------------------------------------------------
// The object behind a pointer that C# passed; a null pointer (a C# null) fails with ERR_ARGUMENT.
template <class T>
T& deref(void* p) {
  if (!p) fail(ERR_ARGUMENT, "null object reference");
  return *static_cast<T*>(p);
}
// A string argument from C#; a C# null arrives as a null pointer and reads as "".
inline std::string in_str(const char* s) { return s ? s : ""; }
// n strings from C#, each read as in_str reads it
inline std::vector<std::string> in_strings(const char** a, int n) {
  std::vector<std::string> r;
  for (int i = 0; a && i < n; i++) r.push_back(in_str(a[i]));
  return r;
}
