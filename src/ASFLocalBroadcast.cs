/*
 * Exposes a local broadcasting port's enabled flag, port number and host URL as designer
 * properties backed by a native object reached through a handle. When there is no native object,
 * or while a storage object is present, property writes go into a private buffer instead of the
 * native side. VCL_PopulateStorage snapshots the live native values into that buffer, and
 * VCL_PopulateFromStorage later replays the assigned values onto the native object and drops the
 * buffer. Most constructors start buffering when their container has storage, and the copy
 * constructors can seed values from another instance.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;
using Ixvotix.AudioLab.Native;
namespace Ixvotix.AudioLab
{
  [ToolboxItem(false)]
  [Description("Local broadcasting port settings class.")]
  public class ASFLocalBroadcast : VclProperty
  {
    /// <summary>
    /// Buffer of property values held while the native side is not written to; each slot records
    /// whether it was assigned, so only values that were set get replayed.
    /// </summary>
    private new class __T_VCL_TMP_STORAGE__
    {
        public VclTmpStorage<bool> Enabled;
        public VclTmpStorage<uint> PortNumber;
        public __T_VCL_TMP_STORAGE__() {}
    }
    /// <summary>
    /// Null means properties go straight to the native object; non-null means writes land here and
    /// Enabled reads prefer an assigned slot.
    /// </summary>
    private ASFLocalBroadcast.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    { return (__VCL_TMP_Storage__ != null); }
    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
    {
      // The buffer is created once; a second call keeps the existing buffer and its values.
      if((__VCL_TMP_Storage__ == null))
      {
        __T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
        // Without a native object there is nothing to snapshot, so the slots stay unassigned and
        // the getters fall back to their defaults. The values are read before the new buffer is
        // stored in the field, so the getters still reach the native object instead of the empty
        // buffer.
        if((Get_Own_Handle() != 0))
        {
          Storage.Enabled.Set(Enabled);
          Storage.PortNumber.Set(PortNumber);
        }
        __VCL_TMP_Storage__ = Storage;
      }
      base.VCL_PopulateStorage(InvalidateHandle);
    }
    public override void VCL_PopulateFromStorage()
    {
      // Nothing is replayed until a native object exists; otherwise the buffer is kept for a later
      // call.
      if((Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
      {
        __T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
        // The field is cleared before the assignments below, so the setters see a handle with no
        // storage and write to the native object; leaving it set would only write the values back
        // into the buffer.
        __VCL_TMP_Storage__ = null;
        // Only assigned slots are replayed, so a property that was never set while buffered keeps
        // its native value.
        if(Storage.Enabled.IsAssigned())
        {
          this.Enabled = Storage.Enabled.Get();
        }
        if(Storage.PortNumber.IsAssigned())
        {
          this.PortNumber = Storage.PortNumber.Get();
        }
        if((Storage  as  System.IDisposable) != null)
        {
          (Storage  as  System.IDisposable).Dispose();
        }
      }
      base.VCL_PopulateFromStorage();
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Specifies if the local broadcasting is enabled.")]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(true)]
    public bool Enabled
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool Result;
        // A buffered value takes precedence over the native object, even when a handle exists.
        if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.Enabled.IsAssigned())
        {
        Result = __VCL_TMP_Storage__.Enabled.Get();
        }
        else
        if((Get_Own_Handle() != 0))
        {
        // The native side holds the flag as an integer; any nonzero value reads as true.
        Result = Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled")!= 0;
        }
        else
        {
        // With no buffered value and no native object, this reports the same default as
        // DefaultValue(true).
        Result = true;
        }
        return Result;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // With neither a native object nor a buffer, one is created on demand so the value is not
        // lost.
        if(((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null)))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        // When a handle exists but a buffer is also present, the write still goes only to the
        // buffer and reaches the native object at the next VCL_PopulateFromStorage.
        if((__VCL_TMP_Storage__ != null))
        {
          __VCL_TMP_Storage__.Enabled.Set(value);
        }
        else
        {
          // Encoded as 1 or 0 to match the integer that the getter compares against zero.
          Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value?(1):(0));
        }
      }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Specifies the local broadcasting port number.")]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(0)]
    public uint PortNumber
    {
      get
      {
        uint Result;
        if((__VCL_TMP_Storage__ != null))
        {
        Result = __VCL_TMP_Storage__.PortNumber.Get();
        }
        else
        if((Get_Own_Handle() != 0))
        {
        Result = Access.VCL_GetCardinalProperty(Get_VCL_Handle(), "PortNumber");
        }
        else
        {
        // Returns 0, matching DefaultValue(0), when there is neither a buffer nor a native object.
        Result = 0;
        }
        return Result;
      }
      set
      {
        // Example: setting 8080 with no handle creates the buffer and stores 8080 in it, and the
        // getter returns 8080; once a handle exists and VCL_PopulateFromStorage runs, the native
        // PortNumber becomes 8080.
        if(((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null)))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if((__VCL_TMP_Storage__ != null))
        {
          __VCL_TMP_Storage__.PortNumber.Set(value);
        }
        else
        {
          Access.VCL_SetCardinalProperty(Get_VCL_Handle(), "PortNumber", value);
        }
      }
    }
    [System.ComponentModel.Description("Returns the URL of the local broadcasting port.")]
    [System.ComponentModel.Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string HostURL
    {
      get
      {
        // Always queried from the native side through the own handle; there is no buffered or
        // default value for it.
        string Result = TMLASFLocalBroadcast.GetHostURL(Get_Own_Handle());
        return Result;
      }
    }
    public override void VCL_DestroyIntStorge()
    {
      // Drops the buffered values without replaying them, unlike VCL_PopulateFromStorage.
      if((__VCL_TMP_Storage__ != null))
      {
        if((__VCL_TMP_Storage__  as  System.IDisposable) != null)
        {
          (__VCL_TMP_Storage__  as  System.IDisposable).Dispose();
        }
        __VCL_TMP_Storage__ = null;
      }
      base.VCL_DestroyIntStorge();
    }
    public ASFLocalBroadcast(int handle)
      : 
      base(handle)
      {}
    /// <summary>
    /// Copy constructor: values come from the other instance's buffer when it has one (assigned
    /// slots only), and otherwise from its getters. If the other instance is null, or has neither a
    /// buffer nor a native object, nothing is copied.
    /// </summary>
    public ASFLocalBroadcast(Vcl.IVclContainer container, int handle, ASFLocalBroadcast other) : 
              base(container, handle, other)
    {
      // Set just before every normal exit; if anything throws first, the finally block disposes
      // the partly built object.
      bool __DisposeObject = false;
      try
      {
      if(container.Get_Has_Storage())
      {
      // Buffers whenever the container buffers, so the values copied below land in storage when
      // there is one.
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      }
      if((other == null))
      {
        __DisposeObject = true;
        return;
      }
      if((other.__VCL_TMP_Storage__ != null))
      {
        if(other.__VCL_TMP_Storage__.Enabled.IsAssigned())
        {
          this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
        }
        if(other.__VCL_TMP_Storage__.PortNumber.IsAssigned())
        {
          this.PortNumber = other.__VCL_TMP_Storage__.PortNumber.Get();
        }
        __DisposeObject = true;
        return;
      }
      // The other instance has neither a buffer nor a native object, so its getters would only
      // yield defaults; copying is skipped.
      if(!(other.Get_Has_Storage()) && (other.Get_Own_Handle() == 0))
      {
        __DisposeObject = true;
        return;
      }
      // These reads go through the other instance's getters, which query its native object.
      this.Enabled = other.Enabled;
      this.PortNumber = other.PortNumber;
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Starts buffering only when the container itself has storage.
    /// </summary>
    public ASFLocalBroadcast(Vcl.IVclContainer container, int handle) : 
              base(container, handle)
    {
      bool __DisposeObject = false;
      try
      {
      if(!(container.Get_Has_Storage()))
      {
        __DisposeObject = true;
        return;
      }
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Same copying rules as the handle-based copy constructor, but the base receives a property
    /// name instead of a handle.
    /// </summary>
    public ASFLocalBroadcast(Vcl.IVclContainer container, string property_name, ASFLocalBroadcast other) : 
              base(container, property_name, other)
    {
      bool __DisposeObject = false;
      try
      {
      if(container.Get_Has_Storage())
      {
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      }
      if((other == null))
      {
        __DisposeObject = true;
        return;
      }
      if((other.__VCL_TMP_Storage__ != null))
      {
        if(other.__VCL_TMP_Storage__.Enabled.IsAssigned())
        {
          this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
        }
        if(other.__VCL_TMP_Storage__.PortNumber.IsAssigned())
        {
          this.PortNumber = other.__VCL_TMP_Storage__.PortNumber.Get();
        }
        __DisposeObject = true;
        return;
      }
      if(!(other.Get_Has_Storage()) && (other.Get_Own_Handle() == 0))
      {
        __DisposeObject = true;
        return;
      }
      this.Enabled = other.Enabled;
      this.PortNumber = other.PortNumber;
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public ASFLocalBroadcast(Vcl.IVclContainer container, string property_name) : 
              base(container, property_name)
    {
      bool __DisposeObject = false;
      try
      {
      if(!(container.Get_Has_Storage()))
      {
        __DisposeObject = true;
        return;
      }
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public ASFLocalBroadcast(Vcl.IVclContainer container) : 
              base(container)
    {
      bool __DisposeObject = false;
      try
      {
      if(!(container.Get_Has_Storage()))
      {
        __DisposeObject = true;
        return;
      }
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Always starts with a buffer, whatever the base has set up.
    /// </summary>
    public ASFLocalBroadcast()
      : 
      base()
    {
      bool __DisposeObject = false;
      try
      {
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Releases the buffer if its type is disposable, and returns early once m_IsDisposed is set.
    /// </summary>
    void __ClassDestroy()
    {
      if(m_IsDisposed)
      {
        return;
      }
      if((__VCL_TMP_Storage__ != null))
      {
        if((__VCL_TMP_Storage__  as  System.IDisposable) != null)
        {
          (__VCL_TMP_Storage__  as  System.IDisposable).Dispose();
        }
      }
    }
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Base disposal runs in finally, so it happens even if the class cleanup throws; the
      // non-disposing path skips the class cleanup and only reaches the base.
      if(disposing)
      {
        try
        {
          __ClassDestroy();
        }
        finally
        {
          base.Dispose( true );
        }
      }
      else
      {
        base.Dispose( false );
      }
    }
  }
}
