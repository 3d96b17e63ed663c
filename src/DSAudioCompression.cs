/*
 * Wraps native-backed audio settings objects: a DirectShow audio compression setting with an
 * Enabled flag and an item collection, and an ASF profile with a FileName and a ProfileLoad event.
 * While a property object has no native handle of its own, values go into a private temporary
 * storage object. Once it has a handle, values are read and written by property name through
 * Vcl.Native.Access. VCL_PopulateStorage snapshots native values into storage, and
 * VCL_PopulateFromStorage pushes the assigned ones back and drops the storage. The nested event
 * bridge classes keep one combined delegate registered against a native handle and event name.
 * Their Delegate overrides turn native arguments into EventArgs, call that delegate, and copy
 * writable fields back through ref parameters.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.Collections.Generic;
using System.Text;
using Vcl;
using System.Runtime.InteropServices;

using Ixvotix.SignalLab;
using Ixvotix.Design.AudioLabBasic;
using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
/// <summary>
/// Typed collection of DSAudioCompressionItem. Every override and `new` member here forwards to
/// DSCompressionItems&lt;DSAudioCompressionItem&gt; and hands back the item type, so callers get
/// typed results without casting.
/// </summary>
[System.ComponentModel.Editor( typeof( DSAudioCompressionItemsCollectionEditor ), typeof( UITypeEditor ))]
public class DSAudioCompressionItems : Ixvotix.AudioLab.DSCompressionItems<DSAudioCompressionItem>
{
	/// <summary>
	/// Each CreateInstance overload builds a new DSAudioCompressionItem from exactly the arguments
	/// it received. This overload passes a container, a property name and another item to copy
	/// from.
	/// </summary>
	protected override DSAudioCompressionItem CreateInstance( Vcl.IVclContainer container, string property_name, DSAudioCompressionItem other )
	{
		DSAudioCompressionItem anItem = new DSAudioCompressionItem( container, property_name, other );
		return anItem;
	}

	protected override DSAudioCompressionItem CreateInstance( int CollectionItem )
	{
		DSAudioCompressionItem anItem = new DSAudioCompressionItem( CollectionItem );
		return anItem;
	}

	protected override DSAudioCompressionItem CreateInstance()
	{
		DSAudioCompressionItem anItem = new DSAudioCompressionItem();
		return anItem;
	}

 /// <summary>
 /// Hides the base indexer. Get and set go straight to GetItem and SetItem, so index checking is
 /// whatever the base does.
 /// </summary>
 new public DSAudioCompressionItem this[ int index ]
 {
  get
  {

   DSAudioCompressionItem anItem = base.GetItem( index );
   return anItem;
  }
  set
  {
   base.SetItem( index, value );
  }
 }
 
 /// <summary>
 /// Internal counterpart of Add(), returning the item created by the base IntAdd.
 /// </summary>
 internal new DSAudioCompressionItem IntAdd()
 {
  DSAudioCompressionItem NewItem = base.IntAdd();
  return NewItem;
 }

 new public void Insert( int index, DSAudioCompressionItem value )
 {
  base.Insert ( index, value );
 }
 
 new public void Add( DSAudioCompressionItem value )
 {
  base.Add( value );
 }
 
 new public DSAudioCompressionItem Add()
 {
  DSAudioCompressionItem NewItem = base.Add();
  return NewItem;
 }

 public override void Add( int count )
 {
  base.Add( count );
 }
 
 new public void AddRange( DSAudioCompressionItem[] value )
 {
  base.AddRange( value );
 }

 new public void Remove( int index )
 {
  base.Remove( index );
 }
 
 new public void Remove( DSAudioCompressionItem value )
 {
  base.Remove( value );
 }
 
 /// <summary>
 /// Searches base.List directly rather than calling a base IndexOf.
 /// </summary>
 new public int IndexOf( DSAudioCompressionItem value )
 {
  int anIndex = base.List.IndexOf( value );
  return anIndex;
 }

 /// <summary>
 /// Only calls the base. DSAudioCompression calls this on its collection while tearing down its own
 /// temporary storage.
 /// </summary>
 public override void VCL_DestroyIntStorge()
 {
  base.VCL_DestroyIntStorge();
 }
 
 /// <summary>
 /// The constructors only forward their arguments to the matching base constructor and add no
 /// state.
 /// </summary>
 public DSAudioCompressionItems( int handle ) : base( handle )
 {
 }

 public DSAudioCompressionItems( Vcl.IVclContainer container, int handle, DSAudioCompressionItems other ) : base( container, handle, other )
 {
 }

 public DSAudioCompressionItems( Vcl.IVclContainer container, int handle ) : base( container, handle )
 {
 }

 public DSAudioCompressionItems( Vcl.IVclContainer container, string property_name, DSAudioCompressionItems other ) : base( container, property_name, other )
 {
 }

 public DSAudioCompressionItems( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
 {
 }

 public DSAudioCompressionItems( Vcl.IVclContainer container ) : base( container )
 {
 }

 public DSAudioCompressionItems() : base()
 {
 }
}
}


/* Namespace Ixvotix.AudioLab */

namespace Ixvotix.AudioLab
{
/// <summary>
/// Compression settings object owning an Enabled flag and a DSAudioCompressionItems collection; it
/// is hidden from the toolbox.
/// </summary>
[ToolboxItem(false)]
[Description("DirectShow Audio compression settings class.")]
public class DSAudioCompression : Vcl.VclProperty
{
	/// <summary>
	/// Created in every constructor with this object as container and "Compressions" as property
	/// name. It is replaced, not reused, by the Compressions setter.
	/// </summary>
	DSAudioCompressionItems __m_VCL_Compressions;

	/// <summary>
	/// Holds Enabled while there is no native handle. IsAssigned separates a value that was set
	/// from one never set, so only set values are copied onward.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<bool> Enabled;
	}

	/// <summary>
	/// True exactly while the temporary storage object exists. Constructors of child properties ask
	/// their container this to decide whether they also start in storage mode.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	override public bool Get_Has_Storage()
	{
		if( __VCL_TMP_Storage__ != null )
			return true;
		return false;
	}

	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	/// <summary>
	/// Creates storage only once, so calling this again does not overwrite a pending value.
	/// </summary>
	override public void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ aPropertyStorage = new __T_VCL_TMP_STORAGE__();
			// Enabled is read before the storage field is assigned, so the getter still takes the
			// native branch and snapshots the live value. Assigning the field first would make the
			// getter read the empty storage instead.
			if( Get_Own_Handle() != 0 )
			{
				aPropertyStorage.Enabled.Set( Enabled );
			}

			__VCL_TMP_Storage__ = aPropertyStorage;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	/// <summary>
	/// Storage is applied only once a native handle exists; without one, the storage stays in place
	/// and only the base call runs.
	/// </summary>
	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{                                  
				__T_VCL_TMP_STORAGE__ aPropertyStorage = __VCL_TMP_Storage__;
				// The field is cleared before Enabled is assigned so the setter writes to the
				// native object rather than back into the storage being emptied.
				__VCL_TMP_Storage__ = null;
				if( aPropertyStorage.Enabled.IsAssigned() )
				{
					Enabled = aPropertyStorage.Enabled.Get();
				}

				if( aPropertyStorage as IDisposable != null )
					( aPropertyStorage as IDisposable ).Dispose();
			}
		}
		base.VCL_PopulateFromStorage();
	}

	/// <summary>
	/// Compressions collection, serialized by content so the designer writes its items rather than
	/// a reference.
	/// </summary>
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
	[Browsable(true)]
	[Description("Collection of compressions.")]
	public DSAudioCompressionItems Compressions
	{
		get { return __m_VCL_Compressions; }
		// Removes the current collection from this container, then builds a new collection that
		// copies from value. The object passed in is never stored, so after a.Compressions = b,
		// a.Compressions is a different instance from b.
		set
		{
			Remove_VCL_Child( __m_VCL_Compressions );
			__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions", value );
		}
	}

	[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ))]
	[Description("Enables/Disables the compression.")]
	[DefaultValue( false )]
	[Browsable( true )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	public bool Enabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Lookup order is temporary storage, then the native integer property "Enabled", then
			// false when neither exists. A native value of 2 yields true, since any nonzero value
			// counts.
			if( __VCL_TMP_Storage__ != null )
			{
				return __VCL_TMP_Storage__.Enabled.Get();
			}
			else if( Get_Own_Handle() != 0 )
			{
				int ret = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" );
				return ret != 0;
			}
			else
				return false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			// With neither a handle nor storage, storage is created so the value is kept until a
			// handle exists instead of being written to handle 0.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Enabled.Set( value );
			}
			else
			{
				// The native property is an integer, so true is sent as 1 and false as 0.
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
			}
		}
	}

	/// <summary>
	/// Passes this object's own handle and the caller's list to the native
	/// TALDSAudioCompression.GetCompressorList and returns its result unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool GetCompressorList( Vcl.Strings ADevicesList )
	{
		bool ret = TALDSAudioCompression.GetCompressorList( Get_Own_Handle(), ADevicesList );
		return ret;
	}

	override public void VCL_DestroyIntStorge()
	{
		// Drops the storage without writing it back, so a pending Enabled value is discarded; the
		// collection's storage is then torn down before the base.
		if( __VCL_TMP_Storage__ != null )
		{
			if( __VCL_TMP_Storage__ as IDisposable != null )
				( __VCL_TMP_Storage__ as IDisposable ).Dispose();
			__VCL_TMP_Storage__ = null;
		}

		__m_VCL_Compressions.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Handle-only constructor, so no storage is created. If building the collection throws,
	/// bCreated stays false, the finally block disposes the base, and the exception still
	/// propagates.
	/// </summary>
	public DSAudioCompression( int handle ) : base( handle )
	{
		bool bCreated = false;
		try
		{
			__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions" );
			bCreated = true;
		}
		finally
		{
			if( !bCreated )
				base.Dispose( true );
		}

	}

	/// <summary>
	/// Storage mode follows the container's. Enabled is copied from other in this order: its
	/// assigned storage value, nothing when it has neither storage nor handle, otherwise its live
	/// value.
	/// </summary>
	public DSAudioCompression( Vcl.IVclContainer container, int handle, DSAudioCompression other ) : base( container, handle, other )
	{
		bool bCreated = false;
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			// A null other passes null on, so the new collection starts without a source.
			__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions", other?.Compressions );
			if( other == null )
			{
				bCreated = true;
				return;
			}

			// Only a value assigned in other's storage is copied; an unassigned slot leaves this
			// object's Enabled untouched.
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
				{
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				}
				bCreated = true;
				return;
			}
			else if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				bCreated = true;
				return;
			}


			// Reached when other has no temporary storage but does not meet the no-storage,
			// no-handle exit, so the getter reads its value through the native branch.
			Enabled = other.Enabled;
			bCreated = true;
		}
		finally
		{
			if( !bCreated )
				base.Dispose( true );
		}
	}


 public DSAudioCompression( Vcl.IVclContainer container, int handle ) : base( container, handle )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();


		__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions" );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}

 }

 /// <summary>
 /// Same copy order as the handle-based copy constructor, with this object addressed by property
 /// name in its container.
 /// </summary>
 public DSAudioCompression( Vcl.IVclContainer container, string property_name, DSAudioCompression other ) : base( container, property_name, other )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions", other?.Compressions );
		if( other == null )
		{
			bCreated = true;
			return;
		}

		if( other.__VCL_TMP_Storage__ != null )
		{
			if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
			{
				Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
			}
			bCreated = true;
			return;
		}
		else if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
		{
			bCreated = true;
			return;
		}

		Enabled = other.Enabled;
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}

 }

 public DSAudioCompression( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions" );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}
 }

 public DSAudioCompression( Vcl.IVclContainer container ) : base( container )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions" );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}

 }

 /// <summary>
 /// With no container to ask, this constructor always starts in storage mode.
 /// </summary>
 public DSAudioCompression() : base()
 {
	bool bCreated = false;
	try
	{
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_Compressions = new DSAudioCompressionItems( this, "Compressions" );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}
 }

 /// <summary>
 /// Returns at once when already disposed. The collection is disposed through ?., which tolerates a
 /// null field.
 /// </summary>
 void ReleaseResources()
 {
	if( m_IsDisposed )
		return;

	if( __VCL_TMP_Storage__ != null )
	{
		if( __VCL_TMP_Storage__ as IDisposable != null )
			( __VCL_TMP_Storage__ as IDisposable ).Dispose();
	}

	__m_VCL_Compressions?.Dispose();
 }

/// <summary>
/// The try/finally makes base.Dispose(true) run even if releasing the storage or collection throws.
/// The finalizer path (disposing false) touches no managed members.
/// </summary>
protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
 if(disposing)
 {
  try
  {	
   ReleaseResources();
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


/* Namespace Ixvotix.AudioLab */

namespace Ixvotix.AudioLab
{
/// <summary>
/// Design-time collection editor, attached to DSAudioCompressionItems through the Editor attribute
/// on that class.
/// </summary>
internal class DSAudioCompressionItemsCollectionEditor : VCLCustomCollectionEditor<DSAudioCompressionItems, DSAudioCompressionItem>
{
  public DSAudioCompressionItemsCollectionEditor(Type type)
     : base(type)
  {
  }
}
}


/* Namespace Ixvotix.AudioLab */

namespace Ixvotix.AudioLab
{
/// <summary>
/// Carries the ALoaded flag. It is writable so a handler can change it, and the native bridge
/// copies the final value back.
/// </summary>
public class ASFProfileLoadEventArgs : EventArgs
{
	bool _m_ALoaded;
	public bool ALoaded { [return: MarshalAs(UnmanagedType.U1)] get { return _m_ALoaded; } [param: MarshalAs(UnmanagedType.U1)] set { _m_ALoaded = value; } }
	public ASFProfileLoadEventArgs( [MarshalAs(UnmanagedType.U1)] bool _a_ALoaded ) : base()
	{
		_m_ALoaded = _a_ALoaded;
	}
}
}


/* Namespace Ixvotix.AudioLab.Native.MLASFProfile */

namespace Ixvotix.AudioLab.Native.MLASFProfile
{
/// <summary>
/// Bridges the native profile-load callback to an ASFProfileLoadEvent delegate and manages its
/// registration by handle and event name.
/// </summary>
public class _ASFProfileLoadEvent_ : _ASFProfileLoadEventBase_
{
	protected Ixvotix.AudioLab.ASFProfileLoadEvent mCallBack;

	public _ASFProfileLoadEvent_( object aOwner ) : base( aOwner )
	{
	}

	/// <summary>
	/// P1 is not used. Worked case: native passes P2 false, a handler sets ALoaded to true, and
	/// true is written back to the native caller through P2.
	/// </summary>
	public override void Delegate( ref int P1, ref bool P2 )
	{
		Ixvotix.AudioLab.ASFProfileLoadEventArgs aArgs = new Ixvotix.AudioLab.ASFProfileLoadEventArgs( P2 );
		mCallBack( mOwner, aArgs );
		P2 = aArgs.ALoaded;
	}

	/// <summary>
	/// Stores the whole combined delegate, replacing the previous one, then registers with the
	/// native side for this handle and event name.
	/// </summary>
	public void AddReff( int aHandle, string aEventName, Ixvotix.AudioLab.ASFProfileLoadEvent aDelegate )
	{
		mCallBack = aDelegate;
		base.AddReffInt( aHandle, aEventName );
	}

	/// <summary>
	/// When removing the last handler leaves the combined delegate null, the native registration is
	/// cleared. Otherwise it is re-registered with the remaining handlers.
	/// </summary>
	public void RemoveReff( int aHandle, string aEventName, Ixvotix.AudioLab.ASFProfileLoadEvent aDelegate )
	{
		if( aDelegate == null )
			base.ClearReff( aHandle, aEventName );
		else
			AddReff( aHandle, aEventName, aDelegate );
	}

	/// <summary>
	/// Re-registers only when a delegate with handlers exists. The owner calls this after a native
	/// handle becomes available, so handlers added earlier get bound to it.
	/// </summary>
	public void CheckReff( int aHandle, string aEventName, Ixvotix.AudioLab.ASFProfileLoadEvent aDelegate )
	{
		if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
		{
			base.ClearReff( aHandle, aEventName );
			AddReff( aHandle, aEventName, aDelegate );
		}

	}

}
}


/* Namespace Ixvotix.AudioLab */

namespace Ixvotix.AudioLab
{
/// <summary>
/// Profile property holding FileName and raising ProfileLoad; it is hidden from the toolbox.
/// </summary>
[Description("Windows Media Format Profile property type.")]
[ToolboxItem(false)]
public class ASFProfile : Vcl.VclProperty
{
	/// <summary>
	/// Combined ProfileLoad handlers; the bridge in the next field forwards native callbacks to
	/// them.
	/// </summary>
	ASFProfileLoadEvent __m_VCL_OnProfileLoad;
	Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_ __m_VCL_OnProfileLoadDispatch;

	/// <summary>
	/// Holds FileName while there is no native handle.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<string> FileName;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	override public bool Get_Has_Storage()
	{
		if( __VCL_TMP_Storage__ != null )
			return true;
		return false;
	}

	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	override public void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ aPropertyStorage = new __T_VCL_TMP_STORAGE__();
			// FileName is read before the field is set, so the getter returns the native value
			// rather than the empty storage.
			if( Get_Own_Handle() != 0 )
			{
				aPropertyStorage.FileName.Set( FileName );
			}

			__VCL_TMP_Storage__ = aPropertyStorage;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{                          
				__T_VCL_TMP_STORAGE__ aPropertyStorage = __VCL_TMP_Storage__;
				// Clearing the field first lets the FileName setter reach the native object.
				__VCL_TMP_Storage__ = null;
				if( aPropertyStorage.FileName.IsAssigned() )
				{
					FileName = aPropertyStorage.FileName.Get();
				}

				if( aPropertyStorage as IDisposable != null )
					( aPropertyStorage as IDisposable ).Dispose();
			}
			// Handlers added while the handle was 0 were registered against 0, so they are
			// re-registered here with the real handle.
			__m_VCL_OnProfileLoadDispatch.CheckReff( Get_Own_Handle(), "OnProfileLoad", __m_VCL_OnProfileLoad );

        }
        base.VCL_PopulateFromStorage();
	}

	[Description("Occurs when the Windows Media Encoder encoding profile has been loaded.")]
	public event ASFProfileLoadEvent ProfileLoad
	{
		add
		{
			// Each add re-registers the full combined delegate, not just the added handler.
			__m_VCL_OnProfileLoad = (ASFProfileLoadEvent) System.Delegate.Combine( __m_VCL_OnProfileLoad, value );
			__m_VCL_OnProfileLoadDispatch.AddReff( Get_Own_Handle(), "OnProfileLoad", __m_VCL_OnProfileLoad );
		}
		remove
		{
			__m_VCL_OnProfileLoad = (ASFProfileLoadEvent)System.Delegate.Remove( __m_VCL_OnProfileLoad, value );
			__m_VCL_OnProfileLoadDispatch.RemoveReff( Get_Own_Handle(), "OnProfileLoad", __m_VCL_OnProfileLoad );
		}
	}

	[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ))]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Description("File Name of the profile to be loaded.")]
	[Browsable( true )]
	[DefaultValue("")]
	public string FileName
	{
		get
		{
			// Unlike Enabled, storage wins only when FileName was assigned there. An unassigned
			// slot with a nonzero handle falls through to the native value, and with no handle the
			// result is "".
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.FileName.IsAssigned() )
			{
				return __VCL_TMP_Storage__.FileName.Get();
			}
			else if( Get_Own_Handle() != 0 )
			{
				string ret = Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "FileName" );
				return ret;
			}
			else
				return "";
		}
		set
		{
			// Same storage-or-native rule as the Enabled setter: with no handle and no storage,
			// storage is created first.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.FileName.Set( value );
			}
			else
			{
				Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "FileName", value );
			}
		}
	}

	/// <summary>
	/// Discards any pending FileName without writing it to the native object.
	/// </summary>
	override public void VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
		{
			if( __VCL_TMP_Storage__ as IDisposable != null )
				( __VCL_TMP_Storage__ as IDisposable ).Dispose();
			__VCL_TMP_Storage__ = null;
		}

		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Every constructor creates the dispatch bridge, because ProfileLoad, VCL_PopulateFromStorage
	/// and ReleaseResources use it without a null check.
	/// </summary>
	public ASFProfile( int handle ) : base( handle )
	{
		bool bCreated = false;
		try
		{
			__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );
			bCreated = true;
		}
		finally
		{
			if( !bCreated )
				base.Dispose( true );
		}

	}

	/// <summary>
	/// FileName is copied with the same precedence as DSAudioCompression's Enabled; ProfileLoad
	/// handlers are not copied.
	/// </summary>
	public ASFProfile( Vcl.IVclContainer container, int handle, ASFProfile other ) : base( container, handle, other )
	{
		bool bCreated = false;
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );

			if( other == null )
			{
				bCreated = true;
				return;
			}

			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.FileName.IsAssigned() )
				{
					FileName = other.__VCL_TMP_Storage__.FileName.Get();
				}
				bCreated = true;
				return;
			}
			else if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				bCreated = true;
				return;
			}

			FileName = other.FileName;
			bCreated = true;
		}
		finally
		{
			if( !bCreated )
				base.Dispose( true );
		}
	}


 public ASFProfile( Vcl.IVclContainer container, int handle ) : base( container, handle )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}

 }

 /// <summary>
 /// Same copy rules as the handle-based copy constructor, addressed by property name.
 /// </summary>
 public ASFProfile( Vcl.IVclContainer container, string property_name, ASFProfile other ) : base( container, property_name, other )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );

		if( other == null )
		{
			bCreated = true;
			return;
		}

		if( other.__VCL_TMP_Storage__ != null )
		{
			if( other.__VCL_TMP_Storage__.FileName.IsAssigned() )
			{
				FileName = other.__VCL_TMP_Storage__.FileName.Get();
			}
			bCreated = true;
			return;
		}
		else if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
		{
			bCreated = true;
			return;
		}

		FileName = other.FileName;
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}

 }

 public ASFProfile( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}
 }

 public ASFProfile( Vcl.IVclContainer container ) : base( container )
 {
	bool bCreated = false;
	try
	{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}

 }

 /// <summary>
 /// Always starts in storage mode, since no container is available.
 /// </summary>
 public ASFProfile() : base()
 {
	bool bCreated = false;
	try
	{
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_( this );
		bCreated = true;
	}
	finally
	{
		if( !bCreated )
			base.Dispose( true );
	}
 }

 /// <summary>
 /// After the storage, the native OnProfileLoad registration for this object's handle is cleared.
 /// </summary>
 void ReleaseResources()
 {
	if( m_IsDisposed )
		return;

	if( __VCL_TMP_Storage__ != null )
	{
		if( __VCL_TMP_Storage__ as IDisposable != null )
			( __VCL_TMP_Storage__ as IDisposable ).Dispose();
	}

	__m_VCL_OnProfileLoadDispatch.ClearReff( Get_Own_Handle(), "OnProfileLoad" );
 }

/// <summary>
/// The try/finally makes base.Dispose(true) run even if ReleaseResources throws.
/// </summary>
protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
 if(disposing)
 {
  try
  {	
   ReleaseResources();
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


/* Namespace Ixvotix.AudioLab */

namespace Ixvotix.AudioLab
{
/// <summary>
/// Read-only status argument filled once by the constructor.
/// </summary>
public class WMFStatusEventArgs : EventArgs
{
	WMFStatus _m_AStatus;
	public WMFStatus AStatus { get { return _m_AStatus; } }
	public WMFStatusEventArgs( WMFStatus _a_AStatus ) : base()
	{
		_m_AStatus = _a_AStatus;
	}
}
}


/* Namespace Ixvotix.AudioLab.Native.MLWMFBaseComponent */

namespace Ixvotix.AudioLab.Native.MLWMFBaseComponent
{
/// <summary>
/// Bridges the native error callback to an ErrorEvent delegate.
/// </summary>
public class _ErrorEvent_ : _ErrorEventBase_
{
	protected Ixvotix.SignalLab.ErrorEvent mCallBack;

	public _ErrorEvent_( object aOwner ) : base( aOwner )
	{
	}

	/// <summary>
	/// P1 is not used. The args are built from P2, P3 and P4, and Handled is written back to P4 so
	/// a handler can report the error as handled.
	/// </summary>
	public override void Delegate( int P1, string P2, int P3, ref bool P4 )
	{
		Ixvotix.SignalLab.ErrorEventArgs aArgs = new Ixvotix.SignalLab.ErrorEventArgs( P2, P3, P4 );
		mCallBack( mOwner, aArgs );
		P4 = aArgs.Handled;
	}

	public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.ErrorEvent aDelegate )
	{
		mCallBack = aDelegate;
		base.AddReffInt( aHandle, aEventName );
	}

	public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.ErrorEvent aDelegate )
	{
		if( aDelegate == null )
			base.ClearReff( aHandle, aEventName );
		else
			AddReff( aHandle, aEventName, aDelegate );
	}

	public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.ErrorEvent aDelegate )
	{
		if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
		{
			base.ClearReff( aHandle, aEventName );
			AddReff( aHandle, aEventName, aDelegate );
		}

	}

};

/// <summary>
/// Bridges the native warning callback; nothing flows back to the native side.
/// </summary>
public class _WarningEvent_ : _WarningEventBase_
{
	protected Ixvotix.SignalLab.WarningEvent mCallBack;

	public _WarningEvent_( object aOwner ) : base( aOwner )
	{
	}

	public override void Delegate( int P1, string P2, int P3 )
	{
		Ixvotix.SignalLab.WarningEventArgs aArgs = new Ixvotix.SignalLab.WarningEventArgs( P2, P3 );
		mCallBack( mOwner, aArgs );
	}

	public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.WarningEvent aDelegate )
	{
		mCallBack = aDelegate;
		base.AddReffInt( aHandle, aEventName );
	}

	public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.WarningEvent aDelegate )
	{
		if( aDelegate == null )
			base.ClearReff( aHandle, aEventName );
		else
			AddReff( aHandle, aEventName, aDelegate );
	}

	public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.WarningEvent aDelegate )
	{
		if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
		{
			base.ClearReff( aHandle, aEventName );
			AddReff( aHandle, aEventName, aDelegate );
		}

	}

};

}


/* Namespace Ixvotix.AudioLab.Native.MLWMFBaseComponent */

namespace Ixvotix.AudioLab.Native.MLWMFBaseComponent
{
/// <summary>
/// Bridges the native status callback; P1 is not used and only the status value is passed on.
/// </summary>
public class _WMFStatusEvent_ : _WMFStatusEventBase_
{
	protected Ixvotix.AudioLab.WMFStatusEvent mCallBack;

	public _WMFStatusEvent_( object aOwner ) : base( aOwner )
	{
	}

	public override void Delegate( int P1, Ixvotix.AudioLab.WMFStatus P2 )
	{
		Ixvotix.AudioLab.WMFStatusEventArgs aArgs = new Ixvotix.AudioLab.WMFStatusEventArgs( P2 );
		mCallBack( mOwner, aArgs );
	}

	public void AddReff( int aHandle, string aEventName, Ixvotix.AudioLab.WMFStatusEvent aDelegate )
	{
		mCallBack = aDelegate;
		base.AddReffInt( aHandle, aEventName );
	}

	public void RemoveReff( int aHandle, string aEventName, Ixvotix.AudioLab.WMFStatusEvent aDelegate )
	{
		if( aDelegate == null )
			base.ClearReff( aHandle, aEventName );
		else
			AddReff( aHandle, aEventName, aDelegate );
	}

	public void CheckReff( int aHandle, string aEventName, Ixvotix.AudioLab.WMFStatusEvent aDelegate )
	{
		if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
		{
			base.ClearReff( aHandle, aEventName );
			AddReff( aHandle, aEventName, aDelegate );
		}

	}

}
}
