/*
 * Exposes ASF attributes as read-only managed objects. A base class supplies the attribute name,
 * and three subclasses add a typed Value: a 64-bit integer, a string or a Boolean. Every getter
 * passes this object's handle from Get_Own_Handle to a matching Native accessor and returns the
 * result without storing it, so each read goes back to native code. Construction and storage
 * teardown are handed unchanged to VclProperty. Each class repeats one Dispose pattern that runs
 * its own cleanup hook and then passes disposal up to its base.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Vcl;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// On top of VclProperty this class adds only the Name getter. ToolboxItem(false) keeps it and
	/// its subclasses out of the designer toolbox.
	/// </summary>
	[Description("Abstract base class for the ASF attributes.")]
	[ToolboxItem( false )]
	public class ASFAttribute : VclProperty {
		/// <summary>
		/// Hidden serialization and Browsable(false) stop the designer from writing or showing the
		/// name. This fits a property that has no setter and is only read from native state.
		/// </summary>
		[Description("Returns the name of the attribute.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public string Name
		{
			get
			{
				// The name is fetched again on every access through this wrapper's own handle and
				// is never cached, so two reads return whatever the native side holds at each
				// moment.
				string m_Value = Native.TMLASFAttribute.GetVC_Name( Get_Own_Handle() );
				return m_Value;
			}
		}
		//===========================================================================
		public override void VCL_DestroyIntStorge()
		{
			// This only forwards to VclProperty, and every subclass overrides it the same way.
			// Storage teardown therefore stays entirely in the base.
			base.VCL_DestroyIntStorge();
		}
		//===========================================================================
		//---------------------------------------------------------------------------
		public ASFAttribute( int handle ) :
			base( handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFAttribute( IVclContainer container, int handle, ASFAttribute other ) :
			base( container, handle, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFAttribute( IVclContainer container, int handle ) :
			base( container, handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFAttribute( IVclContainer container, string property_name, ASFAttribute other ) :
			base( container, property_name, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFAttribute( IVclContainer container, string property_name ) :
			base( container, property_name )
		{
		}
		//---------------------------------------------------------------------------
		public ASFAttribute( IVclContainer container ) :
			base( container )
		{
		}
		//---------------------------------------------------------------------------
		public ASFAttribute() :
			base()
		{
		}
		//---------------------------------------------------------------------------
		void BeforeDestruction()
		{
		}
		//---------------------------------------------------------------------------
		protected override void Dispose([MarshalAs( UnmanagedType.U1 )] bool Disposing )
		{
			// When Disposing is true, the base disposal sits in a finally block, so it still runs
			// if BeforeDestruction throws. The false branch skips the hook and only calls
			// base.Dispose(false).
			if( Disposing )
				try
				{
					// BeforeDestruction is private, so this always calls ASFAttribute's own hook,
					// never a subclass's. A subclass's Dispose runs its own hook first and then
					// reaches this one through base.Dispose(true).
					BeforeDestruction();
				}
				finally
				{
					// This passes true as a literal instead of Disposing, which is the same value
					// inside this branch.
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
	}


	/// <summary>
	/// Adds a 64-bit integer Value read from native code. Name, construction and disposal come from
	/// ASFAttribute.
	/// </summary>
	[Description("64 bit integer ASF attributes.")]
	[ToolboxItem( false )]
    public class ASFInt64Attribute : ASFAttribute
    {
		[Description("Returns the value of the attribute.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public long Value
		{
			get
			{
				// The long result is returned exactly as Native.TMLASFInt64Attribute.GetVC_Value
				// gives it, with no range check or conversion. It uses the same handle that Name
				// reads through.
				long m_Value = Native.TMLASFInt64Attribute.GetVC_Value( Get_Own_Handle() );
				return m_Value;
			}
		}
		//===========================================================================
		public override void VCL_DestroyIntStorge()
		{
			// Forwards through ASFAttribute to VclProperty, a chain of two pass-throughs with no
			// work of its own.
			base.VCL_DestroyIntStorge();
		}
		//===========================================================================
		//---------------------------------------------------------------------------
		public ASFInt64Attribute( int handle ) :
			base( handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFInt64Attribute( IVclContainer container, int handle, ASFInt64Attribute other ) :
			base( container, handle, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFInt64Attribute( IVclContainer container, int handle ) :
			base( container, handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFInt64Attribute( IVclContainer container, string property_name, ASFInt64Attribute other ) :
			base( container, property_name, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFInt64Attribute( IVclContainer container, string property_name ) :
			base( container, property_name )
		{
		}
		//---------------------------------------------------------------------------
		public ASFInt64Attribute( IVclContainer container ) :
			base( container )
		{
		}
		//---------------------------------------------------------------------------
		public ASFInt64Attribute() :
			base()
		{
		}
		//---------------------------------------------------------------------------
		void BeforeDestruction()
		{
		}
		//---------------------------------------------------------------------------
		protected override void Dispose([MarshalAs( UnmanagedType.U1 )] bool Disposing )
		{
			// Disposal runs from the most derived class upward. This class's hook runs first, then
			// ASFAttribute.Dispose(true) runs the base hook, and then VclProperty disposes. Each
			// base call sits in a finally, so it still happens if a hook throws.
			if( Disposing )
				try
				{
					BeforeDestruction();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
    }


	/// <summary>
	/// Adds a string Value read from native code. Its layout matches the Int64 and Boolean variants
	/// apart from the value type.
	/// </summary>
	[Description("String ASF attributes.")]
	[ToolboxItem( false )]
    public class ASFStringAttribute : ASFAttribute
    {
		[Description("Returns the value of the attribute.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public string Value
		{
			get
			{
				// The string is fetched anew on each get, so callers that need a stable value
				// across several uses should keep their own copy.
				string m_Value = Native.TMLASFStringAttribute.GetVC_Value( Get_Own_Handle() );
				return m_Value;
			}
		}
		//===========================================================================
		public override void VCL_DestroyIntStorge()
		{
			// Pass-through to ASFAttribute, kept so that each attribute class has the same set of
			// overrides.
			base.VCL_DestroyIntStorge();
		}
		//===========================================================================
		//---------------------------------------------------------------------------
		public ASFStringAttribute( int handle ) :
			base( handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFStringAttribute( IVclContainer container, int handle, ASFStringAttribute other ) :
			base( container, handle, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFStringAttribute( IVclContainer container, int handle ) :
			base( container, handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFStringAttribute( IVclContainer container, string property_name, ASFStringAttribute other ) :
			base( container, property_name, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFStringAttribute( IVclContainer container, string property_name ) :
			base( container, property_name )
		{
		}
		//---------------------------------------------------------------------------
		public ASFStringAttribute( IVclContainer container ) :
			base( container )
		{
		}
		//---------------------------------------------------------------------------
		public ASFStringAttribute() :
			base()
		{
		}
		//---------------------------------------------------------------------------
		void BeforeDestruction()
		{
		}
		//---------------------------------------------------------------------------
		protected override void Dispose([MarshalAs( UnmanagedType.U1 )] bool Disposing )
		{
			// Same order as the other subclasses: this class's hook runs first, then
			// ASFAttribute's, then VclProperty's. With Disposing false, both hooks are skipped.
			if( Disposing )
				try
				{
					BeforeDestruction();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
    }


	/// <summary>
	/// Adds a Boolean Value read from native code. Its getter carries an extra marshalling
	/// attribute on its return.
	/// </summary>
	[Description("Boolean ASF attributes.")]
	[ToolboxItem( false )]
    public class ASFBooleanAttribute : ASFAttribute
    {
		[Description("Returns the value of the attribute.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool Value
		{
			// MarshalAs U1 marks the returned Boolean as a single byte whenever the getter is
			// marshalled to unmanaged code. This matches the U1 used on every Disposing parameter
			// in these classes.
			[return: MarshalAs( UnmanagedType.U1 )]
			get
			{
				// The Boolean is read fresh on each access with no cached copy, so repeated reads
				// reflect the current native value.
				bool m_Value = Native.TMLASFBooleanAttribute.GetVC_Value( Get_Own_Handle() );
				return m_Value;
			}
		}
		//===========================================================================
		public override void VCL_DestroyIntStorge()
		{
			// Only forwards to the base, like every other attribute class here.
			base.VCL_DestroyIntStorge();
		}
		//===========================================================================
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute( int handle ) :
			base( handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute( IVclContainer container, int handle, ASFBooleanAttribute other ) :
			base( container, handle, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute( IVclContainer container, int handle ) :
			base( container, handle )
		{
		}
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute( IVclContainer container, string property_name, ASFBooleanAttribute other ) :
			base( container, property_name, other )
		{
		}
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute( IVclContainer container, string property_name ) :
			base( container, property_name )
		{
		}
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute( IVclContainer container ) :
			base( container )
		{
		}
		//---------------------------------------------------------------------------
		public ASFBooleanAttribute() :
			base()
		{
		}
		//---------------------------------------------------------------------------
		void BeforeDestruction()
		{
		}
		//---------------------------------------------------------------------------
		protected override void Dispose([MarshalAs( UnmanagedType.U1 )] bool Disposing )
		{
			// Identical to the other Dispose overrides: the hook runs under try, and
			// base.Dispose(true) runs in finally, so the base chain is reached even when
			// BeforeDestruction throws.
			if( Disposing )
				try
				{
					BeforeDestruction();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
    }
}
