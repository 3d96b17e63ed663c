/*
 * Generic collection of compression items that adds one native query listing the available
 * compressions; each constructor only forwards to the base.
 */
using System.Reflection;
using Vcl.Native;
using Ixvotix.Design.AudioLabBasic;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab
{
	[DefaultMember("Item")]
	public class DSCompressionItems<_TMP_TYPE_> : Vcl.VclCollectionProperty<_TMP_TYPE_>
	{
		/// <summary>
		/// Passes the collection's own handle, the caller's list and AShowAllFilters to the native
		/// call, which fills ADevicesList, and returns its boolean result unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetAvailableCompressions( Strings ADevicesList, [MarshalAs(UnmanagedType.U1)] bool AShowAllFilters)
		{
		return Ixvotix.AudioLab.Native.TDSCompressionItems.GetAvailableCompressions( Get_Own_Handle(), ADevicesList, AShowAllFilters );
		}

		/// <summary>
		/// The collection keeps no temporary storage of its own, so only the base clean-up runs.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		public DSCompressionItems() { }

		public DSCompressionItems( IVclContainer container ) : base( container )
		{
		}

		public DSCompressionItems( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public DSCompressionItems( IVclContainer container, string property_name, DSCompressionItems<_TMP_TYPE_> other ) : base( container, property_name, other )
		{
		}

		public DSCompressionItems( IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public DSCompressionItems( IVclContainer container, int handle, DSCompressionItems<_TMP_TYPE_> other ) : base( container, handle, other )
		{
		}

		public DSCompressionItems( int handle ) : base( handle )
		{
		}

	}

}
