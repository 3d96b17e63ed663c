using System;
using System.ComponentModel;
using Vcl;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.AudioLab
{
[System.ComponentModel.Description( "Abstract base class for Windows Media Format logging components." )]
[ToolboxItem( false )]
public class WMFBaseLogger : Ixvotix.AudioLab.WMFBaseSink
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
                tmp.FileName.Set( FileName );
            }
            __VCL_TMP_Storage__ = tmp;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) ) {
            __T_VCL_TMP_STORAGE__ tmp = __VCL_TMP_Storage__;
            __VCL_TMP_Storage__ = null;
            if( tmp.FileName.IsAssigned() ) {
                FileName = tmp.FileName.Get();
            }

            ( tmp as IDisposable )?.Dispose();
        }
        base.VCL_PopulateFromStorage();
    }

    private class __T_VCL_TMP_STORAGE__
    {
        public VclTmpStorage<string> FileName;
    }

#if !BRIDGE
[DefaultValue("")]
[Browsable(true)]
[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
[System.ComponentModel.DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Visible)]
#endif
[System.ComponentModel.Description( "Name of the file or URL to be played." )]
    public string FileName
    {
        get
        {
            if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.FileName.IsAssigned() )
                return __VCL_TMP_Storage__.FileName.Get();

            if( Get_Own_Handle() != 0 ) {
                string LResult = Vcl.Native.Access.VCL_GetStringProperty(Get_VCL_Handle(), "FileName");
                return LResult;
            }

            return "";
        }

        set
        {
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.FileName.Set( value );
            else
            Vcl.Native.Access.VCL_SetStringProperty(Get_VCL_Handle(), "FileName", value);        }
    }

    public override bool Open()
    {
        bool LResult = Ixvotix.AudioLab.Native.TALWMFBaseLogger.Open(Get_Own_Handle());
        return LResult;
    }

    public override void Close()
    {
        Ixvotix.AudioLab.Native.TALWMFBaseLogger.Close(Get_Own_Handle());
    }

    public override void VCL_DestroyIntStorge()
    {
        if( __VCL_TMP_Storage__ != null ) {
#if !BRIDGE
            ( __VCL_TMP_Storage__ as IDisposable )?.Dispose();
#endif
            __VCL_TMP_Storage__ = null;
        }

        base.VCL_DestroyIntStorge();
    }

    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
        base._VCL_InitializeDefaults( FormInitSection, true );
    }

    public WMFBaseLogger( System.ComponentModel.IComponent root, bool FormInitSection, bool __unnamed002 ) : base( root, FormInitSection, false )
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

    public WMFBaseLogger( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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

    public WMFBaseLogger( bool FormInitSection ) : base( FormInitSection )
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

    public WMFBaseLogger( System.ComponentModel.IContainer container ) : base( container )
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

    public WMFBaseLogger( System.ComponentModel.IComponent root ) : base( root )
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

    public WMFBaseLogger( int _unnamed_ ) : base( 100 )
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

    public WMFBaseLogger() : base( 100 )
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
