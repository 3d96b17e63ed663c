/*
 * Base for sink components built on WMFBaseComponent. It adds an enable input pin, an ASF profile
 * child object, and Enabled, LiveSource and Opened properties. The three properties follow a
 * buffer-or-native scheme: writes go to a private storage object when there is no native object or
 * while storage exists, and VCL_PopulateFromStorage replays the assigned values once a handle is
 * available. Open and Close act on the native object directly. Every constructor runs
 * _VCL_InitializeDefaults, which creates the profile and the pin that VCL_DestroyIntStorge, pin
 * registration and disposal later use.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;
using OpenWire;
using OpenWire.Proxy;
using Ixvotix.SignalLab;
using Ixvotix.AudioLab.Native;
namespace Ixvotix.AudioLab
{
  [ToolboxItem(false)]
  [Description("Abstract base class for Windows Media Format components.")]
  public class WMFBaseSink : WMFBaseComponent
  {
    /// <summary>
    /// Proxy pin created in _VCL_InitializeDefaults and replaced by the EnablePin setter; it is
    /// registered with the pin system and deleted from it on teardown.
    /// </summary>
    private SinkPin __m_VCL_EnablePin;

    /// <summary>
    /// Buffered Enabled, LiveSource and Opened values; each slot tracks whether it was assigned.
    /// </summary>
    private new class __T_VCL_TMP_STORAGE__
    {
        public VclTmpStorage<bool> Enabled;
        public VclTmpStorage<bool> LiveSource;
        public VclTmpStorage<bool> Opened;
        public __T_VCL_TMP_STORAGE__() {}
    }
    private WMFBaseSink.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    /// <summary>
    /// Child profile object owned by this component and disposed in __ClassDestroy.
    /// </summary>
    private ASFProfile __m_VCL_Profile;

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    { return (__VCL_TMP_Storage__ != null); }
    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
    {
      if((__VCL_TMP_Storage__ == null))
      {
        __T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
        // Values are read while the field is still null, so the getters query the native object
        // rather than the empty buffer.
        if((Get_Own_Handle() != 0))
        {
          Storage.Enabled.Set(Enabled);
          Storage.LiveSource.Set(LiveSource);
          Storage.Opened.Set(Opened);
        }
        __VCL_TMP_Storage__ = Storage;
      }
      base.VCL_PopulateStorage(InvalidateHandle);
    }
    public override void VCL_PopulateFromStorage()
    {
      if((Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
      {
        __T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
        // Cleared first so the setters below route to the native object instead of refilling the
        // buffer.
        __VCL_TMP_Storage__ = null;
        // Unassigned slots are skipped and leave the matching native values alone.
        if(Storage.Enabled.IsAssigned())
        {
          this.Enabled = Storage.Enabled.Get();
        }
        if(Storage.LiveSource.IsAssigned())
        {
          this.LiveSource = Storage.LiveSource.Get();
        }
        if(Storage.Opened.IsAssigned())
        {
          this.Opened = Storage.Opened.Get();
        }
        if((Storage  as  System.IDisposable) != null)
        {
          (Storage  as  System.IDisposable).Dispose();
        }
      }
      base.VCL_PopulateFromStorage();
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("The enable pin of the component.")]
    [System.ComponentModel.Category("OpenWire")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public SinkPin EnablePin
    {
      get
      {
        SinkPin Result = __m_VCL_EnablePin;
        return Result;
      }
      set
      {
        // The new pin wraps the assigned value under the name EnablePin and is registered at once;
        // the EnablePin getter used for registration already returns the new pin.
        __m_VCL_EnablePin = new OpenWire.Proxy.SinkPin(this, "EnablePin", value);
        Pin.OWPinRegister(EnablePin);
      }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("The Windows Media Format profile.")]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public ASFProfile Profile
    {
      get
      {
        ASFProfile Result = __m_VCL_Profile;
        return Result;
      }
      set
      {
        // The old profile is detached as a child before its replacement is built from the assigned
        // value.
        Remove_VCL_Child(__m_VCL_Profile);
        __m_VCL_Profile = new ASFProfile(this, "Profile", value);
      }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Enables/Disables the component.")]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(true)]
    public bool Enabled
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool Result;
        // A buffered value is used only if its slot was assigned; otherwise a present handle is
        // queried, and without one the default is true.
        if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.Enabled.IsAssigned())
        {
        Result = __VCL_TMP_Storage__.Enabled.Get();
        }
        else
        if((Get_Own_Handle() != 0))
        {
        Result = Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled")!= 0;
        }
        else
        {
        Result = true;
        }
        return Result;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // Creates the buffer on demand when there is no native object to hold the value.
        if(((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null)))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        // With both a handle and a buffer, the value stays buffered until VCL_PopulateFromStorage
        // runs.
        if((__VCL_TMP_Storage__ != null))
        {
          __VCL_TMP_Storage__.Enabled.Set(value);
        }
        else
        {
          Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value?(1):(0));
        }
      }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Specifies that the data is from a live source.")]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(true)]
    public bool LiveSource
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool Result;
        if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.LiveSource.IsAssigned())
        {
        Result = __VCL_TMP_Storage__.LiveSource.Get();
        }
        else
        if((Get_Own_Handle() != 0))
        {
        Result = Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "LiveSource")!= 0;
        }
        else
        {
        Result = true;
        }
        return Result;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // Example: setting false with no handle creates the buffer and marks its LiveSource slot
        // assigned; the getter then returns false instead of the default true.
        if(((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null)))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if((__VCL_TMP_Storage__ != null))
        {
          __VCL_TMP_Storage__.LiveSource.Set(value);
        }
        else
        {
          Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "LiveSource", value?(1):(0));
        }
      }
    }
    [System.ComponentModel.Description("Indicates if the component is opened.")]
    [System.ComponentModel.Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Opened
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool Result;
        if((__VCL_TMP_Storage__ != null))
        {
        Result = __VCL_TMP_Storage__.Opened.Get();
        }
        else
        if((Get_Own_Handle() != 0))
        {
        // Read through a dedicated native call rather than the generic integer property path used
        // by Enabled and LiveSource.
        Result = TMLWMFBaseSink.GetOpened(Get_Own_Handle());
        }
        else
        {
        // Reports false when there is neither a buffer nor a native object.
        Result = false;
        }
        return Result;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if(((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null)))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if((__VCL_TMP_Storage__ != null))
        {
          __VCL_TMP_Storage__.Opened.Set(value);
        }
        else
        {
          // Buffered Opened values reach this call when VCL_PopulateFromStorage replays them after
          // the buffer is cleared.
          TMLWMFBaseSink.SetOpened(Get_Own_Handle(), value);
        }
      }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Open()
    {
      // Opens directly on the native object through the own handle; unlike the Opened setter,
      // nothing is buffered.
      bool Result = TMLWMFBaseSink.Open(Get_Own_Handle());
      return Result;
    }
    public virtual void Close()
    {
      // Also bypasses the buffer and acts on the native object at once.
      TMLWMFBaseSink.Close(Get_Own_Handle());
    }
    public override void _VCL_RegisterPins()
    {
      // Registers this class's pin, then passes on to the base registration.
      Pin.OWPinRegister(EnablePin);
      base._VCL_RegisterPins();
    }
    public override void _VCL_UnRegisterPins()
    {
      // Deletes this class's pin from the pin system before the base unregisters.
      Pin.OWPinDeleted(EnablePin);
      base._VCL_UnRegisterPins();
    }
    public override void VCL_DestroyIntStorge()
    {
      if((__VCL_TMP_Storage__ != null))
      {
        if((__VCL_TMP_Storage__  as  System.IDisposable) != null)
        {
          (__VCL_TMP_Storage__  as  System.IDisposable).Dispose();
        }
        __VCL_TMP_Storage__ = null;
      }
      // The profile child drops its own buffer too, so it is released along with this component's
      // buffer.
      __m_VCL_Profile.VCL_DestroyIntStorge();
      base.VCL_DestroyIntStorge();
    }
    protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
    {
      // An existing profile is detached and an existing pin is deleted before fresh defaults
      // replace them.
      Remove_VCL_Child(__m_VCL_Profile);
      __m_VCL_Profile = new ASFProfile(this, "Profile");
      Pin.OWPinDeleted(__m_VCL_EnablePin);
      __m_VCL_EnablePin = new OpenWire.Proxy.SinkPin(this, "EnablePin");
      Pin.OWPinRegister(EnablePin);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }
    public WMFBaseSink(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool __unnamed002) : 
              base(root, FormInitSection, false)
    {
      // If initialization throws, the flag stays false and the finally block disposes the partly
      // built base.
      bool __DisposeObject = false;
      try
      {
      // m_InUpdate is raised around initialization in the root and container constructors; the
      // FormInitSection-only, int and parameterless constructors initialize without it.
      ++ m_InUpdate;
      // Whether a root was supplied becomes the FormInitSection flag; the second argument is true
      // in this overload and false in the two-parameter one.
      _VCL_InitializeDefaults(( root != null), true);
      -- m_InUpdate;
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public WMFBaseSink(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : 
              base(root, FormInitSection, false)
    {
      bool __DisposeObject = false;
      try
      {
      ++ m_InUpdate;
      _VCL_InitializeDefaults(( root != null), false);
      -- m_InUpdate;
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public WMFBaseSink([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : 
              base(FormInitSection)
    {
      bool __DisposeObject = false;
      try
      {
      // Passes the caller's FormInitSection through unchanged instead of deriving it from a root
      // or container.
      _VCL_InitializeDefaults(FormInitSection, false);
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public WMFBaseSink(System.ComponentModel.IContainer container) : 
              base(container)
    {
      bool __DisposeObject = false;
      try
      {
      ++ m_InUpdate;
      _VCL_InitializeDefaults(( container != null), false);
      -- m_InUpdate;
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public WMFBaseSink(System.ComponentModel.IComponent root) : 
              base(root)
    {
      bool __DisposeObject = false;
      try
      {
      ++ m_InUpdate;
      _VCL_InitializeDefaults(( root != null), false);
      -- m_InUpdate;
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public WMFBaseSink(int __unnamed000)
      : 
      base(100)
    {
      bool __DisposeObject = false;
      try
      {
      // Differs from the parameterless constructor only in passing true as the second
      // initialization argument.
      _VCL_InitializeDefaults(false, true);
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    public WMFBaseSink()
      : 
      base(100)
    {
      bool __DisposeObject = false;
      try
      {
      _VCL_InitializeDefaults(false, false);
      __DisposeObject = true;
      }
      finally
      {
        if ( !__DisposeObject )
          base.Dispose( true );
      }
    }
    void __ClassDestroy()
    {
      // Returns early when m_IsDisposed is already set, so no buffer, pin or profile cleanup runs
      // again.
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
      // The pin is removed from the pin system before the pin object itself is disposed below.
      Pin.OWPinDeleted(EnablePin);
      if(__m_VCL_Profile != null)
      {
        // The profile is owned by this component, so it is disposed along with it.
        __m_VCL_Profile.Dispose();
      }
      if((__m_VCL_EnablePin  as  System.IDisposable) != null)
      {
        (__m_VCL_EnablePin  as  System.IDisposable).Dispose();
      }
    }
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Class cleanup runs only on explicit disposal; base disposal follows in finally even if
      // that cleanup throws.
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
