/*
 * Adds a user-defined processing stage to the generic filter. Subscribers to ProcessData are
 * registered with the native object under OnProcessData, and SendData pushes a buffer out through
 * the native object. _VCL_InitializeDefaults loads the native library, opens a native object of
 * class TALGenericVCFilter, runs the base initialization and only then creates the ProcessData
 * dispatcher, so the dispatcher does not exist until a constructor has made that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using Vcl;
using Ixvotix.Design.AudioLabBasic;
using Ixvotix.SignalLab;
using Ixvotix.AudioLab.Native;


using Ixvotix.AudioLab;

namespace Ixvotix.AudioLab
{
		[TypeConverter( typeof( VCLCopmonentConverter ) )]
		[Description( "User defined filter for Audio data." )]
		[ToolboxItem(true)]
		[ToolboxBitmap(typeof(GenericFilter))]
		public class GenericFilter : BasicGenericFilter
		{
		private AudioProcessDataEvent __m_VCL_ProcessData;
		private Ixvotix.AudioLab.Native.SLGenericFilter._ProcessDataEvent_ __m_VCL_ProcessDataDispatch;

		protected void _VCL_InitializeDefaults( bool FormInitSection )
		{
			// The library has to be loaded before OpenVcl can create the native object.
			Ixvotix.AudioLab.Native.TALGenericFilter._LoagVCLLibrary_();
			
			// The last argument is true only when m_InUpdate is zero; the container constructor
			// raises the counter to one around this call, so that path passes false.
			base.OpenVcl( "TALGenericVCFilter", FormInitSection, ( m_InUpdate == 0 ) ? true : false );
			
			_VCL_InitializeDefaults( FormInitSection, true );
			
			__m_VCL_ProcessDataDispatch = new Ixvotix.AudioLab.Native.SLGenericFilter._ProcessDataEvent_( this );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				// Handlers subscribed before the handle existed are registered with the native
				// object again before the base applies its own stored values.
				__m_VCL_ProcessDataDispatch.CheckReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
			}

			base.VCL_PopulateFromStorage();
		}

		public GenericFilter( bool FormInitSection ) : base( FormInitSection )
		{
			bool Ok = false;
			try
			{
				
				_VCL_InitializeDefaults( FormInitSection );
				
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

		public GenericFilter(System.ComponentModel.IContainer container) : base( container )
		{
			bool Ok = false;
			try
			{
				m_InUpdate += 1;
				
				_VCL_InitializeDefaults( ( container == null ) ? false : true );
				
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

		public GenericFilter( System.ComponentModel.IComponent root ) : base( root )
		{
			bool Ok = false;
			try
			{
				
				_VCL_InitializeDefaults( (  ( root == null ) ? false : true ) );
				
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

		public GenericFilter()
		{
			bool Ok = false;
			try
			{
				
				_VCL_InitializeDefaults( false );
				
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
			// Removes the native OnProcessData registration; Dispose calls this before the base
			// disposes.
			__m_VCL_ProcessDataDispatch.ClearReff( Get_Own_Handle(), "OnProcessData" );
		}

		[Description( "Occurs when a data buffer is received." )]
		public event AudioProcessDataEvent ProcessData
		{
			add
			{
				// The full combined delegate is forwarded on every add and remove, so the
				// dispatcher always sees the current set of subscribers.
				__m_VCL_ProcessData = (AudioProcessDataEvent)Delegate.Combine( __m_VCL_ProcessData, value );
				__m_VCL_ProcessDataDispatch.AddReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
			}
			remove
			{
				__m_VCL_ProcessData = (AudioProcessDataEvent)Delegate.Remove( __m_VCL_ProcessData, value );
				__m_VCL_ProcessDataDispatch.RemoveReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
			}
		}

		public void SendData( AudioBuffer OutBuffer )
		{
			// Hands the buffer to the native filter under this instance's handle.
			Ixvotix.AudioLab.Native.TALGenericFilter.SendData( Get_Own_Handle(), OutBuffer );
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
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
	}
}
