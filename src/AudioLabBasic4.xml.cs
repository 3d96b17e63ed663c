namespace Ixvotix.AudioLab
{
	[System.ComponentModel.Description("Abstract base class for Windows Media Format components.")]
	[System.ComponentModel.ToolboxItem(false)]
	public class WMFBaseComponent : Vcl.VclComponent
	{
		private Ixvotix.SignalLab.ErrorEvent __m_VCL_OnError;
		private Ixvotix.AudioLab.Native.MLWMFBaseComponent._ErrorEvent_ __m_VCL_OnErrorDispatch;

		private Ixvotix.SignalLab.WarningEvent __m_VCL_OnWarning;
		private Ixvotix.AudioLab.Native.MLWMFBaseComponent._WarningEvent_ __m_VCL_OnWarningDispatch;

		public override void VCL_PopulateFromStorage()
		{
			// Handlers can be attached before the native object exists; once a handle is present,
			// the stored delegate chains are checked against the native side so events added
			// earlier still fire.
			if( Get_Own_Handle() != 0 )
			{
				// Uses the combined delegate kept in the field, so every handler added so far is
				// covered, not just the latest one.
				__m_VCL_OnErrorDispatch.CheckReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );

				__m_VCL_OnWarningDispatch.CheckReff( Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );

			};

			// Runs after the event check so the base class finishes loading only once the
			// dispatchers are in step with the native handle.
			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description("Occurs when error occurs in the ASF component.")]
		public event Ixvotix.SignalLab.ErrorEvent Error
		{
			add
			{
				// The managed field always keeps the full chain; the dispatcher then gets the
				// whole combined delegate, not the single handler just added.
				__m_VCL_OnError = (Ixvotix.SignalLab.ErrorEvent)System.Delegate.Combine( __m_VCL_OnError, value );
				__m_VCL_OnErrorDispatch.AddReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
			}
			remove
			{
				// Delegate.Remove leaves the field null once the last handler goes, and the
				// dispatcher is then given that null chain.
				__m_VCL_OnError = (Ixvotix.SignalLab.ErrorEvent)System.Delegate.Remove( __m_VCL_OnError, value );
				__m_VCL_OnErrorDispatch.RemoveReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
			}
		}

		[System.ComponentModel.Description("Occurs when warning occurs in the ASF component.")]
		public event Ixvotix.SignalLab.WarningEvent Warning
		{
			add
			{
				__m_VCL_OnWarning = (Ixvotix.SignalLab.WarningEvent)System.Delegate.Combine( __m_VCL_OnWarning, value );
				__m_VCL_OnWarningDispatch.AddReff( Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );
			}
			remove
			{
				__m_VCL_OnWarning = (Ixvotix.SignalLab.WarningEvent)System.Delegate.Remove( __m_VCL_OnWarning, value );
				__m_VCL_OnWarningDispatch.RemoveReff( Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// Dispatchers must be created before the base defaults run, since event accessors and
			// VCL_PopulateFromStorage call them without a null check.
			__m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.MLWMFBaseComponent._ErrorEvent_( this );

			__m_VCL_OnWarningDispatch = new Ixvotix.AudioLab.Native.MLWMFBaseComponent._WarningEvent_( this );

			base._VCL_InitializeDefaults( FormInitSection, true );
		}

		public WMFBaseComponent( System.ComponentModel.IComponent root, bool FormInitSection, bool __unnamed002 ) : base( root, FormInitSection, false )
		{
			bool bHasHandle = false;
			try
			{
				// m_InUpdate is raised around initialization and lowered only on success; if
				// initialization throws, the finally block disposes the half-built component.
				m_InUpdate++;
				_VCL_InitializeDefaults( root != null, true );
				m_InUpdate--;
				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public WMFBaseComponent( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
		{
			bool bHasHandle = false;
			try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults( root != null, false );
				m_InUpdate--;
				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public WMFBaseComponent( bool FormInitSection ) : base( FormInitSection )
		 {
			bool bHasHandle = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );

				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public WMFBaseComponent( System.ComponentModel.IContainer container ) : base( container )
		{
				bool bHasHandle = false;
				try
				{
					m_InUpdate++;
					_VCL_InitializeDefaults( container != null, false );

					m_InUpdate--;

					bHasHandle = true;
				}
				finally
				{
					if( ! bHasHandle )
						base.Dispose( true );
				}
		}

		public WMFBaseComponent( System.ComponentModel.IComponent root ) : base( root )
		{
				bool bHasHandle = false;
				try
				{
					m_InUpdate++;
					_VCL_InitializeDefaults( root != null, false );

					m_InUpdate--;

					bHasHandle = true;
				}
				finally
				{
					if( ! bHasHandle )
						base.Dispose( true );
				}
		}

		/// <summary>
		/// The handle argument is not used; the base is always built with 100.
		/// </summary>
		public WMFBaseComponent( int handle ) : base( 100 )
		{
			bool bHasHandle = false;
			try
			{
				_VCL_InitializeDefaults( false, true );
				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public WMFBaseComponent() : base( 100 )
		{
			bool bHasHandle = false;
			try
			{
				_VCL_InitializeDefaults( false, false );

				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		private void dispose()
		{
			// A second dispose call returns here, so ClearReff runs at most once per component.
			if( m_IsDisposed )
				return;

			// Detaches the native callbacks before the base releases the handle, while
			// Get_Own_Handle still refers to the native object.
			__m_VCL_OnErrorDispatch.ClearReff( Get_Own_Handle(), "OnError" );

			__m_VCL_OnWarningDispatch.ClearReff( Get_Own_Handle(), "OnWarning" );

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				try
				{
					dispose();
				}

				finally
				{
					base.Dispose( true );
				}
			else
				base.Dispose( false );
		}
	}
}
