using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native.SLGenericFilter
{
	public class _ProcessDataEvent_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( int P1, IntPtr P2, int P3, IntPtr P4, int P5, int P6, int P7, int P8, ref bool P9 );

		protected AudioProcessDataEvent mCallBack;
		public _ProcessDataEvent_( object aOwner ) : base( aOwner ){}
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }

		/// <summary>
		/// P2 is the received buffer of P3 bytes and P4 the buffer of P5 bytes to send, both in P6
		/// channels of P7 bits at P8 Hz. The out buffer the handler leaves is copied back, and P9
		/// tells the native side whether to send it.
		/// </summary>
		public void Delegate( int P1, IntPtr P2, int P3, IntPtr P4, int P5, int P6, int P7, int P8, ref bool P9 )
		{
			ProcessAudioNotifyArgs Args = new ProcessAudioNotifyArgs( AudioBuffer.FromNative( P2, P3, P6, P7, P8 ), AudioBuffer.FromNative( P4, P5, P6, P7, P8 ), P9 );
			mCallBack( mOwner, Args );
			P9 = Args.SendOutputData && ( Args.OutBuffer != null );
			if( P9 )
				Args.OutBuffer.ToNative( P4, P5 );
		}

		public void AddReff( int aHandle, string aEventName, AudioProcessDataEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, AudioProcessDataEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				AddReff( aHandle, aEventName, aDelegate );
		}

		public void CheckReff( int aHandle, string aEventName, AudioProcessDataEvent aDelegate )
		{
			if(( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) != 0 ))
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
