namespace Ixvotix.AudioLab
{
	[System.ComponentModel.Description("ASF Player credentials login settings class.")]
	[System.ComponentModel.ToolboxItem(false)]
	public class ASFCredentials : Vcl.VclProperty
	{
		/// <summary>
		/// Holds values set while no native handle exists; VCL_PopulateFromStorage later copies
		/// only the assigned ones to the native object.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> UserName;
			public Vcl.VclTmpStorage<string> Password;
		};

		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// True while values are being kept on the managed side instead of on the native object.
		/// </summary>
		public override bool Get_Has_Storage() { return( __VCL_TMP_Storage__ != null ); }

		public override void VCL_PopulateStorage( bool InvalidateHandle = true )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var Storage = new __T_VCL_TMP_STORAGE__();
				// With a handle, the current native values are copied in before the handle may be
				// invalidated, so nothing is lost. Without one, the storage starts empty and
				// getters return what Get yields for an unassigned slot.
				if( Get_Own_Handle() != 0 )
				{
					Storage.UserName.Set( UserName );

					Storage.Password.Set( Password );
				};

				__VCL_TMP_Storage__ = Storage;
			};

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				// The field is cleared before the property setters run, so they write through to
				// the native object instead of back into storage.
				var Storage = __VCL_TMP_Storage__; __VCL_TMP_Storage__ = null;

				// Only slots that were set are sent; unassigned ones leave the native default in
				// place.
				if( Storage.UserName.IsAssigned() )
					UserName = Storage.UserName.Get();

				if( Storage.Password.IsAssigned() )
					Password = Storage.Password.Get();

				if( Storage is System.IDisposable )
					( (System.IDisposable)Storage ).Dispose();
			};

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Editor( typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description("Login user name.")]
		public string UserName
		{
			get
			{
				// Storage takes priority over the handle, so a value set before the handover is
				// read back unchanged.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.UserName.IsAssigned() )
					return __VCL_TMP_Storage__.UserName.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "UserName" );

				// With neither storage nor a handle, the property reads as empty, matching its
				// DefaultValue.
				return ""; 
			}
			set
			{
				// Setting a value while no handle exists creates storage on demand, so the value
				// is kept until the native object appears.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.UserName.Set( value );
					return;
				};

				Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "UserName", value );
			}
		}

		[System.ComponentModel.Editor( typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Login password.")]
		public string Password
		{
			get
			{
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Password.IsAssigned() )
					return __VCL_TMP_Storage__.Password.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Password" ); 

				return ""; 
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Password.Set( value );
					return;
				};

				Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "Password", value );
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				var Storage = __VCL_TMP_Storage__; __VCL_TMP_Storage__ = null;
				if( Storage is System.IDisposable )
					( (System.IDisposable)Storage ).Dispose();
			};
			
			base.VCL_DestroyIntStorge();
		}

		public ASFCredentials( int handle ) : base( handle )
		{
		}

		public ASFCredentials( Vcl.IVclContainer container, int handle, ASFCredentials other ) : base( container, handle, other )
		{
			bool bHasHandle = false;
			try
			{
				// Follows the container: when the container still keeps values in storage, this
				// object does too.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					bHasHandle = true;
					return;
				};

				// When the source still holds values in storage, only its assigned slots are
				// copied, and its native handle is never read.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.UserName.IsAssigned() )
						UserName = other.__VCL_TMP_Storage__.UserName.Get();

					if( other.__VCL_TMP_Storage__.Password.IsAssigned() )
						Password = other.__VCL_TMP_Storage__.Password.Get();

					bHasHandle = true;
					return;
				};

				// A source with neither storage nor a handle has nothing to give, so the copy is
				// skipped.
				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					bHasHandle = true;
					return;
				};


				// Goes through the getters and setters, so values move between storage and native
				// in whichever form each side holds.
				UserName = other.UserName;

				Password = other.Password;

				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public ASFCredentials( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool bHasHandle = false;
			try
			{
				// Storage is created only for containers that have storage themselves; otherwise
				// properties go straight to the handle.
				if( ! container.Get_Has_Storage() )
				{
					bHasHandle = true;
					return;
				};

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public ASFCredentials( Vcl.IVclContainer container, string property_name, ASFCredentials other ) : base( container, property_name, other )
		{
			bool bHasHandle = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					bHasHandle = true;
					return;
				};

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.UserName.IsAssigned() )
						UserName = other.__VCL_TMP_Storage__.UserName.Get();

					if( other.__VCL_TMP_Storage__.Password.IsAssigned() )
						Password = other.__VCL_TMP_Storage__.Password.Get();

					bHasHandle = true;
					return;
				};

				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					bHasHandle = true;
					return;
				};


				UserName = other.UserName;

				Password = other.Password;

				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public ASFCredentials( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool bHasHandle = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					bHasHandle = true;
					return;
				};

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public ASFCredentials( Vcl.IVclContainer container ) : base( container )
		{
			bool bHasHandle = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					bHasHandle = true;
					return;
				};

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				bHasHandle = true;
			}
			finally
			{
				if( ! bHasHandle )
					base.Dispose( true );
			}
		}

		public ASFCredentials()
		{
			bool bHasHandle = false;
			try
			{
				// A parameterless instance has no handle, so it always begins with storage.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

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
			if( m_IsDisposed )
				return;

			// Storage is not an IDisposable as declared, so this check only matters if the type
			// changes.
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__ is System.IDisposable )
					( (System.IDisposable)__VCL_TMP_Storage__ ).Dispose();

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
	} // ASFCredentials
}
