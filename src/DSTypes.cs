using System;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Status reported by the Windows Media components; the native side sends the value.
	/// </summary>
	public enum WMFStatus
	{
	}

	public class DSGraphNotifyEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Driver information passed along with a device list request.
	/// </summary>
	public class DSDriverInfo
	{
	}

	[System.ComponentModel.ToolboxItem(false)]
	public class DSDeviceItem : Vcl.VclCollectionItem
	{
		public DSDeviceItem(int handle) : base(handle) { }
		public DSDeviceItem(Vcl.IVclContainer container, int handle, DSDeviceItem other) : base(container, handle, other) { }
		public DSDeviceItem(Vcl.IVclContainer container, int handle) : base(container, handle) { }
		public DSDeviceItem(Vcl.IVclContainer container, string property_name, DSDeviceItem other) : base(container, property_name, other) { }
		public DSDeviceItem(Vcl.IVclContainer container, string property_name) : base(container, property_name) { }
		public DSDeviceItem(Vcl.IVclContainer container) : base(container) { }
		public DSDeviceItem() { }
	}

	/// <summary>
	/// Format of an audio compressor, kept in the compressor's native sub-object.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class CompressionFormat : Vcl.VclProperty
	{
		public CompressionFormat(Vcl.IVclContainer container, string property_name, CompressionFormat other) : base(container, property_name, other) { }
		public CompressionFormat(Vcl.IVclContainer container, string property_name) : base(container, property_name) { }
	}

	internal class DSFilterItemsCollectionEditor : Vcl.VCLCustomCollectionEditor<DSFilterItems, DSFilterItem>
	{
		public DSFilterItemsCollectionEditor(Type type) : base(type)
		{
		}
	}
}
