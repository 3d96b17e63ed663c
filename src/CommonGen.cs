/*
 * Wraps a native generator object as a designer-visible component. The Enabled, PumpPriority and
 * ClockSource properties read and write integer properties on the native handle when one exists.
 * Otherwise they keep their values in a private temporary storage object. VCL_PopulateStorage
 * copies the native values into that storage, and VCL_PopulateFromStorage writes the assigned
 * values back once a handle exists and then discards the storage, so the two work as a pair around
 * handle changes. Every constructor runs a shared initializer that rebuilds the three OpenWire
 * pins and the AudioFormat child, and disposal deletes them again. Pump, Start and Stop forward
 * straight to native routines on the own handle.
 */
using System;

namespace Ixvotix.AudioLab
{
    // Abstract base class for all the audio generators. 
    [System.ComponentModel.Description("Abstract base class for all the audio generators.")]
    [System.ComponentModel.ToolboxItem(false)]
    public class CommonGen : Vcl.VclComponent
    {
        /// <summary>
        /// Child property object. The AudioFormat setter and the initializer replace it rather than
        /// change it, and VCL_DestroyIntStorge and disposal pass through to it.
        /// </summary>
        private Ixvotix.AudioLab.AudioFormat __m_VCL_AudioFormat;
        
        private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
        private OpenWire.Proxy.StatePin __m_VCL_EnablePin;
        private OpenWire.Proxy.SinkPin __m_VCL_ClockPin;
        
        /// <summary>
        /// True only while property values are held in the temporary storage instead of being read
        /// and written on the native handle.
        /// </summary>
        public override bool Get_Has_Storage()
        {
            return ( __VCL_TMP_Storage__ != null );
        }
        
        /// <summary>
        /// Holds one slot per stored property. Each slot records whether it was assigned, so
        /// VCL_PopulateFromStorage replays only the values that were actually set.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public Vcl.VclTmpStorage<bool> Enabled;
            public Vcl.VclTmpStorage<int> PumpPriority;
            public Vcl.VclTmpStorage<Ixvotix.SignalLab.ClockSource> ClockSource;
        }
        
        /// <summary>
        /// Null means properties go straight to the native handle. Non-null means getters and
        /// setters use these slots instead, even when a handle exists.
        /// </summary>
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        
        /// <summary>
        /// Creates the storage only once, so a second call keeps the existing slots. When a handle
        /// exists, the current native values are copied in first so they survive the handle change.
        /// Without a handle the slots stay unassigned.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ == null )
            {
                CommonGen.__T_VCL_TMP_STORAGE__ tmp = new CommonGen.__T_VCL_TMP_STORAGE__();
                if( Get_Own_Handle() != 0 )
                {
                    tmp.Enabled.Set( Enabled );
                    tmp.PumpPriority.Set( PumpPriority );
                    tmp.ClockSource.Set( ClockSource );
                }
                __VCL_TMP_Storage__ = tmp;
            }
            base.VCL_PopulateStorage( InvalidateHandle );
        }
        
        /// <summary>
        /// Does its work only when a handle exists and storage is present. Otherwise it just defers
        /// to the base class.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
            {
                // The field is cleared before replaying. This way each property setter below sees
                // no storage and writes to the native handle, instead of back into the slot being
                // read.
                CommonGen.__T_VCL_TMP_STORAGE__ __VCL_INITONLY__tmp__ = __VCL_TMP_Storage__;
                __VCL_TMP_Storage__ = null;
                // Unassigned slots are skipped, which leaves the native object's own value in
                // place.
                if( __VCL_INITONLY__tmp__.Enabled.IsAssigned() )
                    Enabled = __VCL_INITONLY__tmp__.Enabled.Get();
                
                if( __VCL_INITONLY__tmp__.PumpPriority.IsAssigned() )
                    PumpPriority = __VCL_INITONLY__tmp__.PumpPriority.Get();
                
                if( __VCL_INITONLY__tmp__.ClockSource.IsAssigned() )
                    ClockSource = __VCL_INITONLY__tmp__.ClockSource.Get();
                
                IDisposable disposable = __VCL_INITONLY__tmp__ as IDisposable;
                if( disposable != null )
                    disposable.Dispose();
            }
            base.VCL_PopulateFromStorage();
        }
        
        // The output pin of the generator.
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Description("The output pin of the generator.")]
        public OpenWire.Proxy.SourcePin OutputPin
        {
            get { return __m_VCL_OutputPin; }
            set
            {
                // Each assignment builds a new proxy pin from the given value, owned by this
                // component and named after the property, and registers it. EnablePin and ClockPin
                // follow the same pattern.
                __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
                OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
            }
        }
        
        // The enable pin of the generator.
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Description("The enable pin of the generator.")]
        public OpenWire.Proxy.StatePin EnablePin
        {
            get { return __m_VCL_EnablePin; }
            set
            {
                __m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin", value );
                OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_EnablePin );
            }
        }
        
        // The clock pin of the generator.
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Description("The clock pin of the generator.")]
        public OpenWire.Proxy.SinkPin ClockPin
        {
            get { return __m_VCL_ClockPin; }
            set
            {
                __m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin", value );
                OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ClockPin );
            }
        }
        
        // Specifies the desired output audio format.
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [System.ComponentModel.Description("Specifies the desired output audio format.")]
        public AudioFormat AudioFormat
        {
            get { return __m_VCL_AudioFormat; }
            set
            {
                // The old child is detached first. Then a new AudioFormat, owned by this component
                // and named AudioFormat, is built from the assigned value.
                Remove_VCL_Child( __m_VCL_AudioFormat );
                __m_VCL_AudioFormat = new AudioFormat( this, "AudioFormat", value );
            }
        }
        
        // Enables/Disables the generator.
        [System.ComponentModel.DefaultValue( true )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [System.ComponentModel.Description("Enables/Disables the generator.")]
        public bool Enabled
        {
            get
            {
                bool EnabledRet;
                // Lookup order is an assigned storage slot, then the native integer property, then
                // true, which matches DefaultValue(true). An unassigned slot falls through to the
                // handle, or to true when there is no handle.
                if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() )
                {
                    EnabledRet = __VCL_TMP_Storage__.Enabled.Get();
                }
                else if( Get_Own_Handle() != 0 )
                {
                    int tmp = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" );
                    // The native side holds the flag as an integer, and any non-zero value reads
                    // as true. For example, 0 gives false and 1 gives true.
                    EnabledRet = tmp != 0;
                }
                else
                {
                    EnabledRet = true;
                }
                return EnabledRet;
            }
            
            set
            {
                // Without a handle, storage is created on demand so the value is kept until
                // VCL_PopulateFromStorage. If a handle exists but storage is still present, for
                // example after VCL_PopulateStorage, the value still goes into storage rather than
                // to the native object.
                if( Get_Own_Handle() == 0 )
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
                
                if( __VCL_TMP_Storage__ != null )
                    __VCL_TMP_Storage__.Enabled.Set( value );
                else
                    Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
            }
        }
        
        // Specifies the priority of the component as a pump.
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Description("Specifies the priority of the component as a pump.")]
        public int PumpPriority
        {
            get
            {
                int PumpPriorityRet;
                // Returns the storage slot's value whenever storage exists, whether or not that
                // slot was assigned. With neither storage nor a handle the result is 0.
                if( __VCL_TMP_Storage__ != null )
                {
                    PumpPriorityRet = __VCL_TMP_Storage__.PumpPriority.Get();
                }
                else if( Get_Own_Handle() != 0 )
                {
                    int tmp = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "PumpPriority" );
                    PumpPriorityRet = tmp;
                }
                else
                {
                    PumpPriorityRet = 0;
                }
                return PumpPriorityRet;
            }
            
            set
            {
                // Routes values the same way as the Enabled setter: to storage when it exists or
                // when there is no handle, and otherwise to the native integer property.
                if( Get_Own_Handle() == 0 )
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
                
                if( __VCL_TMP_Storage__ != null )
                    __VCL_TMP_Storage__.PumpPriority.Set( value );
                else
                    Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "PumpPriority", value );
            }
        }
        
        // Specifies the clock source for the generator.
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Description("Specifies the clock source for the generator.")]
        [System.ComponentModel.DefaultValue( Ixvotix.SignalLab.ClockSource.InternalClock )]
        public Ixvotix.SignalLab.ClockSource ClockSource
        {
            // Falls back to InternalClock when there is neither storage nor a handle, matching
            // the DefaultValue.
            get
            {
                if( __VCL_TMP_Storage__ != null )
                    return __VCL_TMP_Storage__.ClockSource.Get();
                // The native integer is cast straight to the enum, so a value that matches no
                // ClockSource member passes through unchanged.
                if( Get_Own_Handle() != 0 )
                    return (Ixvotix.SignalLab.ClockSource)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ClockSource" );
                return Ixvotix.SignalLab.ClockSource.InternalClock;
            }
            
            set
            {
                if( Get_Own_Handle() == 0 )
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
                
                if( __VCL_TMP_Storage__ != null )
                    __VCL_TMP_Storage__.ClockSource.Set( value );
                else
                    Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ClockSource", (int)value );
            }
        }
        
        /// <summary>
        /// Pump, Start and Stop pass only the own handle to the native routines. They do not read
        /// the temporary storage, so values still held there have not reached the native object.
        /// </summary>
        public void Pump()
        {
            Ixvotix.AudioLab.Native.TALCommonGen.Pump( Get_Own_Handle() );
        }
            
        public void Start()
        {
            Ixvotix.AudioLab.Native.TALCommonGen.Start( Get_Own_Handle() );
        }
            
        public void Stop()
        {
            Ixvotix.AudioLab.Native.TALCommonGen.Stop( Get_Own_Handle() );
        }
            
        /// <summary>
        /// Registers all three pins before the base class registers its own.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_EnablePin );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ClockPin );
            base._VCL_RegisterPins();
        }
        
        /// <summary>
        /// Mirrors _VCL_RegisterPins, reporting each pin as deleted before the base class does the
        /// same.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_EnablePin );
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_ClockPin );
            base._VCL_UnRegisterPins();
        }
        
        /// <summary>
        /// Drops the temporary storage without replaying it, so any values held there are
        /// discarded. It then passes the call to the AudioFormat child and the base class.
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            if( __VCL_TMP_Storage__ != null )
            {
                IDisposable disposable = __VCL_TMP_Storage__ as IDisposable;
                if( disposable != null )
                    disposable.Dispose();
                __VCL_TMP_Storage__ = null;
            }
            __m_VCL_AudioFormat.VCL_DestroyIntStorge();
            base.VCL_DestroyIntStorge();
        }
        
        /// <summary>
        /// Used by every constructor and called again by GenericGen after the base constructor.
        /// Each pin is reported deleted before its replacement is created and registered, so a
        /// repeated call swaps every pin for a fresh one. The base initializer always receives true
        /// for Opened, whatever this method was given.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
            __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_EnablePin );
            __m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin" );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_EnablePin );
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_ClockPin );
            __m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin" );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ClockPin );
            Remove_VCL_Child( __m_VCL_AudioFormat );
            __m_VCL_AudioFormat = new AudioFormat( this, "AudioFormat" );
            base._VCL_InitializeDefaults( FormInitSection, true );
        }
        
        /// <summary>
        /// Every constructor follows the same guarded pattern. If the initializer throws,
        /// initSucceeded stays false and the finally block disposes the partly built object before
        /// the exception propagates. This overload passes false to the base whatever reserved is,
        /// uses root != null as the form-init flag, and gives Opened true.
        /// </summary>
        public CommonGen( System.ComponentModel.IComponent root, bool FormInitSection, bool reserved ) : 
            base( root, FormInitSection, false )
        {
            bool initSucceeded = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults( root != null, true );
                m_InUpdate--;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Same as the previous overload except that the initializer gets Opened false.
        /// </summary>
        public CommonGen( System.ComponentModel.IComponent root, bool FormInitSection ) : 
            base( root, FormInitSection, false )
        {
            bool initSucceeded = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults( root != null, false );
                m_InUpdate--;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Passes FormInitSection through unchanged and leaves m_InUpdate alone.
        /// </summary>
        public CommonGen( bool FormInitSection ) : 
            base( FormInitSection )
        {
            bool initSucceeded = false;
            try
            {
                _VCL_InitializeDefaults( FormInitSection, false );
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// The form-init flag becomes whether a container was supplied. m_InUpdate is raised only
        /// while the initializer runs.
        /// </summary>
        public CommonGen( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool initSucceeded = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults( container != null, false );
                m_InUpdate--;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        public CommonGen( System.ComponentModel.IComponent root ) : 
            base( root )
        {
            bool initSucceeded = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults( root != null, false );
                m_InUpdate--;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Differs from the parameterless constructor only in passing Opened true to the
        /// initializer.
        /// </summary>
        public CommonGen( int dummy ) : 
            base( 100 )
        {
            bool initSucceeded = false;
            try
            {
                _VCL_InitializeDefaults( false, true );
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        public CommonGen() : 
            base( 100 )
        {
            bool initSucceeded = false;
            try
            {
                _VCL_InitializeDefaults( false, false );
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Returns at once once m_IsDisposed is set. Storage is disposed only if it implements
        /// IDisposable. Each pin is reported deleted to OpenWire before it is disposed, and the
        /// AudioFormat child is disposed last.
        /// </summary>
        private void ReleaseResources()
        {
            if( m_IsDisposed )return;
            
            if( __VCL_TMP_Storage__ != null )
            {
                IDisposable storage = __VCL_TMP_Storage__ as IDisposable;
                if( storage != null )
                    storage.Dispose();
            }
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_EnablePin );
            OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_ClockPin );
            IDisposable outputPin = __m_VCL_OutputPin as IDisposable;
            if( outputPin != null )
                outputPin.Dispose();
            IDisposable enablePin = __m_VCL_EnablePin as IDisposable;
            if( enablePin != null )
                enablePin.Dispose();
            IDisposable clockPin = __m_VCL_ClockPin as IDisposable;
            if( clockPin != null )
                clockPin.Dispose();
            if( __m_VCL_AudioFormat != null )
                __m_VCL_AudioFormat.Dispose();
        }
        
        /// <summary>
        /// Managed disposal releases resources first and still reaches the base class through the
        /// finally block if the release throws. When disposing is false, ReleaseResources is
        /// skipped and the call goes straight to the base.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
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
