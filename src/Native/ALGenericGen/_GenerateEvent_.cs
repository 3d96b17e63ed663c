using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native.ALGenericGen
{
	public class _GenerateEvent_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( int P1, IntPtr P2, int P3, int P4, int P5, int P6 );

		protected AudioGenerateEvent mCallBack;
		public _GenerateEvent_( object aOwner ) : base( aOwner ){}
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }

		/// <summary>
		/// P2 holds P3 bytes of samples in P4 channels of P5 bits at P6 Hz. The handler fills the
		/// buffer, and what it leaves is copied back for the native side to send.
		/// </summary>
		public void Delegate( int P1, IntPtr P2, int P3, int P4, int P5, int P6 )
		{
			AudioBuffer Buffer = AudioBuffer.FromNative( P2, P3, P4, P5, P6 );
			mCallBack( mOwner, Buffer );
			Buffer.ToNative( P2, P3 );
		}

		public void AddReff( int aHandle, string aEventName, AudioGenerateEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, AudioGenerateEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				AddReff( aHandle, aEventName, aDelegate );
		}

		public void CheckReff( int aHandle, string aEventName, AudioGenerateEvent aDelegate )
		{
			if(( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) != 0 ))
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
