using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Holds the native entry points for DSGraph. The COM getters return a raw interface
	/// pointer as an int (0 when there is none).
	/// </summary>
	public class TDSGraph
	{
		public TDSGraph()
		{
		}

		#region Internal

		/// <summary>
		/// Returns the handle of the graph's filter collection (the same handle every time).
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern int GetVC_Filters( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetVC_MediaControl( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetVC_MediaEvent( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetVC_GraphBuilder( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetVC_Graph( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "GetFilterList")]
		private static extern string GetFilterListText( int AHandle ) ;

		/// <summary>
		/// Fills AFiltersList with the names of the graph's filters; false when the handle is
		/// unknown.
		/// </summary>
		public static bool GetFilterList( int AHandle, global::Vcl.Strings AFiltersList )
		{
			return VCL.FillStrings( GetFilterListText( AHandle ), AFiltersList );
		}

		/// <summary>
		/// Saves the graph to AFileName; true on success.
		/// </summary>
		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool SaveToFile( int AHandle, string AFileName ) ;

		#endregion //Internal

	} // TDSGraph

	/// <summary>
	/// Holds the native entry points for DSFilters, the filter collection of a graph.
	/// </summary>
	public class TDSFilters
	{
		public TDSFilters()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern int GetFilter( int AHandle, UInt32 AIndex ) ;

		/// <summary>
		/// Number of filters (uint, unlike TDSSwitches.GetCount).
		/// </summary>
		[DllImport(VCL.Dll, EntryPoint = "TDSFilters_GetCount")]
		public static extern UInt32 GetCount( int AHandle ) ;

		#endregion //Internal

	} // TDSFilters

	/// <summary>
	/// Holds the native entry points for DSFilter. Pin getters return the pin's handle.
	/// </summary>
	public class TDSFilter
	{
		public TDSFilter()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern int GetPin( int AHandle, int AIndex ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetInputPin( int AHandle, int AIndex ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetOutputPin( int AHandle, int AIndex ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetPinCount( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetInputPinCount( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetOutputPinCount( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetName( int AHandle ) ;

		/// <summary>
		/// Returns a raw COM interface pointer as an int, and BaseFilter wraps it.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern int GetVC_BaseFilter( int AHandle ) ;

		#endregion //Internal

	} // TDSFilter

	/// <summary>
	/// Holds the native entry points for DSPin.
	/// </summary>
	public class TDSPin
	{
		public TDSPin()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern int GetTypeCount( int AHandle ) ;

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetIsConnected( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetID( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetName( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetPathName( int AHandle ) ;

		#endregion //Internal

	} // TDSPin

	/// <summary>
	/// Holds the native entry points for DSSwitches, the collection of capture sources.
	/// </summary>
	public class TDSSwitches
	{
		public TDSSwitches()
		{
		}

		#region Internal

		/// <summary>
		/// Returns the handle of the capture source at AIndex (0 when out of range).
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern int GetItem( int AHandle, int AIndex ) ;

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetLinkRelated( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetLinkRelated( int AHandle, [MarshalAs(UnmanagedType.U1)] bool AValue ) ;

		/// <summary>
		/// Number of capture sources (int, unlike TDSFilters.GetCount).
		/// </summary>
		[DllImport(VCL.Dll, EntryPoint = "TDSSwitches_GetCount")]
		public static extern int GetCount( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern bool ShowDialog( int AHandle ) ;

		#endregion //Internal

	} // TDSSwitches

	/// <summary>
	/// Holds the native entry points for DSCaptureSource, an item of DSSwitches.
	/// </summary>
	public class TVLDSCaptureSource
	{
		public TVLDSCaptureSource()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetEnabledProp( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetEnabledProp( int AHandle, [MarshalAs(UnmanagedType.U1)] bool AValue ) ;

		#endregion //Internal

	} // TVLDSCaptureSource

	/// <summary>
	/// Holds the native entry points for DSDevice.
	/// </summary>
	public class TDSDevice
	{
		public TDSDevice()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern string GetVC_OpenedDriverName( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetVC_OpenedDeviceName( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetVC_DriverName( int AHandle ) ;

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool IsSelectedDefault( int AHandle ) ;

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool IsSelectedNone( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "TDSDevice_GetDeviceList")]
		private static extern string GetDeviceListText( int AHandle ) ;

		/// <summary>
		/// Fills ADevicesList with the device names; false when the handle is unknown.
		/// ADriverInfo is only passed through: nothing is read from it.
		/// </summary>
		public static bool GetDeviceList( int AHandle, global::Vcl.Strings ADevicesList, global::Ixvotix.AudioLab.DSDriverInfo ADriverInfo )
		{
			return VCL.FillStrings( GetDeviceListText( AHandle ), ADevicesList );
		}

		public static bool GetDeviceList( int AHandle, global::Vcl.Strings ADevicesList )
		{
			return VCL.FillStrings( GetDeviceListText( AHandle ), ADevicesList );
		}

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool ShowDeviceSelctDialog( int AHandle ) ;

		#endregion //Internal

	} // TDSDevice

	/// <summary>
	/// Holds the native entry points for DSCrossbarDialogs.
	/// </summary>
	public class TDSCrossbarDialogs
	{
		public TDSCrossbarDialogs()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern int GetDialog( int AHandle, int AIndex ) ;

		[DllImport(VCL.Dll)]
		public static extern int GetDialogCount( int AHandle ) ;

		#endregion //Internal

	} // TDSCrossbarDialogs

	/// <summary>
	/// Holds the native entry points for DSCrossbarDialog.
	/// </summary>
	public class TDSCrossbarDialog
	{
		public TDSCrossbarDialog()
		{
		}

		#region Internal

		/// <summary>
		/// Shows the crossbar dialog.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern void Show( int AHandle ) ;

		#endregion //Internal

	} // TDSCrossbarDialog

	/// <summary>
	/// Holds the native entry points for DSCompressionItem.
	/// </summary>
	public class TDSCompressionItem
	{
		public TDSCompressionItem()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern UInt32 GetFourCCProp( int AHandle ) ;

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetHasDialog( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern string GetVC_DeviceName( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "GetCompressorList")]
		private static extern string GetCompressorListText( int AHandle ) ;

		/// <summary>
		/// Fills ADevicesList with the compressor names; false when the handle is unknown.
		/// </summary>
		public static bool GetCompressorList( int AHandle, global::Vcl.Strings ADevicesList )
		{
			return VCL.FillStrings( GetCompressorListText( AHandle ), ADevicesList );
		}

		[DllImport(VCL.Dll)]
		public static extern bool ShowDialog( int AHandle ) ;

		#endregion //Internal

	} // TDSCompressionItem

	/// <summary>
	/// Holds the native entry points for DSCompressionItems.
	/// </summary>
	public class TDSCompressionItems
	{
		public TDSCompressionItems()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "GetAvailableCompressions")]
		private static extern string GetAvailableCompressionsText( int AHandle, [MarshalAs(UnmanagedType.U1)] bool AShowAllFilters ) ;

		/// <summary>
		/// Fills ADevicesList with the available compressions; false when the handle is unknown.
		/// </summary>
		public static bool GetAvailableCompressions( int AHandle, global::Vcl.Strings ADevicesList, bool AShowAllFilters )
		{
			return VCL.FillStrings( GetAvailableCompressionsText( AHandle, AShowAllFilters ), ADevicesList );
		}

		#endregion //Internal

	} // TDSCompressionItems

	/// <summary>
	/// Holds the native entry points for DSCompressionItemParams, the compressor's parameter
	/// buffer.
	/// </summary>
	public class TDSCompressionItemParams
	{
		public TDSCompressionItemParams()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern void Allocate( int AHandle, int ASize ) ;

		[DllImport(VCL.Dll)]
		public static extern void Clear( int AHandle ) ;

		#endregion //Internal

	} // TDSCompressionItemParams
}
