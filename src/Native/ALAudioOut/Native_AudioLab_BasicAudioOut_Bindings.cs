/*
 * Adapts native error and warning callbacks to SignalLab ErrorEvent and WarningEvent delegates.
 * Each adapter holds one delegate in mCallBack. Delegate wraps P2 and P3 in event args and invokes
 * the delegate with mOwner as the sender. AddReff must store the delegate before Delegate can run.
 */
using System;

namespace Ixvotix.AudioLab.Native.ALAudioOut
{
	public class _ErrorEvent_ : _ErrorEventBase_
	{
		protected Ixvotix.SignalLab.ErrorEvent mCallBack = null;
		public _ErrorEvent_(object aOwner) : base(aOwner)
		{
		}
		/// <summary>
		/// P1 is not forwarded. P4 seeds the args and is then overwritten with Handled, so the
		/// handler's choice flows back through the ref parameter.
		/// </summary>
		public override void Delegate(int P1, string P2, int P3, ref bool P4)
		{
			Ixvotix.SignalLab.ErrorEventArgs EventArgs = new Ixvotix.SignalLab.ErrorEventArgs(P2, P3, P4);
			mCallBack(mOwner, EventArgs);
			P4 = EventArgs.Handled;
		}

		public void AddReff(Int32 aHandle, string aEventName, Ixvotix.SignalLab.ErrorEvent aDelegate)
		{
			mCallBack = aDelegate;
			base.AddReffInt(aHandle, aEventName);
		}

		/// <summary>
		/// Passing null clears the registration, and any other delegate is stored and registered
		/// again through AddReff.
		/// </summary>
		public void RemoveReff(Int32 aHandle, string aEventName, Ixvotix.SignalLab.ErrorEvent aDelegate)
		{
			if(aDelegate == null)
				ClearReff(aHandle, aEventName);
			else
				AddReff(aHandle, aEventName, aDelegate);

		}
		/// <summary>
		/// For a non-null delegate this clears and then re-adds the registration, and for null it
		/// does nothing.
		/// </summary>
		public void CheckReff(Int32 aHandle, string aEventName, Ixvotix.SignalLab.ErrorEvent aDelegate)
		{
			if((aDelegate != null) && (aDelegate.GetInvocationList().GetLength(0) > 0))
			{
				ClearReff(aHandle, aEventName);
				AddReff(aHandle, aEventName, aDelegate);
			}
		}

	}
	public class _WarningEvent_ : _WarningEventBase_
	{
		protected Ixvotix.SignalLab.WarningEvent mCallBack = null;
		public _WarningEvent_(object aOwner) : base(aOwner)
		{
		}
		/// <summary>
		/// Same pattern as the error adapter, but with no ref flag, so nothing is returned to the
		/// caller.
		/// </summary>
		public override void Delegate(int P1, string P2, int P3)
		{
			Ixvotix.SignalLab.WarningEventArgs EventArgs = new Ixvotix.SignalLab.WarningEventArgs(P2, P3);
			mCallBack(mOwner, EventArgs);
		}

		public void AddReff(Int32 aHandle, string aEventName, Ixvotix.SignalLab.WarningEvent aDelegate)
		{
			mCallBack = aDelegate;
			base.AddReffInt(aHandle, aEventName);
		}

		public void RemoveReff(Int32 aHandle, string aEventName, Ixvotix.SignalLab.WarningEvent aDelegate)
		{
			if(aDelegate == null)
				ClearReff(aHandle, aEventName);
			else
				AddReff(aHandle, aEventName, aDelegate);

		}
		public void CheckReff(Int32 aHandle, string aEventName, Ixvotix.SignalLab.WarningEvent aDelegate)
		{
			if((aDelegate != null) && (aDelegate.GetInvocationList().GetLength(0) > 0))
			{
				ClearReff(aHandle, aEventName);
				AddReff(aHandle, aEventName, aDelegate);
			}
		}

	}
}
