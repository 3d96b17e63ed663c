/*
 * Two component base classes wrap native objects that are reached through the handle returned by
 * Get_Own_Handle. ASFBasicPlayer buffers Enabled, FileName, Timeout and Paused in a temporary
 * storage object while no handle exists. VCL_PopulateStorage and VCL_PopulateFromStorage move
 * those values between that storage and the native side when the handle is recreated. Every
 * constructor calls _VCL_InitializeDefaults, which builds the status-event dispatcher, the
 * Credentials child and four OpenWire pins, and Dispose(true) tears them down through
 * _DestroyMembers. DSBasicFilter follows the same construction and disposal pattern but holds only
 * Graph and Filter child objects. The playback methods forward directly to TMLASFBasicPlayer with
 * the current handle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using OpenWire.Proxy;
using Vcl;
using Vcl.Native;
using Ixvotix;
using Ixvotix.Design.AudioLabBasic;
using System.IO;
using Ixvotix.AudioLab.Native;
using Microsoft.VisualC.StlClr;

namespace Ixvotix.AudioLab
{
[Description("Abstract base class for ASF Video and Audio player components.")]
[ToolboxItem(false)]
public class ASFBasicPlayer : WMFBaseComponent
{
	/// <summary>
	/// Holds the combined delegate of all PlayerStatus subscribers, and the whole chain is handed
	/// to the dispatcher on every add or remove.
	/// </summary>
	private WMFStatusEvent __m_VCL_OnPlayerStatus;
	/// <summary>
	/// Must exist before any PlayerStatus add or remove; _VCL_InitializeDefaults creates it as its
	/// first step.
	/// </summary>
	private Native.MLASFPlayer._WMFStatusEvent_ __m_VCL_OnPlayerStatusDispatch;

	/// <summary>
	/// True while property values are buffered locally instead of living on the native object.
	/// </summary>
	public override bool Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}

	/// <summary>
	/// Snapshots the current property values so they survive while the native handle is rebuilt;
	/// storage that already exists is kept unchanged.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ AStorage = new global::Ixvotix.AudioLab.ASFBasicPlayer.__T_VCL_TMP_STORAGE__();

			// The getters read the native values here because the new storage has not yet been
			// assigned to the field; with no handle the storage stays empty and only records later
			// sets.
			if( Get_Own_Handle() != 0 )
			{
				AStorage.Enabled.Set( Enabled );
				AStorage.FileName.Set( FileName );
				AStorage.Timeout.Set( Timeout );
				AStorage.Paused.Set( Paused );
			}

			__VCL_TMP_Storage__ = AStorage;
		}

		base.VCL_PopulateStorage( InvalidateHandle );
	}

	/// <summary>
	/// Replays buffered values onto the native object once a handle exists, and applies only the
	/// entries that were assigned.
	/// </summary>
	public override void VCL_PopulateFromStorage()
	{
		// With no handle yet, the storage is left in place so later sets keep buffering.
		if( Get_Own_Handle() == 0 )
		{
			base.VCL_PopulateFromStorage();
			return;
		}

		if( __VCL_TMP_Storage__ != null )
		{
			__T_VCL_TMP_STORAGE__ AStorage = __VCL_TMP_Storage__;
			// The field is cleared before the properties are assigned because each setter writes
			// into storage whenever the field is non-null; otherwise the values would loop back
			// into storage.
			__VCL_TMP_Storage__ = null;

			if( AStorage.Enabled.IsAssigned() )
				Enabled = AStorage.Enabled.Get();

			if( AStorage.FileName.IsAssigned() )
				FileName = AStorage.FileName.Get();

			if( AStorage.Timeout.IsAssigned() )
				Timeout = AStorage.Timeout.Get();

			if( AStorage.Paused.IsAssigned() )
				Paused = AStorage.Paused.Get();
		}

		// Runs on every populate that has a handle, even with no storage, and passes the current
		// combined delegate along with the handle.
		__m_VCL_OnPlayerStatusDispatch.CheckReff( Get_Own_Handle(), "OnPlayerStatus", __m_VCL_OnPlayerStatus );

		base.VCL_PopulateFromStorage();
	}
	//-------------------------------------------------------------------------

	private __T_VCL_TMP_STORAGE__  __VCL_TMP_Storage__ = null;

	[Description("Occurs when the status of the ASF player is changed, as example from Started to Stopped etc.")]
	public event WMFStatusEvent PlayerStatus
	{
		// After combining, the whole chain (not just the new handler) is passed to AddReff.
		add
		{
			__m_VCL_OnPlayerStatus = (WMFStatusEvent)System.Delegate.Combine( __m_VCL_OnPlayerStatus, value );
			__m_VCL_OnPlayerStatusDispatch.AddReff( Get_Own_Handle(), "OnPlayerStatus", __m_VCL_OnPlayerStatus );
		}
		// After the last handler is removed, the delegate passed to RemoveReff is null.
		remove
		{
			__m_VCL_OnPlayerStatus = (WMFStatusEvent)System.Delegate.Remove( __m_VCL_OnPlayerStatus, value );
			__m_VCL_OnPlayerStatusDispatch.RemoveReff( Get_Own_Handle(), "OnPlayerStatus", __m_VCL_OnPlayerStatus );
		}
	}

	/// <summary>
	/// Each pin setter in this class wraps the assigned value in a freshly built pin and registers
	/// that new pin, because the getter returns the field that was just replaced.
	/// </summary>
	SinkPin __m_VCL_FileNamePin;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("The File Name pin of the Player.")]
	[Browsable( true )]
    [Category("OpenWire")]
    public SinkPin FileNamePin
    {
      set
      {
        // Builds a new SinkPin from value rather than storing value itself.
        this.__m_VCL_FileNamePin = new SinkPin( this, "FileNamePin", value );
        OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
      }
      get { return this.__m_VCL_FileNamePin; }
    }
	
	/// <summary>
	/// Same wrap-and-register pattern as FileNamePin, using a StatePin.
	/// </summary>
	OpenWire.Proxy.StatePin  __m_VCL_EnablePin;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("OpenWire")]
    [Description("The enable pin of the generator.")]
    [Browsable( true )]
    public OpenWire.Proxy.StatePin EnablePin
    {
      set
      {
        this.__m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin", value );
        OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
      }
      get { return this.__m_VCL_EnablePin; }
    }

	/// <summary>
	/// Same wrap-and-register pattern, using a StatePin named PausePin.
	/// </summary>
	OpenWire.Proxy.StatePin  __m_VCL_PausePin;
	[Browsable( true )]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("The Pause Pin of the Player.")]
    [Category("OpenWire")]
    public OpenWire.Proxy.StatePin PausePin
    {
      set
      {
        this.__m_VCL_PausePin = new OpenWire.Proxy.StatePin( this, "PausePin", value );
        OpenWire.Proxy.Pin.OWPinRegister( PausePin );
      }
      get { return this.__m_VCL_PausePin; }
    }

	/// <summary>
	/// Same wrap-and-register pattern, using a SinkPin named ClockPin.
	/// </summary>
	OpenWire.Proxy.SinkPin __m_VCL_ClockPin;
	[Description("The external clock pin for the player.")]
	[Browsable( true )]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("OpenWire")]
    public OpenWire.Proxy.SinkPin ClockPin
    {
      set
      {
        this.__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin", value );
        OpenWire.Proxy.Pin.OWPinRegister( ClockPin );
      }
      get { return this.__m_VCL_ClockPin; }
    }

	ASFCredentials __m_VCL_Credentials;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor( typeof( LocalPropertyEditor ), typeof( global::System.Drawing.Design.UITypeEditor ) )]
	[Browsable( true )]
    [Description("Specifies credentials login information.")]
	public ASFCredentials Credentials
	{
		// The old child is detached before the replacement is built from value, so only one
		// Credentials object stays attached.
		set
		{
			Remove_VCL_Child( __m_VCL_Credentials );
			__m_VCL_Credentials = new ASFCredentials( this, "Credentials", value );
		}
		get { return __m_VCL_Credentials; }
	}

	/// <summary>
	/// Both ref arguments are filled in by the native call; the bool result is returned unchanged.
	/// </summary>
	public bool GetBufferingState( ref int APercentDone, ref Int64 ATimeRemaining )
	{
		bool Value = TMLASFBasicPlayer.GetBufferingState( Get_Own_Handle(), ref APercentDone, ref ATimeRemaining );
		return Value;
	}

	/// <summary>
	/// Forwards to the native player using the current handle, as do the other playback methods
	/// below.
	/// </summary>
	public void Open()
	{
		TMLASFBasicPlayer.Open( Get_Own_Handle() );
	}

	public void Close()
	{
		TMLASFBasicPlayer.Close( Get_Own_Handle() );
	}

	public void Pause()
	{
		TMLASFBasicPlayer.Pause( Get_Own_Handle() );
	}

	public void Resume()
	{
		TMLASFBasicPlayer.Resume( Get_Own_Handle() );
	}

	public void Start()
	{
		TMLASFBasicPlayer.Start( Get_Own_Handle() );
	}

	public void Stop()
	{
		TMLASFBasicPlayer.Stop( Get_Own_Handle() );
	}

	/// <summary>
	/// Forwarded to the native player like the other commands; this class never calls it itself.
	/// </summary>
	public void Pump()
	{
		TMLASFBasicPlayer.Pump( Get_Own_Handle() );
	}

	public void StopBuffering()
	{
		TMLASFBasicPlayer.StopBuffering( Get_Own_Handle() );
	}

	[DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Enables/Disables the generator.")]
	[Browsable( true )]
    public bool Enabled
	{
		get 
		{
			// A value held in temporary storage wins over the native handle, so a value set before
			// the handle was created is read back as set rather than replaced by the native
			// default.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() )
				return __VCL_TMP_Storage__.Enabled.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;
				
			// Matches the DefaultValue(true) attribute, so a component with neither storage nor a
			// handle reads as enabled.
			return true;
		}
		// With no handle, storage is created on demand. Whenever storage exists, even after a
		// handle appears but before VCL_PopulateFromStorage runs, the value goes there; otherwise
		// it is written natively as 1 or 0.
		set
		{
			if( Get_Own_Handle() == 0 )
				if( __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Enabled.Set( value );
			else
				Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
		}
	}
	[DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Name of the file or URL to be played.")]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[Browsable( true )]
	public string FileName
	{
		get 
		{
			// Same storage-first order as Enabled: an assigned buffered name wins over the native
			// value.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.FileName.IsAssigned() )
				return __VCL_TMP_Storage__.FileName.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetStringProperty( Get_VCL_Handle(), "FileName" );

			// Empty string when neither storage nor a handle supplies a name, matching
			// DefaultValue("").
			return "";
		}
		set
		{
			// Buffers the name when there is no handle, otherwise writes it as a native string
			// property.
			if( Get_Own_Handle() == 0 )
				if( __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.FileName.Set( value );
			else
				Access.VCL_SetStringProperty( Get_VCL_Handle(), "FileName", value );
		}
	}

	[DefaultValue(30000)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Timeout period for the component when opening remote streams.")]
	[Browsable( true )]
	public int Timeout
	{
		get 
		{
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Timeout.IsAssigned() )
				return __VCL_TMP_Storage__.Timeout.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Timeout" );

			// Falls back to 30000, the same value as DefaultValue(30000).
			return 30000;
		}
		set
		{
			// Same buffer-or-native rule as the other setters; the value is passed through with no
			// range check.
			if( Get_Own_Handle() == 0 )
				if( __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Timeout.Set( value );
			else
				Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Timeout", value );
		}
	}

	[DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Pauses or resumes the playback.")]
	[Browsable( true )]
	public bool Paused
	{
		get 
		{
			// Unlike the other three getters, this one does not check IsAssigned, so whenever
			// storage exists the native Paused value is never read.
			if( __VCL_TMP_Storage__ != null )
				return __VCL_TMP_Storage__.Paused.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Paused" ) != 0;

			return false;
		}
		set
		{
			// Storing true here while buffered makes VCL_PopulateFromStorage set Paused natively
			// later as 1.
			if( Get_Own_Handle() == 0 )
				if( __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Paused.Set( value );
			else
				Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Paused", value ? 1 : 0 );
		}
	}

    /// <summary>
    /// One slot per buffered property, and each slot reports through IsAssigned whether it was ever
    /// set.
    /// </summary>
    class __T_VCL_TMP_STORAGE__
    {
      public VclTmpStorage<bool> Enabled;
      public VclTmpStorage<string> FileName;
      public VclTmpStorage<int> Timeout;
      public VclTmpStorage<bool> Paused;
    }

    /// <summary>
    /// Builds the event dispatcher, the Credentials child and the four registered pins in that
    /// order, then calls the base with Opened always true.
    /// </summary>
    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		__m_VCL_OnPlayerStatusDispatch = new Native.MLASFPlayer._WMFStatusEvent_( this );

        Remove_VCL_Child( __m_VCL_Credentials );
    	__m_VCL_Credentials = new ASFCredentials( this, "Credentials" );
		
		__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin" );
		OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );

		__m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin" );
		OpenWire.Proxy.Pin.OWPinRegister( EnablePin );

		__m_VCL_PausePin = new OpenWire.Proxy.StatePin( this, "PausePin" );
		OpenWire.Proxy.Pin.OWPinRegister( PausePin );

		__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin" );
		OpenWire.Proxy.Pin.OWPinRegister( ClockPin );

		base._VCL_InitializeDefaults( FormInitSection, true );
	}
		
	/// <summary>
	/// The ++m_InUpdate and --m_InUpdate pair brackets initialization; if _VCL_InitializeDefaults
	/// throws, completed stays false and the finally block disposes the base part of the object.
	/// </summary>
	public ASFBasicPlayer( global::System.ComponentModel.IComponent root, bool FormInitSection, bool __unnamed002 ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, true );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	/// <summary>
	/// Same as the previous constructor except that Opened is false; FormInitSection passed to
	/// initialization is derived from root != null, not from the argument.
	/// </summary>
	public ASFBasicPlayer( global::System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, false );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	/// <summary>
	/// This path does not touch m_InUpdate and passes FormInitSection straight to initialization.
	/// </summary>
	public ASFBasicPlayer( bool FormInitSection ) : base( FormInitSection )
	{
		bool completed = false;
		
		try
        {
			_VCL_InitializeDefaults( FormInitSection, false );

            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	/// <summary>
	/// A non-null container sets FormInitSection to true during initialization.
	/// </summary>
	public ASFBasicPlayer( global::System.ComponentModel.IContainer container ) : base( container )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( container != null, false );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	public ASFBasicPlayer( global::System.ComponentModel.IComponent root ) : base( root )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, false );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	/// <summary>
	/// Calls the base with 100 and initializes with Opened true; the dummy value itself is not
	/// used.
	/// </summary>
	public ASFBasicPlayer(int dummy) : base (100)
	{
		bool completed = false;

		try
		{
			_VCL_InitializeDefaults( false, true );

			completed = true;
		}
		finally
		{
			if( ! completed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Parameterless form: base(100), FormInitSection false, Opened false.
	/// </summary>
	public ASFBasicPlayer() : base (100)
	{
		bool completed = false;

		try
		{
			_VCL_InitializeDefaults( false, false );

			completed = true;
		}
		finally
		{
			if( ! completed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Discards buffered values without applying them, then clears the Credentials internal storage
	/// before the base.
	/// </summary>
	override public void VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
		{
		    __VCL_TMP_Storage__ = null;
		}
        
        __m_VCL_Credentials.VCL_DestroyIntStorge();
		
		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Returns at once if already disposed. Pins are unregistered from OpenWire before they are
	/// disposed, and the native status dispatch is cleared for the current handle.
	/// </summary>
	private void _DestroyMembers()
	{
		if( m_IsDisposed )
			return;

		OpenWire.Proxy.Pin.OWPinDeleted( FileNamePin );
		OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
		OpenWire.Proxy.Pin.OWPinDeleted( PausePin );
		OpenWire.Proxy.Pin.OWPinDeleted( ClockPin );

		__m_VCL_OnPlayerStatusDispatch.ClearReff( Get_Own_Handle(), "OnPlayerStatus" );

        if( __m_VCL_Credentials != null )
          __m_VCL_Credentials.Dispose();

	    if( __m_VCL_FileNamePin is IDisposable )
		  ( (IDisposable)__m_VCL_FileNamePin ).Dispose();

		if( __m_VCL_EnablePin is IDisposable )
		  ( (IDisposable)__m_VCL_EnablePin ).Dispose();

		if( __m_VCL_PausePin is IDisposable )
		  ( (IDisposable)__m_VCL_PausePin ).Dispose();

		if( __m_VCL_ClockPin is IDisposable )
		  ( (IDisposable)__m_VCL_ClockPin ).Dispose();
	}

	/// <summary>
	/// The finally block ensures the base dispose runs even if member teardown throws; the
	/// finalizer path (disposing false) skips member teardown entirely.
	/// </summary>
	override protected void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				_DestroyMembers();
			}
			finally
			{
				base.Dispose( true );
			}
		}
		else
			base.Dispose( false );
	}

    /// <summary>
    /// Re-registers all four pins before the base registers its own.
    /// </summary>
    public override void _VCL_RegisterPins()
    {
        OpenWire.Proxy.Pin.OWPinRegister(FileNamePin);
        OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
        OpenWire.Proxy.Pin.OWPinRegister(PausePin);
        OpenWire.Proxy.Pin.OWPinRegister(ClockPin);

        base._VCL_RegisterPins();
    }

    /// <summary>
    /// Mirror of _VCL_RegisterPins: these pins are removed before the base removes its own.
    /// </summary>
    public override void _VCL_UnRegisterPins()
    {
        OpenWire.Proxy.Pin.OWPinDeleted(FileNamePin);
        OpenWire.Proxy.Pin.OWPinDeleted(EnablePin);
        OpenWire.Proxy.Pin.OWPinDeleted(PausePin);
        OpenWire.Proxy.Pin.OWPinDeleted(ClockPin);

        base._VCL_UnRegisterPins();
    }
}

/// <summary>
/// Holds a DirectShow graph and filter child pair and uses the same constructor and dispose scheme
/// as ASFBasicPlayer.
/// </summary>
[ToolboxItem(false)]
[Description("Abstract base class for DirectShow filter components.")]
public class DSBasicFilter : Vcl.VclComponent
{
	/// <summary>
	/// Both branches end in the base call, so this has the same effect as calling the base
	/// directly.
	/// </summary>
	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() == 0 )
		{
			base.VCL_PopulateFromStorage();
			return;
		}

		base.VCL_PopulateFromStorage();
	}
	//-------------------------------------------------------------------------

	DSGraph __m_VCL_Graph;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("IGraphBuilder interface of the DirectShow graph.")]
	[Browsable( true )]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public DSGraph Graph
	{
		// Detaches the old Graph child before wrapping value in a new DSGraph.
		set
		{
			Remove_VCL_Child( __m_VCL_Graph );
			__m_VCL_Graph = new DSGraph( this, "Graph", value );
		}
		get { return __m_VCL_Graph; }
	}

	DSGraphFilter __m_VCL_Filter;
	[Browsable( true )]
    [Description("Specifies the DirectShow filter to be used.")]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public DSGraphFilter Filter
	{
		// Same replace pattern as Graph, building a DSGraphFilter from value.
		set
		{
			Remove_VCL_Child( __m_VCL_Filter );
			__m_VCL_Filter = new DSGraphFilter( this, "Filter", value );
		}
		get { return __m_VCL_Filter; }
	}

	/// <summary>
	/// Clears the Graph and Filter internal storage before the base; both children must already
	/// exist, which _VCL_InitializeDefaults ensures.
	/// </summary>
	override public void VCL_DestroyIntStorge()
	{
        __m_VCL_Graph.VCL_DestroyIntStorge();
        __m_VCL_Filter.VCL_DestroyIntStorge();
		
		base.VCL_DestroyIntStorge();
	}

    /// <summary>
    /// Creates fresh Graph and Filter children, detaching any previous ones, then calls the base
    /// with Opened forced true.
    /// </summary>
    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
        Remove_VCL_Child( __m_VCL_Graph );
    	__m_VCL_Graph = new DSGraph( this, "Graph" );

        Remove_VCL_Child( __m_VCL_Filter );
    	__m_VCL_Filter = new DSGraphFilter( this, "Filter" );

		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	/// <summary>
	/// Same guarded initialization as ASFBasicPlayer: on failure the base part is disposed in the
	/// finally block.
	/// </summary>
	public DSBasicFilter( global::System.ComponentModel.IComponent root, bool FormInitSection, bool __unnamed002 ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, true );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	public DSBasicFilter( global::System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, false );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	/// <summary>
	/// No m_InUpdate bracket here; FormInitSection is passed through directly.
	/// </summary>
	public DSBasicFilter( bool FormInitSection ) : base( FormInitSection )
	{
		bool completed = false;
		
		try
        {
			_VCL_InitializeDefaults( FormInitSection, false );

            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	public DSBasicFilter( global::System.ComponentModel.IContainer container ) : base( container )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( container != null, false );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	public DSBasicFilter( global::System.ComponentModel.IComponent root ) : base( root )
	{
		bool completed = false;
		
		try
        {
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, false );

			--m_InUpdate;
		
            completed = true;
		}
		finally
		{
             if( ! completed )
               base.Dispose( true );
		}
	}

	/// <summary>
	/// Uses base(100) and Opened true; the dummy value is not read.
	/// </summary>
	public DSBasicFilter(int dummy) : base (100)
	{
		bool completed = false;

		try
		{
			_VCL_InitializeDefaults( false, true );

			completed = true;
		}
		finally
		{
			if( ! completed )
				base.Dispose( true );
		}
	}

	public DSBasicFilter() : base (100)
	{
		bool completed = false;

		try
		{
			_VCL_InitializeDefaults( false, false );

			completed = true;
		}
		finally
		{
			if( ! completed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Skips teardown when already disposed; otherwise disposes whichever child objects are
	/// non-null.
	/// </summary>
	private void _DestroyMembers()
	{
		if( m_IsDisposed )
			return;

        if( __m_VCL_Graph != null )
          __m_VCL_Graph.Dispose();

        if( __m_VCL_Filter != null )
          __m_VCL_Filter.Dispose();
	}

	/// <summary>
	/// The base dispose always runs after member teardown, even if that teardown throws.
	/// </summary>
	override protected void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				_DestroyMembers();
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
