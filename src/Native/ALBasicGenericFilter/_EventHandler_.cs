/*
 * Turns a callback arriving through Delegate(int) into a call on an EventHandler, with the owner
 * as sender and new EventArgs; the integer is ignored.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

using Vcl;
using Ixvotix.Design.AudioLabBasic;
using Ixvotix.SignalLab;
using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab.Native.ALBasicGenericFilter
{
	public class _EventHandler_ : _EventHandlerBase_
	{
		protected EventHandler mCallBack;
		public _EventHandler_( Object aOwner ) : base( aOwner ){}
		public override void Delegate( int P1 )
		{
			mCallBack( mOwner, new EventArgs() );
		}

		public void AddReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			mCallBack = aDelegate;
			base.AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			// A null combination means the last subscriber has left, so the native link is
			// cleared; otherwise it is rebound to the remaining delegate.
			if( aDelegate == null )
				base.ClearReff( aHandle, aEventName );
			else
				AddReff( aHandle, aEventName, aDelegate );
		}

		public void CheckReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
		  // Rebinds only when a delegate exists, and drops the old link first.
		  if(( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) != 0 ))
		  {
		  	base.ClearReff( aHandle, aEventName );
		  	AddReff( aHandle, aEventName, aDelegate );
		  }
		}
	}

}
