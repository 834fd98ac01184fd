// STAND-IN: part of the native stand-in (see common.h): selvonex::Environment and its iterator.
#include "common.h"

extern char** environ;

namespace {
typedef std::map<std::string, std::string> Vars;

// An iterator made by new_selvonex_Environment_iterator has no map and equals only another such.
struct EnvIterator {
  const Vars* vars = nullptr;
  Vars::const_iterator it;
  bool operator==(const EnvIterator& o) const { return vars == o.vars && (!vars || it == o.it); }
  const Vars::value_type& entry() const {
    if (!vars || it == vars->end()) fail(ERR_ARGUMENT_RANGE, "the iterator is at the end");
    return *it;
  }
  void advance(long n) {
    for (; n > 0; --n) {
      if (!vars || it == vars->end()) fail(ERR_ARGUMENT_RANGE, "the iterator is at the end");
      ++it;
    }
    for (; n < 0; ++n) {
      if (!vars || it == vars->begin()) fail(ERR_ARGUMENT_RANGE, "the iterator is at the beginning");
      --it;
    }
  }
};

Environment* make_environment(const char* binDir, const char* binName) {
  Environment* env = new Environment;
  for (char** e = environ; e && *e; ++e) {
    std::string s = *e;
    size_t eq = s.find('=');
    if (eq != std::string::npos) env->vars[s.substr(0, eq)] = s.substr(eq + 1);
  }
  env->binDir = in_str(binDir);
  env->binName = in_str(binName);
  return env;
}

EnvIterator* make_iterator(const Environment& env, Vars::const_iterator it) {
  EnvIterator* i = new EnvIterator;
  i->vars = &env.vars;
  i->it = it;
  return i;
}
}  // namespace

EXPORT void* CSharp_new_selvonex_Environment__SWIG_0() { return make_environment(nullptr, nullptr); }
EXPORT void* CSharp_new_selvonex_Environment__SWIG_1(const char* binDir, const char* binName) {
  return make_environment(binDir, binName);
}
EXPORT void* CSharp_new_selvonex_Environment__SWIG_2(const char* binDir) {
  return make_environment(binDir, nullptr);
}
EXPORT void CSharp_delete_selvonex_Environment(void* e) { delete static_cast<Environment*>(e); }
EXPORT char* CSharp_selvonex_Environment_getBinDir(void* e) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<Environment>(e).binDir); });
}
EXPORT char* CSharp_selvonex_Environment_getBinName(void* e) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<Environment>(e).binName); });
}
EXPORT void CSharp_selvonex_Environment_setBinDir(void* e, const char* dir) {
  guarded_void([&] { deref<Environment>(e).binDir = in_str(dir); });
}
EXPORT void CSharp_selvonex_Environment_setBinName(void* e, const char* name) {
  guarded_void([&] { deref<Environment>(e).binName = in_str(name); });
}
EXPORT unsigned int CSharp_selvonex_Environment_size(void* e) {
  return guarded(0u, [&] { return unsigned(deref<Environment>(e).vars.size()); });
}
EXPORT void CSharp_selvonex_Environment_put(void* e, const char* name, const char* value) {
  guarded_void([&] { deref<Environment>(e).vars[in_str(name)] = in_str(value); });
}
EXPORT void* CSharp_selvonex_Environment_begin(void* e) {
  return guarded<void*>(nullptr, [&] {
    const Environment& env = deref<Environment>(e);
    return make_iterator(env, env.vars.begin());
  });
}
EXPORT void* CSharp_selvonex_Environment_end(void* e) {
  return guarded<void*>(nullptr, [&] {
    const Environment& env = deref<Environment>(e);
    return make_iterator(env, env.vars.end());
  });
}
EXPORT void* CSharp_selvonex_Environment_find(void* e, const char* name) {
  return guarded<void*>(nullptr, [&] {
    const Environment& env = deref<Environment>(e);
    return make_iterator(env, env.vars.find(in_str(name)));
  });
}

EXPORT void* CSharp_new_selvonex_Environment_iterator() { return new EnvIterator; }
EXPORT void CSharp_delete_selvonex_Environment_iterator(void* i) { delete static_cast<EnvIterator*>(i); }
EXPORT char* CSharp_selvonex_Environment_iterator_getName(void* i) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<EnvIterator>(i).entry().first); });
}
EXPORT char* CSharp_selvonex_Environment_iterator_getValue(void* i) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<EnvIterator>(i).entry().second); });
}
EXPORT unsigned int CSharp_selvonex_Environment_iterator_equals(void* a, void* b) {
  return guarded(0u, [&] { return unsigned(deref<EnvIterator>(a) == deref<EnvIterator>(b)); });
}
EXPORT unsigned int CSharp_selvonex_Environment_iterator_differs(void* a, void* b) {
  return guarded(0u, [&] { return unsigned(!(deref<EnvIterator>(a) == deref<EnvIterator>(b))); });
}
// Advances this iterator; the copy of the advanced iterator that it returns is never freed (the C#
// wrapper of the result does not own it).
EXPORT void* CSharp_selvonex_Environment_iterator_postIncrement(void* i) {
  return guarded<void*>(nullptr, [&] {
    EnvIterator& it = deref<EnvIterator>(i);
    it.advance(1);
    return new EnvIterator(it);
  });
}
EXPORT void* CSharp_selvonex_Environment_iterator_postIncrementBy(void* i, int n) {
  return guarded<void*>(nullptr, [&] {
    EnvIterator copy = deref<EnvIterator>(i);
    copy.advance(n);
    return new EnvIterator(copy);
  });
}
