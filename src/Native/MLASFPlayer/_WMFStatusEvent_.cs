using System;
using Vcl;
using Ixvotix.AudioLab;

namespace Ixvotix.AudioLab.Native.MLASFPlayer
{
public class _WMFStatusEvent_ : Ixvotix.AudioLab.Native._WMFStatusEventBase_
{
    protected Ixvotix.AudioLab.WMFStatusEvent mCallBack;
#if !BRIDGE
    public _WMFStatusEvent_(object aOwner) : base(aOwner)
    {
    }
#endif

    public override void Delegate(int P1, Ixvotix.AudioLab.WMFStatus P2)
    {
        Ixvotix.AudioLab.WMFStatusEventArgs a = new Ixvotix.AudioLab.WMFStatusEventArgs(P2);
        mCallBack(mOwner, a);
    }

    public void AddReff(int aHandle, string aEventName, Ixvotix.AudioLab.WMFStatusEvent aDelegate)
    {
        mCallBack = aDelegate;
        AddReffInt(aHandle, aEventName);
    }

    public void RemoveReff(int aHandle, string aEventName, Ixvotix.AudioLab.WMFStatusEvent aDelegate)
    {
        if(aDelegate == null)
        {
            ClearReff(aHandle, aEventName);
        }
        else
        {
            AddReff(aHandle, aEventName, aDelegate);
        }
    }

    public void CheckReff(int aHandle, string aEventName, Ixvotix.AudioLab.WMFStatusEvent aDelegate)
    {
        if(( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ))
        {
            ClearReff(aHandle, aEventName);
            AddReff(aHandle, aEventName, aDelegate);
        }
    }

}

}
