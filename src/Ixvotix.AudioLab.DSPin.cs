/*
 * Wraps a native DirectShow pin as a managed property object. DSFilter's pin accessors create
 * these objects around handles they get from the native side. Each getter passes the handle from
 * Get_Own_Handle to a static TDSPin call and returns its answer directly. Nothing is stored in the
 * object, so values such as IsConnected can change between reads as the native graph changes.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
[ToolboxItem(false)]
[Description("DirectShow filter pin class.")]
public class DSPin : Vcl.VclProperty
{
	[Browsable(false)]
	[Description("Returns the number of media types supported by the pin.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public int TypeCount
	{
		get 
		{ 
			// TypeCount is re-queried on every access, so loops should read it once if the count
			// must stay fixed.
			int result = TDSPin.GetTypeCount( Get_Own_Handle() );
			return result; 
		} 
	} 
			
	[Description("Returns true if the pin is connected.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Browsable(false)]
	public bool IsConnected
	{
		// The getter's bool return is marshalled as a one-byte value, the same U1 form used for
		// the disposing parameter below.
		[return: MarshalAs( UnmanagedType.U1 )]
		get 
		{ 
			bool result = TDSPin.GetIsConnected( Get_Own_Handle() );
			return result; 
		} 

	} 
		
	[Browsable(false)]
	[Description("Returns the ID of the pin.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public string ID
	{
		get 
		{ 
			// ID, Name and PathName are three separate native queries, so reading them together
			// makes three calls.
			string result = TDSPin.GetID( Get_Own_Handle() );
			return result; 
		} 

	} 
		
	[Browsable(false)]
	[Description("Returns the name of the pin.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public string Name
	{
		get 
		{ 
			string result = TDSPin.GetName( Get_Own_Handle() );
			return result; 
		} 

	} 
			
	[Browsable(false)]
	[Description("Returns the path name of the pin.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public string PathName
	{
		get 
		{ 
			string result = TDSPin.GetPathName( Get_Own_Handle() );
			return result; 
		} 

	} 
		
	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}	
	
	/// <summary>
	/// The handle overload attaches the wrapper to an existing native pin, which is how DSFilter
	/// builds every DSPin it returns.
	/// </summary>
	public DSPin( int handle ):		
		base( handle )
	{
	}

	public DSPin( Vcl.IVclContainer container, int handle, DSPin other ):		
		base( container, handle, other )
	{
	}
			
	public DSPin( Vcl.IVclContainer container, int handle ):		
		base( container, handle )
	{
	}
	
	public DSPin( Vcl.IVclContainer container, string property_name, DSPin other ):		
		base( container, property_name, other )
	{
	}
	
	public DSPin( Vcl.IVclContainer container, string property_name ):		
		base( container, property_name )
	{
	}

	public DSPin( Vcl.IVclContainer container ):		
		base( container )
	{
	}

	public DSPin():		
		base()
	{
	}

	#region Disposable Support
	
	void IDispose()
	{
	}
	
	/// <summary>
	/// IDispose runs before base cleanup, and the finally block guarantees base.Dispose(true) even
	/// if IDispose throws. Finalization passes false and skips IDispose.
	/// </summary>
	protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
	{
		if( disposing )
		{
			try
			{
				IDispose();
			}
			finally
			{
				base.Dispose( true );
			}
		}
		else
			base.Dispose( false );
	}
	
	#endregion

	
} // class DSPin

} // namespace Ixvotix.AudioLab
