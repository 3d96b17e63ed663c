using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Common part of the event dispatchers. AddReffInt hands the native object of the handle a
	/// callback for the event name and keeps it alive until ClearReff; with handle 0 nothing is
	/// registered, and the owner's CheckReff registers it once the handle exists.
	/// </summary>
	public abstract class _EventBase_
	{
		static Dictionary<string, System.Delegate> sRegistered = new Dictionary<string, System.Delegate>();
		protected object mOwner;

		protected _EventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		/// <summary>
		/// The callback that the native side calls, bound to this dispatcher's Delegate.
		/// </summary>
		protected abstract System.Delegate GetCallBack();

		protected void AddReffInt( int aHandle, string aEventName )
		{
			if( aHandle == 0 )
				return;
			System.Delegate CallBack = GetCallBack();
			lock( sRegistered )
				sRegistered[ aHandle + aEventName ] = CallBack;
			SetEventHandler( aHandle, aEventName, Marshal.GetFunctionPointerForDelegate( CallBack ) );
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			if( aHandle == 0 )
				return;
			ClearEventHandler( aHandle, aEventName );
			lock( sRegistered )
				sRegistered.Remove( aHandle + aEventName );
		}

		[DllImport(VCL.Dll, EntryPoint = "VCL_SetEventHandler")]
		static extern void SetEventHandler( int AHandle, string AEventName, IntPtr ACallBack ) ;

		[DllImport(VCL.Dll, EntryPoint = "VCL_ClearEventHandler")]
		static extern void ClearEventHandler( int AHandle, string AEventName ) ;
	}

	public abstract class _ErrorEventBase_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( int P1, string P2, int P3, ref bool P4 );

		protected _ErrorEventBase_( object aOwner ) : base( aOwner ){}
		public abstract void Delegate( int P1, string P2, int P3, ref bool P4 );
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }
	}

	public abstract class _WarningEventBase_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( int P1, string P2, int P3 );

		protected _WarningEventBase_( object aOwner ) : base( aOwner ){}
		public abstract void Delegate( int P1, string P2, int P3 );
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }
	}

	public abstract class _EventHandlerBase_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( int P1 );

		protected _EventHandlerBase_( object aOwner ) : base( aOwner ){}
		public abstract void Delegate( int P1 );
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }
	}

	public abstract class _WMFStatusEventBase_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( int P1, Ixvotix.AudioLab.WMFStatus P2 );

		protected _WMFStatusEventBase_( object aOwner ) : base( aOwner ){}
		public abstract void Delegate( int P1, Ixvotix.AudioLab.WMFStatus P2 );
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }
	}

	public abstract class _ASFProfileLoadEventBase_ : _EventBase_
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void _CallBack_( ref int P1, ref bool P2 );

		protected _ASFProfileLoadEventBase_( object aOwner ) : base( aOwner ){}
		public abstract void Delegate( ref int P1, ref bool P2 );
		protected override System.Delegate GetCallBack() { return new _CallBack_( Delegate ); }
	}
}
