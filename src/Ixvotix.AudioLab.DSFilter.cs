/*
 * Wraps a native DirectShow filter as a managed property object. Every getter takes the handle
 * from Get_Own_Handle and forwards it to a static TDSFilter call, so nothing is cached and each
 * read reflects the native filter's current state. Pin lookups return the native pin handle
 * wrapped in a new DSPin. There are three views of the pins: a combined Pins indexer and separate
 * input and output getters, each paired with its own count. BaseFilter turns the native interface
 * pointer into a COM wrapper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Ixvotix.AudioLab.Native;
using Ixvotix.DirectShow;

namespace Ixvotix.AudioLab
{
[Description("DirectShow filter class.")]
[ToolboxItem(false)]
public class DSFilter : Vcl.VclProperty
{		
	/// <summary>
	/// Each call builds a fresh DSPin, so two calls with the same Index return distinct wrapper
	/// objects. Index counts among output pins, pairs with OutputPinCount, and is passed to the
	/// native lookup without a check here.
	/// </summary>
	[SpecialName]
	public DSPin get_OutputPins( int Index )
	{
		DSPin result = new DSPin( TDSFilter.GetOutputPin( Get_Own_Handle(), Index ) );
		return result;
	}

	/// <summary>
	/// Works like get_OutputPins but over the input pins, paired with InputPinCount.
	/// </summary>
	[SpecialName]
	public DSPin get_InputPins( int Index )
	{
		DSPin result = new DSPin( TDSFilter.GetInputPin( Get_Own_Handle(), Index ) );
		return result;
	}

	/// <summary>
	/// IndexerName exposes this indexer as Pins to other .NET languages. Index pairs with PinCount
	/// and is passed unchanged to the native lookup. Every read allocates a new DSPin.
	/// </summary>
	[IndexerName( "Pins" )]
	[Browsable(false)]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Description("Allows access to individual pin of the filter.")]
	public DSPin this [ int Index ]
	{
		get 
		{ 
			DSPin result = new DSPin( TDSFilter.GetPin( Get_Own_Handle(), Index ) );
			return result; 
		} 
		
	} 

	[Description("Returns the name of the filter.")]
	[Browsable(false)]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public string Name
	{
		get 
		{ 
			string result = TDSFilter.GetName( Get_Own_Handle() );
			return result; 
		} 

	} 
		
	[Browsable(false)]
	[Description("Returns the number of output pins.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public int OutputPinCount
	{
		get 
		{ 
			int result = TDSFilter.GetOutputPinCount( Get_Own_Handle() );
			return result; 
		} 
	} 
			
	[Browsable(false)]
	[Description("Returns the number of input pins.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public int InputPinCount
	{
		get 
		{ 
			int result = TDSFilter.GetInputPinCount( Get_Own_Handle() );
			return result; 
		} 
	} 
	
	[Browsable(false)]
	[Description("Returns the number of pins.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public int PinCount
	{
		get 
		{ 
			int result = TDSFilter.GetPinCount( Get_Own_Handle() );
			return result; 
		} 
	} 
			
	[Browsable(false)]
	[Description("IBaseFilter interface of the DirectShow filter.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public unsafe Ixvotix.DirectShow.IBaseFilter BaseFilter
	{
		get 
		{ 
			// The native call's result is converted to an IntPtr before being handed to the COM
			// interop layer.
			IntPtr port = new IntPtr( TDSFilter.GetVC_BaseFilter( Get_Own_Handle() ) );
			// GetTypedObjectForIUnknown yields a runtime callable wrapper that holds its own
			// reference to the interface.
			Ixvotix.DirectShow.IBaseFilter result = ( Ixvotix.DirectShow.IBaseFilter )Marshal.GetTypedObjectForIUnknown( port, typeof( Ixvotix.DirectShow.IBaseFilter ) );
			// The Release runs only after the wrapper exists, so the wrapper's reference keeps the
			// returned object usable.
			Marshal.Release( port );
			return result; 
		} 
	} 

	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}	
	
	public DSFilter( int handle ):		
		base( handle )
	{
	}

	public DSFilter( Vcl.IVclContainer container, int handle, DSFilter other ):		
		base( container, handle, other )
	{
	}
			
	public DSFilter( Vcl.IVclContainer container, int handle ):		
		base( container, handle )
	{
	}
	
	public DSFilter( Vcl.IVclContainer container, string property_name, DSFilter other ):		
		base( container, property_name, other )
	{
	}
	
	public DSFilter( Vcl.IVclContainer container, string property_name ):		
		base( container, property_name )
	{
	}

	public DSFilter( Vcl.IVclContainer container ):		
		base( container )
	{
	}

	public DSFilter():		
		base()
	{
	}

	#region Disposable Support
	
	void IDispose()
	{
	}
	
	/// <summary>
	/// When disposing, IDispose runs first. base.Dispose(true) sits in a finally block so base
	/// cleanup still happens if IDispose throws. The finalizer path (disposing false) skips
	/// IDispose and goes straight to the base.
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

	
} // class DSFilter

} // namespace Ixvotix.AudioLab
