using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SELVONEX {
/// <summary>
/// Generic EntityMapTable
/// </summary>
/// <remarks>
/// <p>Table of SELVONEX entities indexed by name</p>
/// </remarks>
internal class EntityMapTable : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal EntityMapTable(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EntityMapTable obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(EntityMapTable obj) {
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

 ~EntityMapTable() {
    Dispose(false);
  }

  /// <summary>
  /// public void Dispose
  /// <p>Must call Dispose() after a EntityMapTable instance is no longer needed to avoid memory leaks</p>
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// protected virtual void Dispose
  /// <p>Releases an EntityMapTable  object</p>
  /// </summary>
  /// <param name="disposing">
  /// <p>true means managed memory is released</p>
  /// <p>false leaks managed (but clears swigCMemOwn)</p>
  /// </param>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_EntityMapTable(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// begin() : iterator
  /// <p>Returns an iterator pointing to the beginning of the table</p>
  /// </summary>
  /// <returns></returns>
  public EntityMapTable.iterator begin() {
    // Both begin and end return owned iterators, so a loop that compares against end() must
    // dispose both.
    EntityMapTable.iterator ret = new EntityMapTable.iterator(amplcsharpPINVOKE.EntityMapTable_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// end() : iterator
  /// <p>Returns an iterator pointing after the last element in the table</p>
  /// </summary>
  /// <returns></returns>
  public EntityMapTable.iterator end() {
    EntityMapTable.iterator ret = new EntityMapTable.iterator(amplcsharpPINVOKE.EntityMapTable_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// find(string) : iterator
  /// <p>Searches the table for the provided name</p>
  /// </summary>
  /// <param name="name">is the name to search for</param>
  /// <returns>an iterator pointing to the item found, and returns end() if no item found is found</returns>
  public EntityMapTable.iterator find(string name) {
    // The iterator is owned even when nothing is found and it equals end(), so it needs Dispose in
    // both cases.
    EntityMapTable.iterator ret = new EntityMapTable.iterator(amplcsharpPINVOKE.EntityMapTable_find(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// size : uint
  /// <p>Returns the number of entity instances in the table</p>
  /// </summary>
  /// <returns>an unsigned long representing the number of instances</returns>
  public uint size() {
    // The count comes back as an unsigned value, so an empty table gives 0 and the result is never
    // negative.
    uint ret = amplcsharpPINVOKE.EntityMapTable_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// getIndex ': Returns first table value found, or an empty table if not found'
  /// </summary>
  /// <param name="name"></param>
  /// <returns></returns>
  public Table getIndex(string name) {
    // The result is wrapped as owned, so the empty table returned for a missing name must also be
    // disposed.
    Table ret = new Table(amplcsharpPINVOKE.EntityMapTable_getIndex(swigCPtr, name), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// iterator
  /// </summary>
  /// <remarks>
  /// <p>Iterator class for an EntityMapTable</p>
  /// </remarks>
  public class iterator : System.IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
    /// </summary>
    protected bool swigCMemOwn;

    internal iterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(EntityMapTable.iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(EntityMapTable.iterator obj) {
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

    /// <summary>
    /// public void Dispose
    /// <p>Must call Dispose() after a iterator instance is no longer needed to avoid memory leaks</p>
    /// </summary>
    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// protected virtual void Dispose
    /// <p>Releases a iterator instance</p>
    /// </summary>
    /// <param name="disposing">
    /// <p>true means managed memory is released</p>
    /// <p>false leaks managed (but clears swigCMemOwn)</p>
    /// </param>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            // Frees only the iterator object. The table it walks has its own wrapper and lifetime.
            amplcsharpPINVOKE.delete_EntityMapTable_iterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// bool equals : bool
    /// <p>Compares two instance of EntityMapTable::iterator</p>
    /// </summary>
    /// <param name="other">other instance of EntityMapTable::iterator to compare with</param>
    /// <returns>true if both iterators are at the same position of the same table</returns>
    public bool equals(EntityMapTable.iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapTable_iterator_equals(swigCPtr, EntityMapTable.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// bool differs : bool
    /// <p>Checks whether two iterators differ in the pointer or the position</p>
    /// </summary>
    /// <param name="other">instance of EntityMapTable to compare with</param>
    /// <returns>true if both iterators differ in the pointer or the position</returns>
    public bool differs(EntityMapTable.iterator other) {
      bool ret = amplcsharpPINVOKE.EntityMapTable_iterator_differs(swigCPtr, EntityMapTable.iterator.getCPtr(other));
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Table __ref__
    /// <p>Returns a reference to the entity at which this iterator is pointing</p>
    /// </summary>
    /// <returns></returns>
    public Table __ref__() {
      // Each dereference wraps a new owned Table, even for the same position.
      Table ret = new Table(amplcsharpPINVOKE.EntityMapTable_iterator___ref__(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// iterator clone : iterator
    /// <p>Clones an iterator instance into another</p>
    /// </summary>
    /// <param name="other">the instance of to clone from</param>
    /// <returns>the clone</returns>
    public EntityMapTable.iterator clone(EntityMapTable.iterator other) {
      // The clone result is not owned. Disposing it leaves the native iterator in place.
      EntityMapTable.iterator ret = new EntityMapTable.iterator(amplcsharpPINVOKE.EntityMapTable_iterator_clone(swigCPtr, EntityMapTable.iterator.getCPtr(other)), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// iterator postIncrement : iterator
    /// <p>Increments an instance of EntityMapTable iterator</p>
    /// </summary>
    /// <returns>the incremented iterator</returns>
    public EntityMapTable.iterator postIncrement() {
      // Not owned, like clone. Disposing the returned iterator never deletes it.
      EntityMapTable.iterator ret = new EntityMapTable.iterator(amplcsharpPINVOKE.EntityMapTable_iterator_postIncrement(swigCPtr), false);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// iterator postIncrementBy(int) : iterator
    /// <p>Increments (or decrements) an instance of EntityMapTable iterator</p>
    /// </summary>
    /// <param name="arg0">a number to increment (or decrement)</param>
    /// <returns>the incremented (or decrement) iterator</returns>
    public EntityMapTable.iterator postIncrementBy(int arg0) {
      // Owned, unlike postIncrement. The step can be negative, and the result must be disposed.
      EntityMapTable.iterator ret = new EntityMapTable.iterator(amplcsharpPINVOKE.EntityMapTable_iterator_postIncrementBy(swigCPtr, arg0), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
}
