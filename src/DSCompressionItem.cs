/*
 * Wraps one compression entry that lives on a native object reached through its handle, and
 * exposes the compressor name, a parameters child object and several read-only native queries.
 * While there is no native handle, Compressor is kept in a private temporary storage.
 * VCL_PopulateStorage copies the live value into that storage, and VCL_PopulateFromStorage writes
 * it back once a handle exists and then drops the storage. Every constructor disposes the base and
 * rethrows if setting up storage or Params fails.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Vcl.Native;
using Ixvotix.Design.AudioLabBasic;
using Vcl;

namespace Ixvotix.AudioLab
{
[Description("Base class for the DirectShow video and audio compressions.")]
[ToolboxItem(false)]
	public class DSCompressionItem : VclCollectionItem
	{
		/// <summary>
		/// After the base update, the old Params child is detached and a new one is bound to this
		/// item.
		/// </summary>
		public override void VCLUpdate()
		{
			base.VCLUpdate();
			Remove_VCL_Child( __m_VCL_Params );
			__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params" );
		}

		/// <summary>
		/// True only while values are being held in temporary storage rather than on the native
		/// object.
		/// </summary>
		[return: MarshalAs( UnmanagedType.U1 )]
		public override bool Get_Has_Storage()
		{
		return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Storage is assigned only at the end of this block, so the Compressor read here still
		/// comes from the native object. The value is therefore saved locally before the base call,
		/// which receives InvalidateHandle. With no handle, the new storage stays unassigned, and
		/// an existing storage is left as it is.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAs( UnmanagedType.U1 )] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var __VCL_STORAGE__ = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					__VCL_STORAGE__.Compressor.Set( Compressor );
				}

				__VCL_TMP_Storage__ = __VCL_STORAGE__;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// The field is cleared before the assignment so that the Compressor setter, finding a
		/// handle and no storage, writes to the native object and not back into storage. An
		/// unassigned stored value leaves the native value unchanged.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				var __VCL_STORAGE__ = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( __VCL_STORAGE__.Compressor.IsAssigned() )
					Compressor = __VCL_STORAGE__.Compressor.Get();
				__VCL_STORAGE__ = null as __T_VCL_TMP_STORAGE__;
			}

			base.VCL_PopulateFromStorage();
		}

		Ixvotix.AudioLab.DSCompressionItemParams __m_VCL_Params;
		[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[Description("Compressor parameters.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public Ixvotix.AudioLab.DSCompressionItemParams Params
		{
			get
			{
				return __m_VCL_Params;
			}

			// The given object is not kept. A new child is built from its contents after the
			// current child is detached.
			set
			{
				Remove_VCL_Child( __m_VCL_Params );
				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params", value );
			}
		}

		[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
		[Description("Compressor name.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Browsable( true )]
		public string Compressor
		{
			// An assigned stored value comes first, then the native property if there is a handle,
			// and otherwise "". For example, an item with no handle that was never assigned
			// returns "".
			get
			{
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Compressor.IsAssigned() )
					return __VCL_TMP_Storage__.Compressor.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Compressor" );

				return "";
			}

			// Whenever storage exists, the value goes there, even if a handle is present. Only
			// with a handle and no storage is it written to the native object.
			set
			{
				if(( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Compressor.Set( value );
				else
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "Compressor", value );
			}
		}

		/// <summary>
		/// This query and the next two pass the item's own handle directly to a native call and
		/// cache nothing.
		/// </summary>
		[Description("Returns the FourCC compression code for the compression if available.")]
		[Browsable( false )]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public uint Compression
		{
			get
			{
				return Ixvotix.AudioLab.Native.TDSCompressionItem.GetFourCCProp( Get_Own_Handle() );
			}
		}

		[Description("Returns if the compressor has dialog.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasDialog
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get
			{
				return Ixvotix.AudioLab.Native.TDSCompressionItem.GetHasDialog( Get_Own_Handle() );
			}
		}

		[Description("Returns the name of the direct show compression device.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public string DeviceName
		{
			get
			{
				return Ixvotix.AudioLab.Native.TDSCompressionItem.GetVC_DeviceName( Get_Own_Handle() );
			}
		}

		/// <summary>
		/// A non-null value is made owned by this item. Null is stored without an owner call.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public override VclBinaryData InternalData
		{
			get { return fBinaryData;}
			set
			{
				fBinaryData = value;
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}

		/// <summary>
		/// The native object fills the caller's ADevicesList, and its boolean result is returned
		/// unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetCompressorList( Strings ADevicesList )
		{
			return Ixvotix.AudioLab.Native.TDSCompressionItem.GetCompressorList( Get_Own_Handle(), ADevicesList );
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ShowDialog()
		{
		return Ixvotix.AudioLab.Native.TDSCompressionItem.ShowDialog( Get_Own_Handle() );
		}

		/// <summary>
		/// VclTmpStorage tracks whether a value was assigned, so a stored "" is still restored,
		/// while a value that was never set is skipped.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<string> Compressor = new VclTmpStorage<string>();
		}

		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
		/// <summary>
		/// Drops this item's storage and has the Params child drop its own before the base clean-up
		/// runs.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__ = null;

				__m_VCL_Params.VCL_DestroyIntStorge();

			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Unlike the container-based and parameterless forms, this constructor creates no
		/// temporary storage.
		/// </summary>
		public DSCompressionItem( int handle ) : base( handle )
		{
			try
			{
				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params" );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// Params copies other's parameters, or none if other is null. Compressor comes from
		/// other's stored value if it is assigned; otherwise it comes from other's live value when
		/// other has storage or a handle. InternalData is then shared with other.
		/// </summary>
		public DSCompressionItem ( IVclContainer container, int handle, DSCompressionItem other ) : base ( container, handle, other )
		{
			try
			{
									if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params", other?.Params );
				if( other == null )
				return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Compressor.IsAssigned() )
						Compressor = other.__VCL_TMP_Storage__.Compressor.Get();
				}

				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ))
				{
					Compressor = other.Compressor;
				}

				InternalData = other.InternalData;

			}
			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public DSCompressionItem( IVclContainer container, int handle ) : base( container, handle )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params" );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public DSCompressionItem ( IVclContainer container, string property_name, DSCompressionItem other ) : base ( container, property_name, other )
		{
			try
			{
									if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params", other?.Params );
				if( other == null )
				return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Compressor.IsAssigned() )
						Compressor = other.__VCL_TMP_Storage__.Compressor.Get();
				}

				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ))
				{
					Compressor = other.Compressor;
				}

				InternalData = other.InternalData;

			}
			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public DSCompressionItem ( IVclContainer container, string property_name ) : base ( container, property_name)
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params" );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public DSCompressionItem ( IVclContainer container ) : base ( container)
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params" );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// This form always starts with storage, so a Compressor set before a handle exists is held
		/// until VCL_PopulateFromStorage.
		/// </summary>
		public DSCompressionItem()
		{
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Params = new Ixvotix.AudioLab.DSCompressionItemParams( this, "Params" );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// Does nothing once the item is disposed.
		/// </summary>
		void __Destructor()
		{
			if( m_IsDisposed )
				return;

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__ = null;

			if( __m_VCL_Params != null )
				__m_VCL_Params.Dispose();
		}

		/// <summary>
		/// The base disposal sits in finally so it runs even if __Destructor throws. When disposing
		/// is false, the Params child is not touched.
		/// </summary>
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
		{
			if ( disposing )
			{
				try
				{
					__Destructor();
				}

				finally
				{
					base.Dispose(true);
				}

			}

			else
				base.Dispose( false );
		}

	}

}
