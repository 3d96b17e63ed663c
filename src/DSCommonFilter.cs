/*
 * Defines a designer-hidden filter component that extends the base filter with an owned
 * AudioFormat child object. Every constructor calls _VCL_InitializeDefaults, which drops any
 * existing AudioFormat child, creates a fresh one and then lets the base class initialize. If that
 * step throws, the constructor disposes the base so a partly built object still releases its
 * resources. Teardown, through Dispose or VCL_DestroyIntStorge, handles the AudioFormat child
 * before the base class.
 */
namespace Ixvotix.AudioLab
{
	[global::System.ComponentModel.ToolboxItem(false)]
	[global::System.ComponentModel.Description("Abstract base class for DirectShow filter components.")]
	public class DSCommonFilter : Ixvotix.AudioLab.DSBasicFilter
	{
		AudioFormatBasic __m_VCL_AudioFormat;
		[global::System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Description("Specifies the desired output audio format.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public Ixvotix.AudioLab.AudioFormatBasic AudioFormat { get { return __m_VCL_AudioFormat; } set { Remove_VCL_Child(this.__m_VCL_AudioFormat); __m_VCL_AudioFormat = new AudioFormatBasic(this, "AudioFormat", value); } }
		public override void VCL_DestroyIntStorge()
		{
			// The child's storage is destroyed before the base class destroys its own.
			this.__m_VCL_AudioFormat.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			// Removing the old child first keeps repeated initialization from leaving a stale
			// AudioFormat registered with this filter.
			Remove_VCL_Child(this.__m_VCL_AudioFormat);
			__m_VCL_AudioFormat = new AudioFormatBasic(this, "AudioFormat");
			base._VCL_InitializeDefaults(FormInitSection, true);
		}
		public DSCommonFilter(global::System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : 
				base(root, FormInitSection, false)
		{
			bool __objectValid = false;
			try
			{
				// The counter is raised while defaults are built. If initialization throws, the
				// decrement is skipped and the finally block disposes the object instead.
				m_InUpdate++;
				_VCL_InitializeDefaults((root != (object) null), true);
				m_InUpdate--;
				__objectValid = true;
			}
			finally
			{
				// __objectValid is still false only when initialization threw, so the base is
				// disposed before the exception propagates.
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		public DSCommonFilter(global::System.ComponentModel.IComponent root, bool FormInitSection) : 
				base(root, FormInitSection, false)
		{
			bool __objectValid = false;
			try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults((root != (object) null), false);
				m_InUpdate--;
				__objectValid = true;
			}
			finally
			{
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		public DSCommonFilter(bool FormInitSection) : 
				base(FormInitSection)
		{
			bool __objectValid = false;
			try
			{
				// Unlike the component and container constructors, this one and the two below
				// leave m_InUpdate unchanged.
				_VCL_InitializeDefaults(FormInitSection, false);
				__objectValid = true;
			}
			finally
			{
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		public DSCommonFilter(global::System.ComponentModel.IContainer container) : 
				base(container)
		{
			bool __objectValid = false;
			try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults((container != (object) null), false);
				m_InUpdate--;
				__objectValid = true;
			}
			finally
			{
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		public DSCommonFilter(global::System.ComponentModel.IComponent root) : 
				base(root)
		{
			bool __objectValid = false;
			try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults((root != (object) null), false);
				m_InUpdate--;
				__objectValid = true;
			}
			finally
			{
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		public DSCommonFilter(int Dummy) : 
				base(100)
		{
			bool __objectValid = false;
			try
			{
				_VCL_InitializeDefaults(false, true);
				__objectValid = true;
			}
			finally
			{
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		public DSCommonFilter() : 
				base(100)
		{
			bool __objectValid = false;
			try
			{
				_VCL_InitializeDefaults(false, false);
				__objectValid = true;
			}
			finally
			{
				if ( !__objectValid ) base.Dispose(true);
			}
		}
		void __DisposeUnmangedResources()
		{
			// The m_IsDisposed check stops a second dispose, and the null-conditional call skips
			// an AudioFormat that was never set.
			if ( m_IsDisposed ) return;
			((global::System.IDisposable)(__m_VCL_AudioFormat))?.Dispose();
		}
		protected override void Dispose(bool disposing)
		{
			// Only explicit disposal releases the AudioFormat child, and the finally block still
			// disposes the base if that throws. Finalizer-style calls with false reach only the
			// base.
			if ( disposing )
				try
				{
					__DisposeUnmangedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
	}
}
