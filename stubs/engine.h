// STAND-IN (see common.h): private header of the stand-in's interpreter and engine.
//
// Text formats (what the commands print and the API returns):
//   data items     numbers as format_number writes them; a string that looks like a word
//                  ([A-Za-z0-9_.+-], not a number) bare, any other string in single quotes;
//                  a tuple of several items as (a, 1).
//   display        scalar entity or expression:  "x = 3"   (one line each)
//                  indexed entity:               "x [*] :=" (or "x [*,*] :=" for arity 2 ...),
//                                                one line per instance "a 1  3" (key items, two
//                                                spaces, value), then ";"
//                  values: param value, var value, constraint dual, objective value;
//                  "x.rc" displays that suffix the same way ("x.rc = 0", "x.rc [*] :=").
//                  set:                          "set S := a b c;"  ("set S[k] := ...;" for
//                                                each instance of an indexed set)
//   show           "show;" one line per kind that has entities, in this order:
//                  "sets: I J", "parameters: p q", "variables: x", "constraints: c",
//                  "objectives: z"; "show NAME;" prints the declaration of NAME.
//   declarations   (show NAME, Entity.toString, exportModel) the declaration as parsed, tokens
//                  joined by single spaces, e.g. "param cost {i in I} default 0;"
//   expand         variable instance:   "var x['a'] integer >= 0 <= 10;"  (finite bounds only)
//                  objective instance:  "minimize z:\n\t3*x['a'] + 2*x['b'] + 5;\n"
//                  constraint instance: "subject to c['a']:\n\t2*x['a'] - y <= 10;\n"
//                                       ("lb <= ... <= ub" when both bounds are finite and
//                                       different, "= rhs" when equal)
//                  set instance "set S['a'] := a b;", parameter instance "p['a'] = 3";
//                  instances are separated by a blank line; "expand;" expands every objective
//                  and constraint in declaration order.
//   xref           "# 2 entities depend on I:" then one name per line.
//   option NAME;   "option NAME VALUE;" (VALUE quoted when it is empty or not a plain word).
//   exportModel    every declaration in order, one per line.
//   exportData     "data;" then one data statement per set or parameter instance with data:
//                  "set S := a b;", "set S[k] := ...;", "param p := 3;",
//                  "param p [default V] :=\na 1\nb 2\n;" (sets and params defined by '=' are left
//                  out).
//   snapshot       [model] + [data: exportData, then "model;" and the state commands
//                  "let x['a'] := 3;" (variable values that were set), "fix x['a'];",
//                  "drop c['a'];", "objective z;"] + [options: "option NAME VALUE;" for every
//                  option that differs from the defaults].
//   solve message  "SOLVER: MESSAGE[; objective VALUE]", e.g.
//                  "glpk: optimal solution found; objective 17"; solve_message is the part after
//                  "SOLVER: ".
//   write          one line per file written, e.g. "model.lp".
//   instance names x['a',2]; Instance.ToString is the name, VariableInstance.ToString and
//                  SetInstance.ToString their expand text.
//   frame columns  index columns are named after the dummy of their indexing item, else after the
//                  set expression (arity 1) or "SET_k" (item k of a set of several dimensions);
//                  a set's members go in columns "S" or "S_1", "S_2", ...; value columns are
//                  named after the entity, "NAME.SUFFIX" for suffixes, or the item for getData
//                  (items are entity names or "NAME.SUFFIX").
// Options start from: solver glpk.
#pragma once

#include <atomic>
#include <functional>
#include <memory>
#include <mutex>
#include <set>
#include <thread>

#include "common.h"

namespace eng {

enum Kind { K_SET, K_PARAM, K_VAR, K_CON, K_OBJ, K_SUFFIX, K_TABLE };

struct Token {
  enum Type { END, NUM, STR, NAME, ENV, SYM } type = END;
  std::string text;  // name, symbol, string value or the number as written
  std::string raw;   // the source text of the token
  double num = 0;
  int line = 1, col = 1;
  size_t pos = 0;
};

struct Expr;
struct SetExpr;
using ExprP = std::shared_ptr<Expr>;
using SetExprP = std::shared_ptr<SetExpr>;

struct IndexItem {
  std::vector<std::string> dummies;  // empty: no dummy index
  SetExprP set;
  std::string text;  // the set expression as written
};
struct Indexing {
  std::vector<IndexItem> items;
};

struct Expr {
  enum Type { NUM, STR, ENV, REF, NEG, BIN, SUM } type = NUM;
  double num = 0;
  std::string str;     // string value, environment name or referenced name
  std::string suffix;  // REF: x.rc
  bool subscripted = false;
  char op = 0;              // BIN: + - * / ^
  std::vector<ExprP> args;  // REF subscripts, NEG/BIN operands, SUM body
  Indexing idx;             // SUM
};

struct SetExpr {
  enum Type { REF, RANGE, LIT } type = REF;
  std::string name;
  std::vector<ExprP> subs;                  // REF
  ExprP lo, hi;                             // RANGE
  std::vector<std::vector<ExprP>> members;  // LIT
};

// The per-instance state of an entity.
struct Inst {
  bool has = false;  // param or var value assigned
  Variant value;
  bool fixed = false, dropped = false;
  double rc = 0, dual = 0;
  std::string sstatus = "none";
  std::map<std::string, Variant> suffixes;  // user suffixes
  bool assigned = false;                    // set instance: members given
  std::vector<Tuple> members;
  std::set<Tuple> memberSet;
};

struct TableDecl {
  bool out = false;
  std::string file, setName;
  std::vector<std::string> keys, columns;
};

struct Entity {
  Kind kind = K_SET;
  std::string name;
  Indexing idx;
  std::string text;                   // the declaration
  std::vector<std::string> mentions;  // entities the declaration names
  int dimen = 0;                      // set: declared dimen (0: none)
  SetExprP setValue;                  // set: '=' or ':=' expression
  bool defined = false;               // set or param given by '='
  bool symbolic = false;              // param
  ExprP dflt, value;                  // param default; param '='/':=' or var ':=' expression
  int integrality = INTEGRALITY_CONTINUOUS;
  ExprP lb, ub;           // var
  bool maximize = false;  // objective
  ExprP body;             // objective
  ExprP parts[3];         // constraint: parts[0] rels[0] parts[1] [rels[1] parts[2]]
  std::string rels[2];
  TableDecl table;
  bool hasDataDefault = false;  // param: "default" given in a data statement
  Variant dataDefault;
  std::map<Tuple, Inst> inst;
};
using EntityP = std::shared_ptr<Entity>;

using Scope = std::vector<std::pair<std::string, Variant>>;
using VarKey = std::pair<std::string, Tuple>;

// A linear form: constant + sum of coefficient * variable instance.
struct Lin {
  double c = 0;
  std::map<VarKey, double> t;
  void add(const Lin& o, double f);
};

// A constraint instance as body (linear terms) and bounds.
struct ConForm {
  Lin body;  // body.c is 0
  double lb = 0, ub = 0;
};

// A parsed statement.
struct Stmt {
  enum Type {
    NOP,
    DECL,
    DATA_SET,
    DATA_PARAM,
    LET,
    FIX,
    UNFIX,
    DROP,
    RESTORE,
    OBJECTIVE,
    OPTION_SET,
    OPTION_SHOW,
    SOLVE,
    DISPLAY,
    SHOW,
    EXPAND,
    XREF,
    READ_TABLE,
    WRITE_TABLE,
    WRITE
  } type = NOP;
  EntityP decl;
  std::vector<std::string> names;  // referenced names (DECL: every name token)
  std::string name;                // REF name, data name, table, file
  std::vector<ExprP> subs;         // REF subscripts
  bool subscripted = false;
  ExprP expr;
  SetExprP setExpr;
  std::vector<std::pair<std::string, std::string>> options;
  std::vector<std::pair<ExprP, std::string>> items;  // DISPLAY: expression and its text
  std::vector<std::vector<Variant>> key, groups;     // data: [KEY] and items (tuples grouped)
  bool hasDefault = false;
  Variant dflt;
};

std::string data_item(const Variant& v);
std::string data_tuple(const Tuple& t);  // "a" or "(a, 1)"
bool parse_number(const std::string& s, double& d);
std::string quote_option(const std::string& v);
const std::map<std::string, std::string>& option_defaults();  // solver glpk

class Engine {
 public:
  explicit Engine(const Environment& environment);
  ~Engine();

  Environment env;
  std::string dir;
  OutputHandler* out = nullptr;  // null: default_output_handler()
  ErrorHandler* err = nullptr;   // null: default_error_handler()
  std::map<std::string, std::string> options;
  std::map<std::string, EntityP> ents;
  std::vector<std::string> order;
  bool objChosen = false;
  std::string objName;
  Tuple objKey;
  std::string solveResult = "unsolved", solveMessage;
  int solveResultNum = -1;
  std::vector<std::string*> captures;

  std::recursive_mutex mtx;
  std::thread worker;
  std::atomic<bool> busy{false}, stop{false}, closed{false};
  std::atomic<int> generation{0};  // of the async work, so a stale worker does not clear busy

  // ---- statements (engine_lang.cpp) ----
  // Runs statements; an error goes to the error handler (which throws when no C# handler is
  // connected) and abandons the rest of the text.
  void run(const std::string& text, const std::string& source, bool dataMode);
  void runFile(const std::string& file, bool dataMode);
  std::string getOutput(const std::string& text);
  Variant getValue(const std::string& expr);
  void reportError(const EngineError& e);  // through the error handler
  void warn(const std::string& message);  // a warning through the error handler
  void exec(Stmt& s);                      // engine_cmd.cpp

  // ---- entities and evaluation (engine_eval.cpp) ----
  Entity* find(const std::string& name);
  Entity& entity(const std::string& name);               // SELVONEX error when missing
  Entity& entityOf(const std::string& name, Kind kind);  // ARGUMENT error when missing/wrong kind
  std::vector<Entity*> entitiesOf(Kind kind);
  int setArity(const SetExpr& s);
  int itemArity(const IndexItem& it);
  int indexArity(const Indexing& idx);
  int dimenOf(const Entity& e);
  void iterate(const Indexing& idx, Scope& scope, const std::function<void(const Tuple&)>& f);
  std::vector<Tuple> keys(Entity& e);
  bool hasInstance(Entity& e, const Tuple& key);
  // binds the dummies of e's indexing to key; checks arity (and membership when check)
  void bind(Entity& e, const Tuple& key, Scope& scope, bool check = true);
  void checkKey(Entity& e, const Tuple& key, int errorKind);  // arity and membership
  std::vector<Tuple> evalSet(const SetExpr& s, Scope& scope);
  bool setContains(const SetExpr& s, const Tuple& t, Scope& scope);
  std::vector<Tuple> members(Entity& e, const Tuple& key);
  Variant eval(const Expr& e, Scope& scope);
  double num(const Expr& e, Scope& scope);
  Tuple evalKey(const std::vector<ExprP>& subs, Scope& scope);
  Lin lin(const Expr& e, Scope& scope);
  Variant paramValue(Entity& e, const Tuple& key);
  double varValue(Entity& e, const Tuple& key);
  void varBounds(Entity& e, const Tuple& key, double& lb, double& ub, bool current);
  ConForm conForm(Entity& e, const Tuple& key);
  Lin objForm(Entity& e, const Tuple& key);
  double linValue(const Lin& l);
  Variant suffixValue(Entity& e, const Tuple& key, const std::string& suffix);
  std::string instName(const Entity& e, const Tuple& key) { return e.name + key.subscript(); }

  // ---- commands and data (engine_cmd.cpp) ----
  void declare(const EntityP& e, const std::vector<std::string>& names);
  void emit(int kind, const std::string& text);
  void assignParam(Entity& e, const Tuple& key, const Variant& v);
  void assignSet(Entity& e, const Tuple& key, const std::vector<Tuple>& members);
  void assignVar(Entity& e, const Tuple& key, double v);
  // fixes (at value when given, else at the current value) or unfixes one instance
  void fixVar(Entity& e, const Tuple& key, bool fix, const double* value);
  std::vector<Tuple> targets(Entity& e, bool subscripted, const std::vector<ExprP>& subs);
  std::string display(Entity& e, const std::string& suffix);
  std::string displayItem(const Expr& e, const std::string& text);
  std::string show(const std::vector<std::string>& names);
  std::string expand(const std::vector<std::string>& names);
  std::string expandInstance(Entity& e, const Tuple& key);
  std::string xref(const std::string& name);
  std::vector<std::string> xrefNames(const std::string& name);
  std::vector<std::string> indexingTexts(const Entity& e);
  std::vector<std::string> indexHeaders(const Entity& e);
  DataFrame* frame(Entity& e, const std::vector<std::string>& suffixes, bool named);
  DataFrame* getData(const std::vector<std::string>& items);
  void setValues(Entity& e, const DataFrame& df);
  void setSuffixes(Entity& e, const DataFrame& df);
  void setData(const DataFrame& df, const std::string& setName);
  void setOption(const std::string& name, const std::string& value);
  Optional<std::string> option(const std::string& name);
  std::string currentObjective();
  void reset();
  void resetData();
  void resetOptions();
  std::string path(const std::string& file);

  // ---- export, solve, tables, async (engine_io.cpp) ----
  std::string exportModel();
  std::string exportData();
  std::string snapshot(const std::string& file, bool model, bool data, bool opts);
  void writeFile(const std::string& file, const std::string& text);
  void solve(const std::string& problem, const std::string& solver);
  void write(const std::string& file, const std::string& aux);
  void readTable(const std::string& name);
  void writeTable(const std::string& name);
  void startAsync(std::function<void()> work, Runnable* cb);
  void close();
  void join();

 private:
  LpProblem buildProblem(std::vector<VarKey>& cols, std::vector<std::pair<Entity*, Tuple>>& rows,
                         std::pair<Entity*, Tuple>& obj);
};

// EngineRef owns the engine. The other light handles, on an entity (Entity, Variable, Set,
// BasicEntity*, ...), an instance, an iterator or a map, hold it weakly, so they outlive a deleted
// engine safely.
struct EngineRef {
  std::shared_ptr<Engine> e;
};
struct EntityRef {
  std::weak_ptr<Engine> eng;
  std::string name;
};
struct InstanceRef {
  std::weak_ptr<Engine> eng;
  std::string name;
  Tuple key;
};
struct InstanceIter {  // copies share the list of keys
  std::weak_ptr<Engine> eng;
  std::string name;
  std::shared_ptr<const std::vector<Tuple>> keys;
  size_t pos = 0;
};
struct EntityMap {
  std::weak_ptr<Engine> eng;
  Kind kind = K_SET;
};
struct EntityMapIter {  // copies share the list of names
  std::weak_ptr<Engine> eng;
  Kind kind = K_SET;
  std::shared_ptr<const std::vector<std::string>> names;
  size_t pos = 0;
};
struct EntityArray {
  std::vector<EntityRef> items;
};
struct EntityArgs {
  std::vector<std::string> names;
};

}  // namespace eng
