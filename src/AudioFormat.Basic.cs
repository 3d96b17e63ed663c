/*
 * Holds the channel count, bits, sample rate and channel mask of an audio format, either in a
 * native object or in a managed cache of these fields. Each getter prefers a value assigned in the
 * cache, then the native object, then a fixed default. Each setter writes to the cache whenever
 * one exists and to the native object otherwise. VCL_PopulateStorage snapshots native values into
 * a new cache, and VCL_PopulateFromStorage pushes assigned cached values back once a handle
 * exists. Constructors decide from the container whether to start with a cache, and some copy
 * another instance's settings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;
using Microsoft.Win32;
using Vcl.Sound;
using Vcl;
using Ixvotix.AudioLab.Native;
using System.Drawing.Design;
using Ixvotix.Design.AudioLabBasic;

namespace Ixvotix.AudioLab
{
	[ToolboxItem( false )]
	[Description( "Basic Audio Format settings class." )]
	#pragma warning disable 1591 // Disable missing XML comment warning
	public class AudioFormatBasic : Vcl.VclProperty
	{
	/// <summary>
	/// Cache of this class's four settings only; each derived class keeps its own cache for its own
	/// properties. A slot counts as present only once Set has been called on it, which IsAssigned
	/// reports.
	/// </summary>
	private new class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<UInt32> Channels;
		public Vcl.VclTmpStorage<UInt32> Bits;
		public Vcl.VclTmpStorage<UInt32> SampleRate;
		public Vcl.VclTmpStorage<int> ChannelMask;
	};

	/// <summary>
	/// Null means properties go straight to the native object; non-null means setters write here
	/// instead.
	/// </summary>
	private AudioFormatBasic.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool 
	Get_Has_Storage() 
	{
	return __VCL_TMP_Storage__ != null ? true : false;
	}

	public override void 
	VCL_PopulateStorage(
	[MarshalAs(UnmanagedType.U1)] bool InvalidateHandle) 
	{
		// An existing cache is kept as it is, so repeated calls do not overwrite values set in it
		// since.
		if( __VCL_TMP_Storage__ == null ) 
		{
	var TMP_Local__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
	// Without a handle the new cache stays empty and getters fall back to defaults. Values are
	// read into a local before the field is assigned, because once the field is set the getters
	// would read the still-empty cache instead of the native object.
	if( Get_Own_Handle() != 0 ) 
	{
	TMP_Local__.Channels.Set( Channels );
	TMP_Local__.Bits.Set( Bits );
	TMP_Local__.SampleRate.Set( SampleRate );
	// The mask is cached as its integer form and rebuilt with new Speakers(int) on later reads.
	TMP_Local__.ChannelMask.Set( ChannelMask.AsInt() );
	};

	__VCL_TMP_Storage__ = TMP_Local__;
	}

	    // Chains so the base level caches its own data too.
	    base.VCL_PopulateStorage(InvalidateHandle);
	}

	public override void 
	VCL_PopulateFromStorage() 
	{
		// Runs only when there is both a native object to receive values and a cache to drain;
		// otherwise the cache stays untouched.
		if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null ) 
		{
	AudioFormatBasic.__T_VCL_TMP_STORAGE__ TMP_Local__ = __VCL_TMP_Storage__;
	// The field is cleared before the setters run so they write through to the native object
	// rather than back into the cache.
	__VCL_TMP_Storage__ = null;
	// Only assigned slots are pushed, and unassigned ones leave the native value unchanged.
	// Example: a cache holding only SampleRate = 44100 sets the native sample rate and leaves
	// channels, bits and mask alone.
	if( TMP_Local__.Channels.IsAssigned() ) 
	{
	Channels = TMP_Local__.Channels.Get();
	};
	if( TMP_Local__.Bits.IsAssigned() ) 
	{
	Bits = TMP_Local__.Bits.Get();
	};
	if( TMP_Local__.SampleRate.IsAssigned() ) 
	{
	SampleRate = TMP_Local__.SampleRate.Get();
	};
	if( TMP_Local__.ChannelMask.IsAssigned() ) 
	{
	ChannelMask.FromInt( TMP_Local__.ChannelMask.Get() );
	};

	if( ( TMP_Local__ as IDisposable ) != null ) 
	{
	( TMP_Local__ as IDisposable ).Dispose();
	};
	};

	    base.VCL_PopulateFromStorage();
	}

		#region Channels
		[DefaultValue( 2 )]
		[Description( "Specifies the desired count of channels for the audio data. (1 - mono, 2 - stereo)" )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		public UInt32 Channels 
		{
			get 
			{
	// A value set in the cache takes priority over the native object.
	if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Channels.IsAssigned() )
	{
	return __VCL_TMP_Storage__.Channels.Get();
	};

			// With no handle and nothing cached, 2 is returned, matching the DefaultValue
			// attribute.
			return Get_Own_Handle() != 0 ? Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetCountChannels( Get_Own_Handle() ) : (UInt32)2;
			}

			set 
			{
	// A detached instance with no cache gets one on its first write, so the value is kept instead
	// of being sent to a missing native object.
	if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
	{
	__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
	};

	// Once a cache exists it takes every write, even while a handle is present; the native object
	// sees the value only when VCL_PopulateFromStorage flushes it.
	if( __VCL_TMP_Storage__ != null )
	{
	__VCL_TMP_Storage__.Channels.Set(value);
	return;
	};

			  Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetCountChannels( Get_Own_Handle(), value );
			}
		}
		#endregion Channels

		#region Bits
		[DefaultValue( 16 )]
		[Description( "Specifies the desired bits per channels for the audio data." )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		public UInt32 Bits 
		{
			get 
			{
	if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Bits.IsAssigned() )
	{
	return __VCL_TMP_Storage__.Bits.Get();
	};

			// Same fallback order as Channels, defaulting to 16.
			return Get_Own_Handle() != 0 ? Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetBits( Get_Own_Handle() ) : (UInt32)16;
			}

			set 
			{
	if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
	{
	__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
	};

	if( __VCL_TMP_Storage__ != null )
	{
	__VCL_TMP_Storage__.Bits.Set(value);
	return;
	};

			  Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetBits( Get_Own_Handle(), value );
			}
		}
		#endregion Bits

		#region SampleRate
		[DefaultValue( 11025 )]
		[Description( "Specifies the desired sample rate for the audio data." )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		public UInt32 SampleRate 
		{
			get 
			{
	if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.SampleRate.IsAssigned() )
	{
	return __VCL_TMP_Storage__.SampleRate.Get();
	};

			// Same fallback order as Channels, defaulting to 11025.
			return Get_Own_Handle() != 0 ? Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetSampleRate( Get_Own_Handle() ) : (UInt32)11025;
			}

			set 
			{
	if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
	{
	__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
	};

	if( __VCL_TMP_Storage__ != null )
	{
	__VCL_TMP_Storage__.SampleRate.Set(value);
	return;
	};

			  Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetSampleRate( Get_Own_Handle(), value );
			}
		}
		#endregion SampleRate

		#region ChannelMask
		[DefaultValue( 1 )]
		[Description( "Specifies the desired channel mask (Active Speakers )." )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		public Speakers ChannelMask 
		{
			get 
			{
	if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.ChannelMask.IsAssigned() )
	{
	// A new Speakers is built from the cached integer on each read, so changing the returned
	// object does not alter the cache.
	return new Speakers(__VCL_TMP_Storage__.ChannelMask.Get());
	};

			// The default mask is new Speakers(1), matching the DefaultValue attribute.
			return Get_Own_Handle() != 0 ? Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetChannelMask( Get_Own_Handle() ) : new Speakers( 1 );
			}

			set 
			{
	if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
	{
	__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
	};

	if( __VCL_TMP_Storage__ != null )
	{
	// Stored through AsInt, so the cache holds a plain integer rather than the Speakers object
	// passed in.
	__VCL_TMP_Storage__.ChannelMask.Set(value.AsInt());
	return;
	};

			  Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetChannelMask( Get_Own_Handle(), value );
			}
		}
		#endregion

	public override void 
	VCL_DestroyIntStorge()
	{
	// Discards cached values without pushing them to the native object, then lets the base level
	// discard its own data.
	if( __VCL_TMP_Storage__ != null )
	{
	if( ( __VCL_TMP_Storage__ as IDisposable ) != null )
	{
	( __VCL_TMP_Storage__ as IDisposable ).Dispose();
	};
	__VCL_TMP_Storage__ = null;
	};
	     base.VCL_DestroyIntStorge();
	}

		public AudioFormatBasic( int handle ) : base( handle) {}
		/// <summary>
		/// A cache is created first if the container has storage; this decides whether the copied
		/// values land in the cache or in the native object through the setters. If other has a
		/// cache, only its assigned slots are copied. If anything throws before SetSucceeded is
		/// set, base.Dispose(true) releases the partly built object.
		/// </summary>
		public AudioFormatBasic( Vcl.IVclContainer container, int handle, AudioFormatBasic other ) : base(container, handle, other) 
		{
			bool SetSucceeded = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
			__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
			};

			if( object.ReferenceEquals( other, null ) )
			{
			SetSucceeded = true;
			return;
			};

	if( other.__VCL_TMP_Storage__ != null )
	{
	if( other.__VCL_TMP_Storage__.Channels.IsAssigned() )
	{
	Channels = other.__VCL_TMP_Storage__.Channels.Get();
	};
	if( other.__VCL_TMP_Storage__.Bits.IsAssigned() )
	{
	Bits = other.__VCL_TMP_Storage__.Bits.Get();
	};
	if( other.__VCL_TMP_Storage__.SampleRate.IsAssigned() )
	{
	SampleRate = other.__VCL_TMP_Storage__.SampleRate.Get();
	};
	if( other.__VCL_TMP_Storage__.ChannelMask.IsAssigned() )
	{
	ChannelMask = new Speakers( other.__VCL_TMP_Storage__.ChannelMask.Get() );
	};
				SetSucceeded = true;
				return;
	};

			// Here other has no cache at this level; if it also reports no storage and has no
			// handle, its getters could only return defaults, so nothing is copied.
			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SetSucceeded = true;
				return;
			};

			  // Going through the setters lets each value land in this instance's cache if one
			  // exists, or in its native object otherwise.
			  Channels = other.Channels;
			  Bits = other.Bits;
			  SampleRate = other.SampleRate;
			  ChannelMask = other.ChannelMask;
			  SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// A cache is created only when the container reports storage; otherwise properties use the
		/// native object from the start.
		/// </summary>
		public AudioFormatBasic( Vcl.IVclContainer container, int handle ) : base(container, handle) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same copy logic as the handle-based copy constructor, with the base bound by property
		/// name instead of by handle.
		/// </summary>
		public AudioFormatBasic( Vcl.IVclContainer container, string property_name, AudioFormatBasic other ) : base(container, property_name, other) 
		{
			bool SetSucceeded = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
			__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
			};

			if( object.ReferenceEquals( other, null ) )
			{
			SetSucceeded = true;
			return;
			};

	if( other.__VCL_TMP_Storage__ != null )
	{
	if( other.__VCL_TMP_Storage__.Channels.IsAssigned() )
	{
	Channels = other.__VCL_TMP_Storage__.Channels.Get();
	};
	if( other.__VCL_TMP_Storage__.Bits.IsAssigned() )
	{
	Bits = other.__VCL_TMP_Storage__.Bits.Get();
	};
	if( other.__VCL_TMP_Storage__.SampleRate.IsAssigned() )
	{
	SampleRate = other.__VCL_TMP_Storage__.SampleRate.Get();
	};
	if( other.__VCL_TMP_Storage__.ChannelMask.IsAssigned() )
	{
	ChannelMask = new Speakers( other.__VCL_TMP_Storage__.ChannelMask.Get() );
	};
				SetSucceeded = true;
				return;
	};

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SetSucceeded = true;
				return;
			};

			  Channels = other.Channels;
			  Bits = other.Bits;
			  SampleRate = other.SampleRate;
			  ChannelMask = other.ChannelMask;
			  SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public AudioFormatBasic( Vcl.IVclContainer container, string property_name ) : base(container, property_name) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public AudioFormatBasic( Vcl.IVclContainer container ) : base(container) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// With no container or handle, a cache is always created, so every setting is kept in
		/// managed memory.
		/// </summary>
		public AudioFormatBasic() 
		{
			bool SetSucceeded = false;
			try
			{
			__VCL_TMP_Storage__ = new AudioFormatBasic.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

	/// <summary>
	/// Disposes the cache if it implements IDisposable, skipped once m_IsDisposed is set; the field
	/// itself is not cleared here.
	/// </summary>
	void __DisposeMember__()
	{
		if( !m_IsDisposed )
		{
	if( __VCL_TMP_Storage__ != null )
	{
	if( ( __VCL_TMP_Storage__ as IDisposable ) != null )
	{
	( __VCL_TMP_Storage__ as IDisposable ).Dispose();
	};
	};
		}
	}

	/// <summary>
	/// On explicit disposal the cache is released first and the base runs in finally, so the base
	/// is disposed even if that throws. The finalizer path only calls the base.
	/// </summary>
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
		{
		try
		{
		__DisposeMember__();
		}
		finally 
		{
		base.Dispose(true);
		}
		}
		else 
			base.Dispose(false);
	}
	}	
	#pragma warning restore 1591 // Enable missing XML comment warning
}
