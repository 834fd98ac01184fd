// STAND-IN: part of the native stand-in (see common.h): output and error handlers, Runnable.
#include <cstdio>

#include "common.h"

namespace {
void print_output(const std::string& text) {
  std::fputs(text.c_str(), stdout);
  std::fflush(stdout);
}

void print_warning(const ErrorInfo& info) {
  if (info.source.empty())
    std::fprintf(stderr, "Warning: %s\n", info.message.c_str());
  else
    std::fprintf(stderr, "Warning: %s, line %d, offset %d: %s\n", info.source.c_str(), info.line,
                 info.offset, info.message.c_str());
}
}  // namespace

void OutputHandler::output(int kind, const std::string& text) {
  if (callback)
    callback(kind, text.c_str());
  else
    print_output(text);
}

void ErrorHandler::error(const ErrorInfo& info) {
  if (!onError) throw EngineError(info);
  onError(new ErrorInfo(info));
}

void ErrorHandler::warning(const ErrorInfo& info) {
  if (onWarning)
    onWarning(new ErrorInfo(info));
  else
    print_warning(info);
}

void Runnable::run() {
  if (callback) callback();
}

OutputHandler* default_output_handler() {
  static OutputHandler* handler = new OutputHandler;
  return handler;
}

ErrorHandler* default_error_handler() {
  static ErrorHandler* handler = new ErrorHandler;
  return handler;
}

EXPORT void* CSharp_new_OutputHandler() { return new OutputHandler; }
EXPORT void CSharp_delete_OutputHandler(void* h) { delete static_cast<OutputHandler*>(h); }
EXPORT void CSharp_OutputHandler_output(void*, int, const char* text) { print_output(in_str(text)); }
EXPORT void CSharp_OutputHandler_director_connect(void* h, void (*cb)(int, const char*)) {
  guarded_void([&] { deref<OutputHandler>(h).callback = cb; });
}

EXPORT void* CSharp_new_ErrorHandler() { return new ErrorHandler; }
EXPORT void CSharp_delete_ErrorHandler(void* h) { delete static_cast<ErrorHandler*>(h); }
EXPORT void CSharp_ErrorHandler_error(void*, void* e) {
  guarded_void([&] { report(deref<ErrorInfo>(e)); });
}
EXPORT void CSharp_ErrorHandler_warning(void*, void* e) {
  guarded_void([&] { print_warning(deref<ErrorInfo>(e)); });
}
EXPORT void CSharp_ErrorHandler_director_connect(void* h, void (*onError)(void*), void (*onWarning)(void*)) {
  guarded_void([&] {
    ErrorHandler& handler = deref<ErrorHandler>(h);
    handler.onError = onError;
    handler.onWarning = onWarning;
  });
}

EXPORT void* CSharp_new_Runnable() { return new Runnable; }
EXPORT void CSharp_delete_Runnable(void* r) { delete static_cast<Runnable*>(r); }
EXPORT void CSharp_Runnable_run(void*) {}
EXPORT void CSharp_Runnable_director_connect(void* r, void (*cb)()) {
  guarded_void([&] { deref<Runnable>(r).callback = cb; });
}
