using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Holds the native entry points for WMFBaseSink. Open, Close, GetOpened and SetOpened act
	/// on the sink's open state.
	/// </summary>
	public class TMLWMFBaseSink
	{
		public TMLWMFBaseSink()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool Open( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Close( int AHandle ) ;

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetOpened( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetOpened( int AHandle, [MarshalAs(UnmanagedType.U1)] bool AValue ) ;

		#endregion //Internal

	} // TMLWMFBaseSink

	/// <summary>
	/// Holds the native entry points for ASFBaseBroadcast.
	/// </summary>
	public class TMLASFBaseBroadcast
	{
		public TMLASFBaseBroadcast()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool Open( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Close( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Disconnect( int AHandle ) ;

		#endregion //Internal

	} // TMLASFBaseBroadcast

	/// <summary>
	/// Holds the native entry points for WMFBaseLogger.
	/// </summary>
	public class TALWMFBaseLogger
	{
		public TALWMFBaseLogger()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool Open( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Close( int AHandle ) ;

		#endregion //Internal

	} // TALWMFBaseLogger

	/// <summary>
	/// Holds the native entry points for ASFBasicPlayer. Start, Stop, Pump and Open have
	/// exports of their own, apart from the generators' and sinks' ones of the same name.
	/// </summary>
	public class TMLASFBasicPlayer
	{
		public TMLASFBasicPlayer()
		{
		}

		#region Internal

		/// <summary>
		/// Fills APercentDone and ATimeRemaining; true when the player reported them.
		/// </summary>
		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetBufferingState( int AHandle, ref int APercentDone, ref Int64 ATimeRemaining ) ;

		[DllImport(VCL.Dll, EntryPoint = "TMLASFBasicPlayer_Open")]
		public static extern void Open( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Close( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Pause( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void Resume( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "TMLASFBasicPlayer_Start")]
		public static extern void Start( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "TMLASFBasicPlayer_Stop")]
		public static extern void Stop( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "TMLASFBasicPlayer_Pump")]
		public static extern void Pump( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void StopBuffering( int AHandle ) ;

		#endregion //Internal

	} // TMLASFBasicPlayer

	/// <summary>
	/// Holds the native entry points for ASFLocalBroadcast.
	/// </summary>
	public class TMLASFLocalBroadcast
	{
		public TMLASFLocalBroadcast()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern string GetHostURL( int AHandle ) ;

		#endregion //Internal

	} // TMLASFLocalBroadcast

	/// <summary>
	/// Holds the native entry points common to the ASF attributes.
	/// </summary>
	public class TMLASFAttribute
	{
		public TMLASFAttribute()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern string GetVC_Name( int AHandle ) ;

		#endregion //Internal

	} // TMLASFAttribute

	/// <summary>
	/// Holds the native entry points for ASFInt64Attribute.
	/// </summary>
	public class TMLASFInt64Attribute
	{
		public TMLASFInt64Attribute()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "TMLASFInt64Attribute_GetVC_Value")]
		public static extern Int64 GetVC_Value( int AHandle ) ;

		#endregion //Internal

	} // TMLASFInt64Attribute

	/// <summary>
	/// Holds the native entry points for ASFStringAttribute.
	/// </summary>
	public class TMLASFStringAttribute
	{
		public TMLASFStringAttribute()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "TMLASFStringAttribute_GetVC_Value")]
		public static extern string GetVC_Value( int AHandle ) ;

		#endregion //Internal

	} // TMLASFStringAttribute

	/// <summary>
	/// Holds the native entry points for ASFBooleanAttribute.
	/// </summary>
	public class TMLASFBooleanAttribute
	{
		public TMLASFBooleanAttribute()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "TMLASFBooleanAttribute_GetVC_Value")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool GetVC_Value( int AHandle ) ;

		#endregion //Internal

	} // TMLASFBooleanAttribute
}
