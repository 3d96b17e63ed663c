/*
 * Managed wrappers expose native audio capture device items and crossbar dialogs as component
 * properties, and each object is tied to its native counterpart by an integer handle held through
 * the Vcl.VclProperty base chain. The dialog list asks the native layer for dialog handles and a
 * count, passing its own handle. Each lookup wraps the returned handle in a new dialog object,
 * whose Show call passes that handle back to the native side. Construction from a container, a
 * property name or another instance is forwarded unchanged to the base classes.
 */
using System;
using System.Collections.Generic;
using Vcl;
using Ixvotix.AudioLab.Native;
using Ixvotix.SignalLab;

namespace Ixvotix.AudioLab
{
[System.ComponentModel.Description("DirectShow audio capture device collection item.")]
    [System.ComponentModel.ToolboxItem(false)]
public class DSAudioCaptureDeviceItem : Ixvotix.AudioLab.DSDeviceItem
{

public DSAudioCaptureDeviceItem(int handle) : base(handle) { }

public DSAudioCaptureDeviceItem(Vcl.IVclContainer container, int handle, Ixvotix.AudioLab.DSAudioCaptureDeviceItem other) : base(container, handle, other) { }
public DSAudioCaptureDeviceItem(Vcl.IVclContainer container, int handle) : base(container, handle) { }

public DSAudioCaptureDeviceItem(Vcl.IVclContainer container, string property_name, Ixvotix.AudioLab.DSAudioCaptureDeviceItem other) : base(container, property_name, other) { }
public DSAudioCaptureDeviceItem(Vcl.IVclContainer container, string property_name) : base(container, property_name) { }
public DSAudioCaptureDeviceItem(Vcl.IVclContainer container) : base(container) { }
public DSAudioCaptureDeviceItem() { }


/// <summary>
/// Adds no behaviour of its own, so refresh and internal storage teardown both defer entirely to
/// the device item base.
/// </summary>
public override void VCLUpdate()
{
	base.VCLUpdate();
}


public override void VCL_DestroyIntStorge()
{
	base.VCL_DestroyIntStorge();
}


};


[System.ComponentModel.Description("Device crossbar dialog class.")]
    [System.ComponentModel.ToolboxItem(false)]
public class DSCrossbarDialog : Vcl.VclProperty
{

public DSCrossbarDialog(int handle) : base(handle) { }

public DSCrossbarDialog(Vcl.IVclContainer container, int handle, Ixvotix.AudioLab.DSCrossbarDialog other) : base(container, handle, other) { }
public DSCrossbarDialog(Vcl.IVclContainer container, int handle) : base(container, handle) { }

public DSCrossbarDialog(Vcl.IVclContainer container, string property_name, Ixvotix.AudioLab.DSCrossbarDialog other) : base(container, property_name, other) { }
public DSCrossbarDialog(Vcl.IVclContainer container, string property_name) : base(container, property_name) { }
public DSCrossbarDialog(Vcl.IVclContainer container) : base(container) { }
public DSCrossbarDialog() { }


public   void Show()
{
	// Passes this object's own handle, so a dialog taken from the list opens the native dialog
	// whose handle the list returned for it.
	Ixvotix.AudioLab.Native.TDSCrossbarDialog.Show(Get_Own_Handle());
}


public override void VCL_DestroyIntStorge()
{
	base.VCL_DestroyIntStorge();
}


};


[System.ComponentModel.Description("List of available Crossbar dialogs.")]
    [System.ComponentModel.ToolboxItem(false)]
public class DSCrossbarDialogs : Vcl.VclProperty
{

public DSCrossbarDialogs(int handle) : base(handle) { }

public DSCrossbarDialogs(Vcl.IVclContainer container, int handle, Ixvotix.AudioLab.DSCrossbarDialogs other) : base(container, handle, other) { }
public DSCrossbarDialogs(Vcl.IVclContainer container, int handle) : base(container, handle) { }

public DSCrossbarDialogs(Vcl.IVclContainer container, string property_name, Ixvotix.AudioLab.DSCrossbarDialogs other) : base(container, property_name, other) { }
public DSCrossbarDialogs(Vcl.IVclContainer container, string property_name) : base(container, property_name) { }
public DSCrossbarDialogs(Vcl.IVclContainer container) : base(container) { }
public DSCrossbarDialogs() { }


[System.ComponentModel.Description("Access to a dialog from the list.")]
	[System.Runtime.CompilerServices.IndexerName("Items")]
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden)]
public DSCrossbarDialog this[int Index]
{
// Each read builds a fresh wrapper around the handle the native list returns for Index. Two reads
// of the same index therefore give distinct objects that share one handle. Index is passed through
// to the native call exactly as given.
get
{
Ixvotix.AudioLab.DSCrossbarDialog wItem = new Ixvotix.AudioLab.DSCrossbarDialog(Ixvotix.AudioLab.Native.TDSCrossbarDialogs.GetDialog(Get_Own_Handle(), Index));
return wItem;
}
}
[System.ComponentModel.Description("Count of available dialogs.")]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	[System.ComponentModel.Browsable(false)]
public int Count
{
get
{
// The count is queried from the native side on every read, so it follows the native list rather
// than a stored value.
int wResult = Ixvotix.AudioLab.Native.TDSCrossbarDialogs.GetDialogCount(Get_Own_Handle());
return wResult;
}
}

	private void DestroyClassRecord()
	{
	}

	protected override void Dispose( bool p_disposing )
	{
		// On explicit disposal the class record is torn down first, and the finally block makes
		// the base disposal run even if that step throws. On the finalizer path that step is
		// skipped and only the base disposal runs.
		if( p_disposing )
			try
			{
			// disposing implementation
				DestroyClassRecord();
			}
			finally
			{
				base.Dispose( true );
			}
		else
			base.Dispose( false );
	}

public override void VCL_DestroyIntStorge()
{
	base.VCL_DestroyIntStorge();
}

};

}
