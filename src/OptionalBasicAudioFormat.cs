/*
 * Adds an on/off switch, Enabled, to the basic audio format. The value is stored in this class's
 * own cache while one exists, and otherwise read and written as the integer property Enabled on
 * the native object. The storage overrides handle the Enabled slot first and then chain to
 * AudioFormatBasic, so one call moves all settings between cache and native object. Constructors
 * create a cache when the container has storage or when no arguments are given. Copy constructors
 * bring over another instance's Enabled value after the base has copied the format fields.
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
	[Description( "Optional audio format property class." )]
	#pragma warning disable 1591 // Disable missing XML comment warning
	public class OptionalBasicAudioFormat : AudioFormatBasic
	{
	/// <summary>
	/// Caches only Enabled; the inherited format settings live in the base class's separate cache.
	/// </summary>
	private new class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<bool> Enabled;
	};

	private OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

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
		// An existing cache is left untouched, so values already set in it are not replaced by
		// native ones.
		if( __VCL_TMP_Storage__ == null ) 
		{
	var TMP_Local__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
	// Enabled is read into the local before the field is assigned, while the getter still goes to
	// the native object.
	if( Get_Own_Handle() != 0 ) 
	{
	TMP_Local__.Enabled.Set( Enabled );
	};

	__VCL_TMP_Storage__ = TMP_Local__;
	}

	    base.VCL_PopulateStorage(InvalidateHandle);
	}

	public override void 
	VCL_PopulateFromStorage() 
	{
		if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null ) 
		{
	OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__ TMP_Local__ = __VCL_TMP_Storage__;
	// Detached first, so the Enabled setter writes through to the native object rather than into
	// the cache.
	__VCL_TMP_Storage__ = null;
	if( TMP_Local__.Enabled.IsAssigned() ) 
	{
	Enabled = TMP_Local__.Enabled.Get();
	};

	if( ( TMP_Local__ as IDisposable ) != null ) 
	{
	( TMP_Local__ as IDisposable ).Dispose();
	};
	};

	    base.VCL_PopulateFromStorage();
	}

		#region Enabled
		[DefaultValue( false )]
		[Description( "Enables/disables the format." )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		public bool Enabled 
		{
			get 
			{
	// Whenever a cache exists, its Enabled slot answers the read; no IsAssigned check is made
	// here.
	if( __VCL_TMP_Storage__ != null )
	{
	return __VCL_TMP_Storage__.Enabled.Get();
	};

			// The native integer maps to bool, with any nonzero value meaning true; with no own
			// handle the result is false, matching DefaultValue.
			return Get_Own_Handle() != 0 ? ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 ) : false;
			}

			set 
			{
	if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
	{
	__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
	};

	if( __VCL_TMP_Storage__ != null )
	{
	__VCL_TMP_Storage__.Enabled.Set(value);
	return;
	};

			  // true is sent as 1 and false as 0.
			  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
			}
		}
		#endregion Enabled

	public override void 
	VCL_DestroyIntStorge()
	{
	// Drops the cached Enabled value without writing it to the native object, then lets the base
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

		public OptionalBasicAudioFormat( int handle ) : base( handle) {}
		/// <summary>
		/// Runs after the base copy constructor has copied the format fields. Enabled is taken from
		/// other's cache only if assigned there. Nothing is copied if other has neither storage nor
		/// handle, and otherwise the value comes through other's getter. A failure before
		/// SetSucceeded calls base.Dispose(true).
		/// </summary>
		public OptionalBasicAudioFormat( Vcl.IVclContainer container, int handle, OptionalBasicAudioFormat other ) : base(container, handle, other) 
		{
			bool SetSucceeded = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
			__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
			};

			if( object.ReferenceEquals( other, null ) )
			{
			SetSucceeded = true;
			return;
			};

	if( other.__VCL_TMP_Storage__ != null )
	{
	if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
	{
	Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
	};
				SetSucceeded = true;
				return;
	};

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SetSucceeded = true;
				return;
			};

			  Enabled = other.Enabled;
			  SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public OptionalBasicAudioFormat( Vcl.IVclContainer container, int handle ) : base(container, handle) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public OptionalBasicAudioFormat( Vcl.IVclContainer container, string property_name, OptionalBasicAudioFormat other ) : base(container, property_name, other) 
		{
			bool SetSucceeded = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
			__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
			};

			if( object.ReferenceEquals( other, null ) )
			{
			SetSucceeded = true;
			return;
			};

	if( other.__VCL_TMP_Storage__ != null )
	{
	if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
	{
	Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
	};
				SetSucceeded = true;
				return;
	};

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
			{
				SetSucceeded = true;
				return;
			};

			  Enabled = other.Enabled;
			  SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public OptionalBasicAudioFormat( Vcl.IVclContainer container, string property_name ) : base(container, property_name) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		public OptionalBasicAudioFormat( Vcl.IVclContainer container ) : base(container) 
		{
			bool SetSucceeded = false;
			try
			{
			if( !container.Get_Has_Storage() )
			{
			SetSucceeded = true;
			return;
			};
			__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
			SetSucceeded = true;
			}
			finally
			{
				if( !SetSucceeded )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Always starts with a cache; the implicit base constructor does the same for the
		/// inherited settings.
		/// </summary>
		public OptionalBasicAudioFormat() 
		{
			bool SetSucceeded = false;
			try
			{
			__VCL_TMP_Storage__ = new OptionalBasicAudioFormat.__T_VCL_TMP_STORAGE__();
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
	/// Releases this level's cache, then calls base disposal in finally, so AudioFormatBasic cleans
	/// up even if that throws.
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
