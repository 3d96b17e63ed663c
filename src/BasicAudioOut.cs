using System;

namespace Ixvotix.AudioLab
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Abstract base class for all the Audio output components.")]
	public class BasicAudioOut : Vcl.VclComponent
	{
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		private OpenWire.Proxy.StatePin __m_VCL_EnablePin;
		private OpenWire.Proxy.SourcePin __m_VCL_ClockOutputPin;
		private MasterPumping __m_VCL_MasterPumping;
		#region Storage
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<bool> Enabled;
		}
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public override Boolean Get_Has_Storage()
		{
			bool tmp__rtrn__ = (__VCL_TMP_Storage__ != null);
			return tmp__rtrn__;
		}
		public override void VCL_PopulateStorage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] Boolean InvalidateHandle)
		{
			if(__VCL_TMP_Storage__ == null)
			{
				__T_VCL_TMP_STORAGE__ tmp_storage = new __T_VCL_TMP_STORAGE__();
				if(Get_Own_Handle() != 0)
				{
					tmp_storage.Enabled.Set(Enabled);
				}
				__VCL_TMP_Storage__ = tmp_storage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}
		public override void VCL_PopulateFromStorage()
		{
			if((Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
			{
				__T_VCL_TMP_STORAGE__ tmp_copy = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if(tmp_copy.Enabled.IsAssigned())
				{
					Enabled = tmp_copy.Enabled.Get();
				}
				#if ((!VCL_6)&&(!VCL_7))
				(tmp_copy as IDisposable)?.Dispose();
				#else
				if((tmp_copy as IDisposable) != null)
				{
					(tmp_copy as IDisposable).Dispose();
				}
				#endif

			}
			base.VCL_PopulateFromStorage();
		}
		#endregion
		[System.ComponentModel.DescriptionAttribute("The input pin of the component.")]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
				OpenWire.Proxy.SinkPin tmp__rtrn__ = __m_VCL_InputPin;
				return tmp__rtrn__;
			}

			set
			{
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(InputPin);

			}

		}
		private void __VCL_InputPin_DefaultValueAssigner()
		{
			InputPin = new OpenWire.Proxy.SinkPin();
		}
		[System.ComponentModel.DescriptionAttribute("The enable pin of the component.")]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public OpenWire.Proxy.StatePin EnablePin
		{
			get
			{
				OpenWire.Proxy.StatePin tmp__rtrn__ = __m_VCL_EnablePin;
				return tmp__rtrn__;
			}

			set
			{
				__m_VCL_EnablePin = new OpenWire.Proxy.StatePin(this, "EnablePin", value);
				OpenWire.Proxy.Pin.OWPinRegister(EnablePin);

			}

		}
		private void __VCL_EnablePin_DefaultValueAssigner()
		{
			EnablePin = new OpenWire.Proxy.StatePin();
		}
		[System.ComponentModel.DescriptionAttribute("The clock output pin of the component.")]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public OpenWire.Proxy.SourcePin ClockOutputPin
		{
			get
			{
				OpenWire.Proxy.SourcePin tmp__rtrn__ = __m_VCL_ClockOutputPin;
				return tmp__rtrn__;
			}

			set
			{
				__m_VCL_ClockOutputPin = new OpenWire.Proxy.SourcePin(this, "ClockOutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(ClockOutputPin);

			}

		}
		private void __VCL_ClockOutputPin_DefaultValueAssigner()
		{
			ClockOutputPin = new OpenWire.Proxy.SourcePin();
		}
		[System.ComponentModel.DescriptionAttribute("Specifies the masterpumping settings.")]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.EditorAttribute(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public MasterPumping MasterPumping
		{
			get
			{
				MasterPumping tmp__rtrn__ = __m_VCL_MasterPumping;
				return tmp__rtrn__;
			}

			set
			{
				Remove_VCL_Child(__m_VCL_MasterPumping);
				__m_VCL_MasterPumping = new MasterPumping(this, "MasterPumping", value);

			}

		}
		private void __VCL_MasterPumping_DefaultValueAssigner()
		{
			MasterPumping = new MasterPumping();
		}

		[System.ComponentModel.DescriptionAttribute("Enables/Disables the audio out.")]
		[System.ComponentModel.DefaultValueAttribute(true)]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.EditorAttribute(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public Boolean Enabled
		{
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool tmp__rtrn__;
				if(__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned())
				{
					tmp__rtrn__ = __VCL_TMP_Storage__.Enabled.Get();
				}
				else if(Get_Own_Handle() != 0)
				{
					int tmp__rtrn__h3i3fk  = Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled");
					tmp__rtrn__ = tmp__rtrn__h3i3fk != 0;
				}
				else
				{
					tmp__rtrn__ = true;
				}
				return tmp__rtrn__;
			}

			[param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				if(Get_Own_Handle() == 0)
				{
					if(__VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					}
				}
				if(__VCL_TMP_Storage__ != null)
				{
					__VCL_TMP_Storage__.Enabled.Set(value);
				}
				else
				{
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0);
				}
			}

		}
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				Vcl.VclBinaryData tmp__rtrn__ = fBinaryData;
				return tmp__rtrn__;
			}

			set
			{
				fBinaryData = value;
				if(fBinaryData != null)
				{
					fBinaryData.SetOwner(this);
				}
			}


		}

		#region Component Code
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
			OpenWire.Proxy.Pin.OWPinRegister(ClockOutputPin);
			base._VCL_RegisterPins();
		}
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(EnablePin);
			OpenWire.Proxy.Pin.OWPinDeleted(ClockOutputPin);
			base._VCL_UnRegisterPins();
		}
		public override void VCL_DestroyIntStorge()
		{
			if(__VCL_TMP_Storage__ != null)
			{
				#if ((!VCL_6)&&(!VCL_7))
				(__VCL_TMP_Storage__ as IDisposable)?.Dispose();
				#else
				if((__VCL_TMP_Storage__ as IDisposable) != null)
				{
					(__VCL_TMP_Storage__ as IDisposable).Dispose();
				}
				#endif

				__VCL_TMP_Storage__ = null;
			}

			__m_VCL_MasterPumping.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

		protected void _VCL_InitializeDefaults([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean FormInitSection, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean Opened)
		{
			Remove_VCL_Child(__m_VCL_MasterPumping);
			__m_VCL_MasterPumping = new MasterPumping(this, "MasterPumping");
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			__m_VCL_EnablePin = new OpenWire.Proxy.StatePin(this, "EnablePin");
			OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
			__m_VCL_ClockOutputPin = new OpenWire.Proxy.SourcePin(this, "ClockOutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(ClockOutputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}
		#endregion
		public BasicAudioOut(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool P3) : base(root, FormInitSection, false)
		{
			bool __vcl_loading__ = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults((root != null), true);
				m_InUpdate --;
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public BasicAudioOut(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
		{
			bool __vcl_loading__ = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults((root != null), false);
				m_InUpdate --;
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public BasicAudioOut([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
		{
			bool __vcl_loading__ = false;
			try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public BasicAudioOut(global::System.ComponentModel.IContainer container) : base(container)
		{
			bool __vcl_loading__ = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults((container != null), false);
				m_InUpdate --;
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public BasicAudioOut(global::System.ComponentModel.IComponent root) : base(root)
		{
			bool __vcl_loading__ = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults((root != null), false);
				m_InUpdate --;
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public BasicAudioOut(int P1) : base(100)
		{
			bool __vcl_loading__ = false;
			try
			{
				_VCL_InitializeDefaults(false, true);
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public BasicAudioOut() : base(100)
		{
			bool __vcl_loading__ = false;
			try
			{
				_VCL_InitializeDefaults(false, false);
				__vcl_loading__ = true;
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		#region IDispose Code
		private void __FinalDestructor()
		{
			if(!m_IsDisposed)
			{
				#region Storage
				if(__VCL_TMP_Storage__ != null)
				{
					#if ((!VCL_6)&&(!VCL_7))
					(__VCL_TMP_Storage__ as IDisposable)?.Dispose();
					#else
					if((__VCL_TMP_Storage__ as IDisposable) != null)
					{
						(__VCL_TMP_Storage__ as IDisposable).Dispose();
					}
					#endif

				}
				#endregion
				OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
				OpenWire.Proxy.Pin.OWPinDeleted(EnablePin);
				OpenWire.Proxy.Pin.OWPinDeleted(ClockOutputPin);
				#if ((!VCL_6)&&(!VCL_7))
				__m_VCL_MasterPumping?.Dispose();
				#else
				if(__m_VCL_MasterPumping != null)
				{
					__m_VCL_MasterPumping.Dispose();
				}
				#endif
				#if ((!VCL_6)&&(!VCL_7))
				(__m_VCL_InputPin as IDisposable)?.Dispose();
				#else
				if((__m_VCL_InputPin as IDisposable) != null)
				{
					(__m_VCL_InputPin as IDisposable).Dispose();
				}
				#endif				
				#if ((!VCL_6)&&(!VCL_7))
				(__m_VCL_EnablePin as IDisposable)?.Dispose();
				#else
				if((__m_VCL_EnablePin as IDisposable) != null)
				{
					(__m_VCL_EnablePin as IDisposable).Dispose();
				}
				#endif				
				#if ((!VCL_6)&&(!VCL_7))
				(__m_VCL_ClockOutputPin as IDisposable)?.Dispose();
				#else
				if((__m_VCL_ClockOutputPin as IDisposable) != null)
				{
					(__m_VCL_ClockOutputPin as IDisposable).Dispose();
				}
				#endif				
			}
		}

		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
			{
				try
				{
					__FinalDestructor();	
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
		#endregion
	}

}
