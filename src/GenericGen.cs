/*
 * Concrete generator that opens a native object of class TALGenericVCGen and exposes its
 * OnGenerate callback as the managed Generate event. Each constructor first runs the CommonGen
 * constructor, then this class's initializer. That initializer loads the native library, opens the
 * native object, reruns the shared pin and format setup, and only then creates the dispatcher that
 * Generate's add and remove both go through. The combined delegate is checked against the native
 * callback again when stored properties are restored. The callback reference is cleared when the
 * component is disposed.
 */
namespace Ixvotix.AudioLab
{
    // User defined generator for Audio data.
    [System.Drawing.ToolboxBitmapAttribute(typeof(Ixvotix.AudioLab.GenericGen))]
    [System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
    [System.ComponentModel.Description("User defined generator for Audio data.")]
    [System.ComponentModel.ToolboxItem(true)]
    public class GenericGen : Ixvotix.AudioLab.CommonGen
    {
        /// <summary>
        /// When a handle exists, reattaches the current combined Generate delegate to the native
        /// OnGenerate slot before the base class replays stored properties.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if( Get_Own_Handle() != 0 )
                __m_VCL_GenerateDispatch.CheckReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            base.VCL_PopulateFromStorage();
        }
        
        /// <summary>
        /// The steps must run in this order. The native object is opened before the shared
        /// initializer runs, and the dispatcher is created last, so Generate's add and remove work
        /// only after this returns. OpenVcl receives m_InUpdate == 0, so it gets false while a
        /// constructor has raised m_InUpdate, as the container overload does.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection )
        {
            Ixvotix.AudioLab.Native.TALGenericGen._LoagVCLLibrary_();
            OpenVcl( "TALGenericVCGen", FormInitSection, m_InUpdate == 0 );
            _VCL_InitializeDefaults( FormInitSection, true );
            __m_VCL_GenerateDispatch = new Ixvotix.AudioLab.Native.ALGenericGen._GenerateEvent_( this );
        }
        
        public GenericGen( bool FormInitSection ) : 
            base( FormInitSection )
        {
            bool initSucceeded = false;
            try
            {
                _VCL_InitializeDefaults( FormInitSection );
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        public GenericGen( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool initSucceeded = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults( container != null );
                m_InUpdate--;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        public GenericGen( System.ComponentModel.IComponent root ) : 
            base( root )
        {
            bool initSucceeded = false;
            try
            {
                _VCL_InitializeDefaults( root != null );
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Chains implicitly to CommonGen's parameterless constructor.
        /// </summary>
        public GenericGen()
        {
            bool initSucceeded = false;
            try
            {
                _VCL_InitializeDefaults( false );
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        private void ClearGenerateReference()
        {
            __m_VCL_GenerateDispatch.ClearReff( Get_Own_Handle(), "OnGenerate" );
        }
        
        /// <summary>
        /// Combined multicast delegate of all Generate handlers, or null when none are attached.
        /// </summary>
        private AudioGenerateEvent __m_VCL_Generate;
        
        // Occurs when a new buffer of data is generated.
        [System.ComponentModel.Description("Occurs when a new buffer of data is generated.")]
        public event AudioGenerateEvent Generate
        {
            // Each add or remove recomputes the combined delegate and hands the whole result to
            // the dispatcher, not only the changed handler. After the last handler is removed, the
            // dispatcher receives null.
            add
            {
                __m_VCL_Generate = (AudioGenerateEvent)System.Delegate.Combine( __m_VCL_Generate, value );
                __m_VCL_GenerateDispatch.AddReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            }
            
            remove
            {
                __m_VCL_Generate = (AudioGenerateEvent)System.Delegate.Remove( __m_VCL_Generate, value );
                __m_VCL_GenerateDispatch.RemoveReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            }
        }
        
        private Ixvotix.AudioLab.Native.ALGenericGen._GenerateEvent_ __m_VCL_GenerateDispatch;
        
        /// <summary>
        /// Clears the native OnGenerate reference before CommonGen releases pins and storage. Base
        /// disposal still runs if clearing throws.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    ClearGenerateReference();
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
