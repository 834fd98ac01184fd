// STAND-IN: part of the native stand-in (see common.h): the callbacks to C# and the exception objects.
#include <cstdio>
#include <cstdlib>
#include <cstring>

#include "common.h"

namespace {
ExceptionCallback cb_application, cb_argument, cb_range;
CustomExceptionCallback cb_custom[ERR_UNSUPPORTED + 1];
StringCallback cb_string;
}  // namespace

EXPORT void CSharp_SWIGRegisterExceptionCallbacks_selvonex(ExceptionCallback application,
                                                           ExceptionCallback argument,
                                                           ExceptionCallback argumentOutOfRange) {
  cb_application = application;
  cb_argument = argument;
  cb_range = argumentOutOfRange;
}

EXPORT void CSharp_SWIGRegisterCustomExceptionCallbacks_selvonex(CustomExceptionCallback selvonexError,
                                                                 CustomExceptionCallback syntaxError,
                                                                 CustomExceptionCallback presolveError,
                                                                 CustomExceptionCallback unsupported) {
  cb_custom[ERR_SELVONEX] = selvonexError;
  cb_custom[ERR_SYNTAX] = syntaxError;
  cb_custom[ERR_PRESOLVE] = presolveError;
  cb_custom[ERR_UNSUPPORTED] = unsupported;
}

EXPORT void CSharp_SWIGRegisterStringCallback_selvonex(StringCallback cb) { cb_string = cb; }

void fail(int kind, const std::string& message, const std::string& source, int line, int offset) {
  ErrorInfo info;
  info.kind = kind;
  info.message = message;
  info.source = source;
  info.line = line;
  info.offset = offset;
  throw EngineError(info);
}

void report(const ErrorInfo& info) {
  if (info.kind >= ERR_SELVONEX && info.kind <= ERR_UNSUPPORTED && cb_custom[info.kind]) {
    cb_custom[info.kind](new ErrorInfo(info));
    return;
  }
  ExceptionCallback cb = info.kind == ERR_ARGUMENT         ? cb_argument
                         : info.kind == ERR_ARGUMENT_RANGE ? cb_range
                                                           : cb_application;
  if (cb)
    cb(info.message.c_str());
  else
    std::fprintf(stderr, "error: %s\n", info.message.c_str());
}

char* ret_string(const std::string& s) { return cb_string ? cb_string(s.c_str()) : strdup(s.c_str()); }

// ---- Exception objects (all ErrorInfo) ------------------------------------------------------------
namespace {
ErrorInfo* make_error(int kind, const char* message, const char* source = nullptr, int line = 0,
                      int offset = 0) {
  ErrorInfo* e = new ErrorInfo;
  e->kind = kind;
  e->message = in_str(message);
  e->source = in_str(source);
  e->line = line;
  e->offset = offset;
  return e;
}
}  // namespace

EXPORT char* CSharp_runtime_error_what(void* e) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<ErrorInfo>(e).message); });
}
EXPORT void CSharp_delete_runtime_error(void* e) { delete static_cast<ErrorInfo*>(e); }

EXPORT void* CSharp_new_SELVONEXException__SWIG_0(void* other) {
  return guarded<void*>(nullptr, [&] { return new ErrorInfo(deref<ErrorInfo>(other)); });
}
EXPORT void* CSharp_new_SELVONEXException__SWIG_1(const char* message) {
  return make_error(ERR_SELVONEX, message);
}
EXPORT void* CSharp_new_SELVONEXException__SWIG_2() { return make_error(ERR_SELVONEX, nullptr); }
EXPORT void* CSharp_new_SELVONEXException__SWIG_3(const char* source, int line, int offset,
                                                  const char* message) {
  return make_error(ERR_SELVONEX, message, source, line, offset);
}
EXPORT void CSharp_delete_SELVONEXException(void* e) { delete static_cast<ErrorInfo*>(e); }
EXPORT char* CSharp_SELVONEXException_getSourceName(void* e) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<ErrorInfo>(e).source); });
}
EXPORT char* CSharp_SELVONEXException_getMessage(void* e) {
  return guarded<char*>(nullptr, [&] { return ret_string(deref<ErrorInfo>(e).message); });
}
EXPORT void CSharp_SELVONEXException_setSourceName(void* e, const char* source) {
  guarded_void([&] { deref<ErrorInfo>(e).source = in_str(source); });
}
EXPORT int CSharp_SELVONEXException_Offset_get(void* e) {
  return guarded(0, [&] { return deref<ErrorInfo>(e).offset; });
}
EXPORT int CSharp_SELVONEXException_LineNumber_get(void* e) {
  return guarded(0, [&] { return deref<ErrorInfo>(e).line; });
}

EXPORT void* CSharp_new_SyntaxErrorException(const char* source, int line, int offset,
                                             const char* message) {
  return make_error(ERR_SYNTAX, message, source, line, offset);
}
EXPORT void CSharp_delete_SyntaxErrorException(void* e) { delete static_cast<ErrorInfo*>(e); }
EXPORT void* CSharp_new_PresolveException(const char* message) { return make_error(ERR_PRESOLVE, message); }
EXPORT void CSharp_delete_PresolveException(void* e) { delete static_cast<ErrorInfo*>(e); }
EXPORT void* CSharp_new_UnsupportedOperationException(const char* message) {
  return make_error(ERR_UNSUPPORTED, message);
}
EXPORT void CSharp_delete_UnsupportedOperationException(void* e) { delete static_cast<ErrorInfo*>(e); }

EXPORT void* CSharp_SELVONEXException_SWIGUpcast(void* e) { return e; }
EXPORT void* CSharp_SyntaxErrorException_SWIGUpcast(void* e) { return e; }
EXPORT void* CSharp_PresolveException_SWIGUpcast(void* e) { return e; }
EXPORT void* CSharp_UnsupportedOperationException_SWIGUpcast(void* e) { return e; }
