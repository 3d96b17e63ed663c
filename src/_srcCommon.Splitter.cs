/*
 * Provides a splitter component with one OpenWire input pin, a list of output pins and a
 * CountChannels setting. It also provides a derived component that adds a Normalize flag and opens
 * the native TALAudioToReal object. Each class keeps its own private temporary storage, so
 * property writes made before a native handle exists are held on the managed side.
 * VCL_PopulateFromStorage applies those values to the native object, and VCL_PopulateStorage
 * snapshots live values back, each level chaining to its base. Constructors run their class's
 * _VCL_InitializeDefaults; the derived version loads the native library, may open the native
 * object, and then runs the splitter's pin setup.
 */
using System;
using System.Drawing.Design;

namespace Ixvotix.AudioLab
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description( "Abstract base class for audio splitter components." )]
	public class CommonSplitter : Vcl.VclComponent
	{
		/// <summary>
		/// Pin proxy that the InputPin setter replaces and registers with OpenWire on each
		/// assignment.
		/// </summary>
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		OpenWire.Proxy.PinList __m_VCL_OutputPins;

		/// <summary>
		/// Only covers this level's buffer; AudioToReal overrides it to report on its own, separate
		/// buffer instead.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			if(__VCL_TMP_Storage__ != null)
				return true;

			return false;
		}

		//Holds the temporary storage values
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage< int >             CountChannels;
		}

		//declares the temporary storage field
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var Storage = new __T_VCL_TMP_STORAGE__();

				// CountChannels is read before the field is set below, so the getter fetches the
				// native count, not the empty buffer.
				if( this.Get_Own_Handle() != 0 )
				{
					Storage.CountChannels.Set( CountChannels );
				}

				__VCL_TMP_Storage__ = Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}


		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				var Storage = __VCL_TMP_Storage__;

				// Clearing first sends the CountChannels assignment to the native setter rather
				// than back into the buffer.
				__VCL_TMP_Storage__ = null;
				if( Storage.CountChannels.IsAssigned() )
					CountChannels= Storage.CountChannels.Get();

				if ( Storage is System.IDisposable )
				{
					(Storage as System.IDisposable).Dispose();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description( "The input pin of the component." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Category( "OpenWire" )]
		public new OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
				return __m_VCL_InputPin;
			}
			// The given pin is wrapped in a new proxy owned by this component and registered, so
			// the getter returns that new proxy, not the object passed in.
			set
			{
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin ); 
			}
		}

		[System.ComponentModel.Description( "The output pins of the component." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Category( "OpenWire" )]
		public new OpenWire.Proxy.PinList OutputPins
		{
			get
			{
				return __m_VCL_OutputPins;
			}
			set
			{
				// Same wrapping and registration as InputPin, for the output pin list.
				__m_VCL_OutputPins = new OpenWire.Proxy.PinList( this, "OutputPins", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPins ); 
			}
		}

		[System.ComponentModel.Description( "Specifies the expected number of channels to be split (count output pins)." )]
		[System.ComponentModel.DefaultValue( 2 )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public  int CountChannels
		{
			set
			{
				// With no handle and no buffer yet, a buffer is made so the count survives until a
				// handle exists.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.CountChannels.Set( value );
					return;
				}

				// Reached only with a handle and no buffer, so the value goes straight to the
				// native splitter.
				Native.TALCommonSplitter.SetCountChannelsProp( Get_Own_Handle(), value );
			}
			get
			{
				// An unassigned buffer does not block the native read. With a live handle and an
				// empty buffer, the native count is returned; with neither a buffer value nor a
				// handle, the result is 2, matching the declared default.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.CountChannels.IsAssigned() )
				{
					return __VCL_TMP_Storage__.CountChannels.Get();
				}

				if( Get_Own_Handle() != 0 )
				{
					return Native.TALCommonSplitter.GetCountChannels( Get_Own_Handle() );
				}

				return 2;
			}
		}

		/// <summary>
		/// Registers both pin proxies with OpenWire before the base registers its own pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPins );
			base._VCL_RegisterPins();
		}

		/// <summary>
		/// Counterpart of _VCL_RegisterPins: both proxies are reported deleted to OpenWire, then
		/// the base's pins.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPins );
			base._VCL_UnRegisterPins();
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if ( __VCL_TMP_Storage__ is System.IDisposable )
				{
					(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
				}
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}


		/// <summary>
		/// Fresh pin proxies are created and registered on every call. The Opened argument is not
		/// read here; the base always receives true.
		/// </summary>
		protected void _VCL_InitializeDefaults( System.Boolean FormInitSection, System.Boolean Opened )
		{
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin ); 
			__m_VCL_OutputPins = new OpenWire.Proxy.PinList( this, "OutputPins" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPins ); 
			base._VCL_InitializeDefaults(FormInitSection, true);
		}



		public CommonSplitter( System.ComponentModel.IComponent root,  System.Boolean FormInitSection, System.Boolean Reserved ) : base( root, FormInitSection, false )
		{
			Boolean Initialized = false;
			try
			{
				// m_InUpdate stays raised during initialisation. For AudioToReal, this makes
				// OpenVcl's last argument false unless m_FromDesignMode is set, and makes
				// MakeVCLInstance return early.
				++m_InUpdate;
				// FormInitSection passed on is whether a root was given, not the constructor
				// argument; this overload passes Opened as true, the next one false.
				_VCL_InitializeDefaults(( root != null ) ? true : false, true);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public CommonSplitter( System.ComponentModel.IComponent root,  System.Boolean FormInitSection ) : base( root, FormInitSection, false )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( root != null ) ? true : false, false);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public CommonSplitter( System.Boolean FormInitSection ) : base( FormInitSection )
		{
			Boolean Initialized = false; try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public CommonSplitter( System.ComponentModel.IContainer container ) : base( container )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( container != null ) ? true : false, false);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public CommonSplitter( System.ComponentModel.IComponent root ) : base( root )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( root != null ) ? true : false, false);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// The Reserved argument is not read.
		/// </summary>
		public CommonSplitter( int Reserved ) : base( 100 )
		{
			Boolean Initialized = false; try
			{
				_VCL_InitializeDefaults(false, true);
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public CommonSplitter() : base( 100 )
		{
			Boolean Initialized = false; try
			{
				_VCL_InitializeDefaults(false, false);
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}


		private void _Dispose( )
		{
			// A second disposal does nothing.
			if( m_IsDisposed )
				return;

			if( __VCL_TMP_Storage__ != null )
			{
				if ( __VCL_TMP_Storage__ is System.IDisposable )
				{
					(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
				}
			}

			// The pins are reported deleted to OpenWire before they are disposed.
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPins );

			if ( __m_VCL_InputPin is System.IDisposable )
			{
				(__m_VCL_InputPin as System.IDisposable).Dispose();
			}
			// The output list is null-checked before disposal; the input pin is disposed only if
			// it implements IDisposable.
			if ( __m_VCL_OutputPins != null )
			{
				__m_VCL_OutputPins.Dispose();
			}

		}

		/// <summary>
		/// With true, storage and pins are released first, and the finally disposes the base even
		/// if that throws. With false, only the base is called.
		/// </summary>
		protected override void Dispose (bool Param1)
		{
			if ( Param1 )
			{
				try
				{
					_Dispose( );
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

	[System.ComponentModel.ToolboxItem( true )]
	[System.Drawing.ToolboxBitmap( typeof( Ixvotix.AudioLab.AudioToReal ) )]
	[System.ComponentModel.Description( "Converts Wave Audio Data Buffers into Real Data Buffers." )]
	[System.ComponentModel.Designer( typeof( Ixvotix.Design.AudioLabBasic.LocalComponentDesigner ) )]
	[System.ComponentModel.TypeConverter( typeof( Vcl.VCLCopmonentConverter ) )]
	public class AudioToReal : CommonSplitter
	{
		//Holds the temporary storage values
		private class __T_VCL_TMP_STORAGE__
		{
			/// <summary>
			/// Buffered Normalize value; this buffer is separate from the splitter's private one.
			/// </summary>
			public Vcl.VclTmpStorage< bool >             Normalize;
		}

		//declares the temporary storage field
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage()
		{
			if(__VCL_TMP_Storage__ != null)
				return true;

			return false;
		}

		/// <summary>
		/// Snapshots Normalize, then chains to the splitter, so both levels end up buffered.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var Storage = new __T_VCL_TMP_STORAGE__();

				if( this.Get_Own_Handle() != 0 )
				{
					Storage.Normalize.Set( Normalize );
				}

				__VCL_TMP_Storage__ = Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}


		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				var Storage = __VCL_TMP_Storage__;

				// Clearing first makes the Normalize assignment reach the native object instead of
				// the buffer.
				__VCL_TMP_Storage__ = null;
				if( Storage.Normalize.IsAssigned() )
					Normalize= Storage.Normalize.Get();

				if ( Storage is System.IDisposable )
				{
					(Storage as System.IDisposable).Dispose();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description( "Specifies if the AudioToReal will normalize the signal." )]
		[System.ComponentModel.DefaultValue( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public  bool Normalize
		{
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Normalize.Set( value );
					return;
				}

				// With a handle, the flag is sent as an integer property by name: true becomes 1
				// and false becomes 0.
				int AValue;
				if( value )
					AValue = 1; else AValue = 0;
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Normalize", AValue );
			}
			get
			{
				if( __VCL_TMP_Storage__ != null )
				{
					return __VCL_TMP_Storage__.Normalize.Get();
				}

				if( Get_Own_Handle() != 0 )
				{
					int AWinControlValue =  Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Normalize" );
					// Any nonzero native value reads as true, not only 1.
					if( AWinControlValue != 0 )
						return true; else return false;
				}

				return false;
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if ( __VCL_TMP_Storage__ is System.IDisposable )
				{
					(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
				}
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Returns at once while constructor initialisation has m_InUpdate raised. Otherwise
		/// initialisation runs with Opened false, so OpenVcl is called. Unless the call comes from
		/// AddRange, the buffered values are then discarded without being applied.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange)
		{
			if ( m_InUpdate != 0 )
				return;

			_VCL_InitializeDefaults( false, false );
			if( ! FromAddRange )
				this.VCL_DestroyIntStorge();
		}

		protected void _VCL_InitializeDefaults( System.Boolean FormInitSection, System.Boolean Opened )
		{
			Ixvotix.AudioLab.Native.TALAudioToReal._LoagVCLLibrary_();
			// OpenVcl's last argument is true in design mode or when m_InUpdate is zero.
			if( ! Opened )
				base.OpenVcl( "TALAudioToReal", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ) );
			// The splitter's setup then runs, creating and registering the pin proxies.
			base._VCL_InitializeDefaults(FormInitSection, true);
		}



		/// <summary>
		/// The base constructor has already run the splitter's own initialisation. This overload
		/// passes Opened true, so OpenVcl is skipped.
		/// </summary>
		public AudioToReal( System.ComponentModel.IComponent root,  System.Boolean FormInitSection, System.Boolean Reserved ) : base( root, FormInitSection, false )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( root != null ) ? true : false, true);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public AudioToReal( System.ComponentModel.IComponent root,  System.Boolean FormInitSection ) : base( root, FormInitSection, false )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( root != null ) ? true : false, false);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public AudioToReal( System.Boolean FormInitSection ) : base( FormInitSection )
		{
			Boolean Initialized = false; try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public AudioToReal( System.ComponentModel.IContainer container ) : base( container )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( container != null ) ? true : false, false);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		public AudioToReal( System.ComponentModel.IComponent root ) : base( root )
		{
			Boolean Initialized = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults(( root != null ) ? true : false, false);
				--m_InUpdate;
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Reserved is not read; Opened true means OpenVcl is skipped.
		/// </summary>
		public AudioToReal( int Reserved ) : base( 100 )
		{
			Boolean Initialized = false; try
			{
				_VCL_InitializeDefaults(false, true);
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// m_InUpdate is not raised here, so OpenVcl's last argument depends only on
		/// m_FromDesignMode and the current m_InUpdate.
		/// </summary>
		public AudioToReal() : base( 100 )
		{
			Boolean Initialized = false; try
			{
				_VCL_InitializeDefaults(false, false);
				Initialized = true;
			}
			finally
			{
				if( ! Initialized )
					base.Dispose( true );
			}
		}


		/// <summary>
		/// Releases only this level's buffer; base.Dispose then reaches the splitter's cleanup of
		/// its buffer and pins.
		/// </summary>
		private void _Dispose( )
		{
			if( m_IsDisposed )
				return;

			if( __VCL_TMP_Storage__ != null )
			{
				if ( __VCL_TMP_Storage__ is System.IDisposable )
				{
					(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
				}
			}
		}

		/// <summary>
		/// On true, this level's cleanup runs before the splitter's Dispose, which the finally
		/// guarantees even if that cleanup throws.
		/// </summary>
		protected override void Dispose (bool Param1)
		{
			if ( Param1 )
			{
				try
				{
					_Dispose( );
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
