/*
 * Wraps a native graph object reached through an integer handle and exposes its settings, events,
 * COM interfaces and child filter collections to .NET code. While no native handle exists, the
 * Register value is held in a nested temporary storage object. VCL_PopulateStorage fills that
 * storage from the native side, and VCL_PopulateFromStorage moves it back once a handle is
 * available and then rebuilds the Filters collection. Each event keeps a managed delegate chain in
 * a field and mirrors every change to a paired native dispatcher, keyed by handle and event name.
 * Constructors register GraphPin with OpenWire, and Dispose or _VCL_UnRegisterPins delete it
 * again.
 */
using System;
using Vcl;
using System.ComponentModel;
using System.Drawing.Design;
using Ixvotix.SignalLab;
using OpenWire.Proxy;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;

namespace Ixvotix.AudioLab
{
	[ToolboxItem(false)]
	[Description("DirectShow Graph settings class.")]
	public class DSGraph : VclProperty
	{
		/// <summary>
		/// Reports true exactly while temporary storage is attached. The Register getter uses the
		/// same test to decide whether to read from storage or from the native object.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Storage is created only when none is attached, so a second call keeps values already
		/// held rather than overwriting them. The base class then runs with the same
		/// InvalidateHandle flag in every case.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__VCL_TMP_STORAGE__ VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				// With a live handle the current native value is captured. Without one, the new
				// storage's Register is left unassigned, and VCL_PopulateFromStorage later treats
				// that as nothing to copy.
				if( Get_Own_Handle() != 0 )
				{
					// Register is read before the new storage is stored into the field below. The
					// getter therefore still sees null storage and fetches the native integer
					// property instead of reading the empty new storage.
					VCL_TMP_Storage__.Register.Set( Register );
				}

				__VCL_TMP_Storage__ = VCL_TMP_Storage__;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			// Nothing is restored without a native handle. Storage stays attached and only the
			// base class runs, so a later call with a valid handle can still apply it.
			if( Get_Own_Handle() != 0 )
			{
				// The old Filters child is detached before a new DSFilters is built on the
				// handle's native filter list. The old instance is passed in as the third
				// argument.
				Remove_VCL_Child( m_VCL_Filters );
				m_VCL_Filters = new DSFilters( this, Native.TDSGraph.GetVC_Filters( Get_Own_Handle() ), m_VCL_Filters );

				if( __VCL_TMP_Storage__ != null )
				{
					// Storage is detached before Register is assigned. The setter then finds null
					// storage and, because the handle is nonzero, writes straight to the native
					// integer property instead of holding the value again.
					__VCL_TMP_STORAGE__ VCL_TMP_Storage__ = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;

					// An unassigned Register means no value was set while storage was attached, so
					// the native value is left as it is.
					if( VCL_TMP_Storage__.Register.IsAssigned() )
					{
						Register = VCL_TMP_Storage__.Register.Get();
					}

					if( VCL_TMP_Storage__ is IDisposable )
						((IDisposable)VCL_TMP_Storage__).Dispose();
				}

				// Each dispatcher gets the now-valid handle, its event name and the delegate chain
				// collected so far. That chain includes handlers added while the handle was zero.
				m_VCL_OnErrorDispatch.CheckReff( Get_Own_Handle(), "OnError", m_VCL_OnError );

				m_VCL_OnWarningDispatch.CheckReff( Get_Own_Handle(), "OnWarning", m_VCL_OnWarning );
				m_VCL_OnGraphBuiltDispatch.CheckReff( Get_Own_Handle(), "OnGraphBuilt", m_VCL_OnGraphBuilt );
				m_VCL_OnDeviceLostDispatch.CheckReff( Get_Own_Handle(), "OnDeviceLost", m_VCL_OnDeviceLost );
				m_VCL_OnAbortedDispatch.CheckReff( Get_Own_Handle(), "OnAborted", m_VCL_OnAborted );
				m_VCL_OnStarvationDispatch.CheckReff( Get_Own_Handle(), "OnStarvation", m_VCL_OnStarvation );
			}
			base.VCL_PopulateFromStorage();
		}

		protected override void Dispose( bool disposing )
		{
			// With disposing false, no managed fields are touched and only the base class runs.
			if( !disposing )
			{
				base.Dispose( disposing );
				return;
			}

			try
			{
				// A repeated Dispose returns here, but the finally block still reaches
				// base.Dispose.
				if( m_IsDisposed )
					return;

				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is IDisposable )
						((IDisposable)__VCL_TMP_Storage__).Dispose();
				}

                // The pin is deleted and the native dispatchers are cleared before the child
                // collections are disposed. The handle is still obtainable at this point because
                // base.Dispose runs last.
                OpenWire.Proxy.Pin.OWPinDeleted( GraphPin );

				m_VCL_OnErrorDispatch.ClearReff( Get_Own_Handle(), "OnError" );

				m_VCL_OnWarningDispatch.ClearReff( Get_Own_Handle(), "OnWarning" );
				m_VCL_OnGraphBuiltDispatch.ClearReff( Get_Own_Handle(), "OnGraphBuilt" );
				m_VCL_OnDeviceLostDispatch.ClearReff( Get_Own_Handle(), "OnDeviceLost" );
				m_VCL_OnAbortedDispatch.ClearReff( Get_Own_Handle(), "OnAborted" );
				m_VCL_OnStarvationDispatch.ClearReff( Get_Own_Handle(), "OnStarvation" );

				if( m_VCL_AdditionalFilters != null )
					( m_VCL_AdditionalFilters ).Dispose();

				if( m_VCL_GraphPin is IDisposable )
					((IDisposable)m_VCL_GraphPin).Dispose();

				if( m_VCL_Filters != null )
					( m_VCL_Filters ).Dispose();
			}

			finally
			{
				// Runs on every path through the try block. That includes the early return for an
				// already disposed object and any exception thrown by the cleanup above.
				base.Dispose( disposing );
			}
		}

		/// <summary>
		/// Holds the Register value while the object has no native handle. VclTmpStorage tracks
		/// whether a value was set, so an untouched field can be told apart from an explicit false.
		/// </summary>
		class __VCL_TMP_STORAGE__
		{
			public VclTmpStorage<bool> Register;
		}
		/// <summary>
		/// When non-null, the Register getter and setter use this in preference to the native
		/// object. It is cleared by VCL_PopulateFromStorage and VCL_DestroyIntStorge, and disposed
		/// in Dispose.
		/// </summary>
		__VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		SourcePin		m_VCL_GraphPin;
		/// <summary>
		/// Each managed delegate chain is paired with a native dispatcher created in every
		/// constructor, and the event accessors update both together.
		/// </summary>
		Ixvotix.SignalLab.ErrorEvent	m_VCL_OnError	= null;
		Native.DSGraphProperty._ErrorEvent_ m_VCL_OnErrorDispatch = null;

		Ixvotix.SignalLab.WarningEvent	m_VCL_OnWarning	= null;
		Native.DSGraphProperty._WarningEvent_ m_VCL_OnWarningDispatch = null;

		EventHandler	m_VCL_OnGraphBuilt	= null;
		Native.DSGraphProperty._EventHandler_ m_VCL_OnGraphBuiltDispatch = null;

		EventHandler	m_VCL_OnDeviceLost	= null;
		Native.DSGraphProperty._EventHandler_ m_VCL_OnDeviceLostDispatch = null;

		EventHandler	m_VCL_OnAborted	= null;
		Native.DSGraphProperty._EventHandler_ m_VCL_OnAbortedDispatch = null;

		EventHandler	m_VCL_OnStarvation	= null;
		Native.DSGraphProperty._EventHandler_ m_VCL_OnStarvationDispatch = null;

		[Description("Occurs on DirectShow error.")]
		public event Ixvotix.SignalLab.ErrorEvent Error
		{
			// The dispatcher receives the whole combined chain, not just the new handler, so the
			// native side sees the full current list.
			add
			{
				m_VCL_OnError = (Ixvotix.SignalLab.ErrorEvent)System.Delegate.Combine( m_VCL_OnError, value );
				m_VCL_OnErrorDispatch.AddReff( Get_Own_Handle(), "OnError", m_VCL_OnError );
			}

			// After the last handler is removed, Delegate.Remove yields null, and that null chain
			// is what the dispatcher receives. The other events follow the same add and remove
			// pattern.
			remove
			{
				m_VCL_OnError = (Ixvotix.SignalLab.ErrorEvent)System.Delegate.Remove( m_VCL_OnError, value );
				m_VCL_OnErrorDispatch.RemoveReff( Get_Own_Handle(), "OnError", m_VCL_OnError );
			}
		}

		[Description("Occurs on DirectShow warning.")]
		public event Ixvotix.SignalLab.WarningEvent Warning
		{
			add
			{
				m_VCL_OnWarning = (Ixvotix.SignalLab.WarningEvent)System.Delegate.Combine( m_VCL_OnWarning, value );
				m_VCL_OnWarningDispatch.AddReff( Get_Own_Handle(), "OnWarning", m_VCL_OnWarning );
			}

			remove
			{
				m_VCL_OnWarning = (Ixvotix.SignalLab.WarningEvent)System.Delegate.Remove( m_VCL_OnWarning, value );
				m_VCL_OnWarningDispatch.RemoveReff( Get_Own_Handle(), "OnWarning", m_VCL_OnWarning );
			}
		}

		[Description("Occurs when the DirectShow graph has been built.")]
		public event EventHandler GraphBuilt
		{
			add
			{
				m_VCL_OnGraphBuilt = (EventHandler)System.Delegate.Combine( m_VCL_OnGraphBuilt, value );
				m_VCL_OnGraphBuiltDispatch.AddReff( Get_Own_Handle(), "OnGraphBuilt", m_VCL_OnGraphBuilt );
			}

			remove
			{
				m_VCL_OnGraphBuilt = (EventHandler)System.Delegate.Remove( m_VCL_OnGraphBuilt, value );
				m_VCL_OnGraphBuiltDispatch.RemoveReff( Get_Own_Handle(), "OnGraphBuilt", m_VCL_OnGraphBuilt );
			}
		}

		[Description("Occurs when contact with capture or playback device has been lost.")]
		public event EventHandler DeviceLost
		{
			add
			{
				m_VCL_OnDeviceLost = (EventHandler)System.Delegate.Combine( m_VCL_OnDeviceLost, value );
				m_VCL_OnDeviceLostDispatch.AddReff( Get_Own_Handle(), "OnDeviceLost", m_VCL_OnDeviceLost );
			}

			remove
			{
				m_VCL_OnDeviceLost = (EventHandler)System.Delegate.Remove( m_VCL_OnDeviceLost, value );
				m_VCL_OnDeviceLostDispatch.RemoveReff( Get_Own_Handle(), "OnDeviceLost", m_VCL_OnDeviceLost );
			}
		}

		[Description("Occurs when the data streaming has been aborted.")]
		public event EventHandler Aborted
		{
			add
			{
				m_VCL_OnAborted = (EventHandler)System.Delegate.Combine( m_VCL_OnAborted, value );
				m_VCL_OnAbortedDispatch.AddReff( Get_Own_Handle(), "OnAborted", m_VCL_OnAborted );
			}

			remove
			{
				m_VCL_OnAborted = (EventHandler)System.Delegate.Remove( m_VCL_OnAborted, value );
				m_VCL_OnAbortedDispatch.RemoveReff( Get_Own_Handle(), "OnAborted", m_VCL_OnAborted );
			}
		}

		[Description("Occurs when DirectShow is starving for data buffers.")]
		public event EventHandler Starvation
		{
			add
			{
				m_VCL_OnStarvation = (EventHandler)System.Delegate.Combine( m_VCL_OnStarvation, value );
				m_VCL_OnStarvationDispatch.AddReff( Get_Own_Handle(), "OnStarvation", m_VCL_OnStarvation );
			}

			remove
			{
				m_VCL_OnStarvation = (EventHandler)System.Delegate.Remove( m_VCL_OnStarvation, value );
				m_VCL_OnStarvationDispatch.RemoveReff( Get_Own_Handle(), "OnStarvation", m_VCL_OnStarvation );
			}
		}

		DSFilterItems m_VCL_AdditionalFilters;
		/// <summary>
		/// Content serialization makes the designer write the items inside the collection rather
		/// than replace the collection object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable(true)]
		[Description("Additional DirectShow filters for the DirectShow graph during construction.")]
		public DSFilterItems AdditionalFilters
		{
			get
			{
				return m_VCL_AdditionalFilters;
			}
			// The passed collection is not kept. The current child is detached and a new
			// DSFilterItems is built from value under the same property name.
			set
			{
				Remove_VCL_Child( m_VCL_AdditionalFilters );
				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters", value );
			}
		}

        [Description("The DirectShow Graph pin of the filter.")]
		[Category("OpenWire")]
        [Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public SourcePin GraphPin
		{
			get
			{
				return m_VCL_GraphPin;
			}
			// Each assignment wraps value in a new SourcePin, stores it in the field and registers
			// it with OpenWire.
			set
			{
				m_VCL_GraphPin = new SourcePin( this, "GraphPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
			}
		}
		/// <summary>
		/// Built from the native filter list when a handle exists, and rebuilt by
		/// VCL_PopulateFromStorage. There is no setter, so only this class replaces it.
		/// </summary>
		DSFilters m_VCL_Filters;
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[Description("The DirechShow filters of the graph.")]
		public DSFilters Filters
		{
			get
			{
				return m_VCL_Filters;
			}
		}

		[DefaultValue(false)]
		[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
        [Description("Registers the graph into the Windows Running Object Table.")]
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool Register
		{
			get
			{
				// Lookup order is held storage first, then the native integer property when a
				// handle exists, otherwise false. For example, after Register = true on an object
				// with no handle, the getter answers from storage. After VCL_PopulateFromStorage,
				// it answers true only if the native property reads back nonzero.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Register.Get();

				else if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Register" ) != 0;

				else
					return false;
			}
			set
			{
				// With neither a handle nor storage, storage is created on demand so the value is
				// kept. With a handle but no storage, true and false are written as 1 and 0.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Register.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Register", value ? 1 : 0 );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Description("IMediaControl interface of the DirectShow graph.")]
        [Browsable(false)]
        public unsafe Ixvotix.DirectShow.IMediaControl MediaControl
        {
            get
            {
                // The wrapper from GetTypedObjectForIUnknown holds its own COM reference, so
                // releasing obj_ptr right afterwards leaves the returned interface usable.
                // MediaEvent, GraphBuilder and Graph use the same acquire, wrap and release
                // sequence with their own interface types.
                IntPtr obj_ptr = new IntPtr( Native.TDSGraph.GetVC_MediaControl( Get_Own_Handle() ) );
                object obj1 = System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(obj_ptr, typeof(Ixvotix.DirectShow.IMediaControl));
                Marshal.Release( obj_ptr );
                Ixvotix.DirectShow.IMediaControl ret = (Ixvotix.DirectShow.IMediaControl)obj1;
                return ret;
            }
        }

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Description("IMediaEvent interface of the DirectShow graph.")]
        [Browsable(false)]
        public unsafe Ixvotix.DirectShow.IMediaEventEx MediaEvent
        {
            get
            {
                IntPtr obj_ptr = new IntPtr( Native.TDSGraph.GetVC_MediaEvent( Get_Own_Handle() ) );
                object obj1 = System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(obj_ptr, typeof(Ixvotix.DirectShow.IMediaEventEx));
                Marshal.Release( obj_ptr );
                Ixvotix.DirectShow.IMediaEventEx ret = (Ixvotix.DirectShow.IMediaEventEx)obj1;
                return ret;
            }
        }

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Description("ICaptureGraphBuilder2 interface of the DirectShow graph.")]
        [Browsable(false)]
        public unsafe Ixvotix.DirectShow.ICaptureGraphBuilder2 GraphBuilder
        {
            get
            {
                IntPtr obj_ptr = new IntPtr( Native.TDSGraph.GetVC_GraphBuilder( Get_Own_Handle() ) );
                object obj1 = System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(obj_ptr, typeof(Ixvotix.DirectShow.ICaptureGraphBuilder2));
                Marshal.Release( obj_ptr );
                Ixvotix.DirectShow.ICaptureGraphBuilder2 ret = (Ixvotix.DirectShow.ICaptureGraphBuilder2)obj1;
                return ret;
            }
        }

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Description("IGraphBuilder interface of the DirectShow graph.")]
        [Browsable(false)]
        public unsafe Ixvotix.DirectShow.IGraphBuilder Graph
        {
            get
            {
                IntPtr obj_ptr = new IntPtr( Native.TDSGraph.GetVC_Graph( Get_Own_Handle() ) );
                object obj1 = System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(obj_ptr, typeof(Ixvotix.DirectShow.IGraphBuilder));
                Marshal.Release( obj_ptr );
                Ixvotix.DirectShow.IGraphBuilder ret = (Ixvotix.DirectShow.IGraphBuilder)obj1;
                return ret;
            }
        }

		/// <summary>
		/// Passes the caller's string list to the native graph together with the handle and returns
		/// the native result unchanged. The list's contents are whatever the native side writes
		/// into it.
		/// </summary>
		public bool GetFilterList( Vcl.Strings AFiltersList )
		{
			bool ret = Ixvotix.AudioLab.Native.TDSGraph.GetFilterList( Get_Own_Handle(), AFiltersList );
			return ret;
		}

		/// <summary>
		/// Hands the file name and handle to the native graph and returns its boolean result
		/// directly, with no managed checks beforehand.
		/// </summary>
		public bool SaveToFile( string AFileName )
		{
			bool ret = Ixvotix.AudioLab.Native.TDSGraph.SaveToFile( Get_Own_Handle(), AFileName );
			return ret;
		}

		public override void _VCL_RegisterPins()
		{
			// The pin is registered before the base registers its own pins, and
			// _VCL_UnRegisterPins mirrors this by deleting it before the base call.
			Pin.OWPinRegister( GraphPin );

			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			Pin.OWPinDeleted( GraphPin );

			base._VCL_UnRegisterPins();
		}

        public override void VCL_DestroyIntStorge()
        {
			// Held storage is disposed, if it implements IDisposable, and then dropped. The call
			// then passes to both child collections and finally the base, so the whole subtree
			// releases its temporary values.
			if( __VCL_TMP_Storage__ != null )
			{
				if( __VCL_TMP_Storage__ is IDisposable )
					((IDisposable)__VCL_TMP_Storage__).Dispose();

				__VCL_TMP_Storage__ = null;
			}

			m_VCL_AdditionalFilters.VCL_DestroyIntStorge();
			m_VCL_Filters.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

        public DSGraph( int handle ) : base( handle )
        {
			// Every constructor uses this flag so that an exception before the end of the try
			// block makes the finally block dispose the base object.
			bool ok = false;
			try
			{
				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters" );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin" );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				// A nonzero handle ties Filters to the native filter list immediately. A zero
				// handle gives a DSFilters built on handle 0.
				if( Get_Own_Handle() != 0 )
				{
					m_VCL_Filters = new DSFilters( this, Native.TDSGraph.GetVC_Filters( Get_Own_Handle() ) );
					ok = true;
				}

				else
				{
					m_VCL_Filters = new DSFilters( this, 0 );
					ok = true;
				}

			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Collections and the pin are built from other's counterparts, and Register is copied
		/// according to the branches below.
		/// </summary>
		public DSGraph( IVclContainer container, int handle, DSGraph other ) : base( container, handle, other )
		{
			bool ok = false;
			try
			{
				// Storage is created only when the container holds storage, so this object holds
				// its values locally whenever its container does.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters", other?.AdditionalFilters );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin", other?.GraphPin );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				if( Get_Own_Handle() != 0 )
					m_VCL_Filters = new DSFilters( this, Native.TDSGraph.GetVC_Filters( Get_Own_Handle() ), other?.Filters );
				else
					m_VCL_Filters = new DSFilters( this, 0, other?.Filters );

				// A null other leaves every value at its default and still counts as success.
				if( other == null )
				{
					ok = true;
					return;
				}

                // When other is still holding values in storage, only an explicitly assigned
                // Register is copied. An unassigned one leaves this object's value untouched.
                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Register.IsAssigned() )
                        Register = other.__VCL_TMP_Storage__.Register.Get();

                    ok = true;
					return;
                }

                else if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
                {
                    ok = true;
					return;
                }

                // Other's Register is read through its getter, which here reads the native
                // property. It is written through this object's setter, which holds or writes the
                // value depending on this object's own storage and handle.
                Register = other.Register;
                ok = true;
			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same setup as the handle-only constructor, except that storage follows the container's
		/// Get_Has_Storage.
		/// </summary>
		public DSGraph( IVclContainer container, int handle) : base( container, handle )
		{
			bool ok = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters" );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin" );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				if( Get_Own_Handle() != 0 )
				{
					m_VCL_Filters = new DSFilters( this, Native.TDSGraph.GetVC_Filters( Get_Own_Handle() ) );
					ok = true;
				}

				else
				{
					m_VCL_Filters = new DSFilters( this, 0 );
					ok = true;
				}

			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Applies the same copy rules as the handle-based copy constructor, but the base is
		/// addressed by property name.
		/// </summary>
		public DSGraph( IVclContainer container, string property_name, DSGraph other ) : base( container, property_name, other )
		{
			bool ok = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters", other?.AdditionalFilters );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin", other?.GraphPin );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				if( Get_Own_Handle() != 0 )
					m_VCL_Filters = new DSFilters( this, Native.TDSGraph.GetVC_Filters( Get_Own_Handle() ), other?.Filters );
				else
					m_VCL_Filters = new DSFilters( this, 0, other?.Filters );

				if( other == null )
				{
					ok = true;
					return;
				}

                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Register.IsAssigned() )
                        Register = other.__VCL_TMP_Storage__.Register.Get();

                    ok = true;
					return;
                }

                else if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
                {
                    ok = true;
					return;
                }

                Register = other.Register;
                ok = true;
			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}

        /// <summary>
        /// Same setup as the handle-based container constructor, with the base addressed by
        /// property name instead of handle.
        /// </summary>
        public DSGraph( IVclContainer container, string property_name) : base( container, property_name )
        {
			bool ok = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters" );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin" );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				if( Get_Own_Handle() != 0 )
				{
					m_VCL_Filters = new DSFilters( this, Native.TDSGraph.GetVC_Filters( Get_Own_Handle() ) );
					ok = true;
				}

				else
				{
					m_VCL_Filters = new DSFilters( this, 0 );
					ok = true;
				}
			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Unlike the handle and property-name constructors, Filters is built here with no handle
		/// argument.
		/// </summary>
		public DSGraph( IVclContainer container ) : base( container )
		{
			bool ok = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters" );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin" );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				m_VCL_Filters = new DSFilters( this );
				ok = true;
			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Unlike the container constructors, storage is always created, so a Register value set
		/// before any handle exists is held rather than lost.
		/// </summary>
		public DSGraph() : base()
		{
			bool ok = false;
			try
			{
				__VCL_TMP_Storage__ = new __VCL_TMP_STORAGE__();

				m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._ErrorEvent_( this );

				m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._WarningEvent_( this );
				m_VCL_OnGraphBuiltDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnDeviceLostDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnAbortedDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				m_VCL_OnStarvationDispatch = new Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );

				m_VCL_AdditionalFilters = new DSFilterItems( this, "AdditionalFilters" );
				m_VCL_GraphPin = new SourcePin( this, "GraphPin" );
				OpenWire.Proxy.Pin.OWPinRegister( GraphPin );
				m_VCL_Filters = new DSFilters( this );
				ok = true;
			}

			finally
			{
				if( !ok )
					base.Dispose( true );
			}
		}
    }
}
