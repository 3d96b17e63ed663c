/*
 * Holds the Enabled flag of a master pumping component either in a managed temporary storage
 * object or on the native object behind its handle. While there is no handle, reads and writes go
 * to the storage. VCL_PopulateFromStorage later moves an assigned value onto the native object and
 * drops the storage. VCL_PopulateStorage does the reverse by capturing the native value. Each
 * constructor decides from the container's storage state whether to start with storage, may copy
 * Enabled from a source instance, and disposes the base object if its body throws.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using Vcl;
using Vcl.Native;
using Ixvotix.Design.AudioLabBasic;
using Ixvotix.SignalLab;
using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
		[ToolboxItem( false )]
		[Description( "Specifies the master pumping settings." )]
		public class DefaultEnabledMasterPumping : MasterPumping
		{
			/// <summary>
			/// True exactly while the temporary storage object exists, so containers and copy
			/// constructors can tell whether values still live on the managed side.
			/// </summary>
			public override bool Get_Has_Storage()
			{
				return ( __VCL_TMP_Storage__ != null ) ? true : false;
			}

			public override void VCL_PopulateStorage( bool InvalidateHandle )
			{
				// Storage is created only once; with a handle the current native Enabled is
				// captured first so a later VCL_PopulateFromStorage can restore it.
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ LocalStorage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
					{
						LocalStorage.Enabled.Set( Enabled );
					}

					__VCL_TMP_Storage__ = LocalStorage;
				}

				base.VCL_PopulateStorage( InvalidateHandle );
			}

			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 )
				{
					if( __VCL_TMP_Storage__ != null )
					{
						__T_VCL_TMP_STORAGE__ LocalStorage = __VCL_TMP_Storage__;
						// The field is cleared before Enabled is assigned so the setter finds no
						// storage and writes to the native object instead of back into the storage
						// being drained.
						__VCL_TMP_Storage__ = null;
						if( LocalStorage.Enabled.IsAssigned() )
						{
							Enabled = LocalStorage.Enabled.Get();
						}

						IDisposable LocalObject = LocalStorage as IDisposable;
						if( LocalObject != null )
						{
							LocalObject.Dispose();
						}
					}
				}

				base.VCL_PopulateFromStorage();
			}
				[Browsable(true)]
				[DefaultValue( true )]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
				[Editor( typeof( LocalPropertyEditor), typeof(UITypeEditor))]
				public bool Enabled
				{
					get
					{
						// Storage wins only when it holds a value; otherwise a nonzero native
						// integer means true, and with neither the result is true, matching
						// DefaultValue.
						if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() )
						{
							return __VCL_TMP_Storage__.Enabled.Get();
						}
						else if( Get_Own_Handle() != 0 )
						{
							return ( Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 );
						}
						else
						{
							return true;
						}
					}
					set
					{
						// Without a handle, storage is created on demand, so setting Enabled
						// before the native object exists never reaches native code.
						if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						{
							__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
						}

						if( __VCL_TMP_Storage__ != null )
						{
							__VCL_TMP_Storage__.Enabled.Set( value );
						}
						else
						{
							Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
						}
					}
				}

		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				IDisposable Object =  __VCL_TMP_Storage__ as IDisposable;
				if( Object != null )
				{
					Object.Dispose();
				}

				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}


		public DefaultEnabledMasterPumping( int handle ) : base( handle )
		{
		}

		public DefaultEnabledMasterPumping( Vcl.IVclContainer container, int  handle, DefaultEnabledMasterPumping other) : base( container, handle, other )
		{
			bool Ok = false;
			try
			{
if( container.Get_Has_Storage() )
{
	__VCL_TMP_Storage__ =  new __T_VCL_TMP_STORAGE__();
}

if (other==null)
{
  Ok = true;
  return;
}

// A source that still has storage supplies only a value it has assigned; if nothing is assigned,
// this instance keeps its default.
if( other.__VCL_TMP_Storage__ != null )
{
	if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
	{
		Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
	}
	Ok = true;
	return;
}

// A source with neither storage nor handle could only report the default true, so nothing is
// copied.
if( ( other.Get_Has_Storage() == false ) && ( other.Get_Own_Handle() == 0 ) )
{
	Ok = true;
	return;
}

// Otherwise the getter reads the value from the source's native object, and this instance's setter
// routes it into storage or to its own native object.
Enabled = other.Enabled;
Ok = true;

			}
			finally
			{
				// Ok is still false only if something above threw, and then the base object is
				// disposed before the exception leaves the constructor.
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		public DefaultEnabledMasterPumping( Vcl.IVclContainer container, int  handle ) : base( container, handle )
		{
			bool Ok = false;
			try
			{
if( container.Get_Has_Storage() == false )
{
	Ok = true;
	return;
}
__VCL_TMP_Storage__ =  new __T_VCL_TMP_STORAGE__();
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}


		public DefaultEnabledMasterPumping( Vcl.IVclContainer container, string property_name, DefaultEnabledMasterPumping other) : base( container, property_name, other )
		{
			bool Ok = false;
			try
			{
if( container.Get_Has_Storage() )
{
	__VCL_TMP_Storage__ =  new __T_VCL_TMP_STORAGE__();
}

if (other==null)
{
  Ok = true;
  return;
}

if( other.__VCL_TMP_Storage__ != null )
{
	if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
	{
		Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
	}
	Ok = true;
	return;
}

if( ( other.Get_Has_Storage() == false ) && ( other.Get_Own_Handle() == 0 ) )
{
	Ok = true;
	return;
}

Enabled = other.Enabled;
Ok = true;

			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		public DefaultEnabledMasterPumping( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool Ok = false;
			try
			{
if( container.Get_Has_Storage() == false )
{
	Ok = true;
	return;
}
__VCL_TMP_Storage__ =  new __T_VCL_TMP_STORAGE__();
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}


		public DefaultEnabledMasterPumping( Vcl.IVclContainer container) : base( container )
		{
			bool Ok = false;
			try
			{
if( container.Get_Has_Storage() == false )
{
	Ok = true;
	return;
}
__VCL_TMP_Storage__ =  new __T_VCL_TMP_STORAGE__();
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// With no container to ask, this constructor always starts with storage.
		/// </summary>
		public DefaultEnabledMasterPumping()
		{
			bool Ok = false;
			try
			{

__VCL_TMP_Storage__ =  new __T_VCL_TMP_STORAGE__();
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		private void _DisposeUnusedStorage()
		{
		  if( m_IsDisposed )
		    return;

			if ( __VCL_TMP_Storage__ != null )
			{
				IDisposable o =  __VCL_TMP_Storage__ as IDisposable;
				if( o != null )
				{
					o.Dispose();
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Cleanup runs inside try so that base.Dispose(true) still runs if it throws; the
			// finalizer path calls only the base.
			if (disposing)
			{
				try
				{
					_DisposeUnusedStorage();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage< bool > Enabled;
		}

	}
}
