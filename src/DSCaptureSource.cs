/*
 * Backs one capture-source channel's Enabled flag and its read-only name with a native object
 * reached through a handle. While no native handle exists, writes to Enabled are held in a private
 * temporary storage object. VCL_PopulateFromStorage later pushes any assigned value to the native
 * side and drops that storage, and VCL_PopulateStorage does the reverse by snapshotting the live
 * value. The constructors start with storage when the container is storing values, and can copy
 * Enabled from another instance.
 */
using System;
using System.Drawing.Design;

namespace Ixvotix.AudioLab
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description( "Signal source for DirectShow video and audio capture devices class." )]
	public class DSCaptureSource : Vcl.VclProperty
	{
		/// <summary>
		/// Returns true only while this class's temporary storage object exists, meaning property
		/// writes are held on the managed side.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			if(__VCL_TMP_Storage__ != null)
				return true;

			return false;
		}

		//Holds the temporary storage values
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage< bool >             Enabled;
		}

		//declares the temporary storage field
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		/// <summary>
		/// A buffer is created only when none exists, so values already buffered are never
		/// overwritten; the base then buffers its own values.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var Storage = new __T_VCL_TMP_STORAGE__();

				// Enabled is read before the field is assigned below, so the getter still goes to
				// the native object rather than to the empty new buffer.
				if( this.Get_Own_Handle() != 0 )
				{
					Storage.Enabled.Set( Enabled );
				}

				__VCL_TMP_Storage__ = Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}


		/// <summary>
		/// Values are applied only when there is both a handle and a buffer; otherwise only the
		/// base runs.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				var Storage = __VCL_TMP_Storage__;

				// The field is cleared before Enabled is assigned, so the setter calls the native
				// object instead of writing back into the buffer being drained.
				__VCL_TMP_Storage__ = null;
				if( Storage.Enabled.IsAssigned() )
					Enabled= Storage.Enabled.Get();

				if ( Storage is System.IDisposable )
				{
					(Storage as System.IDisposable).Dispose();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description( "Returns the name of the source channel." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public  string Name
		{
			get
			{
				// Read by name from the native object on every access; nothing is buffered for it.
				String Result = Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Name" );
				return Result;
			}
		}

		[System.ComponentModel.Description( "Enables/Disables a single capture device source channel." )]
		[System.ComponentModel.DefaultValue( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public  bool Enabled
		{
			set
			{
				// With no handle and no buffer yet, a buffer is made so the value survives until a
				// handle exists.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				// An existing buffer takes priority even when a handle is present, until
				// VCL_PopulateFromStorage drains it.
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Enabled.Set( value );
					return;
				}

				Native.TVLDSCaptureSource.SetEnabledProp( Get_Own_Handle(), value );
			}
			get
			{
				// Buffered value first, then the native value, then false, which matches the
				// declared default.
				if( __VCL_TMP_Storage__ != null )
				{
					return __VCL_TMP_Storage__.Enabled.Get();
				}

				if( Get_Own_Handle() != 0 )
				{
					return Native.TVLDSCaptureSource.GetEnabledProp( Get_Own_Handle() );
				}

				return false;
			}
		}

		/// <summary>
		/// Discards the buffer without applying its values to the native object, then lets the base
		/// do the same.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if ( __VCL_TMP_Storage__ is System.IDisposable )
				{
					(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
				}
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}

		public DSCaptureSource( System.Int32 handle ) : base( handle ) {}
		/// <summary>
		/// Copy constructor. If the other instance has a buffer, only a value it actually assigned
		/// is copied. Otherwise its live value is copied. For example, an other instance that
		/// buffered true yields Enabled true here, stored in this buffer or sent to the native
		/// object.
		/// </summary>
		public DSCaptureSource( Vcl.IVclContainer container , System.Int32 handle, DSCaptureSource other ) : base( container , handle, other )
		{
			Boolean Initialized = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					Initialized = true;
					return;
				}
				
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
						this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
					Initialized = true;
					return;
				}

				// If the other instance has neither a buffer nor a handle, there is no value to
				// copy.
				if( !other.Get_Has_Storage() )
					if( other.Get_Own_Handle() == 0 )
					{
						Initialized = true;
						return;
					}

				this.Enabled = other.Enabled;
				Initialized = true;
			}
			finally
			{
				// Initialized is still false only if an exception left the try block, so the base
				// is disposed before the exception propagates.
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public DSCaptureSource( Vcl.IVclContainer container , System.Int32 handle ) : base( container , handle )
		{
			Boolean Initialized = false;
			try
			{
				if( !container.Get_Has_Storage() )
				{
					Initialized = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public DSCaptureSource( Vcl.IVclContainer container , System.String property_name, DSCaptureSource other ) : base( container , property_name, other )
		{
			Boolean Initialized = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					Initialized = true;
					return;
				}
				
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
						this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
					Initialized = true;
					return;
				}

				if( !other.Get_Has_Storage() )
					if( other.Get_Own_Handle() == 0 )
					{
						Initialized = true;
						return;
					}

				this.Enabled = other.Enabled;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public DSCaptureSource( Vcl.IVclContainer container , System.String property_name ) : base( container , property_name )
		{
			Boolean Initialized = false;
			try
			{
				if( !container.Get_Has_Storage() )
				{
					Initialized = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public DSCaptureSource( Vcl.IVclContainer container ) : base( container )
		{
			Boolean Initialized = false;
			try
			{
				if( !container.Get_Has_Storage() )
				{
					Initialized = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}
		
		/// <summary>
		/// Always starts with a buffer, since this overload has no handle to write to.
		/// </summary>
		public DSCaptureSource() 
		{
			Boolean Initialized = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		private void _Dispose( )
		{
			if( m_IsDisposed )
				return;

			if( __VCL_TMP_Storage__ != null )
			{
				if ( __VCL_TMP_Storage__ is System.IDisposable )
				{
					(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
				}
			}
		}

		/// <summary>
		/// With true, this class's buffer is released first, and the finally disposes the base even
		/// if that throws. With false, only the base is called.
		/// </summary>
		protected override void Dispose (bool Param1)
		{
			if ( Param1 )
			{
				try
				{
					_Dispose( );
				}
				finally 
				{
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}

		
	}
}
