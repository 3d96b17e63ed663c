/*
 * Carries the data for one audio processing step: the input buffer is fixed at construction, while
 * a handler may replace the output buffer and set SendOutputData.
 */
using System;

namespace Ixvotix.AudioLab
{
	public class ProcessAudioNotifyArgs : EventArgs
	{
		AudioBuffer _m_InBuffer;
		public AudioBuffer InBuffer
		{
			get
			{
	return _m_InBuffer;
			}
		}
			AudioBuffer	_m_OutBuffer;
		public AudioBuffer OutBuffer
		{
			get
			{
	return _m_OutBuffer;
			}
			set
			{
	_m_OutBuffer = value;
			}
		}
		bool	_m_SendOutputData;
		public bool SendOutputData
		{
			get
			{
	return _m_SendOutputData;
			}
			set
			{
	_m_SendOutputData = value;
			}
		}
		/// <summary>
		/// All three values are stored as given, without null checks.
		/// </summary>
		public ProcessAudioNotifyArgs( AudioBuffer _a_InBuffer, AudioBuffer _a_OutBuffer, bool _a_SendOutputData ) : base()
		{
			_m_InBuffer = _a_InBuffer;
			_m_OutBuffer = _a_OutBuffer;
			_m_SendOutputData = _a_SendOutputData;
		}
	}
}
