/*
 * Wraps a native collection of capture sources with two boolean settings, LinkRelated and
 * UseCurrent. Both follow a two-mode scheme: while a private temporary storage exists, reads and
 * writes use it, and otherwise they go to the native object. VCL_PopulateStorage snapshots both
 * values into new storage, and VCL_PopulateFromStorage pushes assigned values back and discards
 * the storage. Items, Count and ShowDialog query the native layer with the owned handle, and each
 * indexer read wraps a fresh DSCaptureSource around the returned item handle. Constructors choose
 * the starting mode from the container and can copy settings from another instance.
 */
using System;

using System.ComponentModel;




namespace Ixvotix.AudioLab
{
	[ToolboxItem( false )]
	[Description( @"Collection of Signal sources for DirectShow video and audio capture devices." )]
	public class DSSwitches : Vcl.VclProperty
	{
		/// <summary>
		/// Pending values of the two settings; each slot tracks assignment separately, so one can
		/// be pushed to the native object without the other.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<bool>	LinkRelated;
			public Vcl.VclTmpStorage<bool>	UseCurrent;
		}

		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Both getters run while the storage field is still null, so they return native values;
		/// with no handle, the new storage is left unassigned.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ local_storage = new __T_VCL_TMP_STORAGE__();

				if( Get_Own_Handle() != 0 )
				{
					local_storage.LinkRelated.Set( LinkRelated );
					local_storage.UseCurrent.Set( UseCurrent );
				}
				__VCL_TMP_Storage__ = local_storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ local_storage = __VCL_TMP_Storage__;
				// Storage is detached before the setters run so that, with a handle owned, they
				// write through to the native object instead of refilling the storage.
				__VCL_TMP_Storage__ = null;
					try
					{
						// Each setting is applied only if assigned; an unassigned one keeps its
						// native value.
						if( local_storage.LinkRelated.IsAssigned() )
							LinkRelated = local_storage.LinkRelated.Get();
							if( local_storage.UseCurrent.IsAssigned() )
								UseCurrent = local_storage.UseCurrent.Get();
					}
					finally
					{
						if( local_storage is IDisposable )
							((IDisposable)local_storage).Dispose();
					}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.Runtime.CompilerServices.IndexerName( "Items" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"Returns individual source by index." )]
		public DSCaptureSource this[ int Index ]
		{
			get
			{
				// A new wrapper is built on every access around the item handle the native layer
				// returns for Index; Index is passed on without a range check here.
				return new DSCaptureSource( Native.TDSSwitches.GetItem( Get_Own_Handle(), Index ) );
			}
		}

		[DefaultValue( false ) ]
		[Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
		[Description( @"Links related Video and Audio sources." )]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool LinkRelated
		{
			get
			{
				// Unlike UseCurrent, the stored slot is returned whenever storage exists, without
				// an IsAssigned check.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.LinkRelated.Get();
				// The native read and write use dedicated TDSSwitches calls rather than the
				// named-property access that UseCurrent uses.
				if( Get_Own_Handle() != 0 )
					return Native.TDSSwitches.GetLinkRelated(Get_Own_Handle());
				// False is the fallback with neither storage nor a handle, matching the
				// DefaultValue attribute.
				return false;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.LinkRelated.Set( value );
				else
					Native.TDSSwitches.SetLinkRelated(Get_Own_Handle(),value);
			}
		}

		[DefaultValue( true ) ]
		[Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
		[Description( @"Specifies if the current settings will be used." )]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool UseCurrent
		{
			get
			{
				// Storage is used only for an assigned value. Otherwise the native integer
				// property is read and any nonzero value means true, so 2 gives true and 0 gives
				// false.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.UseCurrent.IsAssigned() )
					return __VCL_TMP_Storage__.UseCurrent.Get();
				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(),"UseCurrent") != 0;
				// True is the fallback with neither an assigned stored value nor a handle,
				// matching DefaultValue(true).
				return true;
			}
			set
			{
				// Storage is created on demand when no handle is owned, and an existing storage
				// takes the value even with a handle. Otherwise the value is written natively,
				// with true as 1 and false as 0.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.UseCurrent.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(),"UseCurrent", value ? 1 : 0 );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( @"Count of available video or audio sources." )]
		[Browsable( false )]
		public int Count
		{
			get
			{
				return Native.TDSSwitches.GetCount(Get_Own_Handle());
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				return fBinaryData;
			}
			set
			{
				// The assigned object becomes owned by this instance; null is stored without an
				// owner call.
				fBinaryData = value;
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}
		public bool ShowDialog()
		{
			return Native.TDSSwitches.ShowDialog(Get_Own_Handle());
		}

		/// <summary>
		/// Discards storage without pushing pending settings to the native object.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if( __VCL_TMP_Storage__ is IDisposable )
					((IDisposable)__VCL_TMP_Storage__).Dispose();

				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}

		public DSSwitches( Int32 handle ) : base( handle )
		{
		}

		/// <summary>
		/// Copy constructor: storage mode follows the container. Settings then come from other's
		/// assigned storage slots, or else through other's getters when it has storage or owns a
		/// handle. A failure disposes the base before rethrowing.
		/// </summary>
		public DSSwitches( Vcl.IVclContainer container, Int32 handle, DSSwitches other ) : base( container, handle, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null)
					return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.LinkRelated.IsAssigned() )
						LinkRelated = other.__VCL_TMP_Storage__.LinkRelated.Get();
					if( other.__VCL_TMP_Storage__.UseCurrent.IsAssigned() )
						UseCurrent = other.__VCL_TMP_Storage__.UseCurrent.Get();
				}
				else if( other.Get_Has_Storage() || (other.Get_Own_Handle() != 0) )
				{
					// Here other's storage field is null, so its getters return native values or,
					// with no handle, the defaults false and true.
					LinkRelated = other.LinkRelated;
					UseCurrent = other.UseCurrent;
				}
				// The same object other returns is handed over and re-owned by this instance
				// through the setter.
				InternalData = other.InternalData;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Storage is created only when the container itself is holding storage.
		/// </summary>
		public DSSwitches( Vcl.IVclContainer container, Int32 handle ) : base( container, handle )
		{
			try
			{
				if( ! container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		public DSSwitches( Vcl.IVclContainer container, String property_name, DSSwitches other ) : base( container, property_name, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null)
					return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.LinkRelated.IsAssigned() )
						LinkRelated = other.__VCL_TMP_Storage__.LinkRelated.Get();
					if( other.__VCL_TMP_Storage__.UseCurrent.IsAssigned() )
						UseCurrent = other.__VCL_TMP_Storage__.UseCurrent.Get();
				}
				else if( other.Get_Has_Storage() || (other.Get_Own_Handle() != 0) )
				{
					LinkRelated = other.LinkRelated;
					UseCurrent = other.UseCurrent;
				}
				InternalData = other.InternalData;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		public DSSwitches( Vcl.IVclContainer container, String property_name ) : base( container, property_name )
		{
			try
			{
				if( ! container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		public DSSwitches( Vcl.IVclContainer container ) : base( container )
		{
			try
			{
				if( ! container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Storage always exists here, so settings made before a native object is attached are
		/// kept.
		/// </summary>
		public DSSwitches()
		{
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Disposes storage when it implements IDisposable, leaving the reference set; nothing is
		/// done once the instance is already disposed.
		/// </summary>
		void ReleaseStorage()
		{
			if( m_IsDisposed )
				return;
			
			if( __VCL_TMP_Storage__ is IDisposable )
				((IDisposable)__VCL_TMP_Storage__).Dispose();
		}

		/// <summary>
		/// Explicit disposal releases storage first, and the finally still disposes the base if
		/// that throws; finalization goes straight to the base.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					ReleaseStorage();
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
