/*
 * Wraps a native environment object, reached through amplcsharpPINVOKE, that holds a binary
 * directory, a binary name and a map of name/value strings. Every call passes the held handle to a
 * native function and then rethrows any exception the native side queued in SWIGPendingException,
 * so a failure surfaces at the call that caused it. The map is read through the string indexer or
 * by enumeration, both built on the nested iterator, and written through the indexer's setter.
 * Disposal deletes the native object only while this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace selvonex {

public class Environment : IDisposable, IEnumerable<KeyValuePair<string, string>> {
  /// <summary>
  /// Handle to the native object, which keeps this wrapper reachable during a native call; it is
  /// reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper is responsible for deleting the native object.
  /// </summary>
  protected bool swigCMemOwn;

  internal Environment(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so the native function receives a null pointer rather
  /// than managed code failing on the dereference.
  /// </summary>
  internal static HandleRef getCPtr(Environment obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives ownership to the caller by clearing the flag before Dispose, so Dispose zeroes the
  /// handle without deleting, and returns the still-valid handle. A non-owning wrapper throws, and
  /// null yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Environment obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Frees an owned native object that was never disposed explicitly.
  /// </summary>
  ~Environment() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock keeps a finalizer and an explicit Dispose from both deleting. The flag is cleared
  /// before the delete and the handle zeroed after, so a second call finds a zero handle and does
  /// nothing. A non-owning wrapper only drops its handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_selvonex_Environment(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Both properties forward to the private native getters and setters, so each read asks the
  /// native object again.
  /// </summary>
  public string BinDir {
    set {
      setBinDir(value);
    } 
    get {
      return getBinDir();
    } 
  }

  public string BinName {
    set {
      setBinName(value);
    } 
    get {
      return getBinName();
    } 
  }

  /// <summary>
  /// Each constructor creates a native object and takes ownership of it, then rethrows any native
  /// exception raised during construction.
  /// </summary>
  public Environment() : this(amplcsharpPINVOKE.new_selvonex_Environment__SWIG_0(), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public Environment(string binaryDirectory, string binaryName) : this(amplcsharpPINVOKE.new_selvonex_Environment__SWIG_1(binaryDirectory, binaryName), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public Environment(string binaryDirectory) : this(amplcsharpPINVOKE.new_selvonex_Environment__SWIG_2(binaryDirectory), true) {
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  private string getBinDir() {
    string ret = amplcsharpPINVOKE.selvonex_Environment_getBinDir(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string getBinName() {
    string ret = amplcsharpPINVOKE.selvonex_Environment_getBinName(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setBinDir(string binaryDirectory) {
    amplcsharpPINVOKE.selvonex_Environment_setBinDir(swigCPtr, binaryDirectory);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  private void setBinName(string binaryName) {
    amplcsharpPINVOKE.selvonex_Environment_setBinName(swigCPtr, binaryName);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.selvonex_Environment_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void put(string name, string value) {
    amplcsharpPINVOKE.selvonex_Environment_put(swigCPtr, name, value);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  private iterator begin() {
    iterator ret = new iterator(amplcsharpPINVOKE.selvonex_Environment_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private iterator end() {
    iterator ret = new iterator(amplcsharpPINVOKE.selvonex_Environment_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private iterator find(string name) {
    iterator ret = new iterator(amplcsharpPINVOKE.selvonex_Environment_find(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

    /// <summary>
    /// Walks from begin() to end(), reading getName and getValue at each position until differs
    /// reports the end. The iteration is lazy, so each pair is read from the native map as MoveNext
    /// advances, and an empty map yields nothing.
    /// </summary>
    public IEnumerator<KeyValuePair<string, string>> GetEnumerator() {
        iterator it = begin();
        iterator end = this.end();

        while (it.differs(end)) {
            yield return new KeyValuePair<string, string>(it.getName(), it.getValue());
            // postIncrement returns a non-owning wrapper, which becomes the position tested
            // against end on the next pass.
            it = it.postIncrement();
        }
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }

  /// <summary>
  /// A missing key reads as null rather than throwing, because find returns an iterator equal to
  /// end() when the name is absent. For example, env["X"] gives null on a map without X, and "1"
  /// after env["X"] = "1".
  /// </summary>
  public string this[string key] {
        get {
            var it = find(key);
            if (it.equals(end()))
                return null;
            return it.getValue();
        }       
        set {
            put(key, value);
        }
    }

  /// <summary>
  /// Cursor over the native name/value map, with the same ownership and disposal rules as the outer
  /// class. Comparisons are made natively, not by reference.
  /// </summary>
  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(iterator obj) {
      if (obj != null) {
        if (!obj.swigCMemOwn)
          throw new ApplicationException("Cannot release ownership as memory is not owned");
        HandleRef ptr = obj.swigCPtr;
        obj.swigCMemOwn = false;
        obj.Dispose();
        return ptr;
      } else {
        return new HandleRef(null, IntPtr.Zero);
      }
    }

    ~iterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      global::System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_selvonex_Environment_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// The result does not own its native object, unlike the result of postIncrementBy.
    /// </summary>
    public iterator postIncrement() {
      iterator ret = new iterator(amplcsharpPINVOKE.selvonex_Environment_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator postIncrementBy(int arg0) {
      iterator ret = new iterator(amplcsharpPINVOKE.selvonex_Environment_iterator_postIncrementBy(swigCPtr, arg0), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A null argument is passed as a zero handle through getCPtr.
    /// </summary>
    public bool equals(iterator other) {
      bool ret = amplcsharpPINVOKE.selvonex_Environment_iterator_equals(swigCPtr, iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.selvonex_Environment_iterator_differs(swigCPtr, iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string getName() {
      string ret = amplcsharpPINVOKE.selvonex_Environment_iterator_getName(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string getValue() {
      string ret = amplcsharpPINVOKE.selvonex_Environment_iterator_getValue(swigCPtr);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator() : this(amplcsharpPINVOKE.new_selvonex_Environment_iterator(), true) {
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }
  }

}

}
