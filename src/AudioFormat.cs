/*
 * Adds a buffer size setting on top of AudioFormatBasic. The value is kept in this class's own
 * cache while one exists, and otherwise read and written as the named property BufferSize on the
 * native object. Each storage override handles the BufferSize slot and then chains to the base, so
 * one call caches, flushes or discards both levels. Constructors mirror the base: they create a
 * cache when the container has storage, or always when built with no arguments. Copy constructors
 * copy another instance's buffer size after the base has copied the inherited settings.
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
	[Description( "Audio Format settings class." )]
	[ToolboxItem( false )]
	#pragma warning disable 1591 // Disable missing XML comment warning
	public class AudioFormat : AudioFormatBasic
	{
	/// <summary>
	/// Hides the base cache type; this level caches only BufferSize, while the base keeps its own
	/// cache for the inherited settings.
	/// </summary>
	private new class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<uint> BufferSize;
	};

	private AudioFormat.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool 
	Get_Has_Storage() 
	{
	// Reports only this level's cache; since it overrides the virtual method, the base class's
	// calls to Get_Has_Storage on an AudioFormat get this answer.
	return __VCL_TMP_Storage__ != null ? true : false;
	}

	public override void 
	VCL_PopulateStorage(
	[MarshalAs(UnmanagedType.U1)] bool InvalidateHandle) 
	{
		if( __VCL_TMP_Storage__ == null ) 
		{
	var TMP_Local__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
	// Read into the local before the field is set, since afterwards the getter would read the
	// empty cache instead of the native object.
	if( Get_Own_Handle() != 0 ) 
	{
	TMP_Local__.BufferSize.Set( BufferSize );
	};

	__VCL_TMP_Storage__ = TMP_Local__;
	}

	    // This level is cached first, then base VCL_PopulateStorage caches the inherited settings.
	    base.VCL_PopulateStorage(InvalidateHandle);
	}

	public override void 
	VCL_PopulateFromStorage() 
	{
		if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null ) 
		{
	AudioFormat.__T_VCL_TMP_STORAGE__ TMP_Local__ = __VCL_TMP_Storage__;
	// Cleared before assigning BufferSize, so the setter writes to the native object instead of
	// back into the cache.
	__VCL_TMP_Storage__ = null;
	if( TMP_Local__.BufferSize.IsAssigned() ) 
	{
	BufferSize = TMP_Local__.BufferSize.Get();
	};

	if( ( TMP_Local__ as IDisposable ) != null ) 
	{
	( TMP_Local__ as IDisposable ).Dispose();
	};
	};

	    base.VCL_PopulateFromStorage();
	}

		#region BufferSize
		[DefaultValue( 1024 )]
		[Description( "Specifies the desired buffer size for the audio data." )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		public uint BufferSize 
		{
			get 
			{
	if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.BufferSize.IsAssigned() )
	{
	return __VCL_TMP_Storage__.BufferSize.Get();
	};

	    // Read by name through the generic cardinal accessor on the VCL handle; with no own handle
	    // and nothing cached, the result is 1024, matching DefaultValue.
	    return Get_Own_Handle() != 0 ? Vcl.Native.Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "BufferSize" ) : 1024;
			}

			set 
			{
	if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
	{
	__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
	};

	// Whenever a cache exists it takes the write, even with a handle present.
	if( __VCL_TMP_Storage__ != null )
	{
	__VCL_TMP_Storage__.BufferSize.Set(value);
	return;
	};

	    Vcl.Native.Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "BufferSize", value );
			}
		}
		#endregion BufferSize

	public override void 
	VCL_DestroyIntStorge()
	{
	// Drops the cached buffer size without writing it to the native object, then lets the base
	// drop its cache.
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

		public AudioFormat( int handle ) : base( handle) {}
		/// <summary>
		/// Runs after the base copy constructor has handled the inherited settings. It copies
		/// BufferSize by the same rules: the cached slot only if assigned, nothing if other has
		/// neither storage nor handle, and otherwise through other's getter. A failure before
		/// SetSucceeded calls base.Dispose(true).
		/// </summary>
		public AudioFormat( Vcl.IVclContainer container, int handle, AudioFormat other ) : base(container, handle, other) 
		{
			bool SetSucceeded = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
			__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
			};

			if( object.ReferenceEquals( other, null ) )
			{
			SetSucceeded = true;
			return;
			};

	if( other.__VCL_TMP_Storage__ != null )
	{
	if( other.__VCL_TMP_Storage__.BufferSize.IsAssigned() )
	{
	BufferSize = other.__VCL_TMP_Storage__.BufferSize.Get();
	};
				SetSucceeded = true;
				return;
	};

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SetSucceeded = true;
				return;
			};

			  BufferSize = other.BufferSize;
			  SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public AudioFormat( Vcl.IVclContainer container, int handle ) : base(container, handle) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public AudioFormat( Vcl.IVclContainer container, string property_name, AudioFormat other ) : base(container, property_name, other) 
		{
			bool SetSucceeded = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
			__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
			};

			if( object.ReferenceEquals( other, null ) )
			{
			SetSucceeded = true;
			return;
			};

	if( other.__VCL_TMP_Storage__ != null )
	{
	if( other.__VCL_TMP_Storage__.BufferSize.IsAssigned() )
	{
	BufferSize = other.__VCL_TMP_Storage__.BufferSize.Get();
	};
				SetSucceeded = true;
				return;
	};

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SetSucceeded = true;
				return;
			};

			  BufferSize = other.BufferSize;
			  SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public AudioFormat( Vcl.IVclContainer container, string property_name ) : base(container, property_name) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public AudioFormat( Vcl.IVclContainer container ) : base(container) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Always starts with a cache, so BufferSize writes go there rather than to a native
		/// object.
		/// </summary>
		public AudioFormat() 
		{
			bool SetSucceeded = false;
			try
			{
			__VCL_TMP_Storage__ = new AudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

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
	/// Releases this level's cache, then calls base disposal in finally, which runs
	/// AudioFormatBasic's own cleanup.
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
