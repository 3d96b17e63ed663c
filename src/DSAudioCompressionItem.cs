/*
 * Exposes four audio compression settings (channel count, bits per sample, sample rate and speaker
 * channel mask) that live either in a private temporary storage object or on a native object
 * reached through Access calls on the item's handle. Getters read the storage first, then the
 * handle, and otherwise return zero. Setters write to the storage whenever it exists and create it
 * when the item has no own handle. VCL_PopulateStorage copies handle values into a new storage,
 * and VCL_PopulateFromStorage writes assigned storage values back to the handle and drops the
 * storage. Constructors decide from the container and the source item whether storage is created
 * and which values are copied.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Ixvotix.Design;
using Vcl;
using Vcl.Native;
using Vcl.Sound;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab
{
[ToolboxItem(false)]
[Description(@"DirectShow audio compression item.")]
public class DSAudioCompressionItem : Ixvotix.AudioLab.DSCompressionItem
{
	/// <summary>
	/// Holds one slot per property. IsAssigned tells whether a slot was ever set, so unset values
	/// are skipped when storage is copied or written back.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
	   public VclTmpStorage<int> Channels;
	   public VclTmpStorage<int> BitsPerSample;
	   public VclTmpStorage<uint> SamplesPerSec;
	   public VclTmpStorage<int> ChannelMask;
	}
	
	/// <summary>
	/// While this is non-null, all four properties read and write here instead of on the handle.
	/// Get_Has_Storage reports whether it is set.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	
	public override void VCLUpdate()
	{
		base.VCLUpdate();
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}
	
	public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ Storage;
			Storage = new __T_VCL_TMP_STORAGE__();
			// Without an own handle there is nothing to read, so the new storage keeps all slots
			// unassigned.
			if( Get_Own_Handle() != 0 )
			{
				Storage.Channels.Set( Channels );
				Storage.BitsPerSample.Set( BitsPerSample );
				Storage.SamplesPerSec.Set( SamplesPerSec );
				{
				// The mask is kept in storage as a plain int taken from the Speakers value through
				// AsInt.
				Speakers tempVar = ChannelMask;
				Storage.ChannelMask.Set( tempVar.AsInt() );
				}
			}
			// The storage is assigned only after it is filled, because the getters on the lines
			// above read storage first. Assigning it earlier would make them return the empty
			// slots instead of the handle values.
			__VCL_TMP_Storage__ = Storage;
		}
		
		base.VCL_PopulateStorage(InvalidateHandle);
	}
	
	public override void VCL_PopulateFromStorage()
	{
		// Write-back needs both an own handle and existing storage. Otherwise the storage is left
		// untouched.
		if( Get_Own_Handle() != 0 )
		if( __VCL_TMP_Storage__ != null )
		{
			__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
			// The field is cleared before the property assignments so that the setters see no
			// storage and write through to the handle. They do not store the values back into the
			// object being drained.
			__VCL_TMP_Storage__ = null;
			if( Storage.Channels.IsAssigned() ) Channels = Storage.Channels.Get();
			if( Storage.BitsPerSample.IsAssigned() ) BitsPerSample = Storage.BitsPerSample.Get();
			if( Storage.SamplesPerSec.IsAssigned() ) SamplesPerSec = Storage.SamplesPerSec.Get();
			if( Storage.ChannelMask.IsAssigned() ) 
			{
				// The mask is restored by calling FromInt on the Speakers that the getter returns.
				// With the storage already cleared, that value is built from the handle and the
				// property name.
				Speakers tempVar = ChannelMask;
				tempVar.FromInt( Storage.ChannelMask.Get() );
			}
			
			var DispStorage = Storage as IDisposable;;
			if( DispStorage != null )
			DispStorage.Dispose();;
			
		}
		
		base.VCL_PopulateFromStorage();
	}
	
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description(@"Number of channels to be compressed.")]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
	public Int32 Channels
	{
		// Precedence is storage, then handle, then zero. For example, an item with no handle and
		// no storage reads 0, while after setting 2 on a handle-less item it reads 2 from storage.
		get
		{
			if( __VCL_TMP_Storage__ != null )
			return __VCL_TMP_Storage__.Channels.Get();
			else
			if( Get_Own_Handle() != 0 )
			return (int)(Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Channels" ));
			else
			return 0;
		}
		set
		{
			
			// With no own handle, storage is created on demand so the value is not lost. With an
			// own handle, the value goes to storage if one exists and to the native property
			// otherwise.
			if( Get_Own_Handle() == 0 )
			if( __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			;
			if( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__.Channels.Set( value );
			else
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Channels", (value) );
		}
	}
	
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Description(@"Bits per sample for the compression.")]
	public Int32 BitsPerSample
	{
		get
		{
			if( __VCL_TMP_Storage__ != null )
			return __VCL_TMP_Storage__.BitsPerSample.Get();
			else
			if( Get_Own_Handle() != 0 )
			return (int)(Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "BitsPerSample" ));
			else
			return 0;
		}
		set
		{
			
			if( Get_Own_Handle() == 0 )
			if( __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			;
			if( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__.BitsPerSample.Set( value );
			else
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "BitsPerSample", (value) );
		}
	}
	
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description(@"Samples per second for the compression.")]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
	public UInt32 SamplesPerSec
	{
		get
		{
			// The sample rate is unsigned, so it uses the cardinal accessors rather than the
			// integer ones used by the other three properties.
			if( __VCL_TMP_Storage__ != null )
			return __VCL_TMP_Storage__.SamplesPerSec.Get();
			else
			if( Get_Own_Handle() != 0 )
			return Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "SamplesPerSec" );
			else
			return 0;
		}
		set
		{
			
			if( Get_Own_Handle() == 0 )
			if( __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			;
			if( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__.SamplesPerSec.Set( value );
			else
			Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "SamplesPerSec", (value) );
		}
	}
	
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Description(@"Desired channel mask (Active Speakers).")]
	public Speakers ChannelMask
	{
		get
		{
			// A Speakers value built from storage carries only the int. A value read through the
			// handle also gets the handle and the property name.
			if( __VCL_TMP_Storage__ != null )
			return new Speakers(__VCL_TMP_Storage__.ChannelMask.Get());
			else
			if( Get_Own_Handle() != 0 )
			return new Speakers( Get_VCL_Handle(), "ChannelMask", (int)(Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ChannelMask" )) );
			else
			return new Speakers( 0 );
		}
		set
		{
			
			if( Get_Own_Handle() == 0 )
			if( __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			;
			if( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__.ChannelMask.Set( value.AsInt() );
			else
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ChannelMask", (value.AsInt()) );
		}
	}
	
	
	/// <summary>
	/// Buffered values are discarded without being written to the handle, and the field is nulled
	/// so that the getters fall back to the handle.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
		{
			var DispStorage = __VCL_TMP_Storage__ as IDisposable;;
			if( DispStorage != null )
			DispStorage.Dispose();;
			__VCL_TMP_Storage__ = null;
		}
		
		base.VCL_DestroyIntStorge();
	}
	
	/// <summary>
	/// This constructor only passes the handle to the base and creates no storage.
	/// </summary>
	public DSAudioCompressionItem(int handle) : base( handle )
	{
	}
	
	public DSAudioCompressionItem(IVclContainer container, int handle, Ixvotix.AudioLab.DSAudioCompressionItem other) : base( container, handle, other )
	{
		// Each successful path sets this flag. If the body throws first, the finally block
		// disposes the base so that a partly built item does not linger.
		bool SuppressInitiailize = false;
		try
		{
			// Values are buffered only when the container itself uses storage. Otherwise the
			// setters below go straight to this item's handle.
			if(  container.Get_Has_Storage() ) 
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			;
			if( other == null )
			{
				SuppressInitiailize = true;
				return;
			}
			
			// When the source is buffering, only its assigned slots are copied, so unset values
			// keep this item's defaults.
			if(  other.__VCL_TMP_Storage__ != null ) 
			{
				if( other.__VCL_TMP_Storage__.Channels.IsAssigned() ) Channels = other.__VCL_TMP_Storage__.Channels.Get();
				if( other.__VCL_TMP_Storage__.BitsPerSample.IsAssigned() ) BitsPerSample = other.__VCL_TMP_Storage__.BitsPerSample.Get();
				if( other.__VCL_TMP_Storage__.SamplesPerSec.IsAssigned() ) SamplesPerSec = other.__VCL_TMP_Storage__.SamplesPerSec.Get();
				if( other.__VCL_TMP_Storage__.ChannelMask.IsAssigned() ) 
				{
					ChannelMask = new Speakers( other.__VCL_TMP_Storage__.ChannelMask.Get() );
				}
				SuppressInitiailize = true;
				return;
			}
			
			// A source with neither storage nor its own handle has nothing to read, so nothing is
			// copied.
			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SuppressInitiailize = true;
				return;
			}
			
			// Otherwise the values are read through the source's getters and applied through this
			// item's setters. Each one therefore goes to storage or to the handle by the same
			// rules as the setters.
			Channels = other.Channels;
			BitsPerSample = other.BitsPerSample;
			SamplesPerSec = other.SamplesPerSec;
			{
			Speakers tempVar2 = other.ChannelMask;
			ChannelMask = tempVar2;
			}
			SuppressInitiailize = true;
		}
		finally
		{
			if( !SuppressInitiailize )
			base.Dispose( true );
		}
	}
	
	public DSAudioCompressionItem(IVclContainer container, int handle) : base( container, handle )
	{
		bool SuppressInitiailize = false;
		try
		{
			if( !container.Get_Has_Storage() )
			{
				SuppressInitiailize = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			SuppressInitiailize = true;
		}
		finally
		{
			if( !SuppressInitiailize )
			base.Dispose( true );
		}
	}
	
	/// <summary>
	/// Same copy logic as the handle-based constructor above, but the base locates the item by
	/// property name.
	/// </summary>
	public DSAudioCompressionItem(IVclContainer container, string property_name, Ixvotix.AudioLab.DSAudioCompressionItem other) : base( container, property_name, other )
	{
		bool SuppressInitiailize = false;
		try
		{
			if(  container.Get_Has_Storage() ) 
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			;
			if( other == null )
			{
				SuppressInitiailize = true;
				return;
			}
			
			if(  other.__VCL_TMP_Storage__ != null ) 
			{
				if( other.__VCL_TMP_Storage__.Channels.IsAssigned() ) Channels = other.__VCL_TMP_Storage__.Channels.Get();
				if( other.__VCL_TMP_Storage__.BitsPerSample.IsAssigned() ) BitsPerSample = other.__VCL_TMP_Storage__.BitsPerSample.Get();
				if( other.__VCL_TMP_Storage__.SamplesPerSec.IsAssigned() ) SamplesPerSec = other.__VCL_TMP_Storage__.SamplesPerSec.Get();
				if( other.__VCL_TMP_Storage__.ChannelMask.IsAssigned() ) 
				{
					ChannelMask = new Speakers( other.__VCL_TMP_Storage__.ChannelMask.Get() );
				}
				SuppressInitiailize = true;
				return;
			}
			
			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SuppressInitiailize = true;
				return;
			}
			
			Channels = other.Channels;
			BitsPerSample = other.BitsPerSample;
			SamplesPerSec = other.SamplesPerSec;
			{
			Speakers tempVar2 = other.ChannelMask;
			ChannelMask = tempVar2;
			}
			SuppressInitiailize = true;
		}
		finally
		{
			if( !SuppressInitiailize )
			base.Dispose( true );
		}
	}
	
	/// <summary>
	/// Storage is created only when the container has storage. Otherwise the item relies on what
	/// the base sets up from the property name.
	/// </summary>
	public DSAudioCompressionItem(IVclContainer container, string property_name) : base( container, property_name )
	{
		bool SuppressInitiailize = false;
		try
		{
			if( !container.Get_Has_Storage() )
			{
				SuppressInitiailize = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			SuppressInitiailize = true;
		}
		finally
		{
			if( !SuppressInitiailize )
			base.Dispose( true );
		}
	}
	
	public DSAudioCompressionItem(IVclContainer container) : base( container )
	{
		bool SuppressInitiailize = false;
		try
		{
			if( !container.Get_Has_Storage() )
			{
				SuppressInitiailize = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			SuppressInitiailize = true;
		}
		finally
		{
			if( !SuppressInitiailize )
			base.Dispose( true );
		}
	}
	
	/// <summary>
	/// Without a container, values can only be buffered, so storage is always created.
	/// </summary>
	public DSAudioCompressionItem()
	{
		bool SuppressInitiailize = false;
		try
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			SuppressInitiailize = true;
		}
		finally
		{
			if( !SuppressInitiailize )
			base.Dispose( true );
		}
	}
	
	/// <summary>
	/// This does nothing once the item is marked disposed. The field is not nulled here.
	/// </summary>
	private void DisposeStorage()
	{
		if( m_IsDisposed )
		return;
		
		 
		if( __VCL_TMP_Storage__ != null )
		{
			var DispStorage = __VCL_TMP_Storage__ as IDisposable;;
			if( DispStorage != null )
			DispStorage.Dispose();;
		}
		
	}
	
	
	/// <summary>
	/// When disposing, the storage is released first, and the finally block makes sure the base
	/// disposal still runs if that throws. When called from finalization, only the base is
	/// disposed.
	/// </summary>
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if( disposing )
		{
			try
			{
				DisposeStorage();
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
