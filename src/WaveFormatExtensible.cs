namespace Ixvotix.AudioLab
{
	/// <summary>
	/// The format of an audio stream.
	/// </summary>
	public class WaveFormatExtensible
	{
		int _m_Channels;
		int _m_BitsPerSample;
		int _m_SamplesPerSec;

		public WaveFormatExtensible( int _a_Channels, int _a_BitsPerSample, int _a_SamplesPerSec )
		{
			_m_Channels = _a_Channels;
			_m_BitsPerSample = _a_BitsPerSample;
			_m_SamplesPerSec = _a_SamplesPerSec;
		}

		public int Channels { get { return _m_Channels; } }
		public int BitsPerSample { get { return _m_BitsPerSample; } }
		public int SamplesPerSec { get { return _m_SamplesPerSec; } }
	}
}
