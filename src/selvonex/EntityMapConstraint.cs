/*
 * Wraps a native map of constraint entities, keyed by string, and exposes it to managed code
 * through lookup, size and a nested iterator type. Every wrapper holds a native pointer in a
 * HandleRef plus a flag saying whether the wrapper must delete that native object. Dispose or the
 * finalizer deletes the object only while the flag is set. After each native call, the wrappers
 * check amplcsharpPINVOKE.SWIGPendingException and rethrow any exception the native side recorded.
 * Iterators from begin, end and find own their native memory, while postIncrement and the
 * Constraint results of getIndex and __ref__ do not.
 */
using System;

namespace selvonex
{
#pragma warning disable 1591
	internal class EntityMapConstraint : IDisposable
	{
		/// <summary>
		/// Native pointer to the map. Wrapping it in a HandleRef that names this object keeps the
		/// wrapper reachable until a P/Invoke call using it returns, so the finalizer cannot delete
		/// the map in the middle of that call.
		/// </summary>
		private global::System.Runtime.InteropServices.HandleRef swigCPtr;
		/// <summary>
		/// True when this wrapper is responsible for deleting the native map. swigRelease and
		/// Dispose clear it, so the delete runs at most once.
		/// </summary>
		protected bool swigCMemOwn;

		/// <summary>
		/// Adopts an existing native pointer. cMemoryOwn decides whether Dispose or the finalizer
		/// will later call delete_EntityMapConstraint on it.
		/// </summary>
		internal EntityMapConstraint(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
		}

		/// <summary>
		/// Gives native calls a handle for obj. A null wrapper becomes a zero pointer instead of
		/// throwing, so null arguments reach native code as null pointers.
		/// </summary>
		internal static global::System.Runtime.InteropServices.HandleRef getCPtr(EntityMapConstraint obj) {
			return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Hands ownership of the native map to the caller. The flag is cleared before Dispose
		/// runs, so Dispose only zeroes the stored handle and does not delete. The handle returned
		/// is the one read before that reset. A non-owning wrapper throws instead, and null yields
		/// a zero handle.
		/// </summary>
		internal static global::System.Runtime.InteropServices.HandleRef swigRelease(EntityMapConstraint obj) {
			if (obj != null) {
				if (!obj.swigCMemOwn) throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
				global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
				obj.swigCMemOwn = false;
				obj.Dispose();
				return ptr;
			} else {
				return new global::System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
			}
		}

		/// <summary>
		/// Safety net for wrappers that are never disposed: it deletes the native map if this
		/// wrapper still owns it.
		/// </summary>
		~EntityMapConstraint() {
			Dispose(false);
		}

		/// <summary>
		/// Deterministic cleanup. SuppressFinalize runs after the native delete, so a disposed
		/// wrapper is not finalized a second time.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// lock(this) serializes Dispose with concurrent callers. The zero-handle check makes
		/// repeat calls no-ops. The handle is reset even when the wrapper is not the owner, so any
		/// later native call through this wrapper receives a zero pointer.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			lock(this) {
				if (swigCPtr.Handle != global::System.IntPtr.Zero) {
					if (swigCMemOwn) {
						swigCMemOwn = false;
						amplcsharpPINVOKE.delete_EntityMapConstraint(swigCPtr);
					}
					swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Wraps the native result with cMemoryOwn false, so disposing or finalizing the returned
		/// Constraint never deletes the native object behind it.
		/// </summary>
		public Constraint getIndex(string name) {
			Constraint ret = new Constraint(amplcsharpPINVOKE.EntityMapConstraint_getIndex(swigCPtr, name), false);
			// The native call records failures instead of throwing across the boundary. This check
			// turns a recorded failure into a managed exception and discards the value already
			// computed. Every method below repeats this pattern.
			if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Count comes back as uint straight from the native map, with no conversion here.
		/// </summary>
		public uint size() {
		  uint ret = amplcsharpPINVOKE.EntityMapConstraint_size(swigCPtr);
		  if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
		}

		/// <summary>
		/// The returned iterator owns its native copy. Disposing it frees that memory at once
		/// rather than at finalization.
		/// </summary>
		public EntityMapConstraint.iterator begin() {
		  EntityMapConstraint.iterator ret = new EntityMapConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_begin(swigCPtr), true);
		  if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
		}

		/// <summary>
		/// Like begin, the result is an owning iterator. It can be compared with other iterators
		/// through equals or differs.
		/// </summary>
		public EntityMapConstraint.iterator end() {
		  EntityMapConstraint.iterator ret = new EntityMapConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_end(swigCPtr), true);
		  if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
		}

		/// <summary>
		/// The name goes to native code unchecked, and the result is an owning iterator like begin
		/// and end.
		/// </summary>
		public EntityMapConstraint.iterator find(string name) {
		  EntityMapConstraint.iterator ret = new EntityMapConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_find(swigCPtr, name), true);
		  if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
		}
	
		/// <summary>
		/// Iterator over the map, with the same pointer-plus-ownership-flag lifecycle as the outer
		/// class. Its many accessors each forward this iterator's handle to one native function.
		/// </summary>
		public class iterator : IDisposable {
			private global::System.Runtime.InteropServices.HandleRef swigCPtr;
			protected bool swigCMemOwn;

			/// <summary>
			/// cMemoryOwn is true for iterators from begin, end and find, and false for those from
			/// postIncrement.
			/// </summary>
			internal iterator(IntPtr cPtr, bool cMemoryOwn) {
				swigCMemOwn = cMemoryOwn;
				swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
			}

			internal static global::System.Runtime.InteropServices.HandleRef getCPtr(EntityMapConstraint.iterator obj) {
				return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
			}

			/// <summary>
			/// Same ownership transfer as the outer swigRelease: throws if not owned, otherwise
			/// clears the flag, zeroes the handle and returns the old one.
			/// </summary>
			internal static global::System.Runtime.InteropServices.HandleRef swigRelease(EntityMapConstraint.iterator obj) {
				if (obj != null) {
					if (!obj.swigCMemOwn) throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
					global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
					obj.swigCMemOwn = false;
					obj.Dispose();
					return ptr;
				} else {
					return new global::System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
				}
			}

			~iterator() {
				Dispose(false);
			}

			public void Dispose() {
				Dispose(true);
				global::System.GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Deletes through delete_EntityMapConstraint_iterator only while owned, then zeroes
			/// the handle so later calls pass a zero pointer.
			/// </summary>
			protected virtual void Dispose(bool disposing) {
				lock(this) {
					if (swigCPtr.Handle != global::System.IntPtr.Zero) {
						if (swigCMemOwn) {
							swigCMemOwn = false;
							amplcsharpPINVOKE.delete_EntityMapConstraint_iterator(swigCPtr);
						}
						swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
					}
				}
			}

			/// <summary>
			/// Returns a non-owning wrapper, so disposing the result only zeroes its handle and
			/// leaves the native iterator alone.
			/// </summary>
			public EntityMapConstraint.iterator postIncrement() {
				EntityMapConstraint.iterator ret = new EntityMapConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_iterator_postIncrement(swigCPtr), false);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// other goes through getCPtr, so a null argument reaches native code as a zero pointer
			/// rather than throwing here.
			/// </summary>
			public bool equals(EntityMapConstraint.iterator other) {
				bool ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_equals(swigCPtr, EntityMapConstraint.iterator.getCPtr(other));
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Separate native entry point from equals; the result is not computed by negating
			/// equals on the managed side.
			/// </summary>
			public bool differs(EntityMapConstraint.iterator other) {
				bool ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_differs(swigCPtr, EntityMapConstraint.iterator.getCPtr(other));
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Wraps the returned pointer without a null test, as a non-owning Constraint.
			/// </summary>
			public Constraint __ref__() {
				Constraint ret = new Constraint(amplcsharpPINVOKE.EntityMapConstraint_iterator___ref__(swigCPtr), false);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Unlike __ref__, a zero native pointer yields null instead of a wrapper around zero.
			/// </summary>
			public Constraint __deref__() {
				IntPtr cPtr = amplcsharpPINVOKE.EntityMapConstraint_iterator___deref__(swigCPtr);
				Constraint ret = (cPtr == IntPtr.Zero) ? null : new Constraint(cPtr, false);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// args and count are passed separately and not checked against each other here. The
			/// DataFrameBase result owns its native memory.
			/// </summary>
			public DataFrameBase getValues(string[] args, int count) {
				DataFrameBase ret = new DataFrameBase(amplcsharpPINVOKE.EntityMapConstraint_iterator_getValues(swigCPtr, args, count), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public bool isLogical() {
				bool ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_isLogical(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// drop and restore return nothing; any failure surfaces only through the
			/// pending-exception check.
			/// </summary>
			public void drop() {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_drop(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

			public void restore() {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_restore(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// This accessor and the other numeric ones through val each forward the handle to one
			/// native getter and return its double unchanged.
			/// </summary>
			public double body() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_body(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// String results are marshalled back by amplcsharpPINVOKE.
			/// </summary>
			public string astatus() {
				string ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_astatus(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Returned as the native int without conversion.
			/// </summary>
			public int defvar() {
				int ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_defvar(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double dinit() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_dinit(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double dinit0() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_dinit0(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double dual() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_dual(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double lb() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_lb(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double ub() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_ub(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double lbs() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_lbs(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double ubs() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_ubs(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double ldual() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_ldual(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double udual() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_udual(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double lslack() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_lslack(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double uslack() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_uslack(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public double slack() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_slack(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// sstatus and status below use distinct native getters, like astatus above.
			/// </summary>
			public string sstatus() {
				string ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_sstatus(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public string status() {
				string ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_status(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Setter; the value is passed through unchanged and errors appear only through the
			/// pending-exception check.
			/// </summary>
			public void setDual(double dual) {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_setDual(swigCPtr, dual);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

			public double val() {
				double ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_val(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Returns an owning BasicEntityConstraint.iterator, so iterators from this iterator
			/// must be disposed separately from it.
			/// </summary>
			public BasicEntityConstraint.iterator begin() {
				BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_iterator_begin(swigCPtr), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public BasicEntityConstraint.iterator end() {
				BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_iterator_end(swigCPtr), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// index goes through TupleBase.getCPtr, so a null tuple arrives as a zero pointer. The
			/// result owns its memory.
			/// </summary>
			public BasicEntityConstraint.iterator find(TupleBase index) {
				BasicEntityConstraint.iterator ret = new BasicEntityConstraint.iterator(amplcsharpPINVOKE.EntityMapConstraint_iterator_find(swigCPtr, TupleBase.getCPtr(index)), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// The two get overloads call separate native functions, get__SWIG_0 without an index
			/// and get__SWIG_1 with one. Both return owning ConstraintInstance wrappers.
			/// </summary>
			public ConstraintInstance get() {
				ConstraintInstance ret = new ConstraintInstance(amplcsharpPINVOKE.EntityMapConstraint_iterator_get__SWIG_0(swigCPtr), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// A null index becomes a zero pointer through TupleBase.getCPtr.
			/// </summary>
			public ConstraintInstance get(TupleBase index) {
				ConstraintInstance ret = new ConstraintInstance(amplcsharpPINVOKE.EntityMapConstraint_iterator_get__SWIG_1(swigCPtr, TupleBase.getCPtr(index)), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// Lower-case toString is an ordinary method and does not override object.ToString, so
			/// string formatting of the iterator does not call it.
			/// </summary>
			public string toString() {
				string ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_toString(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public string name() {
				string ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_name(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public string expand() {
				string ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_expand(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// The int comes straight from native code; isScalar and numInstances below are
			/// separate native queries, not derived from this value.
			/// </summary>
			public int indexarity() {
				int ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_indexarity(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public bool isScalar() {
				bool ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_isScalar(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public int numInstances() {
				int ret = amplcsharpPINVOKE.EntityMapConstraint_iterator_numInstances(swigCPtr);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// getIndexingSets and xref both return owning StringArray wrappers that free their
			/// native arrays on dispose.
			/// </summary>
			public StringArray getIndexingSets() {
				StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapConstraint_iterator_getIndexingSets(swigCPtr), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			public StringArray xref() {
				StringArray ret = new StringArray(amplcsharpPINVOKE.EntityMapConstraint_iterator_xref(swigCPtr), true);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
				return ret;
			}

			/// <summary>
			/// data is passed by handle only; the frame stays owned by the caller and a null frame
			/// becomes a zero pointer.
			/// </summary>
			public void setValues(DataFrameBase data) {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_setValues(swigCPtr, DataFrameBase.getCPtr(data));
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// Same handle passing as setValues, but through the native setSuffixes entry point.
			/// </summary>
			public void setSuffixes(DataFrameBase data) {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_setSuffixes(swigCPtr, DataFrameBase.getCPtr(data));
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// The double and string overloads of setSuffix map to separate native functions,
			/// chosen at compile time by the C# type of value.
			/// </summary>
			public void setSuffix(string suffix, double value) {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_setSuffix__SWIG_0(swigCPtr, suffix, value);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

			public void setSuffix(string suffix, string value) {
				amplcsharpPINVOKE.EntityMapConstraint_iterator_setSuffix__SWIG_1(swigCPtr, suffix, value);
				if (amplcsharpPINVOKE.SWIGPendingException.Pending) throw amplcsharpPINVOKE.SWIGPendingException.Retrieve();
			}

		}
	}
#pragma warning restore 1591
}
