using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Holds the native entry points for AudioOut (native class "TALAudioOut"). Each one takes
	/// the wrapper's own handle.
	/// </summary>
	public class TALAudioOut
	{
		public TALAudioOut()
		{
		}

		#region Internal

		/// <summary>
		/// Called once before the first native object is made. The native library is loaded
		/// lazily by the first [DllImport] call, so there is nothing to load here.
		/// </summary>
		public static void _LoagVCLLibrary_()
		{
		}

		/// <summary>
		/// Completes what the output device has been given so far (the stand-in finishes and
		/// closes its WAV file; the next buffer opens the device anew).
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern void Flush( int AHandle ) ;

		#endregion //Internal

	} // TALAudioOut

	/// <summary>
	/// Holds the native entry points for AudioOutDevice. The handle is the one of the "Device"
	/// sub-object of an AudioOut.
	/// </summary>
	public class TALAudioOutDevice
	{
		public TALAudioOutDevice()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "TALAudioOutDevice_GetDeviceList")]
		private static extern string GetDeviceListText( int AHandle ) ;

		/// <summary>
		/// Fills AValues with the names of the output devices. Returns false (and leaves AValues
		/// alone) when the native side does not know the handle.
		/// </summary>
		public static bool GetDeviceList( int AHandle, global::Vcl.Strings AValues )
		{
			return VCL.FillStrings( GetDeviceListText( AHandle ), AValues );
		}

		/// <summary>
		/// Returns the index in the device list of the device that would be opened, or
		/// 0xFFFFFFFF when none can be.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern UInt32 GetDeviceID( int AHandle ) ;

		/// <summary>
		/// Shows the native device selection dialog; true when a device was chosen.
		/// </summary>
		[DllImport(VCL.Dll)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool ShowDeviceSelctDialog( int AHandle ) ;

		#endregion //Internal

	} // TALAudioOutDevice

	/// <summary>
	/// Holds the native entry points for GenericGen (native class "TALGenericVCGen").
	/// </summary>
	public class TALGenericGen
	{
		public TALGenericGen()
		{
		}

		#region Internal

		/// <summary>
		/// Called once before the first native object is made. The native library is loaded
		/// lazily by the first [DllImport] call, so there is nothing to load here.
		/// </summary>
		public static void _LoagVCLLibrary_()
		{
		}

		#endregion //Internal

	} // TALGenericGen

	/// <summary>
	/// Holds the native entry points shared by the generators (CommonGen). Each one takes the
	/// wrapper's own handle.
	/// </summary>
	public class TALCommonGen
	{
		public TALCommonGen()
		{
		}

		#region Internal

		/// <summary>
		/// Makes one buffer in the generator's AudioFormat, lets the Generate handler fill it and
		/// sends it on OutputPin. Does nothing while the generator is disabled.
		/// </summary>
		[DllImport(VCL.Dll, EntryPoint = "TALCommonGen_Pump")]
		public static extern void Pump( int AHandle ) ;

		/// <summary>
		/// Sends a start command (the AudioFormat's bits, channels and rate) on OutputPin.
		/// </summary>
		[DllImport(VCL.Dll, EntryPoint = "TALCommonGen_Start")]
		public static extern void Start( int AHandle ) ;

		/// <summary>
		/// Sends a stop command on OutputPin.
		/// </summary>
		[DllImport(VCL.Dll, EntryPoint = "TALCommonGen_Stop")]
		public static extern void Stop( int AHandle ) ;

		#endregion //Internal

	} // TALCommonGen

	/// <summary>
	/// Holds the native entry points for GenericFilter (native class "TALGenericVCFilter").
	/// </summary>
	public class TALGenericFilter
	{
		public TALGenericFilter()
		{
		}

		#region Internal

		/// <summary>
		/// Called once before the first native object is made. The native library is loaded
		/// lazily by the first [DllImport] call, so there is nothing to load here.
		/// </summary>
		public static void _LoagVCLLibrary_()
		{
		}

		[DllImport(VCL.Dll, EntryPoint = "SendData")]
		private static extern void SendBytes( int AHandle, byte[] AData, int ASize, int AChannels, int ABits, int ASampleRate ) ;

		/// <summary>
		/// Sends ABuffer (its bytes and format) on the filter's OutputPin. A null buffer sends
		/// nothing.
		/// </summary>
		public static void SendData( int AHandle, global::Ixvotix.AudioLab.AudioBuffer ABuffer )
		{
			if( ABuffer == null )
				return;

			byte[] AData = ABuffer.Data ?? new byte[ 0 ];
			SendBytes( AHandle, AData, AData.Length, ABuffer.Channels, ABuffer.Bits, ABuffer.SampleRate );
		}

		#endregion //Internal

	} // TALGenericFilter

	/// <summary>
	/// Holds the native entry points of the basic generic filter (BasicGenericFilter). Each one
	/// takes the wrapper's own handle.
	/// </summary>
	public class TALBasicGenericFilter
	{
		public TALBasicGenericFilter()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "GetVC_WaveFormat")]
		private static extern void GetWaveFormatValues( int AHandle, out int AChannels, out int ABitsPerSample, out int ASamplesPerSec ) ;

		/// <summary>
		/// Returns the format of the stream the filter last received (zeros before any).
		/// </summary>
		public static global::Ixvotix.AudioLab.WaveFormatExtensible GetVC_WaveFormat( int AHandle )
		{
			int AChannels;
			int ABitsPerSample;
			int ASamplesPerSec;
			GetWaveFormatValues( AHandle, out AChannels, out ABitsPerSample, out ASamplesPerSec );
			return new global::Ixvotix.AudioLab.WaveFormatExtensible( AChannels, ABitsPerSample, ASamplesPerSec );
		}

		/// <summary>
		/// Sends a start command with the given format on OutputPin; the filter's own Started
		/// event is not raised.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern void SendStartCommand( int AHandle, int ABitsPerSample, int AChannelsCount, double ARate ) ;

		[DllImport(VCL.Dll)]
		public static extern void SendResumeCommand( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SendStopCommand( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SendEndStopCommand( int AHandle ) ;

		/// <summary>
		/// Drops buffers waiting in the filter's queue.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern void ClearQueue( int AHandle ) ;

		#endregion //Internal

	} // TALBasicGenericFilter

	/// <summary>
	/// Holds the native entry points of the splitters (CommonSplitter).
	/// </summary>
	public class TALCommonSplitter
	{
		public TALCommonSplitter()
		{
		}

		#region Internal

		/// <summary>
		/// Reads the splitter's channel count (int, unlike TALAudioFormatBasic's).
		/// </summary>
		[DllImport(VCL.Dll, EntryPoint = "TALCommonSplitter_GetCountChannels")]
		public static extern int GetCountChannels( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetCountChannelsProp( int AHandle, int AValue ) ;

		#endregion //Internal

	} // TALCommonSplitter

	/// <summary>
	/// Holds the native entry points for AudioToReal (native class "TALAudioToReal").
	/// </summary>
	public class TALAudioToReal
	{
		public TALAudioToReal()
		{
		}

		#region Internal

		/// <summary>
		/// Called once before the first native object is made. The native library is loaded
		/// lazily by the first [DllImport] call, so there is nothing to load here.
		/// </summary>
		public static void _LoagVCLLibrary_()
		{
		}

		#endregion //Internal

	} // TALAudioToReal

	/// <summary>
	/// Holds the native entry points for AudioFormatBasic. The handle is the one of the
	/// "AudioFormat" sub-object.
	/// </summary>
	public class TALAudioFormatBasic
	{
		public TALAudioFormatBasic()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "TALAudioFormatBasic_GetCountChannels")]
		public static extern UInt32 GetCountChannels( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetCountChannels( int AHandle, UInt32 AValue ) ;

		[DllImport(VCL.Dll)]
		public static extern UInt32 GetBits( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetBits( int AHandle, UInt32 AValue ) ;

		[DllImport(VCL.Dll)]
		public static extern UInt32 GetSampleRate( int AHandle ) ;

		[DllImport(VCL.Dll)]
		public static extern void SetSampleRate( int AHandle, UInt32 AValue ) ;

		[DllImport(VCL.Dll, EntryPoint = "GetChannelMask")]
		private static extern int GetChannelMaskValue( int AHandle ) ;

		[DllImport(VCL.Dll, EntryPoint = "SetChannelMask")]
		private static extern void SetChannelMaskValue( int AHandle, int AValue ) ;

		/// <summary>
		/// Returns the channel mask as a Speakers bound to the "ChannelMask" property of the
		/// handle, so changing it writes through.
		/// </summary>
		public static global::Vcl.Sound.Speakers GetChannelMask( int AHandle )
		{
			return new global::Vcl.Sound.Speakers( AHandle, "ChannelMask", GetChannelMaskValue( AHandle ) );
		}

		/// <summary>
		/// Writes the mask of ASpeakers; a null value changes nothing.
		/// </summary>
		public static void SetChannelMask( int AHandle, global::Vcl.Sound.Speakers ASpeakers )
		{
			if( ASpeakers != null )
				SetChannelMaskValue( AHandle, ASpeakers.AsInt() );
		}

		#endregion //Internal

	} // TALAudioFormatBasic

	/// <summary>
	/// Holds the native entry points for AudioCompressionItem.
	/// </summary>
	public class TALAudioCompressionItem
	{
		public TALAudioCompressionItem()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern string GetName( int AHandle ) ;

		/// <summary>
		/// Opens the native settings dialog of the compressor and returns its result.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern bool ShowDialog( int AHandle ) ;

		#endregion //Internal

	} // TALAudioCompressionItem

	/// <summary>
	/// Holds the native entry points for DSAudioCompression.
	/// </summary>
	public class TALDSAudioCompression
	{
		public TALDSAudioCompression()
		{
		}

		#region Internal

		[DllImport(VCL.Dll, EntryPoint = "GetCompressorList")]
		private static extern string GetCompressorListText( int AHandle ) ;

		/// <summary>
		/// Fills ADevicesList with the compressor names; false when the handle is unknown.
		/// </summary>
		public static bool GetCompressorList( int AHandle, global::Vcl.Strings ADevicesList )
		{
			return VCL.FillStrings( GetCompressorListText( AHandle ), ADevicesList );
		}

		#endregion //Internal

	} // TALDSAudioCompression
}
