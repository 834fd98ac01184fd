// STAND-IN (see common.h): entity, instance, iterator and collection entry points.
// Every object here is a light handle (engine held weakly, name, key).
#include <cmath>

#include "engine.h"

using namespace eng;

namespace {

// Objects that C# wraps without ownership live for the rest of the process.
template <class T>
T* pooled(const T& v) {
  static std::mutex m;
  static auto* pool = new std::vector<T*>();
  std::lock_guard<std::mutex> g(m);
  pool->push_back(new T(v));
  return pool->back();
}

std::shared_ptr<Engine> lock_engine(const std::weak_ptr<Engine>& w) {
  auto e = w.lock();
  if (!e || e->closed) fail(ERR_SELVONEX, "the engine is closed");
  return e;
}

template <class R, class F>
R with_entity(void* p, R fallback, F body) {
  return guarded(fallback, [&]() -> R {
    auto* h = static_cast<EntityRef*>(p);
    if (!h) fail(ERR_ARGUMENT, "null entity");
    auto e = lock_engine(h->eng);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    return body(*e, e->entity(h->name));
  });
}

template <class F>
void with_entity_v(void* p, F body) {
  with_entity(p, 0, [&](Engine& e, Entity& en) {
    body(e, en);
    return 0;
  });
}

template <class R, class F>
R with_instance(void* p, R fallback, F body) {
  return guarded(fallback, [&]() -> R {
    auto* h = static_cast<InstanceRef*>(p);
    if (!h) fail(ERR_ARGUMENT, "null instance");
    auto e = lock_engine(h->eng);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    Entity& en = e->entity(h->name);
    e->checkKey(en, h->key, ERR_SELVONEX);
    return body(*e, en, h->key);
  });
}

template <class F>
void with_instance_v(void* p, F body) {
  with_instance(p, 0, [&](Engine& e, Entity& en, const Tuple& k) {
    body(e, en, k);
    return 0;
  });
}

void require_scalar(Engine& e, Entity& en) {
  if (e.indexArity(en.idx) != 0) fail(ERR_ARGUMENT, en.name + " is indexed: give a key");
}

const Tuple& key_arg(void* t) {
  if (!t) fail(ERR_ARGUMENT, "null tuple");
  return *static_cast<Tuple*>(t);
}

double scalar_num(void* p, const char* sfx) {
  return with_entity(p, 0.0, [&](Engine& e, Entity& en) {
    require_scalar(e, en);
    return e.suffixValue(en, Tuple(), sfx).dbl;
  });
}
char* scalar_str(void* p, const char* sfx) {
  return ret_string(with_entity(p, std::string(), [&](Engine& e, Entity& en) {
    require_scalar(e, en);
    return e.suffixValue(en, Tuple(), sfx).str;
  }));
}
double inst_num(void* p, const char* sfx) {
  return with_instance(p, 0.0,
                       [&](Engine& e, Entity& en, const Tuple& k) { return e.suffixValue(en, k, sfx).dbl; });
}
char* inst_str(void* p, const char* sfx) {
  return ret_string(with_instance(p, std::string(), [&](Engine& e, Entity& en, const Tuple& k) {
    return e.suffixValue(en, k, sfx).str;
  }));
}

void* values_frame(void* p, const char** sfx, int n) {
  return with_entity<void*>(p, nullptr,
                            [&](Engine& e, Entity& en) { return e.frame(en, in_strings(sfx, n), true); });
}

// Members from a flat list of items, grouped by the set's dimension.
std::vector<Tuple> grouped(Engine& e, Entity& en, const std::vector<Variant>& items) {
  size_t d = e.dimenOf(en);
  if (items.size() % d) fail(ERR_ARGUMENT, "the values are not a list of " + std::to_string(d) + "-tuples");
  std::vector<Tuple> r;
  for (size_t i = 0; i < items.size(); i += d)
    r.push_back(Tuple(std::vector<Variant>(items.begin() + i, items.begin() + i + d)));
  return r;
}

void set_members(Engine& e, Entity& en, const Tuple& key, const std::vector<Tuple>& ms) {
  if (en.kind != K_SET) fail(ERR_ARGUMENT, en.name + " is not a set");
  for (auto& m : ms)
    if ((int)m.items.size() != e.dimenOf(en))
      fail(ERR_ARGUMENT,
           "member " + data_tuple(m) + " does not have dimension " + std::to_string(e.dimenOf(en)));
  e.checkKey(en, key, ERR_ARGUMENT);
  e.assignSet(en, key, ms);
}

std::vector<Tuple> tuple_array(void* t, unsigned int n) {
  if (!t && n) fail(ERR_ARGUMENT, "null tuple array");
  auto* a = static_cast<Tuple*>(t);
  return std::vector<Tuple>(a, a + n);
}
std::vector<Variant> number_items(const double* v, unsigned int n) {
  std::vector<Variant> r;
  for (unsigned int i = 0; i < n; i++) r.push_back(Variant(v[i]));
  return r;
}
std::vector<Variant> string_items(const char** v, unsigned int n) {
  std::vector<Variant> r;
  for (unsigned int i = 0; i < n; i++) r.push_back(Variant(in_str(v[i])));
  return r;
}

DataFrame* members_frame(Engine& e, Entity& en, const Tuple& key) {
  auto* df = new DataFrame();
  int d = e.dimenOf(en);
  for (int k = 0; k < d; k++) df->headers.push_back(d == 1 ? en.name : en.name + "_" + std::to_string(k + 1));
  df->nindices = d;
  df->columns.resize(d);
  for (auto& m : e.members(en, key))
    for (int k = 0; k < d; k++) df->columns[k].push_back(m.items[k]);
  return df;
}

void set_param(void* p, void* key, bool scalar, const Variant& v) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    Tuple k = scalar ? Tuple() : key_arg(key);
    e.checkKey(en, k, ERR_ARGUMENT);
    e.assignParam(en, k, v);
  });
}

// Assigns values[i] to the i-th key; checks every key first.
void param_values(Engine& e, Entity& en, const std::vector<Tuple>& ks, const std::vector<Variant>& vs) {
  for (auto& k : ks) e.checkKey(en, k, ERR_ARGUMENT);
  for (size_t i = 0; i < ks.size(); i++) e.assignParam(en, ks[i], vs[i]);
}

void param_in_order(void* p, const std::vector<Variant>& vs) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    std::vector<Tuple> ks = e.keys(en);
    if (ks.size() != vs.size())
      fail(ERR_ARGUMENT,
           en.name + " has " + std::to_string(ks.size()) + " instances, not " + std::to_string(vs.size()));
    param_values(e, en, ks, vs);
  });
}

void param_matrix(void* p, unsigned int nr, const std::vector<Variant>& rows, unsigned int nc,
                  const std::vector<Variant>& cols, const double* values, unsigned int transpose) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    if (e.indexArity(en.idx) != 2) fail(ERR_ARGUMENT, en.name + " does not have two subscripts");
    if (!values && nr && nc) fail(ERR_ARGUMENT, "null values");
    std::vector<Tuple> ks;
    std::vector<Variant> vs;
    for (unsigned int i = 0; i < nr; i++)
      for (unsigned int j = 0; j < nc; j++) {
        ks.push_back(Tuple({rows[i], cols[j]}));
        vs.push_back(Variant(values[transpose ? j * nr + i : i * nc + j]));
      }
    param_values(e, en, ks, vs);
  });
}

// ---- instance iterators ----
bool at_end(const InstanceIter* it) { return !it || !it->keys || it->pos >= it->keys->size(); }
bool iter_equal(void* a, void* b) {
  auto *x = static_cast<InstanceIter*>(a), *y = static_cast<InstanceIter*>(b);
  if (at_end(x) || at_end(y)) return at_end(x) == at_end(y);
  return x->pos == y->pos && x->name == y->name;
}
void* iter_new(void* p, bool atEnd) {
  return with_entity<void*>(p, nullptr, [&](Engine& e, Entity& en) {
    auto* it = new InstanceIter{static_cast<EntityRef*>(p)->eng, en.name, nullptr, 0};
    if (!atEnd) it->keys = std::make_shared<const std::vector<Tuple>>(e.keys(en));
    return it;
  });
}
void* iter_next(void* p) {
  return guarded<void*>(nullptr, [&] {
    auto* it = static_cast<InstanceIter*>(p);
    if (!it) fail(ERR_ARGUMENT, "null iterator");
    if (!at_end(it)) it->pos++;
    return pooled(*it);
  });
}
void* iter_instance(void* p) {
  return guarded<void*>(nullptr, [&] {
    auto* it = static_cast<InstanceIter*>(p);
    if (at_end(it)) fail(ERR_ARGUMENT_RANGE, "the iterator is at the end");
    lock_engine(it->eng);
    return new InstanceRef{it->eng, it->name, (*it->keys)[it->pos]};
  });
}
void* get_scalar(void* p) {
  return with_entity<void*>(p, nullptr, [&](Engine& e, Entity& en) {
    require_scalar(e, en);
    return new InstanceRef{static_cast<EntityRef*>(p)->eng, en.name, Tuple()};
  });
}
void* get_key(void* p, void* key) {
  return with_entity<void*>(p, nullptr, [&](Engine& e, Entity& en) {
    const Tuple& k = key_arg(key);
    e.checkKey(en, k, ERR_ARGUMENT);
    return new InstanceRef{static_cast<EntityRef*>(p)->eng, en.name, k};
  });
}

// ---- entity maps ----
EntityMapIter* map_iter(void* p) {
  auto* it = static_cast<EntityMapIter*>(p);
  if (!it) fail(ERR_ARGUMENT, "null iterator");
  return it;
}
bool map_end(const EntityMapIter* it) { return !it || !it->names || it->pos >= it->names->size(); }
unsigned int map_size(void* p) {
  return guarded(0u, [&] {
    auto* m = static_cast<EntityMap*>(p);
    if (!m) fail(ERR_ARGUMENT, "null map");
    auto e = lock_engine(m->eng);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    return (unsigned int)e->entitiesOf(m->kind).size();
  });
}
void* map_get(void* p, const char* name) {
  return guarded<void*>(nullptr, [&] {
    auto* m = static_cast<EntityMap*>(p);
    if (!m) fail(ERR_ARGUMENT, "null map");
    auto e = lock_engine(m->eng);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    e->entityOf(in_str(name), m->kind);
    return pooled(EntityRef{m->eng, in_str(name)});
  });
}
void* map_iter_new(void* p, bool atEnd) {
  return guarded<void*>(nullptr, [&] {
    auto* m = static_cast<EntityMap*>(p);
    if (!m) fail(ERR_ARGUMENT, "null map");
    auto e = lock_engine(m->eng);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    auto* it = new EntityMapIter{m->eng, m->kind, nullptr, 0};
    if (!atEnd) {
      std::vector<std::string> names;
      for (Entity* en : e->entitiesOf(m->kind)) names.push_back(en->name);
      it->names = std::make_shared<const std::vector<std::string>>(names);
    }
    return it;
  });
}
void* map_next(void* p) {
  return guarded<void*>(nullptr, [&] {
    EntityMapIter* it = map_iter(p);
    if (!map_end(it)) it->pos++;
    return pooled(*it);
  });
}
bool map_equal(void* a, void* b) {
  auto *x = static_cast<EntityMapIter*>(a), *y = static_cast<EntityMapIter*>(b);
  if (map_end(x) || map_end(y)) return map_end(x) == map_end(y);
  return x->pos == y->pos;
}
void* map_ref(void* p) {
  return guarded<void*>(nullptr, [&] {
    EntityMapIter* it = map_iter(p);
    if (map_end(it)) fail(ERR_ARGUMENT_RANGE, "the iterator is at the end");
    lock_engine(it->eng);
    return pooled(EntityRef{it->eng, (*it->names)[it->pos]});
  });
}

}  // namespace

// ---- Entity ----
EXPORT char* CSharp_Entity_toString(void* p) {
  return ret_string(with_entity(p, std::string(), [](Engine&, Entity& en) { return en.text; }));
}
EXPORT char* CSharp_Entity_name(void* p) {
  return ret_string(with_entity(p, std::string(), [](Engine&, Entity& en) { return en.name; }));
}
EXPORT char* CSharp_Entity_expand(void* p) {
  return ret_string(with_entity(p, std::string(), [](Engine& e, Entity& en) { return e.expand({en.name}); }));
}
EXPORT int CSharp_Entity_indexarity(void* p) {
  return with_entity(p, 0, [](Engine& e, Entity& en) { return e.indexArity(en.idx); });
}
EXPORT unsigned int CSharp_Entity_isScalar(void* p) {
  return with_entity(p, 0u, [](Engine&, Entity& en) { return (unsigned int)en.idx.items.empty(); });
}
EXPORT int CSharp_Entity_numInstances(void* p) {
  return with_entity(p, 0, [](Engine& e, Entity& en) { return (int)e.keys(en).size(); });
}
EXPORT void* CSharp_Entity_getIndexingSets(void* p) {
  return with_entity<void*>(
      p, nullptr, [](Engine& e, Entity& en) { return new StringArray{e.indexingTexts(en)}; });
}
EXPORT void* CSharp_Entity_xref(void* p) {
  return with_entity<void*>(
      p, nullptr, [](Engine& e, Entity& en) { return new StringArray{e.xrefNames(en.name)}; });
}
EXPORT void* CSharp_Entity_getValues__SWIG_0(void* p) {
  return with_entity<void*>(p, nullptr, [](Engine& e, Entity& en) { return e.frame(en, {}, false); });
}
EXPORT void* CSharp_Entity_getValues__SWIG_1(void* p, const char** sfx, int n) {
  return values_frame(p, sfx, n);
}
EXPORT void CSharp_Entity_setValues(void* p, void* df) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    if (!df) fail(ERR_ARGUMENT, "null data frame");
    e.setValues(en, *static_cast<DataFrame*>(df));
  });
}
EXPORT void CSharp_Entity_setSuffixes(void* p, void* df) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    if (!df) fail(ERR_ARGUMENT, "null data frame");
    e.setSuffixes(en, *static_cast<DataFrame*>(df));
  });
}
static void set_suffix(void* p, const char* name, const Variant& v) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    require_scalar(e, en);
    Entity* s = e.find(in_str(name));
    if (!s || s->kind != K_SUFFIX) fail(ERR_ARGUMENT, "no suffix named " + in_str(name));
    en.inst[Tuple()].suffixes[s->name] = v;
  });
}
EXPORT void CSharp_Entity_setSuffix__SWIG_0(void* p, const char* name, double v) {
  set_suffix(p, name, Variant(v));
}
EXPORT void CSharp_Entity_setSuffix__SWIG_1(void* p, const char* name, const char* v) {
  set_suffix(p, name, Variant(in_str(v)));
}
EXPORT void CSharp_delete_Entity(void* p) { delete static_cast<EntityRef*>(p); }

EXPORT void* CSharp_new_EntityArray(int n) {
  return guarded<void*>(nullptr, [&] {
    if (n < 0) fail(ERR_ARGUMENT_RANGE, "negative size");
    auto* a = new EntityArray();
    a->items.resize(n);
    return a;
  });
}
EXPORT void CSharp_EntityArray_setitem(void* p, int i, void* entity) {
  guarded_void([&] {
    auto* a = static_cast<EntityArray*>(p);
    if (!a || !entity) fail(ERR_ARGUMENT, "null entity array or entity");
    if (i < 0 || i >= (int)a->items.size()) fail(ERR_ARGUMENT_RANGE, "index out of range");
    a->items[i] = *static_cast<EntityRef*>(entity);
  });
}
EXPORT void CSharp_delete_EntityArray(void* p) { delete static_cast<EntityArray*>(p); }
EXPORT void* CSharp_EntityArgs_Factory(void* p, unsigned int n) {
  return guarded<void*>(nullptr, [&] {
    auto* a = static_cast<EntityArray*>(p);
    if (!a && n) fail(ERR_ARGUMENT, "null entity array");
    if (n > (a ? a->items.size() : 0)) fail(ERR_ARGUMENT_RANGE, "count out of range");
    auto* args = new EntityArgs();
    for (unsigned int i = 0; i < n; i++) args->names.push_back(a->items[i].name);
    return args;
  });
}
EXPORT void CSharp_delete_EntityArgs(void* p) { delete static_cast<EntityArgs*>(p); }

// ---- upcasts (single inheritance: the same pointer) and deletes ----
#define UPCAST(cls) \
  EXPORT void* CSharp_##cls##_SWIGUpcast(void* p) { return p; }
UPCAST(Variable)
UPCAST(Constraint)
UPCAST(Objective)
UPCAST(Set)
UPCAST(Parameter)
UPCAST(BasicEntityVariable)
UPCAST(BasicEntityConstraint)
UPCAST(BasicEntitySet)
UPCAST(BasicEntityObjective)
UPCAST(BasicEntityParameter)
UPCAST(selvonex_SetInstance)
UPCAST(selvonex_ObjectiveInstance)
UPCAST(selvonex_VariableInstance)
UPCAST(selvonex_ConstraintInstance)
#define DELETE_ENTITY(cls) \
  EXPORT void CSharp_delete_##cls(void* p) { delete static_cast<EntityRef*>(p); }
DELETE_ENTITY(Variable)
DELETE_ENTITY(Constraint)
DELETE_ENTITY(Objective)
DELETE_ENTITY(Set)
DELETE_ENTITY(Parameter)
DELETE_ENTITY(BasicEntityVariable)
DELETE_ENTITY(BasicEntityConstraint)
DELETE_ENTITY(BasicEntitySet)
DELETE_ENTITY(BasicEntityObjective)
DELETE_ENTITY(BasicEntityParameter)

// ---- BasicEntity* instances and iterators ----
#define BASIC_ENTITY(cls)                                                                             \
  EXPORT void* CSharp_##cls##_begin(void* p) { return iter_new(p, false); }                           \
  EXPORT void* CSharp_##cls##_end(void* p) { return iter_new(p, true); }                              \
  EXPORT void* CSharp_##cls##_iterator_postIncrement(void* p) { return iter_next(p); }                \
  EXPORT unsigned int CSharp_##cls##_iterator_equals(void* a, void* b) { return iter_equal(a, b); }   \
  EXPORT unsigned int CSharp_##cls##_iterator_differs(void* a, void* b) { return !iter_equal(a, b); } \
  EXPORT void CSharp_delete_##cls##_iterator(void* p) { delete static_cast<InstanceIter*>(p); }
BASIC_ENTITY(BasicEntityVariable)
BASIC_ENTITY(BasicEntityConstraint)
BASIC_ENTITY(BasicEntitySet)
BASIC_ENTITY(BasicEntityObjective)
BASIC_ENTITY(BasicEntityParameter)

#define BASIC_GET(cls)                                                                   \
  EXPORT void* CSharp_##cls##_iterator_getInstance(void* p) { return iter_instance(p); } \
  EXPORT void* CSharp_##cls##_get__SWIG_0(void* p) { return get_scalar(p); }             \
  EXPORT void* CSharp_##cls##_get__SWIG_1(void* p, void* key) { return get_key(p, key); }
BASIC_GET(BasicEntityVariable)
BASIC_GET(BasicEntityConstraint)
BASIC_GET(BasicEntitySet)
BASIC_GET(BasicEntityObjective)

EXPORT void* CSharp_BasicEntityParameter_iterator_getInstance(void* p) {
  return guarded<void*>(nullptr, [&] {
    auto* it = static_cast<InstanceIter*>(p);
    if (at_end(it)) fail(ERR_ARGUMENT_RANGE, "the iterator is at the end");
    auto e = lock_engine(it->eng);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    return new Variant(e->paramValue(e->entity(it->name), (*it->keys)[it->pos]));
  });
}

// ---- Variable ----
EXPORT void* CSharp_Variable_getValues(void* p, const char** sfx, int n) { return values_frame(p, sfx, n); }
EXPORT int CSharp_Variable_integrality(void* p) {
  return with_entity(p, 0, [](Engine&, Entity& en) { return en.integrality; });
}
static void fix_all(void* p, bool fix, const double* value) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    for (auto& k : e.keys(en)) e.fixVar(en, k, fix, value);
  });
}
EXPORT void CSharp_Variable_fix__SWIG_0(void* p) { fix_all(p, true, nullptr); }
EXPORT void CSharp_Variable_fix__SWIG_1(void* p, double v) { fix_all(p, true, &v); }
EXPORT void CSharp_Variable_unfix(void* p) { fix_all(p, false, nullptr); }
EXPORT void CSharp_Variable_setValue(void* p, double v) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    for (auto& k : e.keys(en)) e.assignVar(en, k, v);
  });
}
EXPORT int CSharp_Variable_defeqn(void* p) { return (int)scalar_num(p, "defeqn"); }
EXPORT double CSharp_Variable_value(void* p) { return scalar_num(p, "val"); }
#define VAR_NUM(fn) \
  EXPORT double CSharp_Variable_##fn(void* p) { return scalar_num(p, #fn); }
VAR_NUM(dual)
VAR_NUM(init)
VAR_NUM(init0)
VAR_NUM(lb)
VAR_NUM(ub)
VAR_NUM(lb0)
VAR_NUM(ub0)
VAR_NUM(lb1)
VAR_NUM(ub1)
VAR_NUM(lb2)
VAR_NUM(ub2)
VAR_NUM(lrc)
VAR_NUM(urc)
VAR_NUM(lslack)
VAR_NUM(uslack)
VAR_NUM(rc)
VAR_NUM(slack)
EXPORT char* CSharp_Variable_astatus(void* p) { return scalar_str(p, "astatus"); }
EXPORT char* CSharp_Variable_sstatus(void* p) { return scalar_str(p, "sstatus"); }
EXPORT char* CSharp_Variable_status(void* p) { return scalar_str(p, "status"); }

// ---- Constraint ----
EXPORT void* CSharp_Constraint_getValues(void* p, const char** sfx, int n) { return values_frame(p, sfx, n); }
EXPORT unsigned int CSharp_Constraint_isLogical(void* p) {
  return with_entity(p, 0u, [](Engine&, Entity&) { return 0u; });
}
static void drop_all(void* p, bool drop) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    for (auto& k : e.keys(en)) en.inst[k].dropped = drop;
  });
}
EXPORT void CSharp_Constraint_drop(void* p) { drop_all(p, true); }
EXPORT void CSharp_Constraint_restore(void* p) { drop_all(p, false); }
EXPORT int CSharp_Constraint_defvar(void* p) { return (int)scalar_num(p, "defvar"); }
#define CON_NUM(fn) \
  EXPORT double CSharp_Constraint_##fn(void* p) { return scalar_num(p, #fn); }
CON_NUM(body)
CON_NUM(dinit)
CON_NUM(dinit0)
CON_NUM(dual)
CON_NUM(lb)
CON_NUM(ub)
CON_NUM(lbs)
CON_NUM(ubs)
CON_NUM(ldual)
CON_NUM(udual)
CON_NUM(lslack)
CON_NUM(uslack)
CON_NUM(slack)
CON_NUM(val)
EXPORT char* CSharp_Constraint_astatus(void* p) { return scalar_str(p, "astatus"); }
EXPORT char* CSharp_Constraint_sstatus(void* p) { return scalar_str(p, "sstatus"); }
EXPORT char* CSharp_Constraint_status(void* p) { return scalar_str(p, "status"); }
EXPORT void CSharp_Constraint_setDual(void* p, double d) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    require_scalar(e, en);
    en.inst[Tuple()].dual = d;
  });
}

// ---- Objective ----
EXPORT void* CSharp_Objective_getValues(void* p, const char** sfx, int n) { return values_frame(p, sfx, n); }
EXPORT double CSharp_Objective_value(void* p) { return scalar_num(p, "val"); }
EXPORT char* CSharp_Objective_astatus(void* p) { return scalar_str(p, "astatus"); }
EXPORT char* CSharp_Objective_sstatus(void* p) { return scalar_str(p, "sstatus"); }
EXPORT int CSharp_Objective_exitcode(void* p) { return (int)scalar_num(p, "exitcode"); }
EXPORT char* CSharp_Objective_message(void* p) { return scalar_str(p, "message"); }
EXPORT char* CSharp_Objective_result(void* p) { return scalar_str(p, "result"); }
EXPORT void CSharp_Objective_drop(void* p) { drop_all(p, true); }
EXPORT void CSharp_Objective_restore(void* p) { drop_all(p, false); }
EXPORT unsigned int CSharp_Objective_minimization(void* p) {
  return with_entity(p, 0u, [](Engine&, Entity& en) { return (unsigned int)!en.maximize; });
}

// ---- Set ----
EXPORT unsigned int CSharp_Set_arity(void* p) {
  return with_entity(p, 0u, [](Engine& e, Entity& en) { return (unsigned int)e.dimenOf(en); });
}
EXPORT void* CSharp_Set_getValues(void* p) {
  return with_entity<void*>(p, nullptr, [](Engine& e, Entity& en) { return e.frame(en, {}, false); });
}
EXPORT unsigned int CSharp_Set_size(void* p) {
  return with_entity(p, 0u, [](Engine& e, Entity& en) {
    require_scalar(e, en);
    return (unsigned int)e.members(en, Tuple()).size();
  });
}
EXPORT unsigned int CSharp_Set_contains(void* p, void* t) {
  return with_entity(p, 0u, [&](Engine& e, Entity& en) {
    require_scalar(e, en);
    auto ms = e.members(en, Tuple());
    return (unsigned int)(std::find(ms.begin(), ms.end(), key_arg(t)) != ms.end());
  });
}
EXPORT void CSharp_Set_setValues__SWIG_0(void* p, void* df) {
  with_entity_v(p, [&](Engine& e, Entity& en) {
    if (!df) fail(ERR_ARGUMENT, "null data frame");
    e.setValues(en, *static_cast<DataFrame*>(df));
  });
}
EXPORT void CSharp_Set_setValues__SWIG_1(void* p, void* t, unsigned int n) {
  with_entity_v(p, [&](Engine& e, Entity& en) { set_members(e, en, Tuple(), tuple_array(t, n)); });
}
EXPORT void CSharp_Set_setValues__SWIG_2(void* p, const double* v, unsigned int n) {
  with_entity_v(
      p, [&](Engine& e, Entity& en) { set_members(e, en, Tuple(), grouped(e, en, number_items(v, n))); });
}
EXPORT void CSharp_Set_setValues__SWIG_3(void* p, const char** v, unsigned int n) {
  with_entity_v(
      p, [&](Engine& e, Entity& en) { set_members(e, en, Tuple(), grouped(e, en, string_items(v, n))); });
}

// ---- Parameter ----
EXPORT void* CSharp_Parameter_getValues(void* p, const char** sfx, int n) { return values_frame(p, sfx, n); }
EXPORT unsigned int CSharp_Parameter_isSymbolic(void* p) {
  return with_entity(p, 0u, [](Engine&, Entity& en) { return (unsigned int)en.symbolic; });
}
EXPORT unsigned int CSharp_Parameter_hasDefault(void* p) {
  return with_entity(p, 0u, [](Engine&, Entity& en) { return (unsigned int)(en.dflt || en.hasDataDefault); });
}
EXPORT void* CSharp_Parameter_get__SWIG_0(void* p) {
  return with_entity<void*>(p, nullptr, [](Engine& e, Entity& en) {
    require_scalar(e, en);
    return new Variant(e.paramValue(en, Tuple()));
  });
}
EXPORT void* CSharp_Parameter_get__SWIG_1(void* p, void* key) {
  return with_entity<void*>(p, nullptr, [&](Engine& e, Entity& en) {
    const Tuple& k = key_arg(key);
    e.checkKey(en, k, ERR_ARGUMENT);
    return new Variant(e.paramValue(en, k));
  });
}
EXPORT void CSharp_Parameter_set__SWIG_0(void* p, void* v) {
  guarded_void([&] {
    if (!v) fail(ERR_ARGUMENT, "null value");
    set_param(p, nullptr, true, *static_cast<Variant*>(v));
  });
}
EXPORT void CSharp_Parameter_set__SWIG_1(void* p, double v) { set_param(p, nullptr, true, Variant(v)); }
EXPORT void CSharp_Parameter_set__SWIG_2(void* p, const char* v) {
  set_param(p, nullptr, true, Variant(in_str(v)));
}
EXPORT void CSharp_Parameter_set__SWIG_3(void* p, void* key, void* v) {
  guarded_void([&] {
    if (!v) fail(ERR_ARGUMENT, "null value");
    set_param(p, key, false, *static_cast<Variant*>(v));
  });
}
EXPORT void CSharp_Parameter_set__SWIG_4(void* p, void* key, double v) {
  set_param(p, key, false, Variant(v));
}
EXPORT void CSharp_Parameter_set__SWIG_5(void* p, void* key, const char* v) {
  set_param(p, key, false, Variant(in_str(v)));
}
EXPORT void CSharp_Parameter_setValues__SWIG_0(void* p, void* t, const double* v, unsigned int n) {
  with_entity_v(p,
                [&](Engine& e, Entity& en) { param_values(e, en, tuple_array(t, n), number_items(v, n)); });
}
EXPORT void CSharp_Parameter_setValues__SWIG_1(void* p, void* t, const char** v, unsigned int n) {
  with_entity_v(p,
                [&](Engine& e, Entity& en) { param_values(e, en, tuple_array(t, n), string_items(v, n)); });
}
EXPORT void CSharp_Parameter_setValues__SWIG_2(void* p, const double* v, unsigned int n) {
  param_in_order(p, number_items(v, n));
}
EXPORT void CSharp_Parameter_setValues__SWIG_3(void* p, const char** v, unsigned int n) {
  param_in_order(p, string_items(v, n));
}
EXPORT void CSharp_Parameter_setValues__SWIG_4(void* p, unsigned int nr, const char** r, unsigned int nc,
                                               const char** c, const double* v, unsigned int transpose) {
  param_matrix(p, nr, string_items(r, nr), nc, string_items(c, nc), v, transpose);
}
EXPORT void CSharp_Parameter_setValues__SWIG_5(void* p, unsigned int nr, const double* r, unsigned int nc,
                                               const double* c, const double* v, unsigned int transpose) {
  param_matrix(p, nr, number_items(r, nr), nc, number_items(c, nc), v, transpose);
}

// ---- Instances ----
EXPORT char* CSharp_selvonex_Instance_ToString(void* p) {
  return ret_string(with_instance(p, std::string(),
                                  [](Engine& e, Entity& en, const Tuple& k) { return e.instName(en, k); }));
}
EXPORT char* CSharp_selvonex_Instance_name(void* p) { return CSharp_selvonex_Instance_ToString(p); }
EXPORT char* CSharp_selvonex_Instance_expand(void* p) {
  return ret_string(with_instance(
      p, std::string(), [](Engine& e, Entity& en, const Tuple& k) { return e.expandInstance(en, k); }));
}
EXPORT void* CSharp_selvonex_Instance_entity(void* p) {
  return with_instance<void*>(p, nullptr, [&](Engine&, Entity& en, const Tuple&) {
    return new EntityRef{static_cast<InstanceRef*>(p)->eng, en.name};
  });
}
EXPORT void* CSharp_selvonex_Instance_key(void* p) {
  return with_instance<void*>(p, nullptr,
                              [](Engine&, Entity&, const Tuple& k) { return new Tuple(k); });
}
#define DELETE_INSTANCE(cls) \
  EXPORT void CSharp_delete_selvonex_##cls(void* p) { delete static_cast<InstanceRef*>(p); }
DELETE_INSTANCE(Instance)
DELETE_INSTANCE(SetInstance)
DELETE_INSTANCE(ObjectiveInstance)
DELETE_INSTANCE(VariableInstance)
DELETE_INSTANCE(ConstraintInstance)

// SetInstance
EXPORT unsigned int CSharp_selvonex_SetInstance_size(void* p) {
  return with_instance(
      p, 0u, [](Engine& e, Entity& en, const Tuple& k) { return (unsigned int)e.members(en, k).size(); });
}
EXPORT unsigned int CSharp_selvonex_SetInstance_contains(void* p, void* t) {
  return with_instance(p, 0u, [&](Engine& e, Entity& en, const Tuple& k) {
    auto ms = e.members(en, k);
    return (unsigned int)(std::find(ms.begin(), ms.end(), key_arg(t)) != ms.end());
  });
}
EXPORT unsigned int CSharp_selvonex_SetInstance_Contains(void* p, void* t) {
  return CSharp_selvonex_SetInstance_contains(p, t);
}
EXPORT void* CSharp_selvonex_SetInstance_getValues(void* p) {
  return with_instance<void*>(
      p, nullptr, [](Engine& e, Entity& en, const Tuple& k) { return members_frame(e, en, k); });
}
EXPORT void CSharp_selvonex_SetInstance_setValues__SWIG_0(void* p, void* df) {
  with_instance_v(p, [&](Engine& e, Entity& en, const Tuple& k) {
    if (!df) fail(ERR_ARGUMENT, "null data frame");
    auto& f = *static_cast<DataFrame*>(df);
    size_t d = e.dimenOf(en);
    if (f.headers.size() < d) fail(ERR_ARGUMENT, "the data frame has too few columns");
    std::vector<Tuple> ms;
    for (size_t r = 0; r < f.numRows(); r++) {
      Tuple t;
      for (size_t c = 0; c < d; c++) t.items.push_back(f.columns[c][r]);
      ms.push_back(t);
    }
    set_members(e, en, k, ms);
  });
}
EXPORT void CSharp_selvonex_SetInstance_setValues__SWIG_1(void* p, void* t, unsigned int n) {
  with_instance_v(p,
                  [&](Engine& e, Entity& en, const Tuple& k) { set_members(e, en, k, tuple_array(t, n)); });
}
EXPORT void CSharp_selvonex_SetInstance_setValues__SWIG_2(void* p, const double* v, unsigned int n) {
  with_instance_v(p, [&](Engine& e, Entity& en, const Tuple& k) {
    set_members(e, en, k, grouped(e, en, number_items(v, n)));
  });
}
EXPORT void CSharp_selvonex_SetInstance_setValues__SWIG_3(void* p, const char** v, unsigned int n) {
  with_instance_v(p, [&](Engine& e, Entity& en, const Tuple& k) {
    set_members(e, en, k, grouped(e, en, string_items(v, n)));
  });
}
EXPORT void* CSharp_selvonex_SetInstance_getMembers(void* p) {
  return with_instance<void*>(p, nullptr, [](Engine& e, Entity& en, const Tuple& k) {
    return new std::vector<Tuple>(e.members(en, k));
  });
}
EXPORT char* CSharp_selvonex_SetInstance_ToString(void* p) { return CSharp_selvonex_Instance_expand(p); }

// ObjectiveInstance
EXPORT char* CSharp_selvonex_ObjectiveInstance_astatus(void* p) { return inst_str(p, "astatus"); }
EXPORT char* CSharp_selvonex_ObjectiveInstance_sstatus(void* p) { return inst_str(p, "sstatus"); }
EXPORT char* CSharp_selvonex_ObjectiveInstance_message(void* p) { return inst_str(p, "message"); }
EXPORT char* CSharp_selvonex_ObjectiveInstance_result(void* p) { return inst_str(p, "result"); }
static void drop_instance(void* p, bool drop) {
  with_instance_v(p, [&](Engine&, Entity& en, const Tuple& k) { en.inst[k].dropped = drop; });
}
EXPORT void CSharp_selvonex_ObjectiveInstance_Drop(void* p) { drop_instance(p, true); }
EXPORT void CSharp_selvonex_ObjectiveInstance_Restore(void* p) { drop_instance(p, false); }
EXPORT double CSharp_selvonex_ObjectiveInstance_Value_get(void* p) { return inst_num(p, "val"); }
EXPORT int CSharp_selvonex_ObjectiveInstance_ExitCode_get(void* p) { return (int)inst_num(p, "exitcode"); }
EXPORT unsigned int CSharp_selvonex_ObjectiveInstance_IsMinimization_get(void* p) {
  return with_instance(p, 0u, [](Engine&, Entity& en, const Tuple&) { return (unsigned int)!en.maximize; });
}

// VariableInstance
static void fix_instance(void* p, bool fix, const double* value) {
  with_instance_v(p, [&](Engine& e, Entity& en, const Tuple& k) { e.fixVar(en, k, fix, value); });
}
EXPORT void CSharp_selvonex_VariableInstance_Fix__SWIG_0(void* p) { fix_instance(p, true, nullptr); }
EXPORT void CSharp_selvonex_VariableInstance_Fix__SWIG_1(void* p, double v) { fix_instance(p, true, &v); }
EXPORT void CSharp_selvonex_VariableInstance_Unfix(void* p) { fix_instance(p, false, nullptr); }
EXPORT char* CSharp_selvonex_VariableInstance_astatus(void* p) { return inst_str(p, "astatus"); }
EXPORT char* CSharp_selvonex_VariableInstance_sstatus(void* p) { return inst_str(p, "sstatus"); }
EXPORT char* CSharp_selvonex_VariableInstance_status(void* p) { return inst_str(p, "status"); }
EXPORT char* CSharp_selvonex_VariableInstance_ToString(void* p) { return CSharp_selvonex_Instance_expand(p); }
EXPORT void CSharp_selvonex_VariableInstance_Value_set(void* p, double v) {
  with_instance_v(p, [&](Engine& e, Entity& en, const Tuple& k) { e.assignVar(en, k, v); });
}
EXPORT int CSharp_selvonex_VariableInstance_Defeqn_get(void* p) { return (int)inst_num(p, "defeqn"); }
#define VINST_NUM(fn, sfx) \
  EXPORT double CSharp_selvonex_VariableInstance_##fn##_get(void* p) { return inst_num(p, sfx); }
VINST_NUM(Value, "val")
VINST_NUM(Dual, "dual")
VINST_NUM(Init, "init")
VINST_NUM(Init0, "init0")
VINST_NUM(Lb, "lb")
VINST_NUM(Lb0, "lb0")
VINST_NUM(Lb1, "lb1")
VINST_NUM(Lb2, "lb2")
VINST_NUM(Ub, "ub")
VINST_NUM(Ub0, "ub0")
VINST_NUM(Ub1, "ub1")
VINST_NUM(Ub2, "ub2")
VINST_NUM(Lrc, "lrc")
VINST_NUM(Urc, "urc")
VINST_NUM(Lslack, "lslack")
VINST_NUM(Uslack, "uslack")
VINST_NUM(Rc, "rc")
VINST_NUM(Slack, "slack")

// ConstraintInstance
EXPORT void CSharp_selvonex_ConstraintInstance_Drop(void* p) {
  drop_instance(p, true);
}
EXPORT void CSharp_selvonex_ConstraintInstance_Restore(void* p) { drop_instance(p, false); }
EXPORT char* CSharp_selvonex_ConstraintInstance_astatus(void* p) { return inst_str(p, "astatus"); }
EXPORT char* CSharp_selvonex_ConstraintInstance_sstatus(void* p) { return inst_str(p, "sstatus"); }
EXPORT char* CSharp_selvonex_ConstraintInstance_status(void* p) { return inst_str(p, "status"); }
EXPORT void CSharp_selvonex_ConstraintInstance_Dual_set(void* p, double d) {
  with_instance_v(p, [&](Engine&, Entity& en, const Tuple& k) { en.inst[k].dual = d; });
}
EXPORT int CSharp_selvonex_ConstraintInstance_Defvar_get(void* p) { return (int)inst_num(p, "defvar"); }
#define CINST_NUM(fn, sfx) \
  EXPORT double CSharp_selvonex_ConstraintInstance_##fn##_get(void* p) { return inst_num(p, sfx); }
CINST_NUM(Dual, "dual")
CINST_NUM(Body, "body")
CINST_NUM(Dinit, "dinit")
CINST_NUM(Dinit0, "dinit0")
CINST_NUM(Lb, "lb")
CINST_NUM(Ub, "ub")
CINST_NUM(Lbs, "lbs")
CINST_NUM(Ubs, "ubs")
CINST_NUM(Ldual, "ldual")
CINST_NUM(Udual, "udual")
CINST_NUM(Lslack, "lslack")
CINST_NUM(Uslack, "uslack")
CINST_NUM(Slack, "slack")
CINST_NUM(Val, "val")

// ---- EntityMap* collections ----
#define ENTITY_MAP(cls)                                                                              \
  EXPORT unsigned int CSharp_##cls##_size(void* p) { return map_size(p); }                           \
  EXPORT void* CSharp_##cls##_getIndex(void* p, const char* name) { return map_get(p, name); }       \
  EXPORT void* CSharp_##cls##_begin(void* p) { return map_iter_new(p, false); }                      \
  EXPORT void* CSharp_##cls##_end(void* p) { return map_iter_new(p, true); }                         \
  EXPORT void CSharp_delete_##cls(void* p) { delete static_cast<EntityMap*>(p); }                    \
  EXPORT void* CSharp_##cls##_iterator_postIncrement(void* p) { return map_next(p); }                \
  EXPORT unsigned int CSharp_##cls##_iterator_equals(void* a, void* b) { return map_equal(a, b); }   \
  EXPORT unsigned int CSharp_##cls##_iterator_differs(void* a, void* b) { return !map_equal(a, b); } \
  EXPORT void* CSharp_##cls##_iterator___ref__(void* p) { return map_ref(p); }                       \
  EXPORT void* CSharp_##cls##_iterator___deref__(void* p) { return map_ref(p); }                     \
  EXPORT void CSharp_delete_##cls##_iterator(void* p) { delete static_cast<EntityMapIter*>(p); }
ENTITY_MAP(EntityMapVariable)
ENTITY_MAP(EntityMapConstraint)
ENTITY_MAP(EntityMapObjective)
ENTITY_MAP(EntityMapSet)
ENTITY_MAP(EntityMapParameter)
