/*
 * Wraps a native set instance. It exposes the members as Tuple values and the contents as a
 * DataFrame, and offers several ways to replace those contents. The public helpers near the end
 * convert managed arguments, such as an array with its length or a DataFrame's Impl, and pass them
 * to the private setValues overloads. Enumeration fetches the members through getMembers into a
 * TupleVector and yields a new Tuple for each. As in ObjectiveInstance, a derived handle sits
 * beside the base's upcast handle and shares the base ownership flag. The nested MemberRange and
 * its iterator give a native range over the members.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace selvonex {

public class SetInstance : Instance, IEnumerable<Tuple> {
  /// <summary>
  /// Derived-type handle. It hides the base field, which holds the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer and the ownership flag, so both levels refer to one native
  /// object.
  /// </summary>
  internal SetInstance(IntPtr cPtr, bool cMemoryOwn) : base(amplcsharpPINVOKE.selvonex_SetInstance_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetInstance obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Returns the derived handle after dropping ownership, so Dispose zeroes the handles without
  /// deleting.
  /// </summary>
  internal static HandleRef swigRelease(SetInstance obj) {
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
  /// The derived delete runs first and clears the shared flag, so the chained base Dispose only
  /// zeroes its handle and does not delete a second time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          amplcsharpPINVOKE.delete_selvonex_SetInstance(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Native count as an unsigned value; Size converts it to int.
  /// </summary>
  private uint size() {
    uint ret = amplcsharpPINVOKE.selvonex_SetInstance_size(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This and the public Contains call different native functions, and only the capitalized one is
  /// public.
  /// </summary>
  private bool contains(TupleBase t) {
    bool ret = amplcsharpPINVOKE.selvonex_SetInstance_contains(swigCPtr, TupleBase.getCPtr(t));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning DataFrameBase, which GetValues wraps in a DataFrame.
  /// </summary>
  private DataFrameBase getValues() {
    DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.selvonex_SetInstance_getValues(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setValues(DataFrameBase data) {
    amplcsharpPINVOKE.selvonex_SetInstance_setValues__SWIG_0(swigCPtr, DataFrameBase.getCPtr(data));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds an owning MemberRange on the native side.
  /// </summary>
  private MemberRange members() {
    MemberRange ret = new MemberRange(amplcsharpPINVOKE.selvonex_SetInstance_members(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string ToString() {
    string ret = amplcsharpPINVOKE.selvonex_SetInstance_ToString(swigCPtr);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null tuple is passed as a zero handle through getCPtr.
  /// </summary>
  public bool Contains(TupleBase t) {
    bool ret = amplcsharpPINVOKE.selvonex_SetInstance_Contains(swigCPtr, TupleBase.getCPtr(t));
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// n comes from the caller, and the public SetValues overloads pass the array's Length; for
  /// example, three tuples give n = 3.
  /// </summary>
  private void setValues(TupleArray t, uint n) {
    amplcsharpPINVOKE.selvonex_SetInstance_setValues__SWIG_1(swigCPtr, TupleArray.getCPtr(t), n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  private void setValues(double[] values, uint n) {
    amplcsharpPINVOKE.selvonex_SetInstance_setValues__SWIG_2(swigCPtr, values, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  private void setValues(string[] args, uint n) {
    amplcsharpPINVOKE.selvonex_SetInstance_setValues__SWIG_3(swigCPtr, args, n);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning TupleVector of the members, which GetEnumerator indexes.
  /// </summary>
  public TupleVector getMembers() {
    TupleVector ret = new TupleVector(amplcsharpPINVOKE.selvonex_SetInstance_getMembers(swigCPtr), true);
    if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

    /// <summary>
    /// getMembers runs once, when the first MoveNext runs, and the loop indexes that TupleVector
    /// from 0 up to its Count. Each element is wrapped in a new Tuple, and an empty set yields
    /// nothing.
    /// </summary>
    public IEnumerator<Tuple> GetEnumerator() {
        TupleVector list = getMembers();
        for (int i = 0; i < list.Count; i++)
            yield return new Tuple(list[i]);
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator(); 
    }

    public DataFrame GetValues() { return new DataFrame(getValues()); }
    /// <summary>
    /// Passes the DataFrame's Impl to the native setter.
    /// </summary>
    public void SetValues(DataFrame df) { setValues(df.Impl); }
    /// <summary>
    /// The Tuple array is converted by Utils.CreateTupleArray, and its Length is passed as the
    /// count.
    /// </summary>
    public void SetValues(Tuple[] values) { setValues(selvonex.Utils.Utils.CreateTupleArray(values), (uint)values.Length); }
    /// <summary>
    /// A null array throws when values.Length is read, before any native call.
    /// </summary>
    public void SetValues(double[] values) { setValues(values, (uint)values.Length); }
    public void SetValues(string[] values) { setValues(values, (uint)values.Length); }
    /// <summary>
    /// Casts the unsigned native count to int; in an unchecked context a count above int.MaxValue
    /// would come out negative.
    /// </summary>
    public int Size { get { return (int)size(); } }

  /// <summary>
  /// Native range over a set's members. begin and end return owning iterators, and the iterators
  /// compare positions natively.
  /// </summary>
  public class MemberRange : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal MemberRange(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MemberRange obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(MemberRange obj) {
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

    ~MemberRange() {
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
            amplcsharpPINVOKE.delete_selvonex_SetInstance_MemberRange(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Creates and owns a native range over the given set. A null set is passed as a zero handle.
    /// </summary>
    public MemberRange(SetInstance impl_) : this(amplcsharpPINVOKE.new_selvonex_SetInstance_MemberRange(SetInstance.getCPtr(impl_)), true) {
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
    }

    public iterator begin() {
      iterator ret = new iterator(amplcsharpPINVOKE.selvonex_SetInstance_MemberRange_begin(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public iterator end() {
      iterator ret = new iterator(amplcsharpPINVOKE.selvonex_SetInstance_MemberRange_end(swigCPtr), true);
      if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Cursor over the range. __ref__ returns the current member as an owning TupleBase.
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
              amplcsharpPINVOKE.delete_selvonex_SetInstance_MemberRange_iterator(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
          }
        }
      }

      public TupleBase __ref__() {
        TupleBase ret = new TupleBase(amplcsharpPINVOKE.selvonex_SetInstance_MemberRange_iterator___ref__(swigCPtr), true);
        if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }

      /// <summary>
      /// The returned wrapper does not own its native object.
      /// </summary>
      public iterator postIncrement() {
        iterator ret = new iterator(amplcsharpPINVOKE.selvonex_SetInstance_MemberRange_iterator_postIncrement(swigCPtr), false);
        if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }

      /// <summary>
      /// A null argument reaches the native comparison as a zero handle.
      /// </summary>
      public bool equals(iterator other) {
        bool ret = amplcsharpPINVOKE.selvonex_SetInstance_MemberRange_iterator_equals(swigCPtr, SetInstance.MemberRange.iterator.getCPtr(other));
        if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }

      public bool differs(iterator other) {
        bool ret = amplcsharpPINVOKE.selvonex_SetInstance_MemberRange_iterator_differs(swigCPtr, SetInstance.MemberRange.iterator.getCPtr(other));
        if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

  }

}

}
