// A short example of the toolbox components joined in code: GenericGen makes a 440 Hz tone,
// GenericFilter scales it by Gain, AudioOut plays it on an output device and AudioToReal takes the
// same buffers as AudioOut.
//
// Usage: mono Example.exe [device]
// The device is the one named, with the first listed device as its alternative, or else the first
// listed device. A name that is not listed makes AudioOut raise Warning and play on the alternative;
// with no device listed at all, AudioOut raises Error, nothing is played and the exit code is 1.
// The stand-in's devices are the names in AUDIOLAB_OUT_DEVICES (';'-separated); a device plays into
// the WAV file <device>.wav in the folder AUDIOLAB_OUT_DIR.
using System;
using System.IO;
using Ixvotix.SignalLab;
using Vcl;

namespace Ixvotix.AudioLab.Example
{
	class Program
	{
		const double Frequency = 440;
		const double Amplitude = 0.8;
		const double Gain = 0.5;
		const int CountBuffers = 10;

		static int Main( string[] args )
		{
			long Position = 0;
			int Buffers = 0;
			long Samples = 0;
			string Played = null;
			bool Failed = false;

			using( GenericGen Gen = new GenericGen() )
			using( GenericFilter Filter = new GenericFilter() )
			using( AudioOut Out = new AudioOut() )
			using( AudioToReal ToReal = new AudioToReal() )
			{
				Strings Devices = new Strings();
				Out.Device.GetDeviceList( Devices );
				Console.WriteLine( "Devices: " + ( ( Devices.Count > 0 ) ? string.Join( ", ", Devices ) : "none" ) );

				Gen.AudioFormat.Channels = 1;
				Gen.AudioFormat.Bits = 16;
				Gen.AudioFormat.SampleRate = 8000;
				Gen.AudioFormat.BufferSize = 800;
				Console.WriteLine( "Format: {0} channel(s), {1} bits, {2} Hz, {3} samples a buffer",
					Gen.AudioFormat.Channels, Gen.AudioFormat.Bits, Gen.AudioFormat.SampleRate, Gen.AudioFormat.BufferSize );
				Console.WriteLine( "Tone: {0} Hz at {1} of full scale, gain {2}", Frequency, Amplitude, Gain );

				// 16-bit samples, the same value in every channel.
				Gen.Generate += delegate( object Sender, AudioBuffer Buffer )
				{
					for( int i = 0; i + 2 * Buffer.Channels <= Buffer.Data.Length; ++ Position )
					{
						short Value = (short)Math.Round( 32767 * Amplitude * Math.Sin( 2 * Math.PI * Frequency * Position / Buffer.SampleRate ) );
						for( int Channel = 0; Channel < Buffer.Channels; ++ Channel, i += 2 )
						{
							Buffer.Data[ i ] = (byte)Value;
							Buffer.Data[ i + 1 ] = (byte)( Value >> 8 );
						}
					}
				};

				Filter.ProcessData += delegate( object Sender, ProcessAudioNotifyArgs Args )
				{
					byte[] Data = Args.OutBuffer.Data;
					for( int i = 0; i + 1 < Data.Length; i += 2 )
					{
						short Value = (short)Math.Round( Gain * (short)( Data[ i ] | ( Data[ i + 1 ] << 8 ) ) );
						Data[ i ] = (byte)Value;
						Data[ i + 1 ] = (byte)( Value >> 8 );
					}

					++ Buffers;
					Samples += Data.Length / 2 / Args.OutBuffer.Channels;
				};

				string Alternative = ( args.Length > 0 && Devices.Count > 0 ) ? Devices[ 0 ] : null;
				Out.Device.DeviceName = ( args.Length > 0 ) ? args[ 0 ] : ( Devices.Count > 0 ) ? Devices[ 0 ] : "";
				if( Alternative != null )
					Out.Device.AlternativeDevices.Add().DeviceName = Alternative;

				Console.WriteLine( "Device: \"{0}\", alternative: {1}", Out.Device.DeviceName, ( Alternative != null ) ? "\"" + Alternative + "\"" : "none" );
				Played = Out.Device.DeviceName;
				Out.Warning += delegate( object Sender, WarningEventArgs Args )
				{
					Console.WriteLine( "Warning {0}: {1}", Args.Code, Args.Message );
					Played = Alternative;
				};

				// The device is tried again with each buffer; the error is shown once.
				Out.Error += delegate( object Sender, Ixvotix.SignalLab.ErrorEventArgs Args )
				{
					if( ! Failed )
						Console.WriteLine( "Error {0}: {1}", Args.Code, Args.Message );

					Failed = true;
				};

				ToReal.CountChannels = 1;

				Gen.OutputPin.Connect( Filter.InputPin );
				Filter.OutputPin.Connect( Out.InputPin );
				Filter.OutputPin.Connect( ToReal.InputPin );

				for( int i = 0; i < CountBuffers; ++ i )
					Gen.Pump();

				Out.Flush();
			}

			Console.WriteLine( "Through the filter: {0} buffers, {1} samples", Buffers, Samples );
			if( Failed )
			{
				Console.WriteLine( "WAV file: none, no device could be opened" );
				return 1;
			}

			string Folder = Environment.GetEnvironmentVariable( "AUDIOLAB_OUT_DIR" );
			string FileName = Path.Combine( string.IsNullOrEmpty( Folder ) ? "." : Folder, Played + ".wav" );
			Console.WriteLine( "WAV file: {0} ({1} bytes)", FileName, File.Exists( FileName ) ? new FileInfo( FileName ).Length : 0 );
			return 0;
		}
	}
}
