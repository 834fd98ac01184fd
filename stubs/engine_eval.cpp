// STAND-IN (see common.h): the interpreter's entity lookup, sets, indexing and evaluation.
#include <algorithm>
#include <cmath>

#include "engine.h"

namespace eng {

void Lin::add(const Lin& o, double f) {
  c += o.c * f;
  for (auto& kv : o.t) t[kv.first] += kv.second * f;
}

static Lin scaled(Lin l, double f) {
  l.c *= f;
  for (auto& kv : l.t) kv.second *= f;
  return l;
}

static const char* kind_name(Kind k) {
  switch (k) {
    case K_SET:
      return "set";
    case K_PARAM:
      return "parameter";
    case K_VAR:
      return "variable";
    case K_CON:
      return "constraint";
    case K_OBJ:
      return "objective";
    case K_SUFFIX:
      return "suffix";
    default:
      return "table";
  }
}

Entity* Engine::find(const std::string& name) {
  auto it = ents.find(name);
  return it == ents.end() ? nullptr : it->second.get();
}

Entity& Engine::entity(const std::string& name) {
  Entity* e = find(name);
  if (!e || e->kind == K_SUFFIX || e->kind == K_TABLE) fail(ERR_SELVONEX, name + " is not defined");
  return *e;
}

Entity& Engine::entityOf(const std::string& name, Kind kind) {
  Entity* e = find(name);
  if (!e || e->kind != kind) fail(ERR_ARGUMENT, std::string("no ") + kind_name(kind) + " named " + name);
  return *e;
}

std::vector<Entity*> Engine::entitiesOf(Kind kind) {
  std::vector<Entity*> r;
  for (auto& n : order)
    if (ents[n]->kind == kind) r.push_back(ents[n].get());
  return r;
}

int Engine::setArity(const SetExpr& s) {
  if (s.type == SetExpr::RANGE) return 1;
  if (s.type == SetExpr::LIT) return s.members.empty() ? 1 : (int)s.members[0].size();
  Entity& e = entity(s.name);
  if (e.kind != K_SET) fail(ERR_SELVONEX, s.name + " is not a set");
  return dimenOf(e);
}

int Engine::dimenOf(const Entity& e) {
  if (e.dimen) return e.dimen;
  return e.setValue ? setArity(*e.setValue) : 1;
}

int Engine::itemArity(const IndexItem& it) {
  return it.dummies.empty() ? setArity(*it.set) : (int)it.dummies.size();
}

int Engine::indexArity(const Indexing& idx) {
  int n = 0;
  for (auto& it : idx.items) n += itemArity(it);
  return n;
}

void Engine::iterate(const Indexing& idx, Scope& scope, const std::function<void(const Tuple&)>& f) {
  Tuple key;
  std::function<void(size_t)> rec = [&](size_t i) {
    if (i == idx.items.size()) {
      f(key);
      return;
    }
    const IndexItem& it = idx.items[i];
    std::vector<Tuple> ms = evalSet(*it.set, scope);
    for (const Tuple& m : ms) {
      if (!it.dummies.empty() && m.items.size() != it.dummies.size())
        fail(ERR_SELVONEX, "the members of " + it.text + " do not match the dummy indices");
      size_t n0 = key.items.size(), s0 = scope.size();
      key.items.insert(key.items.end(), m.items.begin(), m.items.end());
      for (size_t k = 0; k < it.dummies.size(); k++) scope.push_back({it.dummies[k], m.items[k]});
      rec(i + 1);
      key.items.resize(n0);
      scope.resize(s0);
    }
  };
  size_t s0 = scope.size();
  try {
    rec(0);
  } catch (...) {
    scope.resize(s0);
    throw;
  }
}

std::vector<Tuple> Engine::keys(Entity& e) {
  std::vector<Tuple> r;
  Scope s;
  iterate(e.idx, s, [&](const Tuple& k) { r.push_back(k); });
  return r;
}

// 0: bound; 1: wrong arity; 2: not a member
static int bind_key(Engine& eng, Entity& e, const Tuple& key, Scope& scope, bool check) {
  if ((int)key.items.size() != eng.indexArity(e.idx)) return 1;
  size_t at = 0;
  for (auto& it : e.idx.items) {
    size_t n = eng.itemArity(it);
    Tuple sub(std::vector<Variant>(key.items.begin() + at, key.items.begin() + at + n));
    at += n;
    if (check && !eng.setContains(*it.set, sub, scope)) return 2;
    for (size_t k = 0; k < it.dummies.size(); k++) scope.push_back({it.dummies[k], sub.items[k]});
  }
  return 0;
}

void Engine::bind(Entity& e, const Tuple& key, Scope& scope, bool check) {
  int r = bind_key(*this, e, key, scope, check);
  if (r == 1)
    fail(ERR_SELVONEX, e.name + " takes " + std::to_string(indexArity(e.idx)) + " subscripts, not " +
                           std::to_string(key.items.size()));
  if (r == 2) fail(ERR_SELVONEX, "invalid subscript " + instName(e, key));
}

void Engine::checkKey(Entity& e, const Tuple& key, int errorKind) {
  Scope s;
  int r = bind_key(*this, e, key, s, true);
  if (r == 1)
    fail(errorKind, e.name + " takes " + std::to_string(indexArity(e.idx)) + " subscripts, not " +
                        std::to_string(key.items.size()));
  if (r == 2) fail(errorKind, instName(e, key) + " is not an instance of " + e.name);
}

bool Engine::hasInstance(Entity& e, const Tuple& key) {
  Scope s;
  return bind_key(*this, e, key, s, true) == 0;
}

static Entity& set_entity(Engine& eng, const std::string& name) {
  Entity& e = eng.entity(name);
  if (e.kind != K_SET) fail(ERR_SELVONEX, name + " is not a set");
  return e;
}

std::vector<Tuple> Engine::evalSet(const SetExpr& s, Scope& scope) {
  std::vector<Tuple> r;
  if (s.type == SetExpr::REF) {
    Entity& e = set_entity(*this, s.name);
    Tuple key = evalKey(s.subs, scope);
    Scope b;
    bind(e, key, b, true);
    return members(e, key);
  }
  if (s.type == SetExpr::RANGE) {
    double lo = num(*s.lo, scope), hi = num(*s.hi, scope);
    if (hi - lo > 1e7) fail(ERR_SELVONEX, "range too large");
    for (double v = lo; v <= hi + 1e-9; v += 1) r.push_back(Tuple({Variant(v)}));
    return r;
  }
  std::set<Tuple> seen;
  for (auto& m : s.members) {
    Tuple t;
    for (auto& x : m) t.items.push_back(eval(*x, scope));
    if (!r.empty() && t.items.size() != r[0].items.size())
      fail(ERR_SELVONEX, "the members of a set must have the same dimension");
    if (seen.insert(t).second) r.push_back(t);
  }
  return r;
}

bool Engine::setContains(const SetExpr& s, const Tuple& t, Scope& scope) {
  if (s.type == SetExpr::RANGE) {
    if (t.items.size() != 1 || t.items[0].type != VT_NUMERIC) return false;
    double lo = num(*s.lo, scope), hi = num(*s.hi, scope), v = t.items[0].dbl;
    return v >= lo - 1e-9 && v <= hi + 1e-9 && std::fabs((v - lo) - std::round(v - lo)) < 1e-9;
  }
  if (s.type == SetExpr::REF) {
    Entity& e = set_entity(*this, s.name);
    Tuple key = evalKey(s.subs, scope);
    auto it = e.inst.find(key);
    if (!e.defined && it != e.inst.end() && it->second.assigned) return it->second.memberSet.count(t) > 0;
  }
  std::vector<Tuple> ms = evalSet(s, scope);
  return std::find(ms.begin(), ms.end(), t) != ms.end();
}

std::vector<Tuple> Engine::members(Entity& e, const Tuple& key) {
  if (!e.defined) {
    auto it = e.inst.find(key);
    if (it != e.inst.end() && it->second.assigned) return it->second.members;
  }
  if (!e.setValue) return {};
  Scope s;
  bind(e, key, s, false);
  std::vector<Tuple> r = evalSet(*e.setValue, s);
  for (auto& t : r)
    if ((int)t.items.size() != dimenOf(e))
      fail(ERR_SELVONEX, "the members of " + e.name + " have the wrong dimension");
  return r;
}

Tuple Engine::evalKey(const std::vector<ExprP>& subs, Scope& scope) {
  Tuple t;
  for (auto& x : subs) t.items.push_back(eval(*x, scope));
  return t;
}

static const Variant* dummy(const Expr& e, Scope& scope) {
  if (e.subscripted || !e.suffix.empty()) return nullptr;
  for (auto it = scope.rbegin(); it != scope.rend(); ++it)
    if (it->first == e.str) return &it->second;
  return nullptr;
}

Variant Engine::eval(const Expr& e, Scope& scope) {
  switch (e.type) {
    case Expr::NUM:
      return Variant(e.num);
    case Expr::STR:
      return Variant(e.str);
    case Expr::ENV: {
      auto it = env.vars.find(e.str);
      if (it == env.vars.end()) fail(ERR_SELVONEX, "no environment variable $" + e.str);
      double d;
      return parse_number(it->second, d) ? Variant(d) : Variant(it->second);
    }
    case Expr::NEG:
      return Variant(-num(*e.args[0], scope));
    case Expr::BIN: {
      double a = num(*e.args[0], scope), b = num(*e.args[1], scope);
      switch (e.op) {
        case '+':
          return Variant(a + b);
        case '-':
          return Variant(a - b);
        case '*':
          return Variant(a * b);
        case '/':
          if (b == 0) fail(ERR_SELVONEX, "division by zero");
          return Variant(a / b);
        default:
          return Variant(std::pow(a, b));
      }
    }
    case Expr::SUM: {
      double total = 0;
      iterate(e.idx, scope, [&](const Tuple&) { total += num(*e.args[0], scope); });
      return Variant(total);
    }
    case Expr::REF:
      break;
  }
  if (const Variant* d = dummy(e, scope)) return *d;
  if (!e.subscripted && e.suffix.empty()) {
    if (e.str == "solve_result") return Variant(solveResult);
    if (e.str == "solve_result_num") return Variant(solveResultNum);
    if (e.str == "solve_message") return Variant(solveMessage);
    if (e.str == "Infinity" && !find(e.str)) return Variant(INFINITY);
  }
  Entity& en = entity(e.str);
  if (en.kind == K_SET) fail(ERR_SELVONEX, "set " + en.name + " is not a value");
  Tuple key = evalKey(e.args, scope);
  Scope s;
  bind(en, key, s, true);
  if (!e.suffix.empty()) return suffixValue(en, key, e.suffix);
  switch (en.kind) {
    case K_PARAM:
      return paramValue(en, key);
    case K_VAR:
      return Variant(varValue(en, key));
    case K_CON:
      return suffixValue(en, key, "dual");
    default:
      return suffixValue(en, key, "val");
  }
}

double Engine::num(const Expr& e, Scope& scope) {
  Variant v = eval(e, scope);
  if (v.type != VT_NUMERIC) fail(ERR_SELVONEX, "a number is needed, not " + v.toString());
  return v.dbl;
}

Lin Engine::lin(const Expr& e, Scope& scope) {
  Lin r;
  switch (e.type) {
    case Expr::REF:
      if (!dummy(e, scope) && e.suffix.empty()) {
        Entity* en = find(e.str);
        if (en && en->kind == K_VAR) {
          Tuple key = evalKey(e.args, scope);
          Scope s;
          bind(*en, key, s, true);
          r.t[{en->name, key}] = 1;
          return r;
        }
      }
      break;
    case Expr::NEG:
      return scaled(lin(*e.args[0], scope), -1);
    case Expr::BIN: {
      Lin a = lin(*e.args[0], scope), b = lin(*e.args[1], scope);
      if (e.op == '+' || e.op == '-') {
        a.add(b, e.op == '+' ? 1 : -1);
        return a;
      }
      if (e.op == '*' && a.t.empty()) return scaled(b, a.c);
      if (e.op == '*' && b.t.empty()) return scaled(a, b.c);
      if (e.op == '/' && b.t.empty()) {
        if (b.c == 0) fail(ERR_SELVONEX, "division by zero");
        return scaled(a, 1 / b.c);
      }
      if (e.op == '^' && a.t.empty() && b.t.empty()) {
        r.c = std::pow(a.c, b.c);
        return r;
      }
      fail(ERR_SELVONEX, "nonlinear expression: the stand-in solves linear models only");
    }
    case Expr::SUM:
      iterate(e.idx, scope, [&](const Tuple&) { r.add(lin(*e.args[0], scope), 1); });
      return r;
    default:
      break;
  }
  r.c = num(e, scope);
  return r;
}

double Engine::linValue(const Lin& l) {
  double v = l.c;
  for (auto& kv : l.t) v += kv.second * varValue(entity(kv.first.first), kv.first.second);
  return v;
}

Variant Engine::paramValue(Entity& e, const Tuple& key) {
  Variant v;
  auto it = e.inst.find(key);
  if (!e.defined && it != e.inst.end() && it->second.has) return it->second.value;
  Scope s;
  if (e.value) {
    bind(e, key, s, false);
    v = eval(*e.value, s);
  } else if (e.hasDataDefault) {
    return e.dataDefault;
  } else if (e.dflt) {
    bind(e, key, s, false);
    v = eval(*e.dflt, s);
  } else {
    fail(ERR_SELVONEX, "no value for " + instName(e, key));
  }
  if (!e.symbolic && v.type != VT_NUMERIC) fail(ERR_SELVONEX, instName(e, key) + " needs a numeric value");
  return v;
}

double Engine::varValue(Entity& e, const Tuple& key) {
  auto it = e.inst.find(key);
  if (it != e.inst.end() && it->second.has) return it->second.value.dbl;
  if (!e.value) return 0;
  Scope s;
  bind(e, key, s, false);
  return num(*e.value, s);
}

void Engine::varBounds(Entity& e, const Tuple& key, double& lb, double& ub, bool current) {
  Scope s;
  bind(e, key, s, false);
  lb = e.lb ? num(*e.lb, s) : -INFINITY;
  ub = e.ub ? num(*e.ub, s) : INFINITY;
  if (e.integrality == INTEGRALITY_BINARY) {
    lb = std::max(lb, 0.0);
    ub = std::min(ub, 1.0);
  }
  auto it = e.inst.find(key);
  if (current && it != e.inst.end() && it->second.fixed) lb = ub = varValue(e, key);
}

ConForm Engine::conForm(Entity& e, const Tuple& key) {
  Scope s;
  bind(e, key, s, false);
  ConForm f;
  Lin a = lin(*e.parts[0], s), b = lin(*e.parts[1], s);
  if (!e.parts[2]) {
    a.add(b, -1);
    double rhs = -a.c;
    a.c = 0;
    f.body = a;
    f.lb = e.rels[0] == "<=" ? -INFINITY : rhs;
    f.ub = e.rels[0] == ">=" ? INFINITY : rhs;
  } else {
    Lin c = lin(*e.parts[2], s);
    if (!a.t.empty() || !c.t.empty())
      fail(ERR_SELVONEX, e.name + ": the outer parts of a double inequality must be constant");
    if (e.rels[0] != e.rels[1] || e.rels[0] == "=")
      fail(ERR_SELVONEX, e.name + ": a double inequality needs two '<=' or two '>='");
    double k = b.c;
    b.c = 0;
    f.body = b;
    f.lb = (e.rels[0] == "<=" ? a.c : c.c) - k;
    f.ub = (e.rels[0] == "<=" ? c.c : a.c) - k;
  }
  for (auto it = f.body.t.begin(); it != f.body.t.end();)
    it = it->second == 0 ? f.body.t.erase(it) : std::next(it);
  return f;
}

Lin Engine::objForm(Entity& e, const Tuple& key) {
  Scope s;
  bind(e, key, s, false);
  Lin l = lin(*e.body, s);
  for (auto it = l.t.begin(); it != l.t.end();) it = it->second == 0 ? l.t.erase(it) : std::next(it);
  return l;
}

static std::string status_of(const Inst* in, const std::string& astatus) {
  std::string s = in ? in->sstatus : "none";
  return astatus == "in" ? s : astatus;
}

Variant Engine::suffixValue(Entity& e, const Tuple& key, const std::string& sfx) {
  auto it = e.inst.find(key);
  const Inst* in = it == e.inst.end() ? nullptr : &it->second;
  Entity* user = find(sfx);
  if (user && user->kind == K_SUFFIX) {
    if (in && in->suffixes.count(sfx)) return in->suffixes.at(sfx);
    return Variant(0.0);
  }
  if (e.kind == K_VAR) {
    double v = varValue(e, key), lb, ub, lb0, ub0, rc = in ? in->rc : 0;
    varBounds(e, key, lb, ub, true);
    varBounds(e, key, lb0, ub0, false);
    std::string astatus = in && in->fixed ? "fix" : "in";
    if (sfx == "val") return Variant(v);
    if (sfx == "lb" || sfx == "lb1" || sfx == "lb2") return Variant(lb);
    if (sfx == "ub" || sfx == "ub1" || sfx == "ub2") return Variant(ub);
    if (sfx == "lb0") return Variant(lb0);
    if (sfx == "ub0") return Variant(ub0);
    if (sfx == "init" || sfx == "init0") {
      if (!e.value) return Variant(0.0);
      Scope s;
      bind(e, key, s, false);
      return Variant(num(*e.value, s));
    }
    if (sfx == "rc") return Variant(rc);
    if (sfx == "lrc") return Variant(rc > 0 ? rc : 0.0);
    if (sfx == "urc") return Variant(rc < 0 ? rc : 0.0);
    if (sfx == "lslack") return Variant(v - lb);
    if (sfx == "uslack") return Variant(ub - v);
    if (sfx == "slack") return Variant(std::min(v - lb, ub - v));
    if (sfx == "dual" || sfx == "defeqn") return Variant(0.0);
    if (sfx == "astatus") return Variant(astatus);
    if (sfx == "sstatus") return Variant(in ? in->sstatus : std::string("none"));
    if (sfx == "status") return Variant(status_of(in, astatus));
  } else if (e.kind == K_CON) {
    std::string astatus = in && in->dropped ? "drop" : "in";
    double dual = in ? in->dual : 0;
    if (sfx == "dual") return Variant(dual);
    if (sfx == "dinit" || sfx == "dinit0" || sfx == "defvar") return Variant(0.0);
    if (sfx == "astatus") return Variant(astatus);
    if (sfx == "sstatus") return Variant(in ? in->sstatus : std::string("none"));
    if (sfx == "status") return Variant(status_of(in, astatus));
    ConForm f = conForm(e, key);
    double body = linValue(f.body);
    bool atLower = std::fabs(body - f.lb) <= std::fabs(f.ub - body);
    if (sfx == "body" || sfx == "val") return Variant(body);
    if (sfx == "lb" || sfx == "lbs") return Variant(f.lb);
    if (sfx == "ub" || sfx == "ubs") return Variant(f.ub);
    if (sfx == "ldual") return Variant(atLower ? dual : 0.0);
    if (sfx == "udual") return Variant(atLower ? 0.0 : dual);
    if (sfx == "lslack") return Variant(body - f.lb);
    if (sfx == "uslack") return Variant(f.ub - body);
    if (sfx == "slack") return Variant(std::min(body - f.lb, f.ub - body));
  } else if (e.kind == K_OBJ) {
    if (sfx == "val") {
      Scope s;
      bind(e, key, s, false);
      return Variant(num(*e.body, s));
    }
    if (sfx == "astatus") return Variant(std::string(in && in->dropped ? "drop" : "in"));
    if (sfx == "sstatus") return Variant(std::string("none"));
    if (sfx == "exitcode") return Variant(solveResultNum);
    if (sfx == "message") return Variant(solveMessage);
    if (sfx == "result") return Variant(solveResult);
  }
  fail(ERR_SELVONEX, "unknown suffix " + e.name + "." + sfx);
}

}  // namespace eng
