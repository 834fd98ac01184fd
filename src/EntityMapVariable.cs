/*
 * Exposes a native collection of variables to managed code: lookup by name, a count, and forward
 * iteration through begin, end and a nested iterator wrapper. Every call forwards swigCPtr to
 * amplcsharpPINVOKE and rethrows any pending native error at once. Iterators from begin and end
 * are owned and should be disposed. Iterators from postIncrement and every Variable handed out are
 * not owned.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps the engine's native map of variables by name. Entities reached through it are wrapped
/// without ownership: the native side keeps them alive.
/// </summary>
internal class EntityMapVariable : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native map. It is cleared before the delete, so the delete
  /// runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal EntityMapVariable(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EntityMapVariable obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~EntityMapVariable() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EntityMapVariable(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The Variable is wrapped with cMemoryOwn false, so disposing it never deletes the native
  /// entity.
  /// </summary>
  public Variable getIndex(string name) {
    Variable ret = new Variable(amplcsharpPINVOKE.EntityMapVariable_getIndex(swigCPtr, name), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint size() {
    uint ret = amplcsharpPINVOKE.EntityMapVariable_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// begin and end each return a new owned iterator on every call. Loop while differs(end) is true,
  /// then dispose both.
  /// </summary>
  public iterator begin() {
    EntityMapVariable.iterator ret = new EntityMapVariable.iterator(amplcsharpPINVOKE.EntityMapVariable_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public iterator end() {
    EntityMapVariable.iterator ret = new EntityMapVariable.iterator(amplcsharpPINVOKE.EntityMapVariable_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Iterator over the map, with its own handle and ownership flag kept apart from the map's.
  /// </summary>
  public class iterator : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(EntityMapVariable.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~iterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            amplcsharpPINVOKE.delete_EntityMapVariable_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// The returned iterator is not owned, so disposing it deletes nothing. In this file, only
    /// iterators from begin and end free native memory.
    /// </summary>
    public iterator postIncrement() {
      EntityMapVariable.iterator ret = new EntityMapVariable.iterator(amplcsharpPINVOKE.EntityMapVariable_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool equals(iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapVariable_iterator_equals(swigCPtr, EntityMapVariable.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// differs and equals both take another iterator, and a null other is sent as a zero handle.
    /// </summary>
    public bool differs(iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapVariable_iterator_differs(swigCPtr, EntityMapVariable.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Reads the Variable at the current position, wrapped without ownership.
    /// </summary>
    public Variable __ref__() {
      Variable ret = new Variable(amplcsharpPINVOKE.EntityMapVariable_iterator___ref__(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
