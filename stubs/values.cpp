// STAND-IN: part of the native stand-in (see common.h): variants, tuples, optionals and arrays.
#include <cmath>
#include <cstdio>
#include <cstdlib>

#include <algorithm>

#include "common.h"

std::string format_number(double d) {
  if (std::isinf(d)) return d > 0 ? "Infinity" : "-Infinity";
  if (std::isnan(d)) return "NaN";
  if (d == 0) return "0";
  char buf[40];
  if (d == std::floor(d) && std::fabs(d) < 1e15) {
    std::snprintf(buf, sizeof buf, "%.0f", d);
    return buf;
  }
  for (int p = 1; p <= 17; ++p) {
    std::snprintf(buf, sizeof buf, "%.*g", p, d);
    if (std::strtod(buf, nullptr) == d) break;
  }
  return buf;
}

std::string Variant::toString(bool quoted) const {
  if (type == VT_NUMERIC) return format_number(dbl);
  if (type == VT_STRING) return quoted ? "'" + str + "'" : str;
  return "";
}

bool Variant::operator==(const Variant& o) const {
  return type == o.type && (type == VT_EMPTY || (type == VT_NUMERIC ? dbl == o.dbl : str == o.str));
}

int Variant::compare(const Variant& o) const {
  if (type != o.type) return type < o.type ? -1 : 1;
  if (type == VT_NUMERIC) return dbl < o.dbl ? -1 : dbl > o.dbl ? 1 : 0;
  int c = type == VT_STRING ? str.compare(o.str) : 0;
  return (c > 0) - (c < 0);
}

std::string Tuple::toString() const {
  if (items.size() == 1) return items[0].toString();
  std::string s = "(";
  for (size_t i = 0; i < items.size(); ++i) s += (i ? ", " : "") + items[i].toString();
  return s + ")";
}

std::string Tuple::subscript() const {
  if (items.empty()) return "";
  std::string s = "[";
  for (size_t i = 0; i < items.size(); ++i) s += (i ? "," : "") + items[i].toString();
  return s + "]";
}

bool Tuple::operator<(const Tuple& o) const {
  return std::lexicographical_compare(items.begin(), items.end(), o.items.begin(), o.items.end());
}

// ---- Variant ------------------------------------------------------------------------------------
EXPORT void* CSharp_new_selvonex_Variant__SWIG_0(const char* s) { return new Variant(in_str(s)); }
EXPORT void* CSharp_new_selvonex_Variant__SWIG_1(double d) { return new Variant(d); }
EXPORT void* CSharp_new_selvonex_Variant__SWIG_2(void* v) {
  return guarded<void*>(nullptr, [&] { return new Variant(deref<Variant>(v)); });
}
EXPORT char* CSharp_selvonex_Variant_str(void* v) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<Variant>(v).str); });
}
EXPORT double CSharp_selvonex_Variant_dbl(void* v) {
  return guarded(0.0, [&] { return deref<Variant>(v).dbl; });
}
EXPORT int CSharp_selvonex_Variant_type(void* v) {
  return guarded(0, [&] { return deref<Variant>(v).type; });
}
EXPORT char* CSharp_selvonex_Variant_toString(void* v) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<Variant>(v).toString()); });
}
EXPORT unsigned int CSharp_selvonex_Variant_equals(void* a, void* b) {
  return guarded(0u, [&] { return unsigned(deref<Variant>(a) == deref<Variant>(b)); });
}
EXPORT int CSharp_selvonex_Variant_compare(void* a, void* b) {
  return guarded(0, [&] { return deref<Variant>(a).compare(deref<Variant>(b)); });
}
EXPORT void CSharp_delete_selvonex_Variant(void* v) { delete static_cast<Variant*>(v); }

// ---- Tuple --------------------------------------------------------------------------------------
EXPORT void* CSharp_new_TupleBase__SWIG_0() { return new Tuple; }
EXPORT void* CSharp_new_TupleBase__SWIG_1(double d) { return new Tuple({Variant(d)}); }
EXPORT void* CSharp_new_TupleBase__SWIG_2(const char* s) { return new Tuple({Variant(in_str(s))}); }
EXPORT unsigned int CSharp_TupleBase_size(void* t) {
  return guarded(0u, [&] { return unsigned(deref<Tuple>(t).items.size()); });
}
EXPORT char* CSharp_TupleBase_toString(void* t) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<Tuple>(t).toString()); });
}
EXPORT void* CSharp_TupleBase_getIndex(void* t, int i) {
  return guarded<void*>(nullptr, [&] {
    const Tuple& tuple = deref<Tuple>(t);
    if (i < 0 || size_t(i) >= tuple.items.size()) fail(ERR_ARGUMENT_RANGE, "tuple index out of range");
    return new Variant(tuple.items[i]);
  });
}
EXPORT unsigned int CSharp_TupleBase_equals(void* a, void* b) {
  return guarded(0u, [&] { return unsigned(deref<Tuple>(a) == deref<Tuple>(b)); });
}
EXPORT void* CSharp_TupleBase_Factory__SWIG_0(void* variants, unsigned int count) {
  return guarded<void*>(nullptr, [&] {
    Variant* v = count ? &deref<Variant>(variants) : nullptr;
    return new Tuple(std::vector<Variant>(v, v + count));
  });
}
EXPORT void* CSharp_TupleBase_Factory__SWIG_1(void* t) {
  return guarded<void*>(nullptr, [&] { return new Tuple(deref<Tuple>(t)); });
}
EXPORT void CSharp_delete_TupleBase(void* t) { delete static_cast<Tuple*>(t); }

// ---- Arrays ---------------------------------------------------------------------------------------
EXPORT void* CSharp_new_VariantArray(int n) {
  return guarded<void*>(nullptr, [&] {
    if (n < 0) fail(ERR_ARGUMENT, "negative array size");
    return new Variant[n];
  });
}
EXPORT void CSharp_delete_VariantArray(void* a) { delete[] static_cast<Variant*>(a); }
EXPORT void* CSharp_VariantArray_getitem(void* a, int i) {
  return guarded<void*>(nullptr, [&] { return new Variant((&deref<Variant>(a))[i]); });
}
EXPORT void CSharp_VariantArray_setitem(void* a, int i, void* v) {
  guarded_void([&] { (&deref<Variant>(a))[i] = deref<Variant>(v); });
}

EXPORT void* CSharp_new_TupleArray(int n) {
  return guarded<void*>(nullptr, [&] {
    if (n < 0) fail(ERR_ARGUMENT, "negative array size");
    return new Tuple[n];
  });
}
EXPORT void CSharp_delete_TupleArray(void* a) { delete[] static_cast<Tuple*>(a); }
EXPORT void* CSharp_TupleArray_getitem(void* a, int i) {
  return guarded<void*>(nullptr, [&] { return new Tuple((&deref<Tuple>(a))[i]); });
}
EXPORT void CSharp_TupleArray_setitem(void* a, int i, void* t) {
  guarded_void([&] { (&deref<Tuple>(a))[i] = deref<Tuple>(t); });
}

EXPORT unsigned int CSharp_TupleVector_size(void* v) {
  return guarded(0u, [&] { return unsigned(deref<std::vector<Tuple>>(v).size()); });
}
EXPORT void* CSharp_TupleVector_getitemcopy(void* v, int i) {
  return guarded<void*>(nullptr, [&] {
    const std::vector<Tuple>& tuples = deref<std::vector<Tuple>>(v);
    if (i < 0 || size_t(i) >= tuples.size()) fail(ERR_ARGUMENT_RANGE, "index out of range");
    return new Tuple(tuples[i]);
  });
}
EXPORT void CSharp_delete_TupleVector(void* v) { delete static_cast<std::vector<Tuple>*>(v); }

EXPORT unsigned int CSharp_StringArray_size(void* a) {
  return guarded(0u, [&] { return unsigned(deref<StringArray>(a).items.size()); });
}
EXPORT char* CSharp_StringArray_getIndex(void* a, unsigned int i) {
  return guarded<char*>(nullptr, [&] {
    const StringArray& array = deref<StringArray>(a);
    if (i >= array.items.size()) fail(ERR_ARGUMENT_RANGE, "index out of range");
    return ret_string(array.items[i]);
  });
}
EXPORT void CSharp_delete_StringArray(void* a) { delete static_cast<StringArray*>(a); }

// ---- Optionals ------------------------------------------------------------------------------------
EXPORT unsigned int CSharp_OptionalString_hasValue(void* o) {
  return guarded(0u, [&] { return unsigned(deref<Optional<std::string>>(o).has); });
}
EXPORT char* CSharp_OptionalString_value(void* o) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<Optional<std::string>>(o).value); });
}
EXPORT void CSharp_delete_OptionalString(void* o) { delete static_cast<Optional<std::string>*>(o); }
EXPORT unsigned int CSharp_OptionalInt_hasValue(void* o) {
  return guarded(0u, [&] { return unsigned(deref<Optional<int>>(o).has); });
}
EXPORT int CSharp_OptionalInt_value(void* o) {
  return guarded(0, [&] { return deref<Optional<int>>(o).value; });
}
EXPORT void CSharp_delete_OptionalInt(void* o) { delete static_cast<Optional<int>*>(o); }
EXPORT unsigned int CSharp_OptionalDouble_hasValue(void* o) {
  return guarded(0u, [&] { return unsigned(deref<Optional<double>>(o).has); });
}
EXPORT double CSharp_OptionalDouble_value(void* o) {
  return guarded(0.0, [&] { return deref<Optional<double>>(o).value; });
}
EXPORT void CSharp_delete_OptionalDouble(void* o) { delete static_cast<Optional<double>*>(o); }
EXPORT unsigned int CSharp_OptionalBool_hasValue(void* o) {
  return guarded(0u, [&] { return unsigned(deref<Optional<bool>>(o).has); });
}
EXPORT unsigned int CSharp_OptionalBool_value(void* o) {
  return guarded(0u, [&] { return unsigned(deref<Optional<bool>>(o).value); });
}
EXPORT void CSharp_delete_OptionalBool(void* o) { delete static_cast<Optional<bool>*>(o); }
