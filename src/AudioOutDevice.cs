/*
 * Holds an audio component's output device settings, a DeviceName and a collection of alternative
 * devices, backed by a native TALAudioOutDevice once a handle exists. While there is no handle,
 * DeviceName lives in a private temporary storage object that VCL_PopulateStorage fills from the
 * native side and VCL_PopulateFromStorage writes back. Constructors that take a container start
 * buffering when that container is buffering, and copy constructors carry over DeviceName and the
 * alternative list from another instance. Device list, ID and selection dialog calls go straight
 * to the native side with the current handle.
 */
using System;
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
/// Audio output device settings class.
/// </summary>
[Description("Audio output device settings class.")]
[ToolboxItem(false)]
public class AudioOutDevice : VclProperty
{
    /// <summary>
    /// Buffers DeviceName until a native handle exists; IsAssigned distinguishes a set value from
    /// an untouched one.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
        public VclTmpStorage<string> DeviceName;
    }
    private AudioOutDevice.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

    /// <summary>
    /// Created by every constructor; a copy constructor given a null other makes it empty.
    /// </summary>
    AudioOutDeviceItems  __m_VCL_AlternativeDevices;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    {
        // True while buffering; the containing AudioOut uses the same test.
        return (__VCL_TMP_Storage__ != null);
    }

    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)]bool InvalidateHandle)
    {
        // Existing storage is left untouched. Only when a handle exists is the native DeviceName
        // copied into new storage, before the base call runs.
        if(__VCL_TMP_Storage__ == null)
        {
            AudioOutDevice.__T_VCL_TMP_STORAGE__ storage = new AudioOutDevice.__T_VCL_TMP_STORAGE__();
            if( Get_Own_Handle() != 0 )
            {
                storage.DeviceName.Set( this.DeviceName );
            }
            __VCL_TMP_Storage__ = storage;
        }
        base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
        // Requires both a handle and storage. Storage is detached first so that the DeviceName
        // setter writes to the native property rather than back into the buffer.
        if ( (Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
        {
            AudioOutDevice.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
            __VCL_TMP_Storage__ = null;
            if( storage.DeviceName.IsAssigned() )
                this.DeviceName = storage.DeviceName.Get();
            System.IDisposable obj = storage as System.IDisposable;
            if (obj != null)
                obj.Dispose();
        }
        base.VCL_PopulateFromStorage();
    }

/// <summary>
/// Specifies a list of alternative devices.
/// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Specifies a list of alternative devices.")]
    public AudioOutDeviceItems AlternativeDevices 
    {
        get
        {
            return __m_VCL_AlternativeDevices;
        }
        set
        {
            Remove_VCL_Child( __m_VCL_AlternativeDevices );
            // The old collection is detached from this property before a copy of value replaces
            // it.
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices", value);
        }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue("")]
    [Description("User Friendly device name.")]
    public string DeviceName 
    {
        get
        {
            // Lookup order is a buffered value first, then an empty string when there is no
            // handle, then the native string property.
            if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.DeviceName.IsAssigned() )
                return __VCL_TMP_Storage__.DeviceName.Get();
            if (Get_Own_Handle() == 0)
                return "";
            else
                return Access.VCL_GetStringProperty( Get_VCL_Handle(), "DeviceName" );
        }
        set
        {
            // Without a handle the setter starts buffering; with a handle and no storage it writes
            // to the native object.
            if( (Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.DeviceName.Set(value);
            else
                Access.VCL_SetStringProperty( Get_VCL_Handle(), "DeviceName", value );
        }
    }

    public void GetDeviceList(Strings Values)
    {
        // Values is handed to the native GetDeviceList together with this object's handle.
        TALAudioOutDevice.GetDeviceList( Get_Own_Handle(), Values );
    }

    public UInt32 GetDeviceID()
    {
        return TALAudioOutDevice.GetDeviceID( Get_Own_Handle() );
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool ShowDeviceSelctDialog()
    {
        // Returns the native call's result as a one-byte bool, as the MarshalAs attribute
        // declares.
        return TALAudioOutDevice.ShowDeviceSelctDialog( Get_Own_Handle() );
    }

    public override void VCL_DestroyIntStorge()
    {
        // Storage is cleared before it is disposed, and then the alternative devices and the base
        // drop their own buffered data; nothing is written to the native side.
        if (__VCL_TMP_Storage__ != null)
        {
            System.IDisposable obj = __VCL_TMP_Storage__ as System.IDisposable;
            __VCL_TMP_Storage__ = null;
            if (obj != null)
                obj.Dispose();
        }
        __m_VCL_AlternativeDevices.VCL_DestroyIntStorge();
        base.VCL_DestroyIntStorge();
    }

    public AudioOutDevice(Int32 handle) : base(handle)
    {
        try
        {
            // No storage is created here; only the alternative list is built.
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices");
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOutDevice(IVclContainer container, Int32 handle, AudioOutDevice other) : base(container, handle, other)
    {
        try
        {
            // Buffering follows the container: if the container currently has storage, this child
            // starts with storage too, so the DeviceName assignments below land in the buffer.
            if (container.Get_Has_Storage())
                __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices", other?.AlternativeDevices);
            if (other == null)
                return;
            // If other is buffering, only a DeviceName it explicitly set is copied. Example: if
            // other has storage but never set DeviceName, nothing is copied and this keeps its
            // default.
            if (other.__VCL_TMP_Storage__ != null)
            {
                if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
                    this.DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
                return;
            }
            // With neither storage nor a handle, other holds only the default empty name, so there
            // is nothing to read.
            if ((!other.Get_Has_Storage()) && (other.Get_Own_Handle() == 0))
                return;
            // Otherwise the name is read from other's native object.
            this.DeviceName = other.DeviceName;
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }


    public AudioOutDevice(IVclContainer container, Int32 handle) : base(container, handle)
    {
        try
        {
            if (container.Get_Has_Storage())
                __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices");
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOutDevice(IVclContainer container, string property_name, AudioOutDevice other) : base(container, property_name, other)
    {
        try
        {
            // Follows the same copy rules as the handle-based copy constructor, keyed by property
            // name instead of handle.
            if (container.Get_Has_Storage())
                __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices", other?.AlternativeDevices);
            if (other == null)
                return;
            if (other.__VCL_TMP_Storage__ != null)
            {
                if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
                    this.DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
                return;
            }
            if ((!other.Get_Has_Storage()) && (other.Get_Own_Handle() == 0))
                return;
            this.DeviceName = other.DeviceName;
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOutDevice(IVclContainer container, string property_name) : base(container, property_name)
    {
        try
        {
            if (container.Get_Has_Storage())
                __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices");
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOutDevice(IVclContainer container) : base(container)
    {
        try
        {
            if (container.Get_Has_Storage())
                __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices");
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    public AudioOutDevice() : base()
    {
        try
        {
            // With no container to consult, the parameterless constructor always starts buffering.
            __VCL_TMP_Storage__ = new  AudioOutDevice.__T_VCL_TMP_STORAGE__();
            __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices");
        }
        catch
        {
			base.Dispose(true);
            throw;
        }
    }

    private void dispose()
    {
        // Guarded by m_IsDisposed; storage is disposed but not detached, and then the alternative
        // devices are disposed.
        if(m_IsDisposed)
            return;

        if (__VCL_TMP_Storage__ != null)
        {
            System.IDisposable obj = __VCL_TMP_Storage__ as System.IDisposable;
            if (obj != null)
                obj.Dispose();
        }
        if (__m_VCL_AlternativeDevices != null)
            __m_VCL_AlternativeDevices.Dispose();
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
                // Local cleanup runs first, and the base is released in finally even if that
                // cleanup throws.
                base.Dispose(true);
            }
        }
        else
            base.Dispose(false);
    }
}
}
