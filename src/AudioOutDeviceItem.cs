using System;

namespace Ixvotix.AudioLab
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Alternative audio out device.")]
	public class AudioOutDeviceItem : Vcl.VclCollectionItem
	{
		#region Storage
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> DeviceName;
		}
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
		public override void VCLUpdate()
		{
			base.VCLUpdate();
		}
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
					tmp_storage.DeviceName.Set(DeviceName);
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
				if(tmp_copy.DeviceName.IsAssigned())
				{
					DeviceName = tmp_copy.DeviceName.Get();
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
		[System.ComponentModel.DescriptionAttribute("User Friendly device name.")]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.EditorAttribute(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public string DeviceName
		{
			get
			{
				string tmp__rtrn__;
				if(__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.DeviceName.IsAssigned())
				{
					tmp__rtrn__ = __VCL_TMP_Storage__.DeviceName.Get();
				}
				else if(Get_Own_Handle() != 0)
				{
					string tmp__rtrn__5dal3g  = Vcl.Native.Access.VCL_GetStringProperty(Get_VCL_Handle(), "DeviceName");
					tmp__rtrn__ = tmp__rtrn__5dal3g;
				}
				else
				{
					tmp__rtrn__ = "";
				}
				return tmp__rtrn__;
			}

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
					__VCL_TMP_Storage__.DeviceName.Set(value);
				}
				else
				{
					Vcl.Native.Access.VCL_SetStringProperty(Get_VCL_Handle(), "DeviceName", value);
				}
			}
		}

		#region Component Code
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

			base.VCL_DestroyIntStorge();
		}
		public AudioOutDeviceItem(int handle) : base(handle)
		{
		}
		public AudioOutDeviceItem(Vcl.IVclContainer container, int handle, AudioOutDeviceItem other) : base(container, handle, other)
		{
			bool __vcl_loading__ = false;
			try
			{
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if(other == null)
				{
					__vcl_loading__ = true;
				}
				else
				{
					if(other.__VCL_TMP_Storage__ != null)
					{
						if(other.__VCL_TMP_Storage__.DeviceName.IsAssigned())
						{
							DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
						}
						__vcl_loading__ = true;
					}
					else
					{
						if(!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
						{
							__vcl_loading__ = true;
						}
						else
						{
							DeviceName = other.DeviceName;
							__vcl_loading__ = true;
						}
					}
				}
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public AudioOutDeviceItem(Vcl.IVclContainer container, int handle) : base(container, handle)
		{
			bool __vcl_loading__ = false;
			try
			{
				if(!container.Get_Has_Storage())
				{
					__vcl_loading__ = true;
				}
				else
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__vcl_loading__ = true;
				}
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public AudioOutDeviceItem(Vcl.IVclContainer container, string property_name, AudioOutDeviceItem other) : base(container, property_name, other)
		{
			bool __vcl_loading__ = false;
			try
			{
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if(other == null)
				{
					__vcl_loading__ = true;
				}
				else
				{
					if(other.__VCL_TMP_Storage__ != null)
					{
						if(other.__VCL_TMP_Storage__.DeviceName.IsAssigned())
						{
							DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
						}
						__vcl_loading__ = true;
					}
					else
					{
						if(!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
						{
							__vcl_loading__ = true;
						}
						else
						{
							DeviceName = other.DeviceName;
							__vcl_loading__ = true;
						}
					}
				}
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public AudioOutDeviceItem(Vcl.IVclContainer container, string property_name) : base(container, property_name)
		{
			bool __vcl_loading__ = false;
			try
			{
				if(!container.Get_Has_Storage())
				{
					__vcl_loading__ = true;
				}
				else
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__vcl_loading__ = true;
				}
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public AudioOutDeviceItem(Vcl.IVclContainer container) : base(container)
		{
			bool __vcl_loading__ = false;
			try
			{
				if(!container.Get_Has_Storage())
				{
					__vcl_loading__ = true;
				}
				else
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__vcl_loading__ = true;
				}
			}

			finally
			{
				if(!__vcl_loading__)
				{
					base.Dispose(true);
				}
			}
		}
		public AudioOutDeviceItem()
		{
			bool __vcl_loading__ = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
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
		#endregion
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
