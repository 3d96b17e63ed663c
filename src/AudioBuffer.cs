using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// A buffer of interleaved PCM samples with its format.
	/// </summary>
	public class AudioBuffer
	{
		byte[] _m_Data;
		int _m_Channels;
		int _m_Bits;
		int _m_SampleRate;

		public AudioBuffer( int _a_Channels, int _a_Bits, int _a_SampleRate, byte[] _a_Data )
		{
			_m_Channels = _a_Channels;
			_m_Bits = _a_Bits;
			_m_SampleRate = _a_SampleRate;
			_m_Data = _a_Data;
		}

		/// <summary>
		/// The samples, interleaved by channel, Bits / 8 bytes each, little-endian.
		/// </summary>
		public byte[] Data
		{
			get { return _m_Data; }
			set { _m_Data = value; }
		}

		public int Channels { get { return _m_Channels; } }
		public int Bits { get { return _m_Bits; } }
		public int SampleRate { get { return _m_SampleRate; } }

		internal static AudioBuffer FromNative( IntPtr AData, int ASize, int AChannels, int ABits, int ASampleRate )
		{
			byte[] Data = new byte[ ASize ];
			Marshal.Copy( AData, Data, 0, ASize );
			return new AudioBuffer( AChannels, ABits, ASampleRate, Data );
		}

		internal void ToNative( IntPtr AData, int ASize )
		{
			Marshal.Copy( _m_Data, 0, AData, Math.Min( ASize, _m_Data.Length ) );
		}
	}
}
