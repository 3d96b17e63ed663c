/*
 * Wraps a native device object whose DeviceName value lives in one of two places: a private
 * temporary storage, or the native string property. Reads and writes use the storage while it
 * exists and the native object otherwise. VCL_PopulateStorage snapshots the native value into new
 * storage, and VCL_PopulateFromStorage later pushes assigned values back and drops the storage.
 * Constructors choose the starting mode from the container and can copy DeviceName and
 * InternalData from another instance. The opened and driver names, the selection checks, the
 * device listing and the dialog all call the native layer directly with the owned handle.
 */
using System;

using System.ComponentModel;




namespace Ixvotix.AudioLab
{
	[Description( @"Base class for the DirectShow video and audio device classes." )]
	[ToolboxItem( false )]
	public class DSDevice : Vcl.VclProperty
	{
		/// <summary>
		/// Holds DeviceName while it cannot or should not reach the native object; the slot tracks
		/// whether it was assigned, so only assigned values are pushed back.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string>	DeviceName;
		}

		/// <summary>
		/// Null means DeviceName goes straight to the native object; non-null means reads and
		/// writes use this storage, even when a handle is owned.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Storage is built before the field is set, so the DeviceName getter still reads the
		/// native value for the snapshot; an existing storage is left as is.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ local_storage = new __T_VCL_TMP_STORAGE__();

				if( Get_Own_Handle() != 0 )
				{
					local_storage.DeviceName.Set( DeviceName );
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
				// Detaching first makes the DeviceName setter take the native path, since the
				// handle is nonzero and storage is null; otherwise the value would land back in
				// the storage being drained.
				__VCL_TMP_Storage__ = null;
					try
					{
						// An unassigned name is skipped, so the native object keeps its own value.
						if( local_storage.DeviceName.IsAssigned() )
							DeviceName = local_storage.DeviceName.Get();
					}
					finally
					{
						if( local_storage is IDisposable )
							((IDisposable)local_storage).Dispose();
					}
			}

			base.VCL_PopulateFromStorage();
		}

		[Browsable( true )]
		[DefaultValue( "" ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
		[Description( @"User friendly name of the device." )]
		public String DeviceName
		{
			get
			{
				// Storage wins only when it holds an assigned name; an empty storage falls through
				// to the native lookup or to the empty default.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.DeviceName.IsAssigned() )
					return __VCL_TMP_Storage__.DeviceName.Get();
				if( Get_Own_Handle() != 0 )
				{
					String StorageString = Vcl.Native.Access.VCL_GetStringProperty(Get_VCL_Handle(),"DeviceName");
					{
						String __DeviceNameResult = StorageString;
						return __DeviceNameResult;
					}
				}
				return "";
			}
			set
			{
				// With neither a handle nor storage, storage is created on demand so the value is
				// kept; if storage exists, the value is deferred to it even when a handle is
				// owned.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.DeviceName.Set( value );
				else
					Vcl.Native.Access.VCL_SetStringProperty(Get_VCL_Handle(),"DeviceName", value );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( @"Name of the driver currently used for capturing or output." )]
		[Browsable( false )]
		public string OpenedDriverName
		{
			get
			{
				// Read from the native object on every access; nothing is kept in storage.
				return Native.TDSDevice.GetVC_OpenedDriverName(Get_Own_Handle());
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( @"Name of the device currently used for capturing or output." )]
		[Browsable( false )]
		public string OpenedDeviceName
		{
			get
			{
				return Native.TDSDevice.GetVC_OpenedDeviceName(Get_Own_Handle());
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( @"Driver name of the device." )]
		[Browsable( false )]
		public string DriverName
		{
			get
			{
				return Native.TDSDevice.GetVC_DriverName(Get_Own_Handle());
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
		public bool IsSelectedDefault()
		{
			return Native.TDSDevice.IsSelectedDefault(Get_Own_Handle());
		}

		public bool IsSelectedNone()
		{
			return Native.TDSDevice.IsSelectedNone(Get_Own_Handle());
		}

		public virtual bool GetDeviceList( Vcl.Strings ADevicesList, DSDriverInfo ADriverInfo )
		{
			return Native.TDSDevice.GetDeviceList(Get_Own_Handle(),ADevicesList,ADriverInfo);
		}
		public virtual bool GetDeviceList( Vcl.Strings ADevicesList )
		{
			return Native.TDSDevice.GetDeviceList(Get_Own_Handle(),ADevicesList);
		}

		public bool ShowDeviceSelctDialog()
		{
			return Native.TDSDevice.ShowDeviceSelctDialog(Get_Own_Handle());
		}

		/// <summary>
		/// Drops storage without pushing its values to the native object, so any pending DeviceName
		/// is discarded.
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

		public DSDevice( Int32 handle ) : base( handle )
		{
		}

		/// <summary>
		/// Copy constructor: storage mode follows the container. The name then comes from other's
		/// storage when it has one, copying only an assigned value, or else through other's getter.
		/// A failure disposes the base before rethrowing.
		/// </summary>
		public DSDevice( Vcl.IVclContainer container, Int32 handle, DSDevice other ) : base( container, handle, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null)
					return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
						DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
				}
				else if( other.Get_Has_Storage() || (other.Get_Own_Handle() != 0) )
				{
					DeviceName = other.DeviceName;
				}
				// The same object other returns is handed over, and the setter makes this instance
				// its owner.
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
		public DSDevice( Vcl.IVclContainer container, Int32 handle ) : base( container, handle )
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

		public DSDevice( Vcl.IVclContainer container, String property_name, DSDevice other ) : base( container, property_name, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null)
					return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
						DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
				}
				else if( other.Get_Has_Storage() || (other.Get_Own_Handle() != 0) )
				{
					DeviceName = other.DeviceName;
				}
				InternalData = other.InternalData;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		public DSDevice( Vcl.IVclContainer container, String property_name ) : base( container, property_name )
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

		public DSDevice( Vcl.IVclContainer container ) : base( container )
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
		/// Storage always exists here, so a DeviceName set before a native object is attached is
		/// kept.
		/// </summary>
		public DSDevice()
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
		/// Disposes the storage if it implements IDisposable but leaves the reference set; nothing
		/// happens once the instance is marked disposed.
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
