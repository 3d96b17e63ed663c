/*
 * Adds an Enabled flag to AudioFormat using the same two-mode scheme as the generator properties.
 * The flag lives in a private storage slot when there is no handle or while storage exists, and in
 * the native integer property Enabled otherwise. Constructors choose the starting mode from
 * whether the owning container currently has storage. The copy constructors carry Enabled over
 * from another instance, preferring its assigned storage slot and otherwise reading its live
 * native value. VCL_PopulateStorage and VCL_PopulateFromStorage move the flag into and out of
 * storage around handle changes, and VCL_DestroyIntStorge discards it.
 */
using System;

namespace Ixvotix.AudioLab
{
    // Optional audio format property class. 
    [System.ComponentModel.Description("Optional audio format property class.")]
    [System.ComponentModel.ToolboxItem(false)]
    public class OptionalAudioFormat : Ixvotix.AudioLab.AudioFormat
    {
        public override bool Get_Has_Storage()
        {
            return ( __VCL_TMP_Storage__ != null );
        }
        
        private class __T_VCL_TMP_STORAGE__
        {
            public Vcl.VclTmpStorage<bool> Enabled;
        }
        
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        
        /// <summary>
        /// Uses the same rule as the generator: storage is created only once and is filled from the
        /// native flag only when a handle exists.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ == null )
            {
                OptionalAudioFormat.__T_VCL_TMP_STORAGE__ tmp = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                if( Get_Own_Handle() != 0 )
                {
                    tmp.Enabled.Set( Enabled );
                }
                __VCL_TMP_Storage__ = tmp;
            }
            base.VCL_PopulateStorage( InvalidateHandle );
        }
        
        public override void VCL_PopulateFromStorage()
        {
            if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
            {
                OptionalAudioFormat.__T_VCL_TMP_STORAGE__ __VCL_INITONLY__tmp__ = __VCL_TMP_Storage__;
                // Storage is detached before the replay so the Enabled setter writes to the native
                // handle rather than back into the slot.
                __VCL_TMP_Storage__ = null;
                if( __VCL_INITONLY__tmp__.Enabled.IsAssigned() )
                    Enabled = __VCL_INITONLY__tmp__.Enabled.Get();
                
                IDisposable disposable = __VCL_INITONLY__tmp__ as IDisposable;
                if( disposable != null )
                    disposable.Dispose();
            }
            base.VCL_PopulateFromStorage();
        }
        
        // Enables/disables the format.
        [System.ComponentModel.DefaultValue( false )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [System.ComponentModel.Description("Enables/disables the format.")]
        public bool Enabled
        {
            get
            {
                bool EnabledRet;
                // Returns the storage slot whenever storage exists, assigned or not. Otherwise it
                // reads the native integer, where non-zero means true, or returns false to match
                // DefaultValue(false) when there is no handle.
                if( __VCL_TMP_Storage__ != null )
                {
                    EnabledRet = __VCL_TMP_Storage__.Enabled.Get();
                }
                else if( Get_Own_Handle() != 0 )
                {
                    int tmp = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" );
                    EnabledRet = tmp != 0;
                }
                else
                {
                    EnabledRet = false;
                }
                return EnabledRet;
            }
            
            set
            {
                // Without a handle, storage is created on demand. With a handle, the value goes to
                // storage only if storage already exists.
                if( Get_Own_Handle() == 0 )
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                
                if( __VCL_TMP_Storage__ != null )
                    __VCL_TMP_Storage__.Enabled.Set( value );
                else
                    Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
            }
        }
        
        /// <summary>
        /// Discards the stored flag without replaying it, then lets the base class clear its own
        /// storage.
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
            base.VCL_DestroyIntStorge();
        }
        
        /// <summary>
        /// Starts without storage, so Enabled uses the native property whenever this instance has
        /// its own handle.
        /// </summary>
        public OptionalAudioFormat( int handle ) : 
            base( handle )
        {
        }
        
        /// <summary>
        /// Storage is created when the container is in storage mode, so copied values are held
        /// there. An assigned slot in the other instance's storage is copied. If it has storage but
        /// that slot is unassigned, nothing is copied. If it has neither storage nor a handle,
        /// nothing is copied either. Otherwise its Enabled is read from its native property. For
        /// example, if the other instance has a handle whose native flag is 1, this instance gets
        /// Enabled true.
        /// </summary>
        public OptionalAudioFormat( Vcl.IVclContainer container, int handle, OptionalAudioFormat other ) : 
            base( container, handle, other )
        {
            bool initSucceeded = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                
                if( other == null )
                {
                    initSucceeded = true;
                    return;
                }
                
                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                        Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                    
                    initSucceeded = true;
                    return;
                }
                
                if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
                {
                    initSucceeded = true;
                    return;
                }
                Enabled = other.Enabled;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Creates storage only when the container is in storage mode. Otherwise the flag goes to
        /// the native property.
        /// </summary>
        public OptionalAudioFormat( Vcl.IVclContainer container, int handle ) : 
            base( container, handle )
        {
            bool initSucceeded = false;
            try
            {
                if( !container.Get_Has_Storage() )
                {
                    initSucceeded = true;
                    return;
                }
                
                __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Applies the same copy rules as the handle-based copy constructor, for a child identified
        /// by property name.
        /// </summary>
        public OptionalAudioFormat( Vcl.IVclContainer container, string property_name, OptionalAudioFormat other ) : 
            base( container, property_name, other )
        {
            bool initSucceeded = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                
                if( other == null )
                {
                    initSucceeded = true;
                    return;
                }
                
                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                        Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                    
                    initSucceeded = true;
                    return;
                }
                
                if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
                {
                    initSucceeded = true;
                    return;
                }
                Enabled = other.Enabled;
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Creates storage only when the container currently has storage.
        /// </summary>
        public OptionalAudioFormat( Vcl.IVclContainer container, string property_name ) : 
            base( container, property_name )
        {
            bool initSucceeded = false;
            try
            {
                if( !container.Get_Has_Storage() )
                {
                    initSucceeded = true;
                    return;
                }
                __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Creates storage only when the container currently has storage.
        /// </summary>
        public OptionalAudioFormat( Vcl.IVclContainer container ) : 
            base( container )
        {
            bool initSucceeded = false;
            try
            {
                if( !container.Get_Has_Storage() )
                {
                    initSucceeded = true;
                    return;
                }
                __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Always starts in storage mode, since no container or handle is given.
        /// </summary>
        public OptionalAudioFormat()
        {
            bool initSucceeded = false;
            try
            {
                __VCL_TMP_Storage__ = new OptionalAudioFormat.__T_VCL_TMP_STORAGE__();
                initSucceeded = true;
            }
            finally
            {
                if( !initSucceeded )
                    base.Dispose( true );
            }
        }
        
        /// <summary>
        /// Skipped once m_IsDisposed is set. Storage is disposed only if it implements IDisposable.
        /// </summary>
        private void DisposeStorage()
        {
            if( m_IsDisposed )return;
            
            if( __VCL_TMP_Storage__ != null )
            {
                IDisposable disposable = __VCL_TMP_Storage__ as IDisposable;
                if( disposable != null )
                    disposable.Dispose();
            }
        }
        
        /// <summary>
        /// Storage release runs first, and base disposal runs in the finally block whether or not
        /// that release throws.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    DisposeStorage();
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
