using System;
using System.Runtime.InteropServices;

/// <summary>
/// The other part of the P/Invoke class: the helpers that carry native errors and strings across the
/// boundary. No C++ exception crosses it: the native side calls a delegate registered here, the
/// delegate stores the exception as pending, and the wrapper rethrows it after its call. The
/// callback signatures are stated at the top of stubs/common.h.
/// </summary>
partial class amplcsharpPINVOKE {
  /// <summary>
  /// An explicit static constructor makes the helper fields initialise before the first entry point
  /// of this class runs, so the callbacks are registered before any native call.
  /// </summary>
  static amplcsharpPINVOKE() {
  }

  protected class SWIGExceptionHelper {
    public delegate void ExceptionDelegate(string message);

    // The delegates live in static fields so they are never collected while native code holds them.
    static ExceptionDelegate applicationDelegate = SetPendingApplicationException;
    static ExceptionDelegate argumentDelegate = SetPendingArgumentException;
    static ExceptionDelegate argumentOutOfRangeDelegate = SetPendingArgumentOutOfRangeException;

    [DllImport("selvonex-dotnet-native", EntryPoint="CSharp_SWIGRegisterExceptionCallbacks_selvonex")]
    public static extern void SWIGRegisterExceptionCallbacks_selvonex(ExceptionDelegate applicationDelegate, ExceptionDelegate argumentDelegate, ExceptionDelegate argumentOutOfRangeDelegate);

    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new ApplicationException(message));
    }

    static void SetPendingArgumentException(string message) {
      SWIGPendingException.Set(new ArgumentException(message));
    }

    static void SetPendingArgumentOutOfRangeException(string message) {
      SWIGPendingException.Set(new ArgumentOutOfRangeException(null, message));
    }

    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_selvonex(applicationDelegate, argumentDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// Registers the project's own exception types: the native side hands over a new native exception
  /// object, and the wrapper of the matching type takes ownership of it.
  /// </summary>
  class CustomExceptionHelper {
    public delegate void CustomExceptionDelegate(IntPtr cPtr);

    static CustomExceptionDelegate selvonexDelegate = SetPendingSELVONEXException;
    static CustomExceptionDelegate syntaxErrorDelegate = SetPendingSyntaxErrorException;
    static CustomExceptionDelegate presolveDelegate = SetPendingPresolveException;
    static CustomExceptionDelegate unsupportedOperationDelegate = SetPendingUnsupportedOperationException;

    [DllImport("selvonex-dotnet-native", EntryPoint="CSharp_SWIGRegisterCustomExceptionCallbacks_selvonex")]
    public static extern void SWIGRegisterCustomExceptionCallbacks_selvonex(CustomExceptionDelegate selvonexDelegate, CustomExceptionDelegate syntaxErrorDelegate, CustomExceptionDelegate presolveDelegate, CustomExceptionDelegate unsupportedOperationDelegate);

    static void SetPendingSELVONEXException(IntPtr cPtr) {
      SWIGPendingException.Set(new SELVONEXException(cPtr, true));
    }

    static void SetPendingSyntaxErrorException(IntPtr cPtr) {
      SWIGPendingException.Set(new SyntaxErrorException(cPtr, true));
    }

    static void SetPendingPresolveException(IntPtr cPtr) {
      SWIGPendingException.Set(new PresolveException(cPtr, true));
    }

    static void SetPendingUnsupportedOperationException(IntPtr cPtr) {
      SWIGPendingException.Set(new UnsupportedOperationException(cPtr, true));
    }

    static CustomExceptionHelper() {
      SWIGRegisterCustomExceptionCallbacks_selvonex(selvonexDelegate, syntaxErrorDelegate, presolveDelegate, unsupportedOperationDelegate);
    }
  }

  /// <summary>
  /// The exception a native call left for the calling thread. A second one before the first is
  /// retrieved is dropped, so the caller sees the first error of the call.
  /// </summary>
  public class SWIGPendingException {
    [ThreadStatic]
    private static Exception pendingException;

    public static bool Pending {
      get { return pendingException != null; }
    }

    public static void Set(Exception e) {
      if (pendingException == null)
        pendingException = e;
    }

    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  /// <summary>
  /// Every string that an entry point returns is made by this callback: the marshaller hands the
  /// native side a malloc-ed copy, and frees it again after reading the returned string.
  /// </summary>
  protected class SWIGStringHelper {
    public delegate string SWIGStringDelegate(string message);

    static SWIGStringDelegate stringDelegate = CreateString;

    [DllImport("selvonex-dotnet-native", EntryPoint="CSharp_SWIGRegisterStringCallback_selvonex")]
    public static extern void SWIGRegisterStringCallback_selvonex(SWIGStringDelegate stringDelegate);

    static string CreateString(string cString) {
      return cString;
    }

    static SWIGStringHelper() {
      SWIGRegisterStringCallback_selvonex(stringDelegate);
    }
  }
}
