using System;

namespace Ixvotix.AudioLab.Native.DSGraphProperty
{
	/// <summary>
	/// The graph's events are dispatched as the audio output's and the generic filter's are.
	/// </summary>
	public class _ErrorEvent_ : ALAudioOut._ErrorEvent_
	{
		public _ErrorEvent_( object aOwner ) : base( aOwner ){}
	}

	public class _WarningEvent_ : ALAudioOut._WarningEvent_
	{
		public _WarningEvent_( object aOwner ) : base( aOwner ){}
	}

	public class _EventHandler_ : ALBasicGenericFilter._EventHandler_
	{
		public _EventHandler_( object aOwner ) : base( aOwner ){}
	}
}
