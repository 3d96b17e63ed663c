/*
 * Typed collection of publishing point items over the generic VclCollectionProperty base. It
 * forwards indexing, adding, inserting and removing to the base and supplies three CreateInstance
 * overrides. Each override maps to the matching ASFPublishingPoint constructor, so items made by
 * property name, by handle or from nothing follow that class's storage and copy rules.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Web.UI;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Design;
using Vcl;
using Vcl.Native;
using Ixvotix.AudioLab.Native;
using Ixvotix.Design.AudioLabBasic;

namespace Ixvotix.AudioLab
{
[Editor(typeof(ASFPublishingPointsCollectionEditor), typeof(UITypeEditor))]
public class ASFPublishingPoints : VclCollectionProperty<ASFPublishingPoint>
{
	/// <summary>
	/// Builds an item bound by property name that copies settings from other when other is
	/// non-null.
	/// </summary>
	protected override ASFPublishingPoint CreateInstance( IVclContainer container, string property_name, ASFPublishingPoint other ) { ASFPublishingPoint local__gen_ret; local__gen_ret = new ASFPublishingPoint( container, property_name, other ); return local__gen_ret; }

	/// <summary>
	/// Wraps an existing native item handle, so the new item starts without temporary storage and
	/// its setters write through the handle.
	/// </summary>
	protected override ASFPublishingPoint CreateInstance( int CollectionItem ) { ASFPublishingPoint local__gen_ret; local__gen_ret = new ASFPublishingPoint( CollectionItem ); return local__gen_ret; }

	/// <summary>
	/// The parameterless item always starts with temporary storage and keeps settings locally until
	/// populated.
	/// </summary>
	protected override ASFPublishingPoint CreateInstance() { ASFPublishingPoint local__gen_ret; local__gen_ret = new ASFPublishingPoint(); return local__gen_ret; }

	/// <summary>
	/// Typed indexer over the base GetItem and SetItem.
	/// </summary>
	public ASFPublishingPoint this[int index] { get { ASFPublishingPoint local__gen_ret; local__gen_ret = GetItem( index ); return local__gen_ret; } set { SetItem( index, value ); } }

	/// <summary>
	/// Internal counterpart of Add() that returns the new item from the base IntAdd.
	/// </summary>
	internal ASFPublishingPoint IntAdd() { ASFPublishingPoint local__gen_ret; local__gen_ret = base.IntAdd(); return local__gen_ret; }

	public void Insert( int index, ASFPublishingPoint value )
	{
		base.Insert( index, value );
	}

	public void Add( ASFPublishingPoint value )
	{
		base.Add( value );
	}

	public ASFPublishingPoint Add() { ASFPublishingPoint local__gen_ret; local__gen_ret = base.Add(); return local__gen_ret; }

	public override void Add( int count )
	{
		base.Add( count );
	}

	public void AddRange( ASFPublishingPoint[] value )
	{
		base.AddRange( value );
	}

	public void Remove( int index )
	{
		base.Remove( index );
	}

	public void Remove( ASFPublishingPoint value )
	{
		base.Remove( value );
	}

	/// <summary>
	/// Searches the base List directly rather than going through a base IndexOf method.
	/// </summary>
	public int IndexOf( ASFPublishingPoint value ) { int local__gen_ret; local__gen_ret = base.List.IndexOf( value ); return local__gen_ret; }

	/// <summary>
	/// Adds no state of its own; item storage is handled by each ASFPublishingPoint's own override.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}

	public ASFPublishingPoints( int handle ) : base( handle )
	{
	}

	public ASFPublishingPoints( IVclContainer container, int handle, ASFPublishingPoints other ) : base( container, handle, other )
	{
	}

	public ASFPublishingPoints( IVclContainer container, int handle ) : base( container, handle )
	{
	}

	public ASFPublishingPoints( IVclContainer container, string property_name, ASFPublishingPoints other ) : base( container, property_name, other )
	{
	}

	public ASFPublishingPoints( IVclContainer container, string property_name ) : base( container, property_name )
	{
	}

	public ASFPublishingPoints( IVclContainer container ) : base( container )
	{
	}

	public ASFPublishingPoints()
	{
	}
}
}
