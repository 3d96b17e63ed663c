using System;
using System.ComponentModel;
using Vcl;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.AudioLab
{
[ToolboxItem( false )]
[System.ComponentModel.Description( "Abstract base class for ASF Video and Audio broadcasting components." )]
public class ASFBaseBroadcast : Ixvotix.AudioLab.WMFBaseSink
{
    __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    public override bool Get_Has_Storage()
    {
        return ( __VCL_TMP_Storage__ != null );
    }

    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
        if( __VCL_TMP_Storage__ == null ) {
            __T_VCL_TMP_STORAGE__ tmp = new __T_VCL_TMP_STORAGE__();
            if( Get_Own_Handle() != 0 ) {
                tmp.MaxClients.Set( MaxClients );
            }
            __VCL_TMP_Storage__ = tmp;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        if( Get_Own_Handle() != 0 ) {
            if( __VCL_TMP_Storage__ != null ) {
                __T_VCL_TMP_STORAGE__ tmp = __VCL_TMP_Storage__;
                __VCL_TMP_Storage__ = null;
                if( tmp.MaxClients.IsAssigned() ) {
                    MaxClients = tmp.MaxClients.Get();
                }

                ( tmp as IDisposable )?.Dispose();
            }
            m_VCL_OnStatusDispatch.CheckReff( Get_Own_Handle(), "OnStatus", __m_VCL_OnStatus );
        }
        base.VCL_PopulateFromStorage();
    }

    private class __T_VCL_TMP_STORAGE__
    {
        public VclTmpStorage<uint> MaxClients;
    }

    WMFStatusEvent __m_VCL_OnStatus;
    Ixvotix.AudioLab.Native.MLWMFBaseComponent._WMFStatusEvent_ m_VCL_OnStatusDispatch;
#if !BRIDGE
[System.ComponentModel.Description( "Occurs on ASF Broadcast status." )]
#endif
    public event WMFStatusEvent Status
    {
        add
        {
            __m_VCL_OnStatus = (WMFStatusEvent)(System.Delegate)System.Delegate.Combine( __m_VCL_OnStatus, ( System.Delegate )value );
            m_VCL_OnStatusDispatch.AddReff( Get_Own_Handle(), "OnStatus", __m_VCL_OnStatus );
        }
        remove
        {
            __m_VCL_OnStatus = (WMFStatusEvent)(System.Delegate)System.Delegate.Remove( __m_VCL_OnStatus, ( System.Delegate )value );
            m_VCL_OnStatusDispatch.RemoveReff( Get_Own_Handle(), "OnStatus", __m_VCL_OnStatus );
        }
    }

    ASFLocalBroadcast __m_VCL_LocalBroadcast;
#if !BRIDGE
[Browsable( true )]
[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof( UITypeEditor ))]
[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible)]
#endif
[System.ComponentModel.Description( "Specifies the setting for the broadcasting from the local TCP/IP port." )]
    public ASFLocalBroadcast LocalBroadcast
    {
        get
        {
            return __m_VCL_LocalBroadcast;
        }

        set
        {
            Remove_VCL_Child( __m_VCL_LocalBroadcast );
            __m_VCL_LocalBroadcast = new ASFLocalBroadcast( this, "LocalBroadcast", value );
        }
    }

    ASFPublishingPoints __m_VCL_PublishingPoints;
#if !BRIDGE
[DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Content)]
[Browsable( true )]
#endif
[System.ComponentModel.Description( "Collection of publishing points." )]
    public ASFPublishingPoints PublishingPoints
    {
        get
        {
            return __m_VCL_PublishingPoints;
        }

        set
        {
            Remove_VCL_Child( __m_VCL_PublishingPoints );
            __m_VCL_PublishingPoints = new ASFPublishingPoints( this, "PublishingPoints", value );
        }
    }

#if !BRIDGE
[DefaultValue(10)]
[Browsable(true)]
[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
[System.ComponentModel.DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Visible)]
#endif
[System.ComponentModel.Description( "Specifies the maximum number of clients that can connect to the component." )]
    public uint MaxClients
    {
        get
        {
            if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.MaxClients.IsAssigned() )
                return __VCL_TMP_Storage__.MaxClients.Get();

            if( Get_Own_Handle() != 0 ) {
                uint LResult = Vcl.Native.Access.VCL_GetCardinalProperty(Get_VCL_Handle(), "MaxClients");
                return LResult;
            }

            return 10;
        }

        set
        {
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.MaxClients.Set( value );
            else
            Vcl.Native.Access.VCL_SetCardinalProperty(Get_VCL_Handle(), "MaxClients", value);        }
    }

    public override bool Open()
    {
        bool LResult = Ixvotix.AudioLab.Native.TMLASFBaseBroadcast.Open(Get_Own_Handle());
        return LResult;
    }

    public override void Close()
    {
        Ixvotix.AudioLab.Native.TMLASFBaseBroadcast.Close(Get_Own_Handle());
    }

    public void Disconnect()
    {
        Ixvotix.AudioLab.Native.TMLASFBaseBroadcast.Disconnect(Get_Own_Handle());
    }

    public override void VCL_DestroyIntStorge()
    {
        if( __VCL_TMP_Storage__ != null ) {
#if !BRIDGE
            ( __VCL_TMP_Storage__ as IDisposable )?.Dispose();
#endif
            __VCL_TMP_Storage__ = null;
        }


        __m_VCL_LocalBroadcast.VCL_DestroyIntStorge();
        __m_VCL_PublishingPoints.VCL_DestroyIntStorge();

        base.VCL_DestroyIntStorge();
    }

    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
        m_VCL_OnStatusDispatch = new Ixvotix.AudioLab.Native.MLWMFBaseComponent._WMFStatusEvent_(this);
        this.Remove_VCL_Child(__m_VCL_LocalBroadcast);
        __m_VCL_LocalBroadcast = new ASFLocalBroadcast(this,"LocalBroadcast");
        this.Remove_VCL_Child(__m_VCL_PublishingPoints);
        __m_VCL_PublishingPoints = new ASFPublishingPoints(this,"PublishingPoints");
        base._VCL_InitializeDefaults( FormInitSection, true );
    }

    public ASFBaseBroadcast( System.ComponentModel.IComponent root, bool FormInitSection, bool __unnamed002 ) : base( root, FormInitSection, false )
    {
        bool Done = false;
        try {
            unchecked {
                ++m_InUpdate;
            }
            _VCL_InitializeDefaults( ( root != null ), true );
            unchecked {
                --m_InUpdate;
            }
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    public ASFBaseBroadcast( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
    {
        bool Done = false;
        try {
            unchecked {
                ++m_InUpdate;
            }
            _VCL_InitializeDefaults( ( root != null ), false );
            unchecked {
                --m_InUpdate;
            }
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    public ASFBaseBroadcast( bool FormInitSection ) : base( FormInitSection )
    {
        bool Done = false;
        try {
            _VCL_InitializeDefaults( FormInitSection, false );
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    public ASFBaseBroadcast( System.ComponentModel.IContainer container ) : base( container )
    {
        bool Done = false;
        try {
            unchecked {
                ++m_InUpdate;
            }
            _VCL_InitializeDefaults( ( container != null ), false );
            unchecked {
                --m_InUpdate;
            }
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    public ASFBaseBroadcast( System.ComponentModel.IComponent root ) : base( root )
    {
        bool Done = false;
        try {
            unchecked {
                ++m_InUpdate;
            }
            _VCL_InitializeDefaults( ( root != null ), false );
            unchecked {
                --m_InUpdate;
            }
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    public ASFBaseBroadcast( int _unnamed_ ) : base( 100 )
    {
        bool Done = false;
        try {
            _VCL_InitializeDefaults( false, true );
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    public ASFBaseBroadcast() : base( 100 )
    {
        bool Done = false;
        try {
            _VCL_InitializeDefaults( false, false );
            Done = true;
        }
        finally {
            if( ! Done )
                base.Dispose( true );
        }

    }

    void InternalDispose()
    {
        if( m_IsDisposed )
            return;

        if( __VCL_TMP_Storage__ != null )
            ( __VCL_TMP_Storage__ as IDisposable )?.Dispose();
        m_VCL_OnStatusDispatch.ClearReff(Get_Own_Handle(), "OnStatus");
        ( __m_VCL_LocalBroadcast as IDisposable )?.Dispose();
        ( __m_VCL_PublishingPoints as IDisposable )?.Dispose();
    }

#if !BRIDGE
    protected override void Dispose( bool disposing )
    {
        if( disposing ) {
            try {
                InternalDispose();
            }
            finally {
                base.Dispose( true );
            }
        }

        else
            base.Dispose( false );
    }
#endif
}
}
