/*
 * Wraps a native TALAudioOut audio output component as a designer-visible .NET component with an
 * input pin, an enable pin, a Device settings child, and Error and Warning events. Until a native
 * handle exists (Get_Own_Handle() returns 0), PrefillInterval is kept in a private temporary
 * storage object. VCL_PopulateStorage snapshots that value from the native side, and
 * VCL_PopulateFromStorage writes it back once a handle is present. Every constructor funnels into
 * _VCL_InitializeDefaults, which loads the native library, opens the native instance when asked,
 * and builds the event dispatchers, the Device child and both pins before deferring to the base.
 * Disposal unhooks events and pins before releasing the children.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;
using Ixvotix.SignalLab;
using Ixvotix.AudioLab.Native;
using OpenWire;
using Ixvotix.Design.AudioLabBasic;

namespace Ixvotix.AudioLab
{
/// <summary>
/// Sends audio data to an audio output device.
/// </summary>
[ToolboxBitmap(typeof(AudioOut))]
[Designer(typeof(Ixvotix.Design.AudioLabBasic.LocalComponentDesigner))]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[Description("Sends audio data to an audio output device.")]
public class AudioOut : BasicAudioOut
{
    /// <summary>
    /// Holds property values assigned while no native handle exists; each field reports through
    /// IsAssigned whether it was ever set, so unset values fall back to the default or to the
    /// native side.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
        /// <summary>
        /// Only PrefillInterval is buffered here, because the Device child keeps its own storage
        /// for DeviceName.
        /// </summary>
        public VclTmpStorage<uint> PrefillInterval;
    }
    /// <summary>
    /// Occurs on audio out device error.
    /// </summary>
    [Description("Occurs on audio out device error.")]
    public event Ixvotix.SignalLab.ErrorEvent Error
    {
        add
        {
            // The managed delegate is combined first, and then the whole combined chain, not just
            // the new handler, is handed to the dispatcher together with the current handle.
            __m_VCL_OnError = (Ixvotix.SignalLab.ErrorEvent)Delegate.Combine( __m_VCL_OnError, value );
            __m_VCL_OnErrorDispatch.AddReff(Get_Own_Handle(), "OnError", __m_VCL_OnError );
        }
        remove
        {
            // After removal the remaining chain is passed on, and it is null once the last handler
            // is gone, so the dispatcher always receives the current set.
            __m_VCL_OnError = (Ixvotix.SignalLab.ErrorEvent)Delegate.Remove( __m_VCL_OnError, value );
            __m_VCL_OnErrorDispatch.RemoveReff(Get_Own_Handle(), "OnError", __m_VCL_OnError );
        }
    }
    /// <summary>
    /// Occurs on audio out device warning.
    /// </summary>
    [Description("Occurs on audio out device warning.")]
    public event Ixvotix.SignalLab.WarningEvent Warning
    {
        add
        {
            __m_VCL_OnWarning = (Ixvotix.SignalLab.WarningEvent)Delegate.Combine( __m_VCL_OnWarning, value );
            // Same pattern as Error: combine first, then pass the whole chain with the handle
            // under the OnWarning name.
            __m_VCL_OnWarningDispatch.AddReff(Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );
        }
        remove
        {
            __m_VCL_OnWarning = (Ixvotix.SignalLab.WarningEvent)Delegate.Remove( __m_VCL_OnWarning, value );
            __m_VCL_OnWarningDispatch.RemoveReff(Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );
        }
    }

    /// <summary>
    /// The setters and _VCL_InitializeDefaults replace both pins rather than changing them, and
    /// each new pin is registered with OpenWire right after it is created.
    /// </summary>
    private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
    private OpenWire.Proxy.StatePin __m_VCL_EnablePin;
    private Ixvotix.SignalLab.ErrorEvent __m_VCL_OnError;
    private Ixvotix.AudioLab.Native.ALAudioOut._ErrorEvent_ __m_VCL_OnErrorDispatch;
    private Ixvotix.SignalLab.WarningEvent __m_VCL_OnWarning;
    private Ixvotix.AudioLab.Native.ALAudioOut._WarningEvent_ __m_VCL_OnWarningDispatch;
    /// <summary>
    /// Null while property values go straight to the native object; non-null while they are being
    /// buffered.
    /// </summary>
    private AudioOut.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

    AudioOutDevice  __m_VCL_Device;
/// <summary>
/// The input pin of the component.
/// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("OpenWire")]
    [Description("The input pin of the component.")]
    public OpenWire.Proxy.SinkPin InputPin 
    {
        get
        {
            return __m_VCL_InputPin;
        }
        set
        {
            // A fresh SinkPin is built from the assigned pin instead of storing that pin, and the
            // new pin is then registered.
            __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value);
            OpenWire.Proxy.Pin.OWPinRegister(InputPin);
        }
    }

/// <summary>
/// The enable pin of the component.
/// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("OpenWire")]
    [Description("The enable pin of the component.")]
    public OpenWire.Proxy.StatePin EnablePin 
    {
        get
        {
            return __m_VCL_EnablePin;
        }
        set
        {
            __m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin", value);
            OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
        }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Specifies the audio output device(s) to be used.")]
    public AudioOutDevice Device 
    {
        get
        {
            return __m_VCL_Device;
        }
        set
        {
            // The current Device is detached from this container before a new one is built as a
            // copy of value, so the old child does not stay attached alongside the copy.
            Remove_VCL_Child( __m_VCL_Device );
            __m_VCL_Device = new AudioOutDevice( this, "Device", value);
        }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(300)]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Prefill interval in milliseconds.")]
    public uint PrefillInterval 
    {
        get
        {
            // Lookup order is a buffered value first, then 300 when there is no handle (matching
            // DefaultValue), then the native property. Example: setting 500 before the handle
            // exists makes the getter return 500 from storage; with nothing set and no handle it
            // returns 300.
            if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.PrefillInterval.IsAssigned() )
                return __VCL_TMP_Storage__.PrefillInterval.Get();
            if (Get_Own_Handle() == 0)
                return 300;
            else
                return Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "PrefillInterval" );
        }
        set
        {
            // Storage is created lazily, and only when there is no handle. With a handle and no
            // storage, the write goes directly to the native PrefillInterval; if storage already
            // exists, writes keep going into it until VCL_PopulateFromStorage flushes it.
            if( (Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new  AudioOut.__T_VCL_TMP_STORAGE__();
            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.PrefillInterval.Set(value);
            else
                Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "PrefillInterval", value );
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    public override Vcl.VclBinaryData InternalData 
    {
        get
        {
            return fBinaryData;
        }
        set
        {
            // Non-null binary data is given this component as its owner; a null assignment only
            // clears the field.
            fBinaryData = value;
            if((fBinaryData != null) && (((Vcl.IVclContainer)this)!= null))
                fBinaryData.SetOwner(this);
        }
    }

    public void Flush()
    {
        // Forwards to the native Flush with the current handle and touches no managed state.
        TALAudioOut.Flush( Get_Own_Handle() );
    }

    public override void _VCL_RegisterPins()
    {
        // This component's own pins are registered before the base registers its pins, and
        // unregistration below follows the same order.
        OpenWire.Proxy.Pin.OWPinRegister(InputPin);
        OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
        base._VCL_RegisterPins();
    }

    public override void _VCL_UnRegisterPins()
    {
        OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
        OpenWire.Proxy.Pin.OWPinDeleted(EnablePin);
        base._VCL_UnRegisterPins();
    }

    public override void VCL_DestroyIntStorge()
    {
        // The field is cleared before Dispose so that nothing reads a half-disposed storage. The
        // Device child's storage and then the base's are discarded next, and buffered values are
        // dropped without being written to the native object.
        if (__VCL_TMP_Storage__ != null)
        {
            System.IDisposable obj = __VCL_TMP_Storage__ as System.IDisposable;
            __VCL_TMP_Storage__ = null;
            if (obj != null)
                obj.Dispose();
        }
        __m_VCL_Device.VCL_DestroyIntStorge();
        base.VCL_DestroyIntStorge();
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    {
        // True exactly while buffering; AudioOutDevice constructors check this on their container
        // to decide whether to buffer as well.
        return (__VCL_TMP_Storage__ != null);
    }

    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)]bool InvalidateHandle)
    {
        // Existing storage is kept unchanged. With a live handle, the current native
        // PrefillInterval is captured before the base call runs with InvalidateHandle; without a
        // handle the storage starts empty and the getter falls back to 300.
        if(__VCL_TMP_Storage__ == null)
        {
            AudioOut.__T_VCL_TMP_STORAGE__ storage = new AudioOut.__T_VCL_TMP_STORAGE__();
            if( Get_Own_Handle() != 0 )
            {
                storage.PrefillInterval.Set( this.PrefillInterval );
            }
            __VCL_TMP_Storage__ = storage;
        }
        base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
        // Without a handle nothing happens here, so buffered values wait until a handle exists.
        if ( Get_Own_Handle() != 0)
        {
            if (__VCL_TMP_Storage__ != null)
            {
                AudioOut.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
                // Storage is detached before the assignment so that the PrefillInterval setter
                // finds null storage and writes to the native property instead of back into the
                // buffer.
                __VCL_TMP_Storage__ = null;
                if( storage.PrefillInterval.IsAssigned() )
                    this.PrefillInterval = storage.PrefillInterval.Get();
                System.IDisposable obj = storage as System.IDisposable;
                if (obj != null)
                    obj.Dispose();
            }
            // The current Error and Warning handlers are handed to their dispatchers again, now
            // with a valid handle.
            __m_VCL_OnErrorDispatch.CheckReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
            __m_VCL_OnWarningDispatch.CheckReff( Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );
        }
        base.VCL_PopulateFromStorage();
    }

    public override void MakeVCLInstance([MarshalAs(UnmanagedType.U1)]bool FromAddRange)
    {
        // Does nothing while m_InUpdate is non-zero, as it is inside the counted constructors.
        // Buffered values are kept when FromAddRange is true and are discarded after
        // initialization otherwise.
        if( m_InUpdate == 0 )
        {
            _VCL_InitializeDefaults(false, false);
            if (!FromAddRange)
                VCL_DestroyIntStorge();
        }
    }

    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
    {
        // The native library is loaded before OpenVcl. Opened true means the native instance is
        // already open, so only the managed children are rebuilt. The third OpenVcl argument is
        // false only outside design mode while inside an update.
        TALAudioOut._LoagVCLLibrary_();
        if (!Opened)
        {
            base.OpenVcl("TALAudioOut", FormInitSection, !((!m_FromDesignMode) && (m_InUpdate != 0)));
        }
        // Dispatchers are created before the Device and pins, because dispose and
        // VCL_PopulateFromStorage use them without null checks.
        __m_VCL_OnErrorDispatch = new Native.ALAudioOut._ErrorEvent_(this);
        __m_VCL_OnWarningDispatch = new Native.ALAudioOut._WarningEvent_(this);
        // Any previous Device is detached first, since this method also runs from MakeVCLInstance
        // on an existing component.
        Remove_VCL_Child( this.__m_VCL_Device );
        __m_VCL_Device = new AudioOutDevice( this, "Device");
        __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin");
        OpenWire.Proxy.Pin.OWPinRegister(InputPin);
        __m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin");
        OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
        // The base always receives Opened as true, because opening was handled above.
        base._VCL_InitializeDefaults(FormInitSection, true);
    }

    public AudioOut(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)]bool FormInitSection, [MarshalAs(UnmanagedType.U1)]bool __unnamed002) : base(root, FormInitSection, false)
    {
        try
        {
            // m_InUpdate is raised around initialization so that MakeVCLInstance returns without
            // work meanwhile.
            m_InUpdate = m_InUpdate + 1;
            // Opened is true here, so OpenVcl is not called and only the managed parts are built.
            _VCL_InitializeDefaults(root != null, true);
            m_InUpdate = m_InUpdate - 1;
        }
        catch
        {
			// On failure the base is disposed and the exception is rethrown, so the caller gets
			// the original exception with the base already released.
			base.Dispose(true);
            throw;
        }
    }

    public AudioOut(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)]bool FormInitSection) : base(root, FormInitSection, false)
    {
        try
        {
            m_InUpdate = m_InUpdate + 1;
            _VCL_InitializeDefaults(root != null, false);
            m_InUpdate = m_InUpdate - 1;
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOut(bool FormInitSection) : base(FormInitSection)
    {
        try
        {
            // m_InUpdate is not raised here, so OpenVcl receives true as its third argument.
            _VCL_InitializeDefaults(FormInitSection, false);
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOut(System.ComponentModel.IContainer container) : base(container)
    {
        try
        {
            m_InUpdate = m_InUpdate + 1;
            // A non-null container is treated as FormInitSection during initialization.
            _VCL_InitializeDefaults(container != null, false);
            m_InUpdate = m_InUpdate - 1;
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOut(System.ComponentModel.IComponent root) : base(root)
    {
        try
        {
            m_InUpdate = m_InUpdate + 1;
            _VCL_InitializeDefaults(root != null, false);
            m_InUpdate = m_InUpdate - 1;
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }
    public AudioOut(int n) : base(100)
    {
        try
        {
            // Opened is true, so the native instance is not opened here; only the managed children
            // are created.
            _VCL_InitializeDefaults(false, true);
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOut() : base(100)
    {
        try
        {
            _VCL_InitializeDefaults(false, false);
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    private void dispose()
    {
        // Repeat calls return early once the object is marked as disposed.
        if(m_IsDisposed)
            return;

        if (__VCL_TMP_Storage__ != null)
        {
            System.IDisposable obj = __VCL_TMP_Storage__ as System.IDisposable;
            if (obj != null)
                obj.Dispose();
        }
        // Event references are cleared and pins are removed from OpenWire while the handle is
        // still available, before the Device and pin objects are disposed.
        __m_VCL_OnErrorDispatch.ClearReff(Get_Own_Handle(), "OnError" );
        __m_VCL_OnWarningDispatch.ClearReff(Get_Own_Handle(), "OnWarning" );
        OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
        OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
        if (__m_VCL_Device != null)
            __m_VCL_Device.Dispose();
        if (__m_VCL_InputPin != null)
        {
            System.IDisposable obj = __m_VCL_InputPin as System.IDisposable;
            if (obj != null)
                obj.Dispose();
        }
        if (__m_VCL_EnablePin != null)
        {
            System.IDisposable obj = __m_VCL_EnablePin as System.IDisposable;
            if (obj != null)
                obj.Dispose();
        }
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            try
            {
                dispose();
            }
            finally
            {
                // base.Dispose(true) sits in finally so that the base is released even if the
                // local cleanup throws; the false path skips local cleanup entirely.
                base.Dispose(true);
            }
        }
        else
            base.Dispose(false);
    }
}

/// <summary>
/// Passes the type straight to the generic collection editor for AudioOutDeviceItems holding
/// AudioOutDeviceItem entries.
/// </summary>
internal class AudioOutDeviceItemsCollectionEditor : VCLCustomCollectionEditor<AudioOutDeviceItems, AudioOutDeviceItem>
{
    public AudioOutDeviceItemsCollectionEditor(Type type) : base(type)
    {
    }
}
}
