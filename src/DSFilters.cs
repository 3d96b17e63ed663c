/*
 * Exposes a read-only, indexed view of the filters in a native DirectShow graph object, identified
 * by the handle this property wrapper owns. Both the indexer and Count forward to static native
 * calls on every access, so nothing is cached and each result reflects the graph at the moment of
 * the call.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using System.Xml.XPath;

using System.Runtime.InteropServices;

using Ixvotix.AudioLab.Native;

using Vcl;

namespace Ixvotix.AudioLab
{
	[System.ComponentModel.ToolboxItem(false)]

	[System.ComponentModel.Description("List of filters in the DirectShow graph.")]

	public class DSFilters : VclProperty
	{

		[System.Runtime.CompilerServices.IndexerName("Filter")]

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]

		[System.ComponentModel.Description("Allows access to individual filter from the graph.")]

		[System.ComponentModel.Browsable(false)]

		public DSFilter this[uint Index]
		{
			get {
				// Each read wraps the native filter reference in a new DSFilter, so two reads of
				// the same index give distinct wrapper objects.
				var Result = new DSFilter( TDSFilters.GetFilter( Get_Own_Handle(), Index ));
				return Result;
			}
		}

		[System.ComponentModel.Description("Returns the number of filters in the graph.")]

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]

		[System.ComponentModel.Browsable(false)]

		public uint Count
		{
			get {
				// Not cached: every read of Count calls into the native side again.
				uint Result = TDSFilters.GetCount( Get_Own_Handle() );
				return Result;
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		public DSFilters( int handle ) : base( handle ) {}
		public DSFilters( IVclContainer container, int handle, DSFilters other ) : base( container, handle, other ) {}
		public DSFilters( IVclContainer container, int handle ) : base( container, handle ) {}
		public DSFilters( IVclContainer container, string property_name, DSFilters other ) : base( container, property_name, other ) {}
		public DSFilters( IVclContainer container, string property_name ) : base( container, property_name ) {}
		public DSFilters( IVclContainer container ) : base( container ) {}
		public DSFilters() {}
		#region Dispose
		
		void _DestroyEvents()
		{
		}
		
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if( disposing )
			{
				try
				{
					_DestroyEvents();
				}
				finally
				{
					// Placed in finally so the base wrapper is still disposed if tearing down
					// events throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		#endregion
	}
}
