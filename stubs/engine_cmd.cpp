// STAND-IN (see common.h): the interpreter's statements, data, display/show/expand/xref, options.
#include <algorithm>
#include <cmath>

#include "engine.h"

namespace eng {

const std::map<std::string, std::string>& option_defaults() {
  static const std::map<std::string, std::string> d = {{"solver", "glpk"}};
  return d;
}

void Engine::emit(int kind, const std::string& text) {
  if (!captures.empty())
    *captures.back() += text;
  else
    (out ? out : default_output_handler())->output(kind, text);
}

std::string Engine::path(const std::string& file) {
  if (file.empty() || file[0] == '/') return file;
  return dir + "/" + file;
}

void Engine::declare(const EntityP& e, const std::vector<std::string>& names) {
  if (find(e->name)) fail(ERR_SELVONEX, e->name + " is already defined");
  indexArity(e->idx);  // every set of the indexing must exist
  if (e->kind == K_SET && e->setValue && e->dimen && setArity(*e->setValue) != e->dimen)
    fail(ERR_SELVONEX, e->name + ": the expression does not have dimension " + std::to_string(e->dimen));
  for (auto& n : names) {
    Entity* m = find(n);
    if (m && n != e->name && std::find(e->mentions.begin(), e->mentions.end(), n) == e->mentions.end())
      e->mentions.push_back(n);
  }
  ents[e->name] = e;
  order.push_back(e->name);
}

void Engine::assignParam(Entity& e, const Tuple& key, const Variant& v) {
  if (e.defined) fail(ERR_UNSUPPORTED, e.name + " is defined by '=' and cannot be assigned");
  if (v.type == VT_EMPTY) fail(ERR_SELVONEX, "no value given for " + instName(e, key));
  if (!e.symbolic && v.type != VT_NUMERIC)
    fail(ERR_SELVONEX, instName(e, key) + " needs a numeric value, not " + v.toString());
  checkKey(e, key, ERR_SELVONEX);
  Inst& in = e.inst[key];
  in.has = true;
  in.value = v;
}

void Engine::assignSet(Entity& e, const Tuple& key, const std::vector<Tuple>& ms) {
  if (e.defined) fail(ERR_UNSUPPORTED, e.name + " is defined by '=' and cannot be assigned");
  checkKey(e, key, ERR_SELVONEX);
  int d = dimenOf(e);
  Inst fresh;
  fresh.assigned = true;
  for (auto& m : ms) {
    if ((int)m.items.size() != d)
      fail(ERR_SELVONEX,
           "member " + data_tuple(m) + " of " + instName(e, key) + " needs dimension " + std::to_string(d));
    if (fresh.memberSet.insert(m).second)
      fresh.members.push_back(m);
    else
      warn("duplicate member " + data_tuple(m) + " of " + instName(e, key) + " ignored");
  }
  Inst& in = e.inst[key];
  in.assigned = true;
  in.members.swap(fresh.members);
  in.memberSet.swap(fresh.memberSet);
}

void Engine::assignVar(Entity& e, const Tuple& key, double v) {
  checkKey(e, key, ERR_SELVONEX);
  Inst& in = e.inst[key];
  in.has = true;
  in.value = Variant(v);
}

void Engine::fixVar(Entity& e, const Tuple& key, bool fix, const double* value) {
  if (value) assignVar(e, key, *value);
  double v = varValue(e, key);
  Inst& in = e.inst[key];
  in.fixed = fix;
  if (fix) {
    in.has = true;
    in.value = Variant(v);
  }
}

std::vector<Tuple> Engine::targets(Entity& e, bool subscripted, const std::vector<ExprP>& subs) {
  if (!subscripted) return keys(e);
  Scope s;
  Tuple key = evalKey(subs, s);
  checkKey(e, key, ERR_SELVONEX);
  return {key};
}

static std::vector<Variant> flatten(const std::vector<std::vector<Variant>>& groups) {
  std::vector<Variant> r;
  for (auto& g : groups) r.insert(r.end(), g.begin(), g.end());
  return r;
}

void Engine::exec(Stmt& s) {
  switch (s.type) {
    case Stmt::NOP:
      return;
    case Stmt::DECL:
      return declare(s.decl, s.names);
    case Stmt::DATA_SET: {
      Entity& e = entity(s.name);
      if (e.kind != K_SET) fail(ERR_SELVONEX, s.name + " is not a set");
      if (e.defined) fail(ERR_UNSUPPORTED, e.name + " is defined by '=' and cannot be assigned");
      Tuple key(flatten(s.key));
      std::vector<Variant> items = flatten(s.groups);
      size_t d = dimenOf(e);
      if (items.size() % d)
        fail(ERR_SELVONEX,
             "the data for " + instName(e, key) + " are not a list of " + std::to_string(d) + "-tuples");
      std::vector<Tuple> ms;
      for (size_t i = 0; i < items.size(); i += d)
        ms.push_back(Tuple(std::vector<Variant>(items.begin() + i, items.begin() + i + d)));
      return assignSet(e, key, ms);
    }
    case Stmt::DATA_PARAM: {
      Entity& e = entity(s.name);
      if (e.kind != K_PARAM) fail(ERR_SELVONEX, s.name + " is not a parameter");
      if (e.defined) fail(ERR_UNSUPPORTED, e.name + " is defined by '=' and cannot be assigned");
      if (s.hasDefault) {
        if (!e.symbolic && s.dflt.type != VT_NUMERIC) fail(ERR_SELVONEX, e.name + " needs a numeric default");
        e.hasDataDefault = true;
        e.dataDefault = s.dflt;
      }
      std::vector<Variant> items = flatten(s.groups);
      size_t k = indexArity(e.idx) + 1;
      if (items.size() % k)
        fail(ERR_SELVONEX, "the data for " + e.name + " are not a list of subscripts and values");
      for (size_t i = 0; i < items.size(); i += k)
        assignParam(e, Tuple(std::vector<Variant>(items.begin() + i, items.begin() + i + k - 1)),
                    items[i + k - 1]);
      return;
    }
    case Stmt::LET: {
      Entity& e = entity(s.name);
      std::vector<Tuple> ks = targets(e, s.subscripted, s.subs);
      Scope scope;
      if (e.kind == K_SET) {
        SetExprP se = s.setExpr;
        if (!se && s.expr && s.expr->type == Expr::REF && s.expr->suffix.empty()) {
          se = std::make_shared<SetExpr>();
          se->name = s.expr->str;
          se->subs = s.expr->args;
        }
        if (!se) fail(ERR_SELVONEX, "a set expression is needed for " + e.name);
        std::vector<Tuple> ms = evalSet(*se, scope);
        for (auto& k : ks) assignSet(e, k, ms);
        return;
      }
      if (s.setExpr) fail(ERR_SELVONEX, e.name + " is not a set");
      Variant v = eval(*s.expr, scope);
      if (e.kind == K_PARAM) {
        for (auto& k : ks) assignParam(e, k, v);
      } else if (e.kind == K_VAR) {
        if (v.type != VT_NUMERIC) fail(ERR_SELVONEX, e.name + " needs a numeric value");
        for (auto& k : ks) assignVar(e, k, v.dbl);
      } else {
        fail(ERR_SELVONEX, "cannot assign to " + e.name);
      }
      return;
    }
    case Stmt::FIX:
    case Stmt::UNFIX: {
      Entity& e = entity(s.name);
      if (e.kind != K_VAR) fail(ERR_SELVONEX, e.name + " is not a variable");
      Scope scope;
      for (auto& k : targets(e, s.subscripted, s.subs)) {
        double v = s.expr ? num(*s.expr, scope) : 0;
        fixVar(e, k, s.type == Stmt::FIX, s.expr ? &v : nullptr);
      }
      return;
    }
    case Stmt::DROP:
    case Stmt::RESTORE: {
      Entity& e = entity(s.name);
      if (e.kind != K_CON && e.kind != K_OBJ)
        fail(ERR_SELVONEX, e.name + " is not a constraint or objective");
      for (auto& k : targets(e, s.subscripted, s.subs)) e.inst[k].dropped = s.type == Stmt::DROP;
      return;
    }
    case Stmt::OBJECTIVE: {
      Entity& e = entity(s.name);
      if (e.kind != K_OBJ) fail(ERR_SELVONEX, e.name + " is not an objective");
      Scope scope;
      Tuple key = evalKey(s.subs, scope);
      checkKey(e, key, ERR_SELVONEX);
      objChosen = true;
      objName = e.name;
      objKey = key;
      return;
    }
    case Stmt::OPTION_SET:
      for (auto& o : s.options) setOption(o.first, o.second);
      return;
    case Stmt::OPTION_SHOW: {
      std::string text;
      for (auto& n : s.names) {
        text += "option " + n + " " + quote_option(option(n).value) + ";\n";
      }
      return emit(KIND_OPTION, text);
    }
    case Stmt::SOLVE:
      return solve("", "");
    case Stmt::DISPLAY: {
      std::string text;
      for (auto& it : s.items) text += displayItem(*it.first, it.second);
      return emit(KIND_DISPLAY, text);
    }
    case Stmt::SHOW:
      return emit(KIND_SHOW, show(s.names));
    case Stmt::EXPAND:
      return emit(KIND_EXPAND, expand(s.names));
    case Stmt::XREF: {
      std::string text;
      for (auto& n : s.names) text += xref(n);
      return emit(KIND_XREF, text);
    }
    case Stmt::READ_TABLE:
      return readTable(s.name);
    case Stmt::WRITE_TABLE:
      return writeTable(s.name);
    case Stmt::WRITE:
      return write(s.name, "");
  }
}

// ---- display, show, expand, xref ----
std::string Engine::display(Entity& e, const std::string& suffix) {
  std::string r;
  if (e.kind == K_SET && suffix.empty()) {
    for (auto& k : keys(e)) {
      r += "set " + instName(e, k) + " :=";
      for (auto& m : members(e, k)) r += " " + data_tuple(m);
      r += ";\n";
    }
    return r;
  }
  auto value = [&](const Tuple& k) {
    if (!suffix.empty()) return suffixValue(e, k, suffix);
    if (e.kind == K_PARAM) return paramValue(e, k);
    if (e.kind == K_VAR) return Variant(varValue(e, k));
    return suffixValue(e, k, e.kind == K_CON ? "dual" : "val");
  };
  std::string head = e.name + (suffix.empty() ? "" : "." + suffix);
  if (e.idx.items.empty()) return head + " = " + data_item(value(Tuple())) + "\n";
  int n = indexArity(e.idx);
  r = head + " [*";
  for (int i = 1; i < n; i++) r += ",*";
  r += "] :=\n";
  for (auto& k : keys(e)) {
    for (size_t i = 0; i < k.items.size(); i++) r += (i ? " " : "") + data_item(k.items[i]);
    r += "  " + data_item(value(k)) + "\n";
  }
  return r + ";\n";
}

std::string Engine::displayItem(const Expr& x, const std::string& text) {
  if (x.type == Expr::REF && !x.subscripted && find(x.str) && find(x.str)->kind <= K_OBJ)
    return display(*find(x.str), x.suffix);
  Scope scope;
  return text + " = " + data_item(eval(x, scope)) + "\n";
}

std::string Engine::show(const std::vector<std::string>& names) {
  std::string r;
  if (names.empty()) {
    static const std::pair<Kind, const char*> kinds[] = {{K_SET, "sets"},
                                                         {K_PARAM, "parameters"},
                                                         {K_VAR, "variables"},
                                                         {K_CON, "constraints"},
                                                         {K_OBJ, "objectives"}};
    for (auto& k : kinds) {
      std::vector<Entity*> es = entitiesOf(k.first);
      if (es.empty()) continue;
      r += std::string(k.second) + ":";
      for (Entity* e : es) r += " " + e->name;
      r += "\n";
    }
    return r;
  }
  for (auto& n : names) {
    if (!find(n)) fail(ERR_SELVONEX, n + " is not defined");
    r += find(n)->text + "\n";
  }
  return r;
}

static std::string lin_text(const Lin& l, bool constant) {
  std::string r;
  for (auto& kv : l.t) {
    double a = std::fabs(kv.second);
    std::string term = (a == 1 ? "" : format_number(a) + "*") + kv.first.first + kv.first.second.subscript();
    if (r.empty())
      r = (kv.second < 0 ? "-" : "") + term;
    else
      r += (kv.second < 0 ? " - " : " + ") + term;
  }
  if (constant && l.c != 0) {
    if (r.empty())
      r = format_number(l.c);
    else
      r += (l.c < 0 ? " - " : " + ") + format_number(std::fabs(l.c));
  }
  return r.empty() ? "0" : r;
}

std::string Engine::expandInstance(Entity& e, const Tuple& key) {
  std::string n = instName(e, key);
  if (e.kind == K_VAR) {
    double lb, ub;
    varBounds(e, key, lb, ub, true);
    std::string r = "var " + n;
    if (e.integrality != INTEGRALITY_CONTINUOUS)
      r += e.integrality == INTEGRALITY_BINARY ? " binary" : " integer";
    if (lb > -INFINITY) r += " >= " + format_number(lb);
    if (ub < INFINITY) r += " <= " + format_number(ub);
    return r + ";\n";
  }
  if (e.kind == K_OBJ)
    return (e.maximize ? "maximize " : "minimize ") + n + ":\n\t" + lin_text(objForm(e, key), true) + ";\n";
  if (e.kind == K_CON) {
    ConForm f = conForm(e, key);
    std::string body = lin_text(f.body, false), r;
    if (f.lb == f.ub)
      r = body + " = " + format_number(f.lb);
    else if (f.lb > -INFINITY && f.ub < INFINITY)
      r = format_number(f.lb) + " <= " + body + " <= " + format_number(f.ub);
    else if (f.lb > -INFINITY)
      r = body + " >= " + format_number(f.lb);
    else
      r = body + " <= " + format_number(f.ub);
    return "subject to " + n + ":\n\t" + r + ";\n";
  }
  if (e.kind == K_SET) {
    std::string r = "set " + n + " :=";
    for (auto& m : members(e, key)) r += " " + data_tuple(m);
    return r + ";\n";
  }
  return n + " = " + data_item(paramValue(e, key)) + "\n";
}

std::string Engine::expand(const std::vector<std::string>& names) {
  std::vector<Entity*> es;
  if (names.empty()) {
    for (auto& n : order)
      if (ents[n]->kind == K_OBJ || ents[n]->kind == K_CON) es.push_back(ents[n].get());
  }
  for (auto& n : names) es.push_back(&entity(n));
  std::string r;
  for (Entity* e : es)
    for (auto& k : keys(*e)) r += (r.empty() ? "" : "\n") + expandInstance(*e, k);
  return r;
}

std::vector<std::string> Engine::xrefNames(const std::string& name) {
  if (!find(name)) fail(ERR_SELVONEX, name + " is not defined");
  std::vector<std::string> r;
  for (auto& n : order) {
    auto& m = ents[n]->mentions;
    if (std::find(m.begin(), m.end(), name) != m.end()) r.push_back(n);
  }
  return r;
}

std::string Engine::xref(const std::string& name) {
  std::vector<std::string> ns = xrefNames(name);
  std::string r = "# " + std::to_string(ns.size()) + " entities depend on " + name + ":\n";
  for (auto& n : ns) r += n + "\n";
  return r;
}

// ---- data frames ----
std::vector<std::string> Engine::indexingTexts(const Entity& e) {
  std::vector<std::string> r;
  for (auto& it : e.idx.items) r.push_back(it.text);
  return r;
}

static void add_header(std::vector<std::string>& hs, std::string h) {
  std::string base = h;
  for (int i = 2; std::find(hs.begin(), hs.end(), h) != hs.end(); i++) h = base + "_" + std::to_string(i);
  hs.push_back(h);
}

std::vector<std::string> Engine::indexHeaders(const Entity& e) {
  std::vector<std::string> hs;
  for (auto& it : e.idx.items) {
    int n = itemArity(it);
    for (int k = 0; k < n; k++)
      add_header(hs, !it.dummies.empty() ? it.dummies[k]
                     : n == 1            ? it.text
                                         : it.text + "_" + std::to_string(k + 1));
  }
  return hs;
}

DataFrame* Engine::frame(Entity& e, const std::vector<std::string>& suffixes, bool named) {
  auto df = std::make_unique<DataFrame>();
  df->headers = indexHeaders(e);
  df->nindices = df->headers.size();
  std::vector<std::vector<Variant>> rows;
  if (e.kind == K_SET && suffixes.empty()) {
    int d = dimenOf(e);
    for (int k = 0; k < d; k++)
      add_header(df->headers, d == 1 ? e.name : e.name + "_" + std::to_string(k + 1));
    df->nindices = df->headers.size();
    for (auto& k : keys(e))
      for (auto& m : members(e, k)) {
        std::vector<Variant> row = k.items;
        row.insert(row.end(), m.items.begin(), m.items.end());
        rows.push_back(row);
      }
  } else {
    std::vector<std::string> sfx = suffixes;
    if (sfx.empty()) sfx.push_back("");
    for (auto& s : sfx) add_header(df->headers, s.empty() || !named ? e.name : e.name + "." + s);
    for (auto& k : keys(e)) {
      std::vector<Variant> row = k.items;
      for (auto& s : sfx) {
        if (!s.empty())
          row.push_back(suffixValue(e, k, s));
        else if (e.kind == K_PARAM)
          row.push_back(paramValue(e, k));
        else if (e.kind == K_VAR)
          row.push_back(Variant(varValue(e, k)));
        else
          row.push_back(suffixValue(e, k, e.kind == K_CON ? "dual" : "val"));
      }
      rows.push_back(row);
    }
  }
  df->columns.resize(df->headers.size());
  for (auto& row : rows)
    for (size_t c = 0; c < row.size(); c++) df->columns[c].push_back(row[c]);
  return df.release();
}

DataFrame* Engine::getData(const std::vector<std::string>& items) {
  if (items.empty()) fail(ERR_ARGUMENT, "no items");
  std::vector<std::pair<Entity*, std::string>> cols;
  for (auto& item : items) {
    std::string n = item, sfx;
    size_t dot = item.rfind('.');
    if (!find(item) && dot != std::string::npos) {
      n = item.substr(0, dot);
      sfx = item.substr(dot + 1);
    }
    Entity& e = entity(n);
    if (e.kind == K_SET && (items.size() > 1 || !sfx.empty()))
      fail(ERR_ARGUMENT, "a set can only be read alone");
    cols.push_back({&e, sfx});
  }
  Entity& first = *cols[0].first;
  if (first.kind == K_SET) return frame(first, {}, false);
  auto df = std::make_unique<DataFrame>();
  df->headers = indexHeaders(first);
  df->nindices = df->headers.size();
  for (auto& item : items) add_header(df->headers, item);
  df->columns.resize(df->headers.size());
  for (auto& c : cols)
    if (indexArity(c.first->idx) != (int)df->nindices)
      fail(ERR_ARGUMENT, c.first->name + " is not indexed like " + first.name);
  for (auto& k : keys(first)) {
    for (size_t i = 0; i < k.items.size(); i++) df->columns[i].push_back(k.items[i]);
    for (size_t c = 0; c < cols.size(); c++) {
      Entity& e = *cols[c].first;
      const std::string& s = cols[c].second;
      Variant v = !s.empty()          ? suffixValue(e, k, s)
                  : e.kind == K_PARAM ? paramValue(e, k)
                  : e.kind == K_VAR   ? Variant(varValue(e, k))
                                      : suffixValue(e, k, e.kind == K_CON ? "dual" : "val");
      df->columns[df->nindices + c].push_back(v);
    }
  }
  return df.release();
}

// number of key columns of df for an entity with k subscripts
static size_t key_columns(const DataFrame& df, size_t k, size_t needed) {
  if (df.nindices != k && df.nindices != 0)
    fail(ERR_ARGUMENT,
         "the data frame has " + std::to_string(df.nindices) + " index columns, not " + std::to_string(k));
  if (df.headers.size() < needed) fail(ERR_ARGUMENT, "the data frame has too few columns");
  return k;
}

static Tuple row_part(const DataFrame& df, size_t row, size_t from, size_t n) {
  Tuple t;
  for (size_t c = from; c < from + n; c++) t.items.push_back(df.columns[c][row]);
  return t;
}

void Engine::setValues(Entity& e, const DataFrame& df) {
  size_t k = indexArity(e.idx);
  if (e.kind == K_SET) {
    size_t d = dimenOf(e);
    if (df.headers.size() < k + d) fail(ERR_ARGUMENT, "the data frame has too few columns for " + e.name);
    std::map<Tuple, std::vector<Tuple>> byKey;
    std::vector<Tuple> order;
    for (size_t r = 0; r < df.numRows(); r++) {
      Tuple key = row_part(df, r, 0, k);
      if (!byKey.count(key)) order.push_back(key);
      byKey[key].push_back(row_part(df, r, k, d));
    }
    for (auto& key : order) {
      checkKey(e, key, ERR_ARGUMENT);
      assignSet(e, key, byKey[key]);
    }
    return;
  }
  if (e.kind == K_OBJ) fail(ERR_ARGUMENT, "cannot assign values to objective " + e.name);
  key_columns(df, k, k + 1);
  for (size_t r = 0; r < df.numRows(); r++) {
    Tuple key = row_part(df, r, 0, k);
    checkKey(e, key, ERR_ARGUMENT);
    const Variant& v = df.columns[k][r];
    if (e.kind == K_PARAM) {
      assignParam(e, key, v);
    } else {
      if (v.type != VT_NUMERIC) fail(ERR_ARGUMENT, e.name + " needs numeric values");
      if (e.kind == K_VAR)
        assignVar(e, key, v.dbl);
      else
        e.inst[key].dual = v.dbl;
    }
  }
}

void Engine::setSuffixes(Entity& e, const DataFrame& df) {
  size_t k = key_columns(df, indexArity(e.idx), indexArity(e.idx));
  for (size_t c = k; c < df.headers.size(); c++) {
    std::string h = df.headers[c];
    if (h.compare(0, e.name.size() + 1, e.name + ".") == 0) h = h.substr(e.name.size() + 1);
    Entity* s = find(h);
    if (!s || s->kind != K_SUFFIX) fail(ERR_ARGUMENT, "no suffix named " + h);
    for (size_t r = 0; r < df.numRows(); r++) {
      Tuple key = row_part(df, r, 0, k);
      checkKey(e, key, ERR_ARGUMENT);
      e.inst[key].suffixes[h] = df.columns[c][r];
    }
  }
}

void Engine::setData(const DataFrame& df, const std::string& setName) {
  size_t k = df.nindices;
  if (!setName.empty()) {
    Entity& s = entityOf(setName, K_SET);
    if ((int)k != dimenOf(s))
      fail(ERR_ARGUMENT, "set " + setName + " has dimension " + std::to_string(dimenOf(s)));
    std::vector<Tuple> ms;
    for (size_t r = 0; r < df.numRows(); r++) ms.push_back(row_part(df, r, 0, k));
    assignSet(s, Tuple(), ms);
  }
  for (size_t c = k; c < df.headers.size(); c++) {
    Entity* e = find(df.headers[c]);
    if (!e || (e->kind != K_PARAM && e->kind != K_VAR))
      fail(ERR_ARGUMENT, "no parameter named " + df.headers[c]);
    if (indexArity(e->idx) != (int)k)
      fail(ERR_ARGUMENT, e->name + " does not have " + std::to_string(k) + " subscripts");
    for (size_t r = 0; r < df.numRows(); r++) {
      Tuple key = row_part(df, r, 0, k);
      checkKey(*e, key, ERR_ARGUMENT);
      const Variant& v = df.columns[c][r];
      if (e->kind == K_PARAM)
        assignParam(*e, key, v);
      else if (v.type == VT_NUMERIC)
        assignVar(*e, key, v.dbl);
      else
        fail(ERR_ARGUMENT, e->name + " needs numeric values");
    }
  }
}

// ---- options, reset ----
void Engine::setOption(const std::string& name, const std::string& value) {
  if (name.empty()) fail(ERR_ARGUMENT, "empty option name");
  options[name] = value;
}

Optional<std::string> Engine::option(const std::string& name) {
  Optional<std::string> r;
  auto it = options.find(name);
  if (it != options.end()) {
    r.has = true;
    r.value = it->second;
  }
  return r;
}

std::string Engine::currentObjective() {
  if (objChosen && find(objName)) return objName + objKey.subscript();
  std::vector<Entity*> objs = entitiesOf(K_OBJ);
  return objs.empty() ? "" : objs[0]->name;
}

void Engine::reset() {
  ents.clear();
  order.clear();
  objChosen = false;
  solveResult = "unsolved";
  solveMessage = "";
  solveResultNum = -1;
}

void Engine::resetData() {
  for (auto& kv : ents) {
    Entity& e = *kv.second;
    if (e.kind == K_SET || e.kind == K_PARAM || e.kind == K_VAR) {
      e.inst.clear();
      e.hasDataDefault = false;
    }
  }
}

void Engine::resetOptions() { options = option_defaults(); }

}  // namespace eng
