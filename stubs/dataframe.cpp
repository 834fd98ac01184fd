// STAND-IN: part of the native stand-in (see common.h): data frames, their rows and columns.
#include <algorithm>

#include "common.h"

int DataFrame::columnIndex(const std::string& header) const {
  auto it = std::find(headers.begin(), headers.end(), header);
  return it == headers.end() ? -1 : int(it - headers.begin());
}

long DataFrame::findRow(const Tuple& key) const {
  if (key.items.size() != nindices || columns.size() < nindices) return -1;
  for (size_t r = 0; r < numRows(); ++r) {
    size_t i = 0;
    while (i < nindices && columns[i][r] == key.items[i]) ++i;
    if (i == nindices) return long(r);
  }
  return -1;
}

Tuple DataFrame::rowKey(size_t row) const {
  Tuple key;
  for (size_t i = 0; i < nindices; ++i) key.items.push_back(columns[i][row]);
  return key;
}

void DataFrame::addRow(const std::vector<Variant>& values) {
  if (values.size() != headers.size())
    fail(ERR_ARGUMENT, "the row has " + std::to_string(values.size()) + " values but the data frame has " +
                           std::to_string(headers.size()) + " columns");
  if (headers.size() < nindices) fail(ERR_ARGUMENT, "the data frame has fewer columns than index columns");
  Tuple key(std::vector<Variant>(values.begin(), values.begin() + nindices));
  if (nindices > 0 && findRow(key) >= 0)
    fail(ERR_ARGUMENT, "a row with index " + key.toString() + " is already in the data frame");
  columns.resize(headers.size());
  for (size_t i = 0; i < values.size(); ++i) columns[i].push_back(values[i]);
}

// The headers on the first line, then one line per row; the values of a line are separated by tabs
// and written with Variant::toString (strings in single quotes); every line ends with a newline.
std::string DataFrame::toString() const {
  std::string s;
  for (size_t c = 0; c < headers.size(); ++c) s += (c ? "\t" : "") + headers[c];
  s += "\n";
  for (size_t r = 0; r < numRows(); ++r) {
    for (size_t c = 0; c < columns.size(); ++c) s += (c ? "\t" : "") + columns[c][r].toString();
    s += "\n";
  }
  return s;
}

namespace {
DataFrame& frame(void* df) { return deref<DataFrame>(df); }

Variant value_of(double d) { return Variant(d); }
Variant value_of(const char* s) { return Variant(in_str(s)); }

VariantList* row_copy(const DataFrame& f, size_t r) {
  VariantList* row = new VariantList;
  for (const auto& column : f.columns) row->items.push_back(column[r]);
  return row;
}

size_t column_of(const DataFrame& f, const char* header) {
  int c = f.columnIndex(in_str(header));
  if (c < 0) fail(ERR_ARGUMENT, "no column named " + in_str(header) + " in the data frame");
  return size_t(c);
}

void add_column(DataFrame& f, const char* header, std::vector<Variant> values) {
  if (f.columnIndex(in_str(header)) >= 0)
    fail(ERR_ARGUMENT, "the data frame already has a column " + in_str(header));
  f.headers.push_back(in_str(header));
  f.columns.resize(f.headers.size() - 1);
  f.columns.push_back(std::move(values));
}

template <class T>
void add_column_values(void* df, const char* header, const T* values) {
  DataFrame& f = frame(df);
  size_t n = f.numRows();
  if (n && !values) fail(ERR_ARGUMENT, "no values for the new column");
  std::vector<Variant> column;
  for (size_t i = 0; i < n; ++i) column.push_back(value_of(values[i]));
  add_column(f, header, std::move(column));
}

template <class T>
void set_column(void* df, const char* header, const T* values, unsigned int n) {
  DataFrame& f = frame(df);
  size_t c = column_of(f, header);
  if (n != f.numRows())
    fail(ERR_ARGUMENT,
         "the column needs " + std::to_string(f.numRows()) + " values, not " + std::to_string(n));
  if (n && !values) fail(ERR_ARGUMENT, "no values for the column");
  for (size_t i = 0; i < n; ++i) f.columns[c][i] = value_of(values[i]);
}

// Builds the new rows in a copy, so that a failure leaves the frame as it was.
DataFrame emptied(const DataFrame& f, size_t nindices) {
  if (f.nindices != nindices || f.headers.size() != nindices + 1)
    fail(ERR_ARGUMENT, "the data frame must have " + std::to_string(nindices) +
                           " index columns and one value column");
  DataFrame out = f;
  out.columns.assign(f.headers.size(), {});
  return out;
}

template <class I, class V>
void set_array(void* df, const I* indices, const V* values, unsigned int n) {
  DataFrame& f = frame(df);
  DataFrame out = emptied(f, 1);
  if (n && (!indices || !values)) fail(ERR_ARGUMENT, "missing arrays");
  for (size_t i = 0; i < n; ++i) out.addRow({value_of(indices[i]), value_of(values[i])});
  f = std::move(out);
}

template <class R, class C, class V>
void set_matrix(void* df, const R* rows, unsigned int nRows, const C* cols, unsigned int nCols,
                const V* values) {
  DataFrame& f = frame(df);
  DataFrame out = emptied(f, 2);
  if ((nRows && !rows) || (nCols && !cols) || (nRows && nCols && !values))
    fail(ERR_ARGUMENT, "missing arrays");
  for (size_t r = 0; r < nRows; ++r)
    for (size_t c = 0; c < nCols; ++c)
      out.addRow({value_of(rows[r]), value_of(cols[c]), value_of(values[r * nCols + c])});
  f = std::move(out);
}

struct ListIterator {
  const std::vector<Variant>* items = nullptr;
  size_t pos = 0;
  bool operator==(const ListIterator& o) const { return items == o.items && pos == o.pos; }
};

ListIterator* list_iterator(void* list, bool atEnd) {
  const VariantList& l = deref<VariantList>(list);
  return new ListIterator{&l.items, atEnd ? l.items.size() : 0};
}

Variant* list_item(const std::vector<Variant>* items, long i) {
  if (!items || i < 0 || size_t(i) >= items->size()) fail(ERR_ARGUMENT_RANGE, "index out of range");
  return new Variant((*items)[i]);
}

ListIterator advanced(const ListIterator& it, long n) {
  long pos = long(it.pos) + n;
  if (!it.items || pos < 0 || size_t(pos) > it.items->size())
    fail(ERR_ARGUMENT_RANGE, "iterator out of range");
  return ListIterator{it.items, size_t(pos)};
}
}  // namespace

EXPORT void* CSharp_DataFrameBase_factory(int nindices, const char** headers, int count) {
  return guarded<void*>(nullptr, [&] {
    if (nindices < 0 || count < nindices) fail(ERR_ARGUMENT, "fewer headers than index columns");
    if (count && !headers) fail(ERR_ARGUMENT, "no headers");
    DataFrame* f = new DataFrame;
    f->nindices = size_t(nindices);
    for (int i = 0; i < count; ++i) f->headers.push_back(in_str(headers[i]));
    f->columns.resize(f->headers.size());
    return f;
  });
}
EXPORT void* CSharp_new_DataFrameBase__SWIG_0(int nindices) {
  return guarded<void*>(nullptr, [&] {
    if (nindices < 0) fail(ERR_ARGUMENT, "negative number of index columns");
    DataFrame* f = new DataFrame;
    f->nindices = size_t(nindices);
    return f;
  });
}
EXPORT void* CSharp_new_DataFrameBase__SWIG_1(void* other) {
  return guarded<void*>(nullptr, [&] { return new DataFrame(frame(other)); });
}
EXPORT void CSharp_delete_DataFrameBase(void* df) { delete static_cast<DataFrame*>(df); }

EXPORT unsigned int CSharp_DataFrameBase_equals(void* a, void* b) {
  return guarded(0u, [&] {
    const DataFrame &x = frame(a), &y = frame(b);
    return unsigned(x.nindices == y.nindices && x.headers == y.headers && x.columns == y.columns);
  });
}
EXPORT unsigned int CSharp_DataFrameBase_differs(void* a, void* b) {
  return guarded(0u, [&] {
    const DataFrame &x = frame(a), &y = frame(b);
    return unsigned(!(x.nindices == y.nindices && x.headers == y.headers && x.columns == y.columns));
  });
}
EXPORT unsigned int CSharp_DataFrameBase_getNumCols(void* df) {
  return guarded(0u, [&] { return unsigned(frame(df).headers.size()); });
}
EXPORT unsigned int CSharp_DataFrameBase_getNumRows(void* df) {
  return guarded(0u, [&] { return unsigned(frame(df).numRows()); });
}
EXPORT unsigned int CSharp_DataFrameBase_getNumIndices(void* df) {
  return guarded(0u, [&] { return unsigned(frame(df).nindices); });
}

EXPORT void CSharp_DataFrameBase_addRow__SWIG_0(void* df, void* t) {
  guarded_void([&] { frame(df).addRow(deref<Tuple>(t).items); });
}
EXPORT void CSharp_DataFrameBase_addRow__SWIG_1(void* df, void* a) {
  guarded_void([&] { frame(df).addRow({deref<Variant>(a)}); });
}
EXPORT void CSharp_DataFrameBase_addRow__SWIG_2(void* df, void* a, void* b) {
  guarded_void([&] { frame(df).addRow({deref<Variant>(a), deref<Variant>(b)}); });
}
EXPORT void CSharp_DataFrameBase_addRow__SWIG_3(void* df, void* a, void* b, void* c) {
  guarded_void([&] { frame(df).addRow({deref<Variant>(a), deref<Variant>(b), deref<Variant>(c)}); });
}
EXPORT void CSharp_DataFrameBase_addRow__SWIG_4(void* df, void* a, void* b, void* c, void* d) {
  guarded_void([&] {
    frame(df).addRow({deref<Variant>(a), deref<Variant>(b), deref<Variant>(c), deref<Variant>(d)});
  });
}
EXPORT void CSharp_DataFrameBase_reserve(void* df, unsigned int n) {
  guarded_void([&] {
    for (auto& column : frame(df).columns) column.reserve(n);
  });
}
EXPORT char* CSharp_DataFrameBase_toString(void* df) {
  return guarded<char*>(nullptr, [&] { return ret_string(frame(df).toString()); });
}

EXPORT void* CSharp_DataFrameBase_getColumn(void* df, const char* header) {
  return guarded<void*>(nullptr, [&] {
    const DataFrame& f = frame(df);
    return new VariantList{f.columns[column_of(f, header)]};
  });
}
EXPORT void* CSharp_DataFrameBase_getRowByIndex(void* df, unsigned int i) {
  return guarded<void*>(nullptr, [&] {
    const DataFrame& f = frame(df);
    if (i >= f.numRows()) fail(ERR_ARGUMENT_RANGE, "row index out of range");
    return row_copy(f, i);
  });
}
EXPORT void* CSharp_DataFrameBase_getRow__SWIG_0(void* df, void* key) {
  return guarded<void*>(nullptr, [&] {
    const DataFrame& f = frame(df);
    long r = f.findRow(deref<Tuple>(key));
    if (r < 0) fail(ERR_ARGUMENT, "no row with index " + deref<Tuple>(key).toString());
    return row_copy(f, size_t(r));
  });
}
EXPORT void* CSharp_DataFrameBase_getHeaders(void* df) {
  return guarded<void*>(nullptr, [&] { return new StringArray{frame(df).headers}; });
}

EXPORT void CSharp_DataFrameBase_setValueSWIG__SWIG_0(void* df, void* key, const char* header, void* v) {
  guarded_void([&] {
    DataFrame& f = frame(df);
    long r = f.findRow(deref<Tuple>(key));
    if (r < 0) fail(ERR_ARGUMENT, "no row with index " + deref<Tuple>(key).toString());
    f.columns[column_of(f, header)][r] = deref<Variant>(v);
  });
}
EXPORT void CSharp_DataFrameBase_setValueSWIG__SWIG_1(void* df, unsigned int row, unsigned int col, void* v) {
  guarded_void([&] {
    DataFrame& f = frame(df);
    if (row >= f.numRows() || col >= f.columns.size())
      fail(ERR_ARGUMENT_RANGE, "row or column index out of range");
    f.columns[col][row] = deref<Variant>(v);
  });
}

EXPORT void CSharp_DataFrameBase_addColumnSWIG__SWIG_0(void* df, const char* header) {
  guarded_void([&] {
    DataFrame& f = frame(df);
    add_column(f, header, std::vector<Variant>(f.numRows()));
  });
}
EXPORT void CSharp_DataFrameBase_addColumnSWIG__SWIG_1(void* df, const char* header, const char** values) {
  guarded_void([&] { add_column_values(df, header, values); });
}
EXPORT void CSharp_DataFrameBase_addColumnSWIG__SWIG_2(void* df, const char* header, const double* values) {
  guarded_void([&] { add_column_values(df, header, values); });
}
EXPORT void CSharp_DataFrameBase_setColumnSWIG__SWIG_0(void* df, const char* header, const char** values,
                                                       unsigned int n) {
  guarded_void([&] { set_column(df, header, values, n); });
}
EXPORT void CSharp_DataFrameBase_setColumnSWIG__SWIG_1(void* df, const char* header, const double* values,
                                                       unsigned int n) {
  guarded_void([&] { set_column(df, header, values, n); });
}

typedef const double* D;
typedef const char** S;
EXPORT void CSharp_DataFrameBase_setArraySWIG__SWIG_0(void* df, D i, D v, unsigned int n) {
  guarded_void([&] { set_array(df, i, v, n); });
}
EXPORT void CSharp_DataFrameBase_setArraySWIG__SWIG_1(void* df, S i, D v, unsigned int n) {
  guarded_void([&] { set_array(df, i, v, n); });
}
EXPORT void CSharp_DataFrameBase_setArraySWIG__SWIG_2(void* df, D i, S v, unsigned int n) {
  guarded_void([&] { set_array(df, i, v, n); });
}
EXPORT void CSharp_DataFrameBase_setArraySWIG__SWIG_3(void* df, S i, S v, unsigned int n) {
  guarded_void([&] { set_array(df, i, v, n); });
}

#define SET_MATRIX(N, R, C, V)                                                                         \
  EXPORT void CSharp_DataFrameBase_setMatrixSWIG__SWIG_##N(void* df, R r, unsigned int nr, C c,        \
                                                           unsigned int nc, V v) {                     \
    guarded_void([&] { set_matrix(df, r, nr, c, nc, v); });                                            \
  }
SET_MATRIX(0, D, D, D)
SET_MATRIX(1, S, S, D)
SET_MATRIX(2, D, S, D)
SET_MATRIX(3, S, D, D)
SET_MATRIX(4, D, D, S)
SET_MATRIX(5, D, S, S)
SET_MATRIX(6, S, D, S)
SET_MATRIX(7, S, S, S)

// DataFrameRow and DataFrameColumn are both VariantList. postIncrement advances the iterator and
// returns a copy of it that is never freed (the C# wrapper of the result does not own it).
#define VARIANT_LIST(T)                                                                                \
  EXPORT unsigned int CSharp_##T##_size(void* l) {                                                     \
    return guarded(0u, [&] { return unsigned(deref<VariantList>(l).items.size()); });                  \
  }                                                                                                    \
  EXPORT void* CSharp_##T##_getIndex(void* l, unsigned int i) {                                        \
    return guarded<void*>(nullptr, [&] { return list_item(&deref<VariantList>(l).items, long(i)); });  \
  }                                                                                                    \
  EXPORT void* CSharp_##T##_begin(void* l) {                                                           \
    return guarded<void*>(nullptr, [&] { return list_iterator(l, false); });                           \
  }                                                                                                    \
  EXPORT void* CSharp_##T##_end(void* l) {                                                             \
    return guarded<void*>(nullptr, [&] { return list_iterator(l, true); });                            \
  }                                                                                                    \
  EXPORT void CSharp_delete_##T(void* l) { delete static_cast<VariantList*>(l); }                      \
  EXPORT unsigned int CSharp_##T##_iterator_equals(void* a, void* b) {                                 \
    return guarded(0u, [&] { return unsigned(deref<ListIterator>(a) == deref<ListIterator>(b)); });    \
  }                                                                                                    \
  EXPORT unsigned int CSharp_##T##_iterator_differs(void* a, void* b) {                                \
    return guarded(0u, [&] { return unsigned(!(deref<ListIterator>(a) == deref<ListIterator>(b))); }); \
  }                                                                                                    \
  EXPORT void* CSharp_##T##_iterator___ref__(void* i) {                                                \
    return guarded<void*>(nullptr, [&] {                                                               \
      const ListIterator& it = deref<ListIterator>(i);                                                 \
      return list_item(it.items, long(it.pos));                                                        \
    });                                                                                                \
  }                                                                                                    \
  EXPORT void* CSharp_##T##_iterator_postIncrement(void* i) {                                          \
    return guarded<void*>(nullptr, [&] {                                                               \
      ListIterator& it = deref<ListIterator>(i);                                                       \
      it = advanced(it, 1);                                                                            \
      return new ListIterator(it);                                                                     \
    });                                                                                                \
  }                                                                                                    \
  EXPORT void* CSharp_##T##_iterator_postIncrementBy(void* i, int n) {                                 \
    return guarded<void*>(nullptr, [&] { return new ListIterator(advanced(deref<ListIterator>(i), n)); }); \
  }                                                                                                    \
  EXPORT void CSharp_delete_##T##_iterator(void* i) { delete static_cast<ListIterator*>(i); }

VARIANT_LIST(DataFrameRow)
VARIANT_LIST(DataFrameColumn)
