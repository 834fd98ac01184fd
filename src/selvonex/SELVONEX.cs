using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SELVONEX {
/// <summary>
/// Generic BasicEntityTable
/// </summary>
/// <remarks>
/// <p>Table of SELVONEX entities</p>
/// </remarks>
internal class BasicEntityTable : Entity {
  /// <summary>
  /// Holds the pointer to the table itself. The base class receives the upcast pointer, which may
  /// have a different address, so each level keeps the pointer that matches its own native type.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Ownership is passed to the base class, so the swigCMemOwn used below is the inherited flag and
  /// not one declared in this class.
  /// </summary>
  internal BasicEntityTable(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.BasicEntityTable_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef ties the pointer to this wrapper, so the wrapper cannot be finalized while a
    // native call that received the pointer is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BasicEntityTable obj) {
    // A null wrapper maps to a zero pointer, so a null argument reaches native code as a null
    // pointer instead of failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(BasicEntityTable obj) {
    if (obj != null) {
      // Only a wrapper that owns its memory can hand it over. A second release throws, because the
      // first one cleared the flag.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // This is captured before Dispose, which zeroes swigCPtr. Reading obj.swigCPtr afterwards
      // would give a zero handle.
      HandleRef ptr = obj.swigCPtr;
      // Clearing the flag first makes the Dispose below drop the pointer without deleting the
      // native object, which now belongs to whoever takes the returned handle.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // Makes the check, the delete and the reset one step, so an explicit Dispose and the finalizer
    // thread cannot both delete the same native object.
    lock(this) {
      // A zero handle means the wrapper was already disposed or released, so repeated calls do
      // nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so no later call can delete the object a
          // second time, even if the delete throws.
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_BasicEntityTable(swigCPtr);
        }
        // The handle is reset even when the memory was not owned, so the wrapper stops pointing at
        // memory that something else may free.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the lock on every call, including when the handle was already zero, so the
      // base class always gets its own cleanup after this level's pointer is gone.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// begin() : TableIterator
  /// <p>Returns an iterator pointing to the beginning of the table</p>
  /// </summary>
  /// <returns></returns>
  public TableIterator begin() {
    // Native errors are stored instead of thrown across the boundary. This check rethrows them as
    // managed exceptions after the call returns. The iterator is wrapped as owned, so the caller
    // must Dispose it.
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.BasicEntityTable_begin(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// end() : TableIterator
  /// <p>Returns an iterator pointing after the last element in the table</p>
  /// </summary>
  /// <returns></returns>
  public TableIterator end() {
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.BasicEntityTable_end(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// find() : TableIterator
  /// <p>Returns an iterator in the table corresponding to the requested tuple</p>
  /// </summary>
  /// <param name="t">instance of TupleBase the tuple to find</param>
  /// <returns></returns>
  public TableIterator find(TupleBase t) {
    // A null tuple is passed to native code as a zero pointer, through getCPtr.
    TableIterator ret = new TableIterator(amplcsharpPINVOKE.BasicEntityTable_find(swigCPtr, TupleBase.getCPtr(t)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// get() : TableInstance
  /// <p>Returns the entity instance</p>
  /// </summary>
  /// <returns></returns>
  public selvonex.TableInstance get() {
    // The instance is wrapped as owned, so every call returns a separate object that needs
    // Dispose.
    selvonex.TableInstance ret = new selvonex.TableInstance(amplcsharpPINVOKE.BasicEntityTable_get__SWIG_0(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// get(TupleBase) : TableInstance
  /// <p>Retrieve the instance in the table with the given index</p>
  /// </summary>
  /// <param name="index">instance of TupleBase the index to search for</param>
  /// <returns></returns>
  public selvonex.TableInstance get(TupleBase index) {
    selvonex.TableInstance ret = new selvonex.TableInstance(amplcsharpPINVOKE.BasicEntityTable_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
/// <summary>
/// ConstraintIterator
/// </summary>
/// <remarks>
/// <p>A random access iterator to the constraint pair</p>
/// </remarks>
public class ConstraintIterator : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal ConstraintIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConstraintIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ConstraintIterator obj) {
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
 /// Runs only when Dispose was never called. The native object is still freed on this path, because
 /// Dispose(bool) does the same work for either value of disposing.
 /// </summary>
 ~ConstraintIterator() {
    Dispose(false);
  }

  /// <summary>
  /// public void Dispose
  /// <p>Must call Dispose() after this object is no longer needed to avoid memory leaks</p>
  /// </summary>
  public void Dispose() {
    Dispose(true);
    // Explicit disposal has already freed the native object, so the finalizer is removed from the
    // queue.
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// protected virtual void Dispose
  /// <p>Releases a constraint iterator</p>
  /// </summary>
  /// <param name="disposing">
  /// <p>true means managed memory is released</p>
  /// <p>false leaks managed (but clears swigCMemOwn)</p>
  /// </param>
  protected virtual void Dispose(bool disposing) {
    // The same lock, zero-check and flag-first delete as in BasicEntityTable keep a second
    // Dispose, or a finalizer racing with Dispose, from deleting twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_ConstraintIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// bool equals : bool
  /// <p>Compares two iterators</p>
  /// </summary>
  /// <param name="other">instance of ConstraintIterator to compare with</param>
  /// <returns>true if both iterators are at the same position of the same table</returns>
  public bool equals(ConstraintIterator other) {
    // A null other is passed as a zero pointer, so the comparison happens on the native side.
    bool ret = amplcsharpPINVOKE.ConstraintIterator_equals(swigCPtr, ConstraintIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// bool differs : bool
  /// <p>Check whether two iterators differ in pointer or position</p>
  /// </summary>
  /// <param name="other">the ConstraintIterator to compare with</param>
  /// <returns>true if both iterators point to different containers or are at different positions within the same container</returns>
  public bool differs(ConstraintIterator other) {
    bool ret = amplcsharpPINVOKE.ConstraintIterator_differs(swigCPtr, ConstraintIterator.getCPtr(other));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIteratorPair __ref__
  /// <p>Dereferences the supplied ConstraintIterator instance</p>
  /// </summary>
  /// <returns>the ConstraintIteratorPair corresponding to the supplied ConstraintIterator instance</returns>
  public ConstraintIteratorPair __ref__() {
    // The pair is wrapped as owned, so each dereference yields a new object that the caller must
    // Dispose.
    ConstraintIteratorPair ret = new ConstraintIteratorPair(amplcsharpPINVOKE.ConstraintIterator___ref__(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIterator clone : ConstraintIterator
  /// <p>clone ': given another ConstraintIterator instance, make this one a copy of the other'</p>
  /// </summary>
  /// <param name="other">is the instance to copy from</param>
  /// <returns></returns>
  public ConstraintIterator clone(ConstraintIterator other) {
    // The result is wrapped as not owned. Disposing it never deletes the native iterator, and
    // freeing that memory stays with the native side.
    ConstraintIterator ret = new ConstraintIterator(amplcsharpPINVOKE.ConstraintIterator_clone(swigCPtr, ConstraintIterator.getCPtr(other)), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIterator postIncrement : ConstraintIterator
  /// <p>Post-increment operator</p>
  /// </summary>
  /// <returns>the ConstraintIterator corresponding to the result of incrementing by one the current instance</returns>
  public ConstraintIterator postIncrement() {
    // Not owned, like clone. This differs from postIncrementBy, whose result is owned and must be
    // disposed.
    ConstraintIterator ret = new ConstraintIterator(amplcsharpPINVOKE.ConstraintIterator_postIncrement(swigCPtr), false);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ConstraintIterator postIncrementBy(int) : ConstraintIterator
  /// <p>Advance the supplied ConstraintIterator by a number of positions</p>
  /// </summary>
  /// <param name="arg0">is a C-style integer</param>
  /// <returns>the ConstraintIterator corresponding to the result of incrementing by arg0 the current one</returns>
  public ConstraintIterator postIncrementBy(int arg0) {
    // The result is owned, so the caller must Dispose it, unlike the result of postIncrement.
    ConstraintIterator ret = new ConstraintIterator(amplcsharpPINVOKE.ConstraintIterator_postIncrementBy(swigCPtr, arg0), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
/// <summary>
/// ConstraintIteratorWrapper
/// </summary>
/// <remarks>
/// <p>Wrapper around a ConstraintIterator instance</p>
/// </remarks>
public class ConstraintIteratorWrapper : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal ConstraintIteratorWrapper(IntPtr cPtr, bool cMemoryOwn) {
    // Every wrapper in this file follows the same rule: true means Dispose or the finalizer
    // deletes the native object, and false means the wrapper only forgets the pointer.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConstraintIteratorWrapper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ConstraintIteratorWrapper obj) {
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

 ~ConstraintIteratorWrapper() {
    Dispose(false);
  }

  /// <summary>
  /// public void Dispose
  /// <p>Must call Dispose() after this object is no longer needed to avoid memory leaks</p>
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// protected virtual void Dispose
  /// <p>Releases a ConstraintIteratorWrapper  object</p>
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
          // Only this call frees the wrapped native object. The iterator it wraps has no separate
          // handle here.
          amplcsharpPINVOKE.delete_ConstraintIteratorWrapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}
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
/// <summary>
/// EnvironmentIterator
/// </summary>
/// <remarks>
/// <p>A ConstIterator for Environments</p>
/// </remarks>
public class EnvironmentIterator : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether .NET (true) or C++ (false) is responsible for freeing memory for the iterated object
  /// </summary>
  protected bool swigCMemOwn;

  internal EnvironmentIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EnvironmentIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(EnvironmentIterator obj) {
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

 ~EnvironmentIterator() {
    Dispose(false);
  }

  /// <summary>
  /// public void Dispose
  /// <p>Must call Dispose() after this object is no longer needed to avoid memory leaks</p>
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// protected virtual void Dispose
  /// <p>Releases a EnvironmentIterator object</p>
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
          amplcsharpPINVOKE.delete_EnvironmentIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// EnvironmentIterator : instance of EnvironmentIterator
  /// <p>Instantiates a EnvironmentIterator instance</p>
  /// </summary>
  public EnvironmentIterator() : this(amplcsharpPINVOKE.new_EnvironmentIterator(), true) {
    // This check runs after this(...) has stored the owned pointer. If it throws, the partly built
    // object still has its finalizer, which frees the native iterator.
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
