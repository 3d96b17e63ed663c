/*
 * Wraps a native audio filter reached through a handle, exposing input, output and enable OpenWire
 * pins and an Enabled flag. Enabled is kept in a private temporary storage object when one exists,
 * and otherwise read and written as the native integer property "Enabled". VCL_PopulateStorage
 * copies the native value into storage, and VCL_PopulateFromStorage writes it back and drops the
 * storage, so the two work as a pair. Every constructor builds fresh pins through
 * _VCL_InitializeDefaults, and Dispose unregisters and disposes the pins and storage before the
 * base cleanup runs.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.AudioLab
{
	/// <summary>Abstract base class for all the Audio filters.</summary>
	[ToolboxItem(false)] [Description("Abstract base class for all the Audio filters.")] public class CommonFilter :
		Vcl.VclComponent
	{
		/// <summary>
		/// Pin proxies created by _VCL_InitializeDefaults or by the pin setters; each is registered
		/// after creation and deleted on unregister or destroy.
		/// </summary>
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		OpenWire.Proxy.SinkPin __m_VCL_EnablePin;

		/// <summary>
		/// True only while temporary storage exists, which means Enabled is held locally instead of
		/// in the native object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)] public override bool Get_Has_Storage()
		{
			bool Result = __VCL_TMP_Storage__ != null;
			return Result;
		}
		/// <summary>
		/// Holds property values while they cannot go to the native object; a slot counts only
		/// after Set has been called on it, which IsAssigned reports.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<bool> Enabled = default(Vcl.VclTmpStorage<bool>);
		}
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
		/// <summary>
		/// Creates storage only once, so repeated calls keep the existing storage and its values.
		/// With a handle, the live Enabled is copied in first. Without one, the slot stays
		/// unassigned and the getter falls back to its default.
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
				}
				this.__VCL_TMP_Storage__ = __VCL_TMP_Storage__;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		
		public override void VCL_PopulateFromStorage()
		{
			// Acts only when there is both a handle to write to and storage to read from;
			// otherwise the storage is left in place.
			if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = this.__VCL_TMP_Storage__;
				// The field is cleared before Enabled is assigned so the setter finds no storage
				// and writes through to the native property, instead of writing back into the
				// storage being drained.
				this.__VCL_TMP_Storage__ = null;
				if( __VCL_TMP_Storage__.Enabled.IsAssigned() )
					this.Enabled = __VCL_TMP_Storage__.Enabled.Get();
				var __TempStorageDisposable__ = __VCL_TMP_Storage__ as IDisposable;
				if( __TempStorageDisposable__ != null )
					__TempStorageDisposable__.Dispose();
			}
			base.VCL_PopulateFromStorage();
		}
		
		[Category("OpenWire")] [Description("The input pin of the filter.")] [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] [Browsable(true)] public OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
				OpenWire.Proxy.SinkPin Result = this.__m_VCL_InputPin;
				return Result;
			}
			set
			{
				// Wraps the assigned pin in a new proxy bound to this component under the
				// property's name, then registers that new proxy.
				this.__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			}
		}
		
		[Category("OpenWire")] [Description("The output pin of the filter.")] [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] [Browsable(true)] public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				OpenWire.Proxy.SourcePin Result = this.__m_VCL_OutputPin;
				return Result;
			}
			set
			{
				this.__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}
		
		[Category("OpenWire")] [Description("The enable pin of the filter.")] [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] [Browsable(true)] public OpenWire.Proxy.SinkPin EnablePin
		{
			get
			{
				OpenWire.Proxy.SinkPin Result = this.__m_VCL_EnablePin;
				return Result;
			}
			set
			{
				this.__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin( this, "EnablePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			}
		}
		
		[DefaultValue(true)] [Description("Enables/Disables the filter.")] [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] [Browsable(true)] [Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )] public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)] get
			{
				bool Result;
				// Lookup order is an assigned storage value, then the native integer where nonzero
				// means true, then true when there is neither, which matches DefaultValue(true).
				if( this.__VCL_TMP_Storage__ != null && this.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					Result = this.__VCL_TMP_Storage__.Enabled.Get();
				else
				if( Get_Own_Handle() != 0 )
					Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;
				else
					Result = true;
				return Result;
			}
			[param: MarshalAs(UnmanagedType.U1)] set
			{
				// Without a handle, storage is created on the first write so the value is kept
				// until VCL_PopulateFromStorage applies it. Storage wins even when a handle
				// exists: setting false while storage exists leaves the native property unchanged
				// until the storage is drained.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Enabled.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
			}
		}
		
		/// <summary>
		/// Registers the three pins before the base class registers its own; _VCL_UnRegisterPins
		/// mirrors this with OWPinDeleted.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			base._VCL_RegisterPins();
		}
		
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
			base._VCL_UnRegisterPins();
		}
		
		/// <summary>
		/// Discards stored values without applying them to the native object, then nulls the field
		/// so later reads go to the handle or the default.
		/// </summary>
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
		/// Each old pin is deleted before its replacement is created and registered, so running
		/// initialization again does not leave an old proxy registered. The Opened argument is not
		/// forwarded, and the base always receives true.
		/// </summary>
		protected void _VCL_InitializeDefaults( [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened )
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_EnablePin );
			__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin( this, "EnablePin" );
			OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
		
		public CommonFilter( System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool __unnamed002 ) : base( root, FormInitSection, false )
		{
			// m_InUpdate brackets initialization. If initialization throws, the finally block
			// disposes the partly built base object and the exception still propagates.
			bool __objectValid = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( root != null, true );
				m_InUpdate --;
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public CommonFilter( System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection ) : base( root, FormInitSection, false )
		{
			bool __objectValid = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( root != null, false );
				m_InUpdate --;
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public CommonFilter( [MarshalAs(UnmanagedType.U1)] bool FormInitSection ) : base( FormInitSection )
		{
			bool __objectValid = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public CommonFilter( System.ComponentModel.IContainer container ) : base( container )
		{
			bool __objectValid = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( container != null, false );
				m_InUpdate --;
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public CommonFilter( System.ComponentModel.IComponent root ) : base( root )
		{
			bool __objectValid = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( root != null, false );
				m_InUpdate --;
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}

		public CommonFilter( int unused ) : base( 100 )
		{
			bool __objectValid = false;
			try
			{
				_VCL_InitializeDefaults( false, true );
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		public CommonFilter() : base( 100 )
		{
			bool __objectValid = false;
			try
			{
				_VCL_InitializeDefaults( false, false );
				__objectValid = true;
			}
			finally
			{
				if( ! __objectValid )
					base.Dispose( true );
			}
		}
		
		/// <summary>
		/// Does nothing once the base reports disposal, so a second Dispose skips pin and storage
		/// work. Pins are deleted from OpenWire before their proxies are disposed.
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
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
			IDisposable __m_VCL_InputPinDisposable = __m_VCL_InputPin as IDisposable;
			if( __m_VCL_InputPinDisposable != null )
				__m_VCL_InputPinDisposable.Dispose();
			IDisposable __m_VCL_OutputPinDisposable = __m_VCL_OutputPin as IDisposable;
			if( __m_VCL_OutputPinDisposable != null )
				__m_VCL_OutputPinDisposable.Dispose();
			IDisposable __m_VCL_EnablePinDisposable = __m_VCL_EnablePin as IDisposable;
			if( __m_VCL_EnablePinDisposable != null )
				__m_VCL_EnablePinDisposable.Dispose();
		}
		
		/// <summary>
		/// base.Dispose(true) sits in finally so base cleanup still runs if __Destroy throws; a
		/// call with false skips __Destroy entirely.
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
