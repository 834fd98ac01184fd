// STAND-IN (see common.h): the interpreter's export, solve, write, CSV tables and async work.
#include <unistd.h>

#include <climits>
#include <cmath>
#include <cstdio>
#include <fstream>
#include <sstream>

#include "engine.h"

namespace eng {

Engine::Engine(const Environment& environment) : env(environment) {
  char buf[PATH_MAX];
  dir = getcwd(buf, sizeof buf) ? buf : ".";
  options = option_defaults();
}

Engine::~Engine() { join(); }

void Engine::join() {
  if (!worker.joinable()) return;
  if (worker.get_id() == std::this_thread::get_id())
    worker.detach();
  else
    worker.join();
}

void Engine::close() {
  closed = true;
  stop = true;
  join();
  std::lock_guard<std::recursive_mutex> g(mtx);
  reset();
}

void Engine::startAsync(std::function<void()> work, Runnable* cb) {
  join();
  stop = false;
  busy = true;
  int gen = ++generation;
  worker = std::thread([this, work, cb, gen] {
    {
      std::lock_guard<std::recursive_mutex> g(mtx);
      try {
        work();
      } catch (const std::exception& e) { fprintf(stderr, "%s\n", e.what()); }
    }
    if (cb) cb->run();
    if (generation == gen) busy = false;
  });
}

// ---- export and snapshot ----
std::string Engine::exportModel() {
  std::string r;
  for (auto& n : order) r += ents[n]->text + "\n";
  return r;
}

std::string Engine::exportData() {
  std::string r = "data;\n";
  for (auto& n : order) {
    Entity& e = *ents[n];
    if (e.defined) continue;
    if (e.kind == K_SET) {
      for (auto& k : keys(e)) {
        auto it = e.inst.find(k);
        if (it == e.inst.end() || !it->second.assigned) continue;
        r += "set " + instName(e, k) + " :=";
        for (auto& m : it->second.members) r += " " + data_tuple(m);
        r += ";\n";
      }
    } else if (e.kind == K_PARAM) {
      std::string head = "param " + e.name + (e.hasDataDefault ? " default " + data_item(e.dataDefault) : "");
      std::string lines;
      for (auto& k : keys(e)) {
        auto it = e.inst.find(k);
        if (it == e.inst.end() || !it->second.has) continue;
        if (e.idx.items.empty()) {
          lines = " " + data_item(it->second.value);
          continue;
        }
        for (auto& x : k.items) lines += data_item(x) + " ";
        lines += data_item(it->second.value) + "\n";
      }
      if (lines.empty()) {
        if (e.hasDataDefault) r += head + ";\n";
      } else {
        r += head + " :=" + (e.idx.items.empty() ? lines : "\n" + lines) + ";\n";
      }
    }
  }
  return r;
}

std::string Engine::snapshot(const std::string& file, bool model, bool data, bool opts) {
  std::string r;
  if (model) r += exportModel();
  if (data) {
    r += exportData() + "model;\n";
    for (auto& n : order) {
      Entity& e = *ents[n];
      for (auto& kv : e.inst) {
        std::string in = instName(e, kv.first);
        if (e.kind == K_VAR && kv.second.has)
          r += "let " + in + " := " + format_number(kv.second.value.dbl) + ";\n";
        if (e.kind == K_VAR && kv.second.fixed) r += "fix " + in + ";\n";
        if ((e.kind == K_CON || e.kind == K_OBJ) && kv.second.dropped) r += "drop " + in + ";\n";
      }
    }
    if (objChosen) r += "objective " + objName + objKey.subscript() + ";\n";
  }
  if (opts) {
    auto& d = option_defaults();
    for (auto& kv : options) {
      auto it = d.find(kv.first);
      if (it == d.end() || it->second != kv.second)
        r += "option " + kv.first + " " + quote_option(kv.second) + ";\n";
    }
  }
  if (!file.empty()) writeFile(file, r);
  return r;
}

void Engine::writeFile(const std::string& file, const std::string& text) {
  std::ofstream o(path(file), std::ios::binary);
  if (!o) fail(ERR_SELVONEX, "cannot write file " + file);
  o << text;
}

// ---- solving ----
LpProblem Engine::buildProblem(std::vector<VarKey>& cols, std::vector<std::pair<Entity*, Tuple>>& rows,
                               std::pair<Entity*, Tuple>& obj) {
  LpProblem p;
  obj = {nullptr, Tuple()};
  std::string oname = objChosen ? objName : currentObjective();
  if (Entity* oe = oname.empty() ? nullptr : find(oname)) {
    Tuple key = objKey;
    if (!objChosen) {
      std::vector<Tuple> ks = keys(*oe);
      key = ks.empty() ? Tuple() : ks[0];
    }
    auto it = oe->inst.find(key);
    if (hasInstance(*oe, key) && (it == oe->inst.end() || !it->second.dropped)) obj = {oe, key};
  }
  Lin objLin;
  if (obj.first) {
    objLin = objForm(*obj.first, obj.second);
    p.hasObjective = true;
    p.objectiveName = instName(*obj.first, obj.second);
    p.maximize = obj.first->maximize;
    p.objectiveConstant = objLin.c;
  }
  std::vector<ConForm> forms;
  std::set<VarKey> used;
  for (auto& kv : objLin.t) used.insert(kv.first);
  for (Entity* c : entitiesOf(K_CON)) {
    for (auto& k : keys(*c)) {
      auto it = c->inst.find(k);
      if (it != c->inst.end() && it->second.dropped) continue;
      ConForm f = conForm(*c, k);
      if (f.body.t.empty()) {
        if (f.lb > 1e-9 || f.ub < -1e-9)
          fail(ERR_PRESOLVE, "constraint " + instName(*c, k) + " cannot hold: its body is constant");
        continue;
      }
      for (auto& kv : f.body.t) used.insert(kv.first);
      forms.push_back(f);
      rows.push_back({c, k});
    }
  }
  std::map<VarKey, int> index;
  for (Entity* v : entitiesOf(K_VAR)) {
    for (auto& k : keys(*v)) {
      LpColumn col;
      varBounds(*v, k, col.lb, col.ub, true);
      if (col.lb > col.ub + 1e-9)
        fail(ERR_PRESOLVE, "variable " + instName(*v, k) + " has lower bound " + format_number(col.lb) +
                               " > upper bound " + format_number(col.ub));
      VarKey vk{v->name, k};
      if (!used.count(vk)) continue;
      col.name = instName(*v, k);
      col.integer = v->integrality != INTEGRALITY_CONTINUOUS;
      auto it = objLin.t.find(vk);
      col.objective = it == objLin.t.end() ? 0 : it->second;
      index[vk] = (int)p.columns.size();
      p.columns.push_back(col);
      cols.push_back(vk);
    }
  }
  for (size_t i = 0; i < forms.size(); i++) {
    LpRow row;
    row.name = instName(*rows[i].first, rows[i].second);
    for (auto& kv : forms[i].body.t) row.coefficients.push_back({index[kv.first], kv.second});
    row.lb = forms[i].lb;
    row.ub = forms[i].ub;
    p.rows.push_back(row);
  }
  return p;
}

void Engine::solve(const std::string& problem, const std::string& solver) {
  if (!problem.empty() && problem != "Initial") fail(ERR_SELVONEX, "problem " + problem + " is not defined");
  std::string name = !solver.empty() ? solver : option("solver").value;
  if (name.empty()) name = "glpk";
  std::vector<VarKey> cols;
  std::vector<std::pair<Entity*, Tuple>> rows;
  std::pair<Entity*, Tuple> obj;
  LpProblem p = buildProblem(cols, rows, obj);
  LpResult res = solve_lp(p, [this] { return stop.load(); });
  switch (res.status) {
    case LP_SOLVED:
      solveResult = "solved";
      solveResultNum = 0;
      break;
    case LP_INFEASIBLE:
      solveResult = "infeasible";
      solveResultNum = 200;
      break;
    case LP_UNBOUNDED:
      solveResult = "unbounded";
      solveResultNum = 300;
      break;
    default:
      solveResult = "failure";
      solveResultNum = 500;
      break;
  }
  solveMessage = res.message;
  if (p.hasObjective && res.status == LP_SOLVED)
    solveMessage += "; objective " + format_number(res.objective);
  if (res.columnValue.size() == cols.size()) {
    for (size_t i = 0; i < cols.size(); i++) {
      Inst& in = entity(cols[i].first).inst[cols[i].second];
      in.has = true;
      in.value = Variant(res.columnValue[i]);
      if (i < res.columnReducedCost.size()) in.rc = res.columnReducedCost[i];
      if (i < res.columnStatus.size()) in.sstatus = res.columnStatus[i];
    }
  }
  for (size_t i = 0; i < rows.size(); i++) {
    Inst& in = rows[i].first->inst[rows[i].second];
    if (i < res.rowDual.size()) in.dual = res.rowDual[i];
    if (i < res.rowStatus.size()) in.sstatus = res.rowStatus[i];
  }
  emit(KIND_SOLVE, name + ": " + solveMessage + "\n");
}

void Engine::write(const std::string& file, const std::string& aux) {
  if (file.size() < 2 || file[0] != 'g')
    fail(ERR_SELVONEX, "cannot write " + file + ": only 'g' followed by a file stem is supported");
  std::string stem = file.substr(1);
  std::vector<VarKey> cols;
  std::vector<std::pair<Entity*, Tuple>> rows;
  std::pair<Entity*, Tuple> obj;
  LpProblem p = buildProblem(cols, rows, obj);
  write_lp(p, path(stem + ".lp"));
  std::string text = stem + ".lp\n";
  if (aux.find('r') != std::string::npos) {
    std::string names;
    for (auto& r : p.rows) names += r.name + "\n";
    writeFile(stem + ".row", names);
    text += stem + ".row\n";
  }
  if (aux.find('c') != std::string::npos) {
    std::string names;
    for (auto& c : p.columns) names += c.name + "\n";
    writeFile(stem + ".col", names);
    text += stem + ".col\n";
  }
  emit(KIND_WRITE, text);
}

// ---- CSV tables ----
static std::vector<std::string> csv_split(std::string line) {
  if (!line.empty() && line.back() == '\r') line.pop_back();
  std::vector<std::string> r(1);
  bool quoted = false;
  for (size_t i = 0; i < line.size(); i++) {
    char c = line[i];
    if (quoted) {
      if (c == '"' && i + 1 < line.size() && line[i + 1] == '"')
        r.back() += c, i++;
      else if (c == '"')
        quoted = false;
      else
        r.back() += c;
    } else if (c == '"') {
      quoted = true;
    } else if (c == ',') {
      r.emplace_back();
    } else {
      r.back() += c;
    }
  }
  for (auto& s : r) {
    size_t a = s.find_first_not_of(" \t"), b = s.find_last_not_of(" \t");
    s = a == std::string::npos ? "" : s.substr(a, b - a + 1);
  }
  return r;
}

static std::string csv_cell(const Variant& v) {
  std::string s = v.type == VT_NUMERIC ? format_number(v.dbl) : v.str;
  if (s.find_first_of(",\"\n") == std::string::npos) return s;
  std::string q = "\"";
  for (char c : s) q += c == '"' ? std::string("\"\"") : std::string(1, c);
  return q + "\"";
}

static Variant csv_value(const std::string& s) {
  double d;
  return parse_number(s, d) ? Variant(d) : Variant(s);
}

static TableDecl& table_of(Engine& eng, const std::string& name) {
  Entity* t = eng.find(name);
  if (!t || t->kind != K_TABLE) fail(ERR_SELVONEX, "no table named " + name);
  return t->table;
}

void Engine::readTable(const std::string& name) {
  TableDecl& t = table_of(*this, name);
  std::ifstream in(path(t.file));
  if (!in) fail(ERR_SELVONEX, "table " + name + ": cannot open " + t.file);
  std::string line;
  if (!std::getline(in, line)) fail(ERR_SELVONEX, "table " + name + ": " + t.file + " has no header row");
  std::vector<std::string> header = csv_split(line);
  auto column = [&](const std::string& c) {
    for (size_t i = 0; i < header.size(); i++)
      if (header[i] == c) return i;
    fail(ERR_SELVONEX, "table " + name + ": no column " + c + " in " + t.file);
  };
  std::vector<size_t> kc, vc;
  for (auto& k : t.keys) kc.push_back(column(k));
  for (auto& c : t.columns) vc.push_back(column(c));
  std::vector<std::vector<std::string>> rows;
  while (std::getline(in, line)) {
    if (line.find_first_not_of(" \t\r") == std::string::npos) continue;
    rows.push_back(csv_split(line));
    rows.back().resize(header.size());
  }
  auto key = [&](const std::vector<std::string>& row) {
    Tuple k;
    for (size_t c : kc) k.items.push_back(csv_value(row[c]));
    return k;
  };
  if (!t.setName.empty()) {
    Entity& s = entity(t.setName);
    if (s.kind != K_SET) fail(ERR_SELVONEX, t.setName + " is not a set");
    std::vector<Tuple> ms;
    for (auto& row : rows) ms.push_back(key(row));
    assignSet(s, Tuple(), ms);
  }
  for (size_t i = 0; i < vc.size(); i++) {
    Entity& e = entity(t.columns[i]);
    for (auto& row : rows) {
      if (row[vc[i]].empty()) continue;
      Variant v = csv_value(row[vc[i]]);
      if (e.kind == K_PARAM)
        assignParam(e, key(row), v);
      else if (e.kind == K_VAR && v.type == VT_NUMERIC)
        assignVar(e, key(row), v.dbl);
      else
        fail(ERR_SELVONEX, "table " + name + ": cannot read " + t.columns[i]);
    }
  }
}

void Engine::writeTable(const std::string& name) {
  TableDecl& t = table_of(*this, name);
  std::vector<Tuple> ks;
  if (!t.setName.empty()) {
    Entity& s = entity(t.setName);
    if (s.kind != K_SET) fail(ERR_SELVONEX, t.setName + " is not a set");
    ks = members(s, Tuple());
  } else if (!t.columns.empty()) {
    ks = keys(entity(t.columns[0]));
  }
  std::string text;
  std::vector<std::string> header = t.keys;
  header.insert(header.end(), t.columns.begin(), t.columns.end());
  for (size_t i = 0; i < header.size(); i++) text += (i ? "," : "") + csv_cell(Variant(header[i]));
  text += "\n";
  for (auto& k : ks) {
    if (k.items.size() != t.keys.size())
      fail(ERR_SELVONEX, "table " + name + ": the keys do not match " + data_tuple(k));
    std::string line;
    for (size_t i = 0; i < k.items.size(); i++) line += (i ? "," : "") + csv_cell(k.items[i]);
    for (auto& c : t.columns) {
      Entity& e = entity(c);
      Variant v;
      if (e.kind == K_PARAM)
        v = paramValue(e, k);
      else if (e.kind == K_VAR)
        v = Variant(varValue(e, k));
      else if (e.kind == K_CON || e.kind == K_OBJ)
        v = suffixValue(e, k, e.kind == K_CON ? "dual" : "val");
      else
        fail(ERR_SELVONEX, "table " + name + ": cannot write " + c);
      line += "," + csv_cell(v);
    }
    text += line + "\n";
  }
  writeFile(t.file, text);
}

}  // namespace eng
