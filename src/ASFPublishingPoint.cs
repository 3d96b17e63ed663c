/*
 * Wraps one publishing point entry of a native component collection. Its four settings live either
 * in a private temporary storage object or on the native side, reached by property name through
 * the handle. Each getter first uses an assigned stored value, then the native value when
 * Get_Own_Handle() is nonzero, and otherwise a default. Each setter writes to storage whenever
 * storage exists and goes native only when it does not. VCL_PopulateStorage snapshots native
 * values into storage, and VCL_PopulateFromStorage replays them once a handle exists and
 * re-registers the Status handlers. Constructors build the status dispatcher and the Credentials
 * child, optionally copy settings from another item, and release the base object if any step
 * throws.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Web.UI;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Design;
using Vcl;
using Vcl.Native;
using Ixvotix.AudioLab.Native;
using Ixvotix.Design.AudioLabBasic;

namespace Ixvotix.AudioLab
{
[ToolboxItem(false)]
[Description("Publishing point settings class.")]
public class ASFPublishingPoint : VclCollectionItem
{
	/// <summary>
	/// Combined multicast delegate of all Status subscribers; the dispatcher is handed this whole
	/// chain on every add, remove or re-check.
	/// </summary>
	WMFStatusEvent __m_VCL_OnStatus;
	/// <summary>
	/// Dispatcher bound to this item for the "OnStatus" event; created in every constructor and
	/// recreated in VCLUpdate.
	/// </summary>
	Native.MLWMFBaseComponent._WMFStatusEvent_ __m_VCL_OnStatusDispatch;

	/// <summary>
	/// Rebuilds the dispatcher and replaces the Credentials child; the old child goes to
	/// Remove_VCL_Child before the fresh one, built without a source object, is created.
	/// </summary>
	public override void VCLUpdate()
	{
		base.VCLUpdate();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		Remove_VCL_Child( __m_VCL_Credentials );
		__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
	}

	/// <summary>
	/// Holds values set while there is no native handle; each slot records whether it was assigned,
	/// so only assigned values are later pushed to the native side or copied into another item.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<string>	ServerURL;
		public VclTmpStorage<string>	TemplateURL;
		public VclTmpStorage<bool>	AutoDestroy;
		public VclTmpStorage<bool>	Enabled;
	}

	/// <summary>
	/// Null means properties read and write the native side directly; non-null means setters write
	/// here even when a handle exists.
	/// </summary>
	__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		bool local__gen_ret;

		// True while temporary storage exists; constructors check this on their container to
		// decide whether a new child starts in storage mode.
		local__gen_ret = ( __VCL_TMP_Storage__ != null );

		return local__gen_ret;
	}

	/// <summary>
	/// Storage is created only when absent, so pending values already stored are kept. Inside this
	/// branch the field is still null, so the getters used below return native values when
	/// Get_Own_Handle() is nonzero; without a handle the new storage stays unassigned and getters
	/// keep returning defaults.
	/// </summary>
	public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ local__gen_bra;

			local__gen_bra = new __T_VCL_TMP_STORAGE__();

			if( Get_Own_Handle() != 0 )
			{
				{
					local__gen_bra.ServerURL.Set( ServerURL );

					local__gen_bra.TemplateURL.Set( TemplateURL );

					local__gen_bra.AutoDestroy.Set( AutoDestroy );

					local__gen_bra.Enabled.Set( Enabled );
				}
			}
			// Attached only after it is filled, so the getters above never see a half-filled
			// object.
			__VCL_TMP_Storage__ = local__gen_bra;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Without a handle the pending values stay in storage for a later call.
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ storageData__ = __VCL_TMP_Storage__;
				{
					// Storage must be detached before these assignments: while it is non-null each
					// setter would write back into it instead of calling the native setter.
					__VCL_TMP_Storage__ = null;

					if( storageData__.ServerURL.IsAssigned() )
						ServerURL = storageData__.ServerURL.Get();

					if( storageData__.TemplateURL.IsAssigned() )
						TemplateURL = storageData__.TemplateURL.Get();

					if( storageData__.AutoDestroy.IsAssigned() )
						AutoDestroy = storageData__.AutoDestroy.Get();

					if( storageData__.Enabled.IsAssigned() )
						Enabled = storageData__.Enabled.Get();
				}
				( storageData__ as IDisposable )?.Dispose();
			}
			// Runs whenever a handle exists, passing the current delegate chain with the now-valid
			// handle; subscriptions added earlier were registered with whatever handle
			// Get_Own_Handle() gave at that time.
			__m_VCL_OnStatusDispatch.CheckReff( Get_Own_Handle(), "OnStatus", __m_VCL_OnStatus );
		}
		base.VCL_PopulateFromStorage();
	}

	/// <summary>
	/// Each add or remove first updates the combined delegate and then passes the resulting chain,
	/// which is null after the last handler is removed, to the dispatcher with the current handle.
	/// </summary>
	[Description("Occurs on ASF Publishing point status.")]
	public event WMFStatusEvent Status { add { __m_VCL_OnStatus = ( WMFStatusEvent )Delegate.Combine( __m_VCL_OnStatus, value ); __m_VCL_OnStatusDispatch.AddReff( Get_Own_Handle(), "OnStatus", __m_VCL_OnStatus ); } remove { __m_VCL_OnStatus = ( WMFStatusEvent )Delegate.Remove( __m_VCL_OnStatus, value ); __m_VCL_OnStatusDispatch.RemoveReff( Get_Own_Handle(), "OnStatus", __m_VCL_OnStatus ); } }
	ASFCredentials __m_VCL_Credentials;

	/// <summary>
	/// The setter removes the current child and builds a new ASFCredentials owned by this item from
	/// the given value, so the getter afterwards returns the new object, not the one assigned.
	/// </summary>
	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
	[Description("Specifies credentials login information.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public ASFCredentials Credentials { get{ return __m_VCL_Credentials; } set { Remove_VCL_Child( __m_VCL_Credentials ); __m_VCL_Credentials = new ASFCredentials( this, "Credentials", value ); } }

	/// <summary>
	/// Getter order: assigned stored value, then native "ServerURL" when Get_Own_Handle() is
	/// nonzero, else empty string. The setter creates storage when there is neither handle nor
	/// storage; on a parameterless-constructed item, ServerURL = "x" lands in storage and reads
	/// back "x" before any handle exists.
	/// </summary>
	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[DefaultValue(@"")]
	[Description("Specifies the desired server publishing point URL.")]
	public string ServerURL { get{ string _tmp_property_value_; if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.ServerURL.IsAssigned() ) _tmp_property_value_ = __VCL_TMP_Storage__.ServerURL.Get(); else if( Get_Own_Handle() != 0 ) _tmp_property_value_ = Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "ServerURL" ); else _tmp_property_value_ = @""; return _tmp_property_value_; } set{ if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if( __VCL_TMP_Storage__ != null ) __VCL_TMP_Storage__.ServerURL.Set( value ); else Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "ServerURL", value ); } }

	/// <summary>
	/// Same storage-then-native rule as ServerURL, under the native name "TemplateURL" and with an
	/// empty-string default.
	/// </summary>
	[DefaultValue(@"")]
	[Description("Optional URL of an existing publishing point to use as a template.")]
	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string TemplateURL { get{ string _tmp_property_value_; if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.TemplateURL.IsAssigned() ) _tmp_property_value_ = __VCL_TMP_Storage__.TemplateURL.Get(); else if( Get_Own_Handle() != 0 ) _tmp_property_value_ = Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "TemplateURL" ); else _tmp_property_value_ = @""; return _tmp_property_value_; } set{ if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if( __VCL_TMP_Storage__ != null ) __VCL_TMP_Storage__.TemplateURL.Set( value ); else Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "TemplateURL", value ); } }

	/// <summary>
	/// The native side holds an integer: the getter treats any nonzero value as true and the setter
	/// sends 1 or 0. With neither a stored value nor a handle the getter returns true, matching
	/// DefaultValue.
	/// </summary>
	[DefaultValue(true)]
	[Browsable(true)]
	[Description("Specifies whether to remove the publishing point after the push sink disconnects from the server.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
	public bool AutoDestroy { [return: MarshalAs(UnmanagedType.U1)] get{ bool _tmp_property_value_; if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.AutoDestroy.IsAssigned() ) _tmp_property_value_ = __VCL_TMP_Storage__.AutoDestroy.Get(); else if( Get_Own_Handle() != 0 ) _tmp_property_value_ = ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "AutoDestroy" ) != 0 ); else _tmp_property_value_ = true; return _tmp_property_value_; } [param: MarshalAs(UnmanagedType.U1)] set{ if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if( __VCL_TMP_Storage__ != null ) __VCL_TMP_Storage__.AutoDestroy.Set( value ); else Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "AutoDestroy", value ? 1 : 0 ); } }

	/// <summary>
	/// Same integer mapping and true default as AutoDestroy, under the native name "Enabled".
	/// </summary>
	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
	[DefaultValue(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[Description("Enables/Disables the publishing point.")]
	public bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get{ bool _tmp_property_value_; if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() ) _tmp_property_value_ = __VCL_TMP_Storage__.Enabled.Get(); else if( Get_Own_Handle() != 0 ) _tmp_property_value_ = ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 ); else _tmp_property_value_ = true; return _tmp_property_value_; } [param: MarshalAs(UnmanagedType.U1)] set{ if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if( __VCL_TMP_Storage__ != null ) __VCL_TMP_Storage__.Enabled.Set( value ); else Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 ); } }

	/// <summary>
	/// Drops pending values without applying them, then has Credentials drop its own storage before
	/// the base class runs.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		if ( __VCL_TMP_Storage__ != null )
		{
			( __VCL_TMP_Storage__ as IDisposable )?.Dispose();
			__VCL_TMP_Storage__ = null;
		}

		__m_VCL_Credentials.VCL_DestroyIntStorge();

		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Leaves storage null, so every setter writes through the native handle.
	/// </summary>
	public ASFPublishingPoint( int handle ) : base( handle )
	{
		// Stays false until every step succeeds; if a step throws, the finally block disposes the
		// base object before the exception propagates.
		bool _created_normally_ = false;
		try
		{
		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Copy constructor: Credentials are built from other's Credentials, then settings are copied
	/// by one of three paths.
	/// </summary>
	public ASFPublishingPoint( IVclContainer container, int handle, ASFPublishingPoint other ) : base( container, handle, other )
	{
		bool _created_normally_ = false;
		try
		{
		// A new item starts in storage mode when its container is in storage mode, so the copied
		// values below stay in storage too.
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials", other?.Credentials );
		if( other == null )
		{
			_created_normally_ = true;
			return;
		}

		// Other still has pending values, so only its assigned slots are copied and unassigned
		// settings keep this item's own defaults or native values.
		if( other.__VCL_TMP_Storage__ != null )
		{
			{
				if( other.__VCL_TMP_Storage__.ServerURL.IsAssigned() )
					ServerURL = other.__VCL_TMP_Storage__.ServerURL.Get();

				if( other.__VCL_TMP_Storage__.TemplateURL.IsAssigned() )
					TemplateURL = other.__VCL_TMP_Storage__.TemplateURL.Get();

				if( other.__VCL_TMP_Storage__.AutoDestroy.IsAssigned() )
					AutoDestroy = other.__VCL_TMP_Storage__.AutoDestroy.Get();

				if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
			}
			_created_normally_ = true;
			return;
		}

		// Other has neither storage nor handle, so its getters would only return defaults; nothing
		// is copied.
		if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
		{
			_created_normally_ = true;
			return;
		}

		// Otherwise read other's current values through its getters, which come from its native
		// side.
		ServerURL = other.ServerURL;

		TemplateURL = other.TemplateURL;

		AutoDestroy = other.AutoDestroy;

		Enabled = other.Enabled;
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	public ASFPublishingPoint( IVclContainer container, int handle ) : base( container, handle )
	{
		bool _created_normally_ = false;
		try
		{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Same three copy paths as the handle-based copy constructor, but the base binds this item by
	/// property name.
	/// </summary>
	public ASFPublishingPoint( IVclContainer container, string property_name, ASFPublishingPoint other ) : base( container, property_name, other )
	{
		bool _created_normally_ = false;
		try
		{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials", other?.Credentials );
		if( other == null )
		{
			_created_normally_ = true;
			return;
		}

		if( other.__VCL_TMP_Storage__ != null )
		{
			{
				if( other.__VCL_TMP_Storage__.ServerURL.IsAssigned() )
					ServerURL = other.__VCL_TMP_Storage__.ServerURL.Get();

				if( other.__VCL_TMP_Storage__.TemplateURL.IsAssigned() )
					TemplateURL = other.__VCL_TMP_Storage__.TemplateURL.Get();

				if( other.__VCL_TMP_Storage__.AutoDestroy.IsAssigned() )
					AutoDestroy = other.__VCL_TMP_Storage__.AutoDestroy.Get();

				if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
			}
			_created_normally_ = true;
			return;
		}

		if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
		{
			_created_normally_ = true;
			return;
		}

		ServerURL = other.ServerURL;

		TemplateURL = other.TemplateURL;

		AutoDestroy = other.AutoDestroy;

		Enabled = other.Enabled;
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	public ASFPublishingPoint( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool _created_normally_ = false;
		try
		{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	public ASFPublishingPoint( IVclContainer container ) : base( container )
	{
		bool _created_normally_ = false;
		try
		{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Always creates storage because there is no container or handle; all settings stay local
	/// until VCL_PopulateFromStorage runs with a handle.
	/// </summary>
	public ASFPublishingPoint()
	{
		bool _created_normally_ = false;
		try
		{
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnStatusDispatch = new Native.MLWMFBaseComponent._WMFStatusEvent_( this );

		__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
		_created_normally_ = true;
		}
		finally
		{
			if( !_created_normally_ )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Stops when the item is already disposed, so a repeated Dispose does not release the
	/// dispatcher or the credentials twice.
	/// </summary>
	void ___dispose_method___()
	{
		if( m_IsDisposed )
			return;
		if( __VCL_TMP_Storage__ != null )
			( __VCL_TMP_Storage__ as IDisposable )?.Dispose();
		// Clears the dispatcher's "OnStatus" registration for the current handle before
		// Credentials, which may be null, is disposed.
		__m_VCL_OnStatusDispatch.ClearReff( Get_Own_Handle(), "OnStatus" );
		__m_VCL_Credentials?.Dispose();
	}

	/// <summary>
	/// Managed cleanup runs only when disposing is true, and base.Dispose(true) still runs in the
	/// finally block if cleanup throws; the false path only calls base.Dispose(false).
	/// </summary>
	protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool __disposing ) { if( __disposing ) { try { ___dispose_method___(); } finally { base.Dispose( true ); } } else base.Dispose( false ); }
}
}
