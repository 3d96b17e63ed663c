/*
 * Wraps a generic audio filter whose SynchronizeType setting, Started and Stopped events, format
 * query and control commands are backed by a native object reached through its handle. Until a
 * handle exists, SynchronizeType lives in a temporary storage object, and VCL_PopulateFromStorage
 * later applies it to the native object. Event subscribers are combined into managed delegates and
 * handed to dispatcher objects, which register them with the native object under OnStart and
 * OnStop. The dispatchers are created in _VCL_InitializeDefaults, which every constructor calls,
 * and they must exist before any subscription. Dispose removes the native registrations.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Vcl;
using Vcl.Native;
using Ixvotix.Design.AudioLabBasic;
using Ixvotix.SignalLab;
using Ixvotix.AudioLab.Native;


namespace Ixvotix.AudioLab
{
		[ToolboxItem(false)]
		[Description( "Base class for generic audio filters." )]
		public class BasicGenericFilter : CommonFilter
		{

			public override bool Get_Has_Storage()
			{
				return ( __VCL_TMP_Storage__ != null ) ? true : false;
			}

			public override void VCL_PopulateStorage( bool InvalidateHandle )
			{
				// Storage is created once; with a handle, the native SynchronizeType is captured
				// into it first.
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ LocalStorage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
					{
						LocalStorage.SynchronizeType.Set( SynchronizeType );
					}

					__VCL_TMP_Storage__ = LocalStorage;
				}

				base.VCL_PopulateStorage( InvalidateHandle );
			}

			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 )
				{
					if( __VCL_TMP_Storage__ != null )
					{
						__T_VCL_TMP_STORAGE__ LocalStorage = __VCL_TMP_Storage__;
						// Clearing the field before the assignment makes the setter write to the
						// native object rather than to the storage being drained.
						__VCL_TMP_Storage__ = null;
						// The finally block still disposes the detached storage when the native
						// assignment throws.
						try
						{
							if( LocalStorage.SynchronizeType.IsAssigned() )
							{
								SynchronizeType = LocalStorage.SynchronizeType.Get();
							}
						}
						finally
						{
							IDisposable LocalObject = LocalStorage as IDisposable;
							if( LocalObject != null )
							{
								LocalObject.Dispose();
							}
						}
					}

			// Once the native object exists, handlers subscribed while there was no handle are
			// registered again so the native side calls them.
			__m_VCL_OnStartDispatch.CheckReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
			__m_VCL_OnStopDispatch.CheckReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
				}

				base.VCL_PopulateFromStorage();
			}
			private EventHandler __m_VCL_OnStart;
			private Ixvotix.AudioLab.Native.ALBasicGenericFilter._EventHandler_ __m_VCL_OnStartDispatch;
			private EventHandler __m_VCL_OnStop;
			private Ixvotix.AudioLab.Native.ALBasicGenericFilter._EventHandler_ __m_VCL_OnStopDispatch;
			[Description( "Occurs when the data pumping starts." )]
			public event EventHandler Started
			{
				add
				{
					// The whole combined delegate, not only the new handler, is passed on, so the
					// dispatcher holds every current subscriber.
					__m_VCL_OnStart = (EventHandler)Delegate.Combine( __m_VCL_OnStart, value );
					__m_VCL_OnStartDispatch.AddReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
				}
				remove
				{
					// After removal the remaining combination is passed on; if it is null, the
					// dispatcher drops the native registration.
					__m_VCL_OnStart = (EventHandler)Delegate.Remove( __m_VCL_OnStart, value );
					__m_VCL_OnStartDispatch.RemoveReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
				}
			}
			[Description( "Occurs when the data pumping stops." )]
			public event EventHandler Stopped
			{
				add
				{
					__m_VCL_OnStop = (EventHandler)Delegate.Combine( __m_VCL_OnStop, value );
					__m_VCL_OnStopDispatch.AddReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
				}
				remove
				{
					__m_VCL_OnStop = (EventHandler)Delegate.Remove( __m_VCL_OnStop, value );
					__m_VCL_OnStopDispatch.RemoveReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
				}
			}
						[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
				[ DefaultValue( SynchronizeType.Buffered ) ]
				[Browsable(true)]
				[Editor( typeof( LocalPropertyEditor), typeof(UITypeEditor))]
				[Description( "Type of thread buffer synchronization." )]
				public Ixvotix.SignalLab.SynchronizeType SynchronizeType
				{
					get
					{
						// Any existing storage object supplies the value, with no check that one
						// was assigned. Otherwise the native integer is cast to the enum, and with
						// neither Buffered is returned.
						if( __VCL_TMP_Storage__ != null )
						{
							return __VCL_TMP_Storage__.SynchronizeType.Get();
						}
						if( Get_Own_Handle() != 0 )
						{
							return (Ixvotix.SignalLab.SynchronizeType)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "SynchronizeType" );
						}
						return SynchronizeType.Buffered;
					}
					set
					{
						// Setting the value before a handle exists creates storage, which keeps
						// the value until VCL_PopulateFromStorage.
						if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						{
							__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
						}
						if( __VCL_TMP_Storage__ != null )
						{
							__VCL_TMP_Storage__.SynchronizeType.Set( value );
						}
						else
						{
							// The enum travels to the native side as its integer value.
							Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "SynchronizeType", (int)value );
						}
					}
				}
							[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				[Browsable(false)]
				[Description( "Returns the current audio format." )]
				public Ixvotix.AudioLab.WaveFormatExtensible WaveFormat
				{
					get
					{
					// Read from the native object on every access and not cached.
					return Ixvotix.AudioLab.Native.TALBasicGenericFilter.GetVC_WaveFormat( Get_Own_Handle() );
					}
				}
		/// <summary>
		/// Passes sample size, channel count and rate unchanged to the native filter identified by
		/// this instance's handle.
		/// </summary>
		public void SendStartCommand( int ABitsPerSample, int AChannelsCount, double ARate )
		{
			Ixvotix.AudioLab.Native.TALBasicGenericFilter.SendStartCommand( Get_Own_Handle(), ABitsPerSample, AChannelsCount, ARate );
		}
		public void SendResumeCommand( )
		{
			Ixvotix.AudioLab.Native.TALBasicGenericFilter.SendResumeCommand( Get_Own_Handle() );
		}
		public void SendStopCommand( )
		{
			Ixvotix.AudioLab.Native.TALBasicGenericFilter.SendStopCommand( Get_Own_Handle() );
		}
		public void SendEndStopCommand( )
		{
			Ixvotix.AudioLab.Native.TALBasicGenericFilter.SendEndStopCommand( Get_Own_Handle() );
		}
		public void ClearQueue( )
		{
			Ixvotix.AudioLab.Native.TALBasicGenericFilter.ClearQueue( Get_Own_Handle() );
		}
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				IDisposable Object =  __VCL_TMP_Storage__ as IDisposable;
				if( Object != null )
				{
					Object.Dispose();
				}

				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// These dispatchers must exist before any Started or Stopped subscription or
			// VCL_PopulateFromStorage call, because those use them without a null check.
			__m_VCL_OnStartDispatch = new Ixvotix.AudioLab.Native.ALBasicGenericFilter._EventHandler_( this );
			__m_VCL_OnStopDispatch = new Ixvotix.AudioLab.Native.ALBasicGenericFilter._EventHandler_( this );
			// The base receives true as its second argument whatever Opened is.
			base._VCL_InitializeDefaults( FormInitSection, true );
		}

		public BasicGenericFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
		{

			bool Ok = false;
			try
			{
// m_InUpdate is raised around initialization and lowered again afterwards; subclasses read it
// while opening their native object.
m_InUpdate += 1;
_VCL_InitializeDefaults( root != null ? true : false, true );
m_InUpdate -= 1;
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		public BasicGenericFilter( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
		{
			bool Ok = false;
			try
			{
m_InUpdate += 1;
_VCL_InitializeDefaults( root != null ? true : false, false );
m_InUpdate -= 1;
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}


		public BasicGenericFilter( bool FormInitSection) : base( FormInitSection )
		{
			bool Ok = false;
			try
			{
_VCL_InitializeDefaults( FormInitSection, false );
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		public BasicGenericFilter( System.ComponentModel.IContainer container) : base( container )
		{
			bool Ok = false;
			try
			{
m_InUpdate += 1;
_VCL_InitializeDefaults( container != null ? true : false, false );
m_InUpdate -= 1;
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		public BasicGenericFilter( System.ComponentModel.IComponent root) : base( root )
		{
			bool Ok = false;
			try
			{
m_InUpdate += 1;
_VCL_InitializeDefaults( root != null ? true : false, false );
m_InUpdate -= 1;
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Dummy is not used; this constructor and the parameterless one both pass 100 to the base.
		/// </summary>
		public BasicGenericFilter( int Dummy ) : base( 100 )
		{
			bool Ok = false;
			try
			{
_VCL_InitializeDefaults( false, true );
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		public BasicGenericFilter() : base( 100 )
		{
			bool Ok = false;
			try
			{
_VCL_InitializeDefaults( false, false );
				Ok = true;
			}
			finally
			{
				if( ! Ok )
				{
					base.Dispose(true);
				}
			}
		}

		private void _DisposeUnusedStorage()
		{
		  // Once disposed, nothing is done; otherwise the storage is disposed and both native
		  // event registrations are cleared.
		  if( m_IsDisposed )
		    return;

			if ( __VCL_TMP_Storage__ != null )
			{
				IDisposable o =  __VCL_TMP_Storage__ as IDisposable;
				if( o != null )
				{
					o.Dispose();
				}
			}
__m_VCL_OnStartDispatch.ClearReff( Get_Own_Handle(), "OnStart" );
__m_VCL_OnStopDispatch.ClearReff( Get_Own_Handle(), "OnStop" );
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Cleanup runs inside try so that the base dispose still runs when it throws.
				try
				{
					_DisposeUnusedStorage();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage< Ixvotix.SignalLab.SynchronizeType > SynchronizeType;
		}

	}
}
