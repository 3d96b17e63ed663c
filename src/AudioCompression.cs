/*
 * Wraps native audio compression objects as properties that a designer can show and edit.
 * AudioCompression holds an Enabled flag and a collection of AudioCompressionItem objects, and
 * each item owns one CompressionFormat child. Enabled is read from and written to the native
 * object when one exists. Otherwise it is kept in temporary storage, and VCL_PopulateStorage and
 * VCL_PopulateFromStorage move the value between the two. Constructors build their child objects
 * and, if that fails, dispose the base part before rethrowing. DSCompressionItemParams keeps a
 * binary data block and passes Allocate and Clear to native calls.
 */
namespace Ixvotix.AudioLab
{
[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description( "Audio compressor class." )]
public class AudioCompressionItem : Vcl.VclCollectionItem
{
	/// <summary>
	/// Child format object; every constructor that returns normally has assigned it, which
	/// VCLUpdate, Format and VCL_DestroyIntStorge rely on.
	/// </summary>
	private CompressionFormat __m_VCL_Format;

	public override void VCLUpdate()
	{
		base.VCLUpdate();
		
		// After the base update, the old child is detached and replaced by a fresh default
		// CompressionFormat, so settings held by the previous format object are not carried over.
		Remove_VCL_Child( __m_VCL_Format );
		__m_VCL_Format = new CompressionFormat( this, "Format" );
	}

	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Description( "Specifies the audio compression format." )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(System.Drawing.Design.UITypeEditor))]
	public CompressionFormat Format
	{
		get
		{
			return __m_VCL_Format;
		}
		set
		{
			// The passed object is not kept. A new child named "Format" is built from value, so
			// the getter afterwards returns that new object rather than value itself.
			Remove_VCL_Child( __m_VCL_Format );
			__m_VCL_Format = new CompressionFormat( this, "Format", value );
		}
	}

	[System.ComponentModel.Browsable( false )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
	[System.ComponentModel.Description( "The name of the compressor." )]
	public string Name
	{
		get
		{
			// Read from the native side on every call through this item's own handle; nothing is
			// cached.
			return Ixvotix.AudioLab.Native.TALAudioCompressionItem.GetName( Get_Own_Handle() );
		}
	}

	public bool ShowDialog()
	{
		return Ixvotix.AudioLab.Native.TALAudioCompressionItem.ShowDialog( Get_Own_Handle() );
	}

	public override void VCL_DestroyIntStorge()
	{
		// The child's storage is torn down before the item's own.
		__m_VCL_Format.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}

	public AudioCompressionItem( int handle ) : base( handle )
	{
		try
		{
			__m_VCL_Format = new CompressionFormat( this, "Format" );
		}
		catch
		{
			// If the child cannot be built, the base part is disposed before the exception is
			// rethrown, so a half-built item does not keep base resources; every constructor here
			// uses this pattern.
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompressionItem( Vcl.IVclContainer container, int handle, AudioCompressionItem other ) : base( container, handle, other )
	{
		try
		{
			// With a null other, null is passed as the source, so the format starts without copied
			// settings.
			__m_VCL_Format = new CompressionFormat( this, "Format", other?.Format );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompressionItem( Vcl.IVclContainer container, int handle ) : base( container, handle )
	{
		try
		{
			__m_VCL_Format = new CompressionFormat( this, "Format" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompressionItem( Vcl.IVclContainer container, string property_name, AudioCompressionItem other ) : base( container, property_name, other )
	{
		try
		{
			__m_VCL_Format = new CompressionFormat( this, "Format", other?.Format );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompressionItem( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{
		try
		{
			__m_VCL_Format = new CompressionFormat( this, "Format" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompressionItem( Vcl.IVclContainer container ) : base( container )
	{
		try
		{
			__m_VCL_Format = new CompressionFormat( this, "Format" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompressionItem()
	{
		try
		{
			__m_VCL_Format = new CompressionFormat( this, "Format" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				// The child is disposed only on the managed path and only once. The finally block
				// still disposes the base if the child's Dispose throws.
				if( !m_IsDisposed && __m_VCL_Format != null )
					__m_VCL_Format.Dispose();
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

[System.ComponentModel.Editor(typeof( AudioCompressionItemsCollectionEditor ), typeof(System.Drawing.Design.UITypeEditor))]
public class AudioCompressionItems : Vcl.VclCollectionProperty<AudioCompressionItem>
{
	/// <summary>
	/// These CreateInstance overrides let the base collection build items in three ways: as a copy
	/// under a container, around an existing native handle, or empty.
	/// </summary>
	protected override AudioCompressionItem CreateInstance( Vcl.IVclContainer container, string property_name, AudioCompressionItem other )
	{
		AudioCompressionItem Item = new AudioCompressionItem( container, property_name, other );
		return Item;
	}
	
	protected override AudioCompressionItem CreateInstance( int CollectionItem )
	{
		AudioCompressionItem Item = new AudioCompressionItem( CollectionItem );
		return Item;
	}
	
	protected override AudioCompressionItem CreateInstance()
	{
		AudioCompressionItem Item = new AudioCompressionItem();
		return Item;
	}
	
	public AudioCompressionItem this[ int index ]
	{
		get
		{
			return GetItem( index );
		}
		set
		{
			SetItem( index, value );
		}
	}

	/// <summary>
	/// Internal pass-through to the base IntAdd, typed as AudioCompressionItem.
	/// </summary>
	internal AudioCompressionItem IntAdd()
	{
		AudioCompressionItem Item = base.IntAdd();
		return Item;
	}
	
	public void Insert( int index, AudioCompressionItem value )
	{
		base.Insert( index, value );
	}
	
	public void Add( AudioCompressionItem value )
	{
		base.Add( value );
	}
	
	public AudioCompressionItem Add()
	{
		AudioCompressionItem Item = base.Add();
		return Item;
	}

	/// <summary>
	/// Adds count new items through the base collection.
	/// </summary>
	public override void Add( int count )
	{
		base.Add( count );
	}

	public void AddRange( AudioCompressionItem[] value )
	{
		base.AddRange( value );
	}

	public void Remove( int index )
	{
		base.Remove( index );
	}
	
	public void Remove( AudioCompressionItem value )
	{
		base.Remove( value );
	}
	
	public int IndexOf( AudioCompressionItem value )
	{
		// Looks the item up in the base List, not in the native collection.
		int Result = List.IndexOf( value );
		return Result;
	}

	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}

	public AudioCompressionItems( int handle ) : base( handle )
	{
	}
	
	public AudioCompressionItems( Vcl.IVclContainer container, int handle, AudioCompressionItems other ) : base( container, handle, other )
	{
	}
	
	public AudioCompressionItems( Vcl.IVclContainer container, int handle ) : base( container, handle )
	{
	}
	
	public AudioCompressionItems( Vcl.IVclContainer container, string property_name, AudioCompressionItems other ) : base( container, property_name, other )
	{
	}
	
	public AudioCompressionItems( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{
	}
	
	public AudioCompressionItems( Vcl.IVclContainer container ) : base( container )
	{
	}
	
	public AudioCompressionItems()
	{
	}
}

[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description( "Audio compression settings class." )]
public class AudioCompression : Vcl.VclProperty
{
	/// <summary>
	/// Holds Enabled while the property has no native object to write to.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<bool> Enabled;
	}

	/// <summary>
	/// Non-null means values live here instead of on the native side; Get_Has_Storage reports
	/// exactly this.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	private AudioCompressionItems __m_VCL_Compressions;

	public override bool Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}

	/// <summary>
	/// Storage is created only if none exists. With a handle, the current native Enabled is copied
	/// in first, and the base then carries on.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != 0 )
			{
				// Enabled is read before the new storage is assigned, so the getter still goes to
				// the native side instead of the empty new storage.
				TempStorage.Enabled.Set( Enabled );
			}

			__VCL_TMP_Storage__ = TempStorage;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Without a handle the storage is left in place, because there is nowhere to write its
		// values.
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = __VCL_TMP_Storage__;
				// Storage is detached before Enabled is assigned, so the setter writes to the
				// native object rather than back into storage. A value never assigned in storage
				// leaves the native value unchanged.
				__VCL_TMP_Storage__ = null;

				if( TempStorage.Enabled.IsAssigned() )
				{
					Enabled = TempStorage.Enabled.Get();
				}
			}
		}
		base.VCL_PopulateFromStorage();
	}

	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Description( "Collection of audio compressions." )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
	public AudioCompressionItems Compressions
	{
		get
		{
			return __m_VCL_Compressions;
		}
		set
		{
			Remove_VCL_Child( __m_VCL_Compressions );
			// The incoming collection is used only as a source for a new child collection named
			// "Compressions".
			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions", value );
		}
	}
	
	[System.ComponentModel.Description( "Enables/Disables the audio compression." )]
	[System.ComponentModel.DefaultValue( false )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(System.Drawing.Design.UITypeEditor))]
	public bool Enabled
	{
		get
		{
			// Order of lookup is storage first, then the native integer property, where any
			// non-zero value means true. With neither, the result is false.
			if( __VCL_TMP_Storage__ != null )
				return __VCL_TMP_Storage__.Enabled.Get();

			else if( Get_Own_Handle() != 0 )
				return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;

			else
				return false;
		}
		set
		{
			// With no handle, storage is created on demand so the value is not lost. With a handle
			// and no storage, true is written as 1 and false as 0.
			if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Enabled.Set( value );
			else
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
		}
	}

	public override void VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__ = null;

		// Temporary values are dropped, then the collection's storage, then the base's.
		__m_VCL_Compressions.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}
	
	public AudioCompression( int handle ) : base( handle )
	{
		try
		{
			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompression( Vcl.IVclContainer container, int handle, AudioCompression other ) : base( container, handle, other )
	{
		try
		{
			// An object created inside a container that holds storage starts in storage mode as
			// well.
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions", other?.Compressions );
			if( other == null )
				return;

			// When other holds storage, only its assigned value is copied, and its native side is
			// not consulted.
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				return;
			}

			// By this point other has no storage, so this returns when other also has no handle.
			// Enabled then stays at its default.
			if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				return;

			// Reads other's native value; the setter puts it into this object's storage if
			// present, otherwise on the native side.
			Enabled = other.Enabled;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompression( Vcl.IVclContainer container, int handle ) : base( container, handle )
	{
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompression( Vcl.IVclContainer container, string property_name, AudioCompression other ) : base( container, property_name, other )
	{
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions", other?.Compressions );
			if( other == null )
				return;

			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				return;
			}

			if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				return;

			Enabled = other.Enabled;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioCompression( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}
	
	public AudioCompression( Vcl.IVclContainer container ) : base( container )
	{
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}
	
	public AudioCompression()
	{
		try
		{
			// Without a handle or container, this object always starts in storage mode.
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				if( !m_IsDisposed && __m_VCL_Compressions != null )
					__m_VCL_Compressions.Dispose();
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

/// <summary>
/// Collection editor used by the designer for AudioCompressionItems.
/// </summary>
internal class AudioCompressionItemsCollectionEditor : Vcl.VCLCustomCollectionEditor<AudioCompressionItems, AudioCompressionItem>
{
	public AudioCompressionItemsCollectionEditor( System.Type type ) : base( type )
	{
	}
}

[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description( "Storage for the compression parameters." )]
public class DSCompressionItemParams : Vcl.VclProperty
{
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Browsable( false )]
	public override Vcl.VclBinaryData InternalData
	{
		get
		{
			return fBinaryData;
		}
		set
		{
			// The same data object is stored, not a copy. When it is non-null, its owner is
			// switched to this instance.
			fBinaryData = value;
			if( fBinaryData != null )
				fBinaryData.SetOwner( this );
		}
	}

	public void Allocate( int Size )
	{
		// Size is passed unchecked to the native object behind this handle.
		Ixvotix.AudioLab.Native.TDSCompressionItemParams.Allocate( Get_Own_Handle(), Size );
	}

	public void Clear()
	{
		// Passed to the native object behind this handle.
		Ixvotix.AudioLab.Native.TDSCompressionItemParams.Clear( Get_Own_Handle() );
	}
	
	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}

	public DSCompressionItemParams( int handle ) : base( handle )
	{}
	
	public DSCompressionItemParams( Vcl.IVclContainer container, int handle, DSCompressionItemParams other ) : base( container, handle, other )
	{
		try
		{
			// Shares other's binary data object. Through the setter, that object's owner becomes
			// this new instance, while a null other leaves it null.
			InternalData = other?.InternalData;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public DSCompressionItemParams( Vcl.IVclContainer container, int handle ) : base( container, handle )
	{}
	
	public DSCompressionItemParams( Vcl.IVclContainer container, string property_name, DSCompressionItemParams other ) : base( container, property_name, other )
	{
		try
		{
			InternalData = other?.InternalData;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public DSCompressionItemParams( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{}
	
	public DSCompressionItemParams( Vcl.IVclContainer container ) : base( container )
	{}
	
	public DSCompressionItemParams()
	{}
}
}
