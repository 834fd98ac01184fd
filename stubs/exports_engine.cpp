// STAND-IN (see common.h): the SELVONEXBase entry points of the stand-in's engine.
#include <sys/stat.h>

#include <climits>
#include <cstdlib>

#include "engine.h"

extern char** environ;

using namespace eng;

namespace {

std::shared_ptr<Engine> engine_of(void* p) {
  auto* h = static_cast<EngineRef*>(p);
  if (!h || !h->e) fail(ERR_ARGUMENT, "null engine");
  if (h->e->closed) fail(ERR_SELVONEX, "the engine is closed");
  return h->e;
}

// Runs body on the engine under its lock.
template <class R, class F>
R with_engine(void* p, R fallback, F body) {
  return guarded(fallback, [&]() -> R {
    auto e = engine_of(p);
    std::lock_guard<std::recursive_mutex> g(e->mtx);
    return body(*e);
  });
}

template <class F>
void with_engine_v(void* p, F body) {
  with_engine(p, 0, [&](Engine& e) {
    body(e);
    return 0;
  });
}

// Interpreter work whose errors go to the engine's error handler.
template <class F>
void handled(Engine& e, F body) {
  e.stop = false;
  try {
    body();
  } catch (const EngineError& x) { e.reportError(x); }
}

std::string snapshot(void* p, const char* file, bool model, bool data, bool opts) {
  return with_engine(p, std::string(), [&](Engine& e) { return e.snapshot(in_str(file), model, data, opts); });
}

Optional<std::string>* option(Engine& e, const char* name) {
  return new Optional<std::string>(e.option(in_str(name)));
}

}  // namespace

EXPORT void* CSharp_new_SELVONEXBase__SWIG_0() {
  return guarded<void*>(nullptr, [] {
    Environment env;
    for (char** v = environ; v && *v; v++) {
      std::string s = *v;
      size_t eq = s.find('=');
      if (eq != std::string::npos) env.vars[s.substr(0, eq)] = s.substr(eq + 1);
    }
    return new EngineRef{std::make_shared<Engine>(env)};
  });
}

EXPORT void* CSharp_new_SELVONEXBase__SWIG_1(void* env) {
  return guarded<void*>(nullptr, [&] {
    if (!env) fail(ERR_ARGUMENT, "null environment");
    return new EngineRef{std::make_shared<Engine>(*static_cast<Environment*>(env))};
  });
}

EXPORT void CSharp_delete_SELVONEXBase(void* p) {
  guarded_void([&] {
    auto* h = static_cast<EngineRef*>(p);
    if (!h) return;
    if (h->e) {
      h->e->closed = true;
      h->e->stop = true;
      h->e->join();
    }
    delete h;
  });
}

EXPORT char* CSharp_SELVONEXBase_snapshot__SWIG_0(void* p, const char* f, unsigned int m, unsigned int d,
                                                  unsigned int o) {
  return ret_string(snapshot(p, f, m, d, o));
}
EXPORT char* CSharp_SELVONEXBase_snapshot__SWIG_1(void* p, const char* f, unsigned int m, unsigned int d) {
  return ret_string(snapshot(p, f, m, d, true));
}
EXPORT char* CSharp_SELVONEXBase_snapshot__SWIG_2(void* p, const char* f, unsigned int m) {
  return ret_string(snapshot(p, f, m, true, true));
}
EXPORT char* CSharp_SELVONEXBase_snapshot__SWIG_3(void* p, const char* f) {
  return ret_string(snapshot(p, f, true, true, true));
}
EXPORT char* CSharp_SELVONEXBase_snapshot__SWIG_4(void* p) {
  return ret_string(snapshot(p, "", true, true, true));
}

EXPORT char* CSharp_SELVONEXBase_exportModel__SWIG_0(void* p) {
  return ret_string(with_engine(p, std::string(), [](Engine& e) { return e.exportModel(); }));
}
EXPORT void CSharp_SELVONEXBase_exportModel__SWIG_1(void* p, const char* file) {
  with_engine_v(p, [&](Engine& e) { e.writeFile(in_str(file), e.exportModel()); });
}
EXPORT char* CSharp_SELVONEXBase_exportData__SWIG_0(void* p) {
  return ret_string(with_engine(p, std::string(), [](Engine& e) { return e.exportData(); }));
}
EXPORT void CSharp_SELVONEXBase_exportData__SWIG_1(void* p, const char* file) {
  with_engine_v(p, [&](Engine& e) { e.writeFile(in_str(file), e.exportData()); });
}

static void* entity_handle(void* p, const char* name, int kind) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) -> void* {
    auto h = static_cast<EngineRef*>(p)->e;
    if (kind < 0) {
      Entity* en = e.find(in_str(name));
      if (!en || en->kind > K_OBJ) fail(ERR_ARGUMENT, "no entity named " + in_str(name));
    } else {
      e.entityOf(in_str(name), (Kind)kind);
    }
    return new EntityRef{h, in_str(name)};
  });
}
EXPORT void* CSharp_SELVONEXBase_getEntity(void* p, const char* n) { return entity_handle(p, n, -1); }
EXPORT void* CSharp_SELVONEXBase_getVariable(void* p, const char* n) { return entity_handle(p, n, K_VAR); }
EXPORT void* CSharp_SELVONEXBase_getConstraint(void* p, const char* n) { return entity_handle(p, n, K_CON); }
EXPORT void* CSharp_SELVONEXBase_getObjective(void* p, const char* n) { return entity_handle(p, n, K_OBJ); }
EXPORT void* CSharp_SELVONEXBase_getSet(void* p, const char* n) { return entity_handle(p, n, K_SET); }
EXPORT void* CSharp_SELVONEXBase_getParameter(void* p, const char* n) { return entity_handle(p, n, K_PARAM); }

EXPORT void CSharp_SELVONEXBase_eval(void* p, const char* text) {
  with_engine_v(p, [&](Engine& e) {
    e.stop = false;
    e.run(in_str(text), "-", false);
  });
}
EXPORT void CSharp_SELVONEXBase_reset(void* p) {
  with_engine_v(p, [](Engine& e) { e.reset(); });
}
EXPORT void CSharp_SELVONEXBase_resetData(void* p) {
  with_engine_v(p, [](Engine& e) { e.resetData(); });
}
EXPORT void CSharp_SELVONEXBase_resetOptions(void* p) {
  with_engine_v(p, [](Engine& e) { e.resetOptions(); });
}

EXPORT void CSharp_SELVONEXBase_close(void* p) {
  guarded_void([&] {
    auto* h = static_cast<EngineRef*>(p);
    if (!h || !h->e) fail(ERR_ARGUMENT, "null engine");
    if (!h->e->closed) h->e->close();
  });
}
EXPORT unsigned int CSharp_SELVONEXBase_isRunning(void* p) {
  auto* h = static_cast<EngineRef*>(p);
  return h && h->e && !h->e->closed;
}
EXPORT unsigned int CSharp_SELVONEXBase_isBusy(void* p) {
  return guarded(0u, [&] { return (unsigned int)engine_of(p)->busy.load(); });
}

EXPORT void CSharp_SELVONEXBase_solve__SWIG_0(void* p, const char* problem, const char* solver) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.solve(in_str(problem), in_str(solver)); }); });
}
EXPORT void CSharp_SELVONEXBase_solve__SWIG_1(void* p, const char* problem) {
  CSharp_SELVONEXBase_solve__SWIG_0(p, problem, "");
}
EXPORT void CSharp_SELVONEXBase_solve__SWIG_2(void* p) { CSharp_SELVONEXBase_solve__SWIG_0(p, "", ""); }

// The background work runs under the engine's lock; the engine joins it before it goes away.
static void start_async(void* p, Runnable* cb, std::function<void(Engine&)> work) {
  guarded_void([&] {
    Engine* e = engine_of(p).get();
    e->startAsync([e, work] { work(*e); }, cb);
  });
}
EXPORT void CSharp_SELVONEXBase_readAsync(void* p, const char* file, void* cb) {
  std::string f = in_str(file);
  start_async(p, static_cast<Runnable*>(cb), [f](Engine& e) { e.runFile(f, false); });
}
EXPORT void CSharp_SELVONEXBase_readDataAsync(void* p, const char* file, void* cb) {
  std::string f = in_str(file);
  start_async(p, static_cast<Runnable*>(cb), [f](Engine& e) { e.runFile(f, true); });
}
EXPORT void CSharp_SELVONEXBase_evalAsync(void* p, const char* text, void* cb) {
  std::string t = in_str(text);
  start_async(p, static_cast<Runnable*>(cb), [t](Engine& e) { e.run(t, "-", false); });
}
EXPORT void CSharp_SELVONEXBase_solveAsync(void* p, void* cb) {
  start_async(p, static_cast<Runnable*>(cb), [](Engine& e) {
    try {
      e.solve("", "");
    } catch (const EngineError& x) { e.reportError(x); }
  });
}
EXPORT void CSharp_SELVONEXBase_interrupt(void* p) {
  guarded_void([&] { engine_of(p)->stop = true; });
}

EXPORT char* CSharp_SELVONEXBase_cd__SWIG_0(void* p) {
  return ret_string(with_engine(p, std::string(), [](Engine& e) { return e.dir; }));
}
EXPORT char* CSharp_SELVONEXBase_cd__SWIG_1(void* p, const char* path) {
  return ret_string(with_engine(p, std::string(), [&](Engine& e) {
    char buf[PATH_MAX];
    struct stat st;
    std::string target = e.path(in_str(path));
    if (in_str(path).empty() || !realpath(target.c_str(), buf) || stat(buf, &st) != 0 || !S_ISDIR(st.st_mode))
      fail(ERR_SELVONEX, "cannot change directory to " + in_str(path));
    e.dir = buf;
    return e.dir;
  }));
}

EXPORT void CSharp_SELVONEXBase_setOption(void* p, const char* name, const char* value) {
  with_engine_v(p, [&](Engine& e) { e.setOption(in_str(name), in_str(value)); });
}
EXPORT void* CSharp_SELVONEXBase_getOption(void* p, const char* name) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) { return option(e, name); });
}
EXPORT void* CSharp_SELVONEXBase_getIntOption(void* p, const char* name) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) {
    Optional<std::string> s = e.option(in_str(name));
    auto* r = new Optional<int>();
    if (s.has) {
      char* end = nullptr;
      long v = strtol(s.value.c_str(), &end, 10);
      if (s.value.empty() || *end) {
        delete r;
        fail(ERR_SELVONEX, "option " + in_str(name) + " is not an integer: " + s.value);
      }
      r->has = true;
      r->value = (int)v;
    }
    return r;
  });
}
EXPORT void CSharp_SELVONEXBase_setIntOption(void* p, const char* name, int value) {
  with_engine_v(p, [&](Engine& e) { e.setOption(in_str(name), std::to_string(value)); });
}
static bool number_option(Engine& e, const char* name, double& d) {
  Optional<std::string> s = e.option(in_str(name));
  if (!s.has) return false;
  if (!parse_number(s.value, d)) fail(ERR_SELVONEX, "option " + in_str(name) + " is not a number: " + s.value);
  return true;
}
EXPORT void* CSharp_SELVONEXBase_getDblOption(void* p, const char* name) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) {
    auto* r = new Optional<double>();
    try {
      r->has = number_option(e, name, r->value);
    } catch (...) {
      delete r;
      throw;
    }
    return r;
  });
}
EXPORT void CSharp_SELVONEXBase_setDblOption(void* p, const char* name, double value) {
  with_engine_v(p, [&](Engine& e) { e.setOption(in_str(name), format_number(value)); });
}
EXPORT void* CSharp_SELVONEXBase_getBoolOption(void* p, const char* name) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) {
    double d = 0;
    bool has = number_option(e, name, d);
    auto* r = new Optional<bool>();
    r->has = has;
    r->value = d != 0;
    return r;
  });
}
EXPORT void CSharp_SELVONEXBase_setBoolOption(void* p, const char* name, unsigned int value) {
  with_engine_v(p, [&](Engine& e) { e.setOption(in_str(name), value ? "1" : "0"); });
}
EXPORT char* CSharp_SELVONEXBase_getCurrentObjectiveName(void* p) {
  return ret_string(with_engine(p, std::string(), [](Engine& e) { return e.currentObjective(); }));
}

EXPORT void CSharp_SELVONEXBase_read(void* p, const char* file) {
  with_engine_v(p, [&](Engine& e) {
    e.stop = false;
    e.runFile(in_str(file), false);
  });
}
EXPORT void CSharp_SELVONEXBase_readData(void* p, const char* file) {
  with_engine_v(p, [&](Engine& e) {
    e.stop = false;
    e.runFile(in_str(file), true);
  });
}
EXPORT void* CSharp_SELVONEXBase_getValue(void* p, const char* expr) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) { return new Variant(e.getValue(in_str(expr))); });
}
EXPORT char* CSharp_SELVONEXBase_getOutput(void* p, const char* text) {
  return ret_string(with_engine(p, std::string(), [&](Engine& e) {
    e.stop = false;
    return e.getOutput(in_str(text));
  }));
}

EXPORT void CSharp_SELVONEXBase_setData__SWIG_0(void* p, void* df, const char* set) {
  with_engine_v(p, [&](Engine& e) {
    if (!df) fail(ERR_ARGUMENT, "null data frame");
    e.setData(*static_cast<DataFrame*>(df), in_str(set));
  });
}
EXPORT void CSharp_SELVONEXBase_setData__SWIG_1(void* p, void* df) {
  CSharp_SELVONEXBase_setData__SWIG_0(p, df, "");
}

EXPORT char* CSharp_SELVONEXBase_toString(void* p) {
  return guarded<char*>(nullptr, [&] {
    auto* h = static_cast<EngineRef*>(p);
    bool running = h && h->e && !h->e->closed;
    return ret_string(std::string("SELVONEX engine (stand-in), ") + (running ? "running" : "closed"));
  });
}
EXPORT char* CSharp_SELVONEXBase_expand__SWIG_0(void* p) {
  return ret_string(with_engine(p, std::string(), [](Engine& e) { return e.expand({}); }));
}
EXPORT char* CSharp_SELVONEXBase_show__SWIG_0(void* p) {
  return ret_string(with_engine(p, std::string(), [](Engine& e) { return e.show({}); }));
}

EXPORT void CSharp_SELVONEXBase_readTable(void* p, const char* name) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.readTable(in_str(name)); }); });
}
EXPORT void CSharp_SELVONEXBase_writeTable(void* p, const char* name) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.writeTable(in_str(name)); }); });
}
EXPORT void CSharp_SELVONEXBase_write__SWIG_0(void* p, const char* file, const char* aux) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.write(in_str(file), in_str(aux)); }); });
}
EXPORT void CSharp_SELVONEXBase_write__SWIG_1(void* p, const char* file) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.write(in_str(file), ""); }); });
}

static std::vector<std::string> arg_names(void* args) {
  if (!args) fail(ERR_ARGUMENT, "null entity list");
  return static_cast<EntityArgs*>(args)->names;
}
EXPORT void CSharp_SELVONEXBase_display__SWIG_0(void* p, void* args) {
  with_engine_v(p, [&](Engine& e) {
    handled(e, [&] {
      std::string text;
      for (auto& n : arg_names(args)) text += e.display(e.entity(n), "");
      e.emit(KIND_DISPLAY, text);
    });
  });
}
EXPORT void CSharp_SELVONEXBase_show__SWIG_1(void* p, void* args) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.emit(KIND_SHOW, e.show(arg_names(args))); }); });
}
EXPORT void CSharp_SELVONEXBase_expand__SWIG_1(void* p, void* args) {
  with_engine_v(p, [&](Engine& e) { handled(e, [&] { e.emit(KIND_EXPAND, e.expand(arg_names(args))); }); });
}
EXPORT void CSharp_SELVONEXBase_display__SWIG_1(void* p, const char** args, int n) {
  with_engine_v(p, [&](Engine& e) {
    std::string text;
    for (auto& a : in_strings(args, n)) text += (text.empty() ? "" : ", ") + a;
    if (text.empty()) fail(ERR_ARGUMENT, "nothing to display");
    e.stop = false;
    e.run("display " + text + ";", "-", false);
  });
}
EXPORT void* CSharp_SELVONEXBase_getData(void* p, const char** args, int n) {
  return with_engine<void*>(p, nullptr, [&](Engine& e) { return e.getData(in_strings(args, n)); });
}

EXPORT void CSharp_SELVONEXBase_setOutputHandler(void* p, void* h) {
  with_engine_v(p, [&](Engine& e) { e.out = static_cast<OutputHandler*>(h); });
}
EXPORT void CSharp_SELVONEXBase_setErrorHandler(void* p, void* h) {
  with_engine_v(p, [&](Engine& e) { e.err = static_cast<ErrorHandler*>(h); });
}
EXPORT void* CSharp_SELVONEXBase_getOutputHandler(void* p) {
  return with_engine<void*>(p, nullptr,
                            [](Engine& e) { return e.out ? e.out : default_output_handler(); });
}
EXPORT void* CSharp_SELVONEXBase_getErrorHandler(void* p) {
  return with_engine<void*>(p, nullptr,
                            [](Engine& e) { return e.err ? e.err : default_error_handler(); });
}

static void* entity_map(void* p, Kind kind) {
  return with_engine<void*>(p, nullptr, [&](Engine&) {
    return new EntityMap{static_cast<EngineRef*>(p)->e, kind};
  });
}
EXPORT void* CSharp_SELVONEXBase_getVariables(void* p) { return entity_map(p, K_VAR); }
EXPORT void* CSharp_SELVONEXBase_getConstraints(void* p) { return entity_map(p, K_CON); }
EXPORT void* CSharp_SELVONEXBase_getObjectives(void* p) { return entity_map(p, K_OBJ); }
EXPORT void* CSharp_SELVONEXBase_getSets(void* p) { return entity_map(p, K_SET); }
EXPORT void* CSharp_SELVONEXBase_getParameters(void* p) { return entity_map(p, K_PARAM); }

EXPORT void CSharp_SELVONEXBase_addToPath(const char* dir) {
  guarded_void([&] {
    const char* old = getenv("PATH");
    std::string path = old && *old ? std::string(old) + ":" + in_str(dir) : in_str(dir);
    setenv("PATH", path.c_str(), 1);
  });
}
