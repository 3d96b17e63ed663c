/*
 * Holds the master pumping settings, an Enabled flag and an integer Priority, as a property object
 * tied to a native handle. Each value is kept in a private temporary storage object when one
 * exists. Otherwise it is read and written as a native integer property of the same name, with
 * defaults of false and 0 when there is neither storage nor handle. Constructors use the container
 * to decide whether to start with storage, and the copy constructors carry over another instance's
 * values. VCL_PopulateStorage and VCL_PopulateFromStorage move the values into storage and back
 * out to the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.AudioLab
{
	/// <summary>Specifies the master pumping settings.</summary>
	[ToolboxItem(false)] [Description("Specifies the master pumping settings.")] public class MasterPumping :
		Vcl.VclProperty
	{
		[return: MarshalAs(UnmanagedType.U1)] public override bool Get_Has_Storage()
		{
			bool Result = __VCL_TMP_Storage__ != null;
			return Result;
		}
		/// <summary>
		/// Two slots, Enabled and Priority, each counted as assigned only after Set.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<bool> Enabled = default(Vcl.VclTmpStorage<bool>);
			public Vcl.VclTmpStorage<int> Priority = default(Vcl.VclTmpStorage<int>);
		}
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
		/// <summary>
		/// With a handle, both live values are captured into new storage; if storage already
		/// exists, it is kept unchanged.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					__VCL_TMP_Storage__.Enabled.Set( this.Enabled );
					__VCL_TMP_Storage__.Priority.Set( this.Priority );
				}
				this.__VCL_TMP_Storage__ = __VCL_TMP_Storage__;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = this.__VCL_TMP_Storage__;
				// Cleared before the property assignments so the setters write to the native
				// object instead of back into this storage; only assigned slots are applied.
				this.__VCL_TMP_Storage__ = null;
				if( __VCL_TMP_Storage__.Enabled.IsAssigned() )
					this.Enabled = __VCL_TMP_Storage__.Enabled.Get();
				if( __VCL_TMP_Storage__.Priority.IsAssigned() )
					this.Priority = __VCL_TMP_Storage__.Priority.Get();
				var __TempStorageDisposable__ = __VCL_TMP_Storage__ as IDisposable;
				if( __TempStorageDisposable__ != null )
					__TempStorageDisposable__.Dispose();
			}
			base.VCL_PopulateFromStorage();
		}
		
		[DefaultValue(false)] [Browsable(true)] [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] [Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )] [Description("Enables/disables the masterpumpind.")] public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)] get
			{
				bool Result;
				// Storage is read without an IsAssigned check, so once storage exists its slot is
				// returned even if Set was never called, and the handle is not consulted.
				if( this.__VCL_TMP_Storage__ != null )
					Result = this.__VCL_TMP_Storage__.Enabled.Get();
				else
				if( Get_Own_Handle() != 0 )
					Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;
				else
					Result = false;
				return Result;
			}
			[param: MarshalAs(UnmanagedType.U1)] set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Enabled.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
			}
		}
		
		[DefaultValue(0)] [Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )] [Browsable(true)] [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] [Description("Specifies the masterpumping priority.")] public int Priority
		{
			get
			{
				int Result;
				// Same order as Enabled: the storage slot, then the native integer, then 0 when
				// there is no handle.
				if( this.__VCL_TMP_Storage__ != null )
					Result = this.__VCL_TMP_Storage__.Priority.Get();
				else
				if( Get_Own_Handle() != 0 )
					Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Priority" );
				else
					Result = 0;
				return Result;
			}
			set
			{
				// Storage takes precedence over the handle, and only without storage does the
				// value reach the native object. For example, Priority = 5 with a handle and no
				// storage becomes VCL_SetIntegerProperty(handle, "Priority", 5).
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Priority.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Priority", value );
			}
		}
		
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				var __TempStorageDisposable__ = __VCL_TMP_Storage__ as IDisposable;
				if( __TempStorageDisposable__ != null )
					__TempStorageDisposable__.Dispose();
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}
		
		/// <summary>
		/// Wraps an existing handle and creates no storage, so reads and writes go to the native
		/// object.
		/// </summary>
		public MasterPumping( int handle ) : base( handle )
		{
		}
		
		/// <summary>
		/// Storage is created first when the container has storage, so the assignments below land
		/// in it. From an instance with storage, only assigned slots are copied. From one with
		/// neither storage nor handle, nothing is copied and defaults apply. Otherwise the other's
		/// live values are read through its getters.
		/// </summary>
		public MasterPumping( Vcl.IVclContainer container, int handle, MasterPumping other ) : base( container, handle, other )
		{
			bool __objectValid = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( other == null )
				{
					__objectValid = true;
					return;
				}
				else
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
						this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
					if( other.__VCL_TMP_Storage__.Priority.IsAssigned() )
						this.Priority = other.__VCL_TMP_Storage__.Priority.Get();
					__objectValid = true;
					return;
				}
				else
				if( ! other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				{
					__objectValid = true;
					return;
				}
				this.Enabled = other.Enabled;
				this.Priority = other.Priority;
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		/// <summary>
		/// Starts with storage only when the container has storage, matching the container's state.
		/// </summary>
		public MasterPumping( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool __objectValid = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					__objectValid = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public MasterPumping( Vcl.IVclContainer container, string property_name, MasterPumping other ) : base( container, property_name, other )
		{
			bool __objectValid = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( other == null )
				{
					__objectValid = true;
					return;
				}
				else
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
						this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
					if( other.__VCL_TMP_Storage__.Priority.IsAssigned() )
						this.Priority = other.__VCL_TMP_Storage__.Priority.Get();
					__objectValid = true;
					return;
				}
				else
				if( ! other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				{
					__objectValid = true;
					return;
				}
				this.Enabled = other.Enabled;
				this.Priority = other.Priority;
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public MasterPumping( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool __objectValid = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					__objectValid = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public MasterPumping( Vcl.IVclContainer container ) : base( container )
		{
			bool __objectValid = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					__objectValid = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		/// <summary>
		/// Always starts with storage, since no handle or container is given.
		/// </summary>
		public MasterPumping()
		{
			bool __objectValid = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		/// <summary>
		/// Disposes the storage if it is IDisposable but leaves the field set; after an earlier
		/// disposal it does nothing.
		/// </summary>
		void __Destroy()
		{
			if( m_IsDisposed )
				return;
			if( __VCL_TMP_Storage__ != null )
			{
				var __TempStorageDisposable__ = __VCL_TMP_Storage__ as IDisposable;
				if( __TempStorageDisposable__ != null )
					__TempStorageDisposable__.Dispose();
			}
		}
		
		/// <summary>
		/// Base cleanup runs in finally even if __Destroy throws; the false path skips __Destroy.
		/// </summary>
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool Disposing )
		{
			if( Disposing )
			{
				try
				{
					__Destroy();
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
