/*
 * Declares the callback signatures for filter events. Each takes a sender and an argument object,
 * except AudioGenerateEvent, which passes an AudioBuffer directly.
 */
using System;

namespace Ixvotix.AudioLab
{
	public delegate void ASFProfileLoadEvent(object Sender, ASFProfileLoadEventArgs Args);
	public delegate void DSConnectEvent(object Sender, EventArgs Args);
	public delegate void AudioProcessDataEvent(object Sender, ProcessAudioNotifyArgs Args);
	public delegate void AudioGenerateEvent(object Sender, AudioBuffer Buffer);
	public delegate void DSGraphNotifyEvent(object Sender, DSGraphNotifyEventArgs Args);
	public delegate void WMFStatusEvent(object Sender, WMFStatusEventArgs Args);
}
