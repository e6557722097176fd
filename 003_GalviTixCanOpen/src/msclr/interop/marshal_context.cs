using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	// Summary:
	//      A base class for the context nodes.
	// Remarks:
	//      The context nodes manage memory and
	//      other resources used in the marshaling operations.
	internal class context_node_base
	{
		public context_node_base()
		{}

		//  Summary:
		//     Defines if a context node needs the marshal context.
		public static bool _Needs_Context = true;
	}

	// Summary:
	//      A context node that owns a native string buffer and frees it on disposal.
	internal class native_string_context_node : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		private unsafe void _finalize()
		{
			// Frees the native string through the module's own routine; _ptr is never set in this
			// class.
			Module1.jr((void*)_ptr);
		}

		private unsafe void _dispose()
		{
			Module1.jr((void*)_ptr);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				Module1.jr((void*)_ptr);
			}
			else
			{
				_dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	// Summary:
	//      A context node that copies a String into unmanaged memory
	//      and hands out a pointer to it.
	internal class string_to_hglobal_context_node : context_node_base, IDisposable
	{
		private IntPtr _ip;

		// Summary:
		//      Allocate the unmanaged copy and pass its address out.
		// Parameters:
		//      _to_object:
		//          Receives the pointer to the converted string.
		//      _from_object:
		//          The string to perform the conversion on.
		public unsafe string_to_hglobal_context_node(char** _to_object, string _from_object)
		{
			// The string is copied as UTF-16 into global memory that stays valid until this node
			// is disposed.
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*_to_object = (char*)_ip.ToPointer();
		}

		private void _finalize()
		{
			_dispose();
		}

		// Summary:
		//      Free any allocated memory.
		private void _dispose()
		{
			// _ip is set back to zero after freeing, so disposing twice frees it only once.
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
				_ip = IntPtr.Zero;
			}
		}

		// Summary:
		//      Disposes of the allocated memory.
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_dispose();
			}
			else
			{
				_dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	// Summary:
	//     A cleanup class holding objects used in marshaling.
	// Remarks:
	//     Objects in the clean-up list that are IDisposable are
	//     disposed of when the context is disposed.
	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{}

		private void dispose_clean_up_list()
		{
			// Disposes only the items that implement IDisposable, in the order they were added;
			// the list is not cleared.
			foreach (object item in _clean_up_list)
			{
				IDisposable disposable = item as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				dispose_clean_up_list();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public class internal_marshaler
		{
			public internal_marshaler()
			{}
		}
	}
}
