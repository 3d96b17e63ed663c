/*
 * Defines a collection item that names an optional DirectShow filter, and the typed collection
 * that holds these items. Each item keeps FilterName in one of two places: a managed temporary
 * storage object while it has no native handle, or the native object reached through its handle.
 * VCL_PopulateStorage copies the native value out into storage. VCL_PopulateFromStorage pushes
 * stored values back once a handle exists. The collection's CreateInstance overrides give the base
 * collection new DSFilterItem objects, and the constructor used decides whether an item starts in
 * storage mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Vcl;
using Ixvotix.DirectShow;
namespace Ixvotix.AudioLab
{
namespace Native
{
	/// <summary>
	/// Holds the native import for the item dialog. DSFilterItem.ShowDialog calls the static
	/// ShowDialog import with the item's own handle.
	/// </summary>
	public class TDSFilterItem
	{
		public TDSFilterItem()
		{
		}

		#region Internal

		/// <summary>
		/// Imported from the library named by VCL.Dll. It takes the item's native handle as an int
		/// and returns a bool.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern bool ShowDialog( int AHandle ) ;

		#endregion //Internal

	} // TDSFilterItem
} // Native
	/// <summary>Optional filter to be added to the DirectShow graph.</summary> 
	[System.ComponentModel.Description( "Optional filter to be added to the DirectShow graph." )] 
	[
	ToolboxItem( false ) ]
	public class DSFilterItem : Vcl.VclCollectionItem
	{
		public override void VCLUpdate()
		{
			base.VCLUpdate();
		}

		/// <summary>
		/// Holds FilterName while values are not kept natively. VclTmpStorage records whether a
		/// value was assigned, so an unset value is distinct from an empty string.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> FilterName;
		}
		/// <summary>
		/// Null means values live in the native object, and non-null means they are held here.
		/// Get_Has_Storage reports exactly this.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			bool result = __VCL_TMP_Storage__ != null ;
			return result;
		}

		/// <summary>
		/// Switches to storage mode. On the first call it creates the storage and, if a handle
		/// exists, snapshots the native FilterName into it. Later calls leave the existing storage
		/// untouched before delegating to the base.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					__VCL_TMP_Storage__.FilterName.Set( FilterName );
				}
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			// Runs only when there is a handle to write to and storage to read from; otherwise
			// nothing moves.
			if(( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ ATmpStorage = __VCL_TMP_Storage__;
				// Storage is cleared before FilterName is assigned. The setter then sees a handle
				// and no storage, so it writes to the native object instead of back into storage.
				__VCL_TMP_Storage__ = null;
				// Unassigned stored values are skipped, which leaves the native value as it was.
				if( ATmpStorage.FilterName.IsAssigned() )
				{
					FilterName = ATmpStorage.FilterName.Get();
				}
				System.IDisposable AIDisposable = ATmpStorage as System.IDisposable;
				if( AIDisposable != null )
					AIDisposable.Dispose();

			}

			base.VCL_PopulateFromStorage();
		}

		/// <summary>Specifies the name of the DirectShow filter to be added to the graph.</summary> 
		[System.ComponentModel.Editor( typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]
		[System.ComponentModel.Description( "Specifies the name of the DirectShow filter to be added to the graph." ), 
		System.ComponentModel.DefaultValue( "" ), 
		System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
		System.ComponentModel.Browsable( true ) ]
		public string FilterName
		{
			get
			{
				// Lookup order is an assigned stored value, then the native property, then an
				// empty string. Example: storage present but unassigned and handle 0 gives "".
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.FilterName.IsAssigned() )
					return __VCL_TMP_Storage__.FilterName.Get();

				if( Get_Own_Handle() != 0 )
				{
					string _result = Vcl.Native.Access.VCL_GetStringProperty(this.Get_VCL_Handle(), "FilterName" );
					return _result;
				}

				return "";
			}
			set
			{
				// With no handle and no storage the value would have nowhere to go, so storage is
				// created on demand. With a handle and no storage, the value goes straight to the
				// native object.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.FilterName.Set( value );
				else
					Vcl.Native.Access.VCL_SetStringProperty(this.Get_VCL_Handle(), "FilterName", value );
			}
		}

		[ 
		System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
		System.ComponentModel.Browsable( false )]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				Vcl.VclBinaryData _Result = fBinaryData;
				return _Result;
			}
			set
			{
				// Keeps the reference as given and makes this item its owner. A null value is
				// stored without any owner call.
				fBinaryData = value;
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}

		public bool ShowDialog()
		{
			// Passes the item's own handle, which is 0 while the item has no handle.
			bool result = Ixvotix.AudioLab.Native.TDSFilterItem.ShowDialog( this.Get_Own_Handle() );
			return result;
		}

		public override void VCL_DestroyIntStorge()
		{
			// Drops stored values without copying them to the native side, then lets the base
			// release its own storage.
			if( __VCL_TMP_Storage__ != null )
			{
				System.IDisposable AIDisposable = __VCL_TMP_Storage__ as System.IDisposable;
				if( AIDisposable != null )
					AIDisposable.Dispose();

				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}

		public DSFilterItem( int handle ) :
			base( handle )
		{
		}

		/// <summary>
		/// Copy constructor. Storage is created only when the container has storage, so the copy
		/// follows its parent's mode. FilterName is copied from other's storage when assigned
		/// there, otherwise read through other's getter. InternalData then goes through the setter,
		/// which makes this item its owner.
		/// </summary>
		public DSFilterItem(Vcl.IVclContainer container, int handle, DSFilterItem other) : base( container, handle, other )
		{
			// Stays true until the body completes. If an exception escapes, the finally block
			// disposes the base object.
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				// A null source is allowed and leaves a fresh item with no copied values.
				if( other == null )
				{
					_DestroyHandle = false;
					return;
				}
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.FilterName.IsAssigned() )
					{
						FilterName = other.__VCL_TMP_Storage__.FilterName.Get();
					}
				}
				else if(( other.Get_Has_Storage() ) || ( other.Get_Own_Handle() != 0 ))
				{
					FilterName = other.FilterName;
				}
				InternalData = other.InternalData;
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Follows the container's mode: storage is created only when the container has storage.
		/// </summary>
		public DSFilterItem(Vcl.IVclContainer container, int handle) : base( container, handle )
		{
			bool _DestroyHandle = true;
			try
			{
				if( !(container.Get_Has_Storage()) )
				{
					 _DestroyHandle = false;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same copying rules as the handle-based copy constructor, for an item bound to a named
		/// property of the container.
		/// </summary>
		public DSFilterItem(Vcl.IVclContainer container, string property_name, DSFilterItem other) : base( container, property_name, other )
		{
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					_DestroyHandle = false;
					return;
				}
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.FilterName.IsAssigned() )
					{
						FilterName = other.__VCL_TMP_Storage__.FilterName.Get();
					}
				}
				else if(( other.Get_Has_Storage() ) || ( other.Get_Own_Handle() != 0 ))
				{
					FilterName = other.FilterName;
				}
				InternalData = other.InternalData;
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Storage is created only when the container has storage; otherwise values go through the
		/// handle.
		/// </summary>
		public DSFilterItem(Vcl.IVclContainer container, string property_name) : base( container, property_name )
		{
			bool _DestroyHandle = true;
			try
			{
				if( !(container.Get_Has_Storage()) )
				{
					 _DestroyHandle = false;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		public DSFilterItem(Vcl.IVclContainer container) : base( container )
		{
			bool _DestroyHandle = true;
			try
			{
				if( !(container.Get_Has_Storage()) )
				{
					 _DestroyHandle = false;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// With no container and no handle, values can only be held in storage, so storage is
		/// always created.
		/// </summary>
		public DSFilterItem()
		{
			bool _DestroyHandle = true;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Releases the storage object when it is disposable. Once m_IsDisposed is set, a call
		/// returns at once and does nothing.
		/// </summary>
		void x()
		{
			if( m_IsDisposed )
				return;

			if( __VCL_TMP_Storage__ != null )
			{
				System.IDisposable A;
				A = __VCL_TMP_Storage__ as System.IDisposable;
				if( A != null )
					A.Dispose();

			}
		}

		/// <summary>
		/// When disposing is true, local cleanup runs first and the base is still disposed in
		/// finally if it throws. When false, only the base is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			try {
				x();
			}
			finally
			{
				base.Dispose( true );
			}
			else
				base.Dispose( false );
		}
	}

}

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Collection Type
	/// </summary>
	[System.ComponentModel.Editor( typeof(DSFilterItemsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]
	public class DSFilterItems : Vcl.VclCollectionProperty<DSFilterItem>
	{
		/// <summary>
		/// Factory the base collection calls to build an item bound to a named property, optionally
		/// copied from other.
		/// </summary>
		protected override Ixvotix.AudioLab.DSFilterItem CreateInstance(Vcl.IVclContainer container, string property_name, DSFilterItem other )
		{
			DSFilterItem _Current = new Ixvotix.AudioLab.DSFilterItem( container, property_name, other );
			return _Current;
		}

		/// <summary>
		/// Wraps an existing native item handle. No storage is created, so the item reads and
		/// writes through that handle.
		/// </summary>
		protected override DSFilterItem CreateInstance( int CollectionItem )
		{
			return  new DSFilterItem( CollectionItem );
		}

		protected override DSFilterItem CreateInstance()
		{
			// Builds a detached item, which starts in storage mode.
			return new DSFilterItem();
		}

		/// <summary>
		/// Hides the base indexer so callers get DSFilterItem without casting.
		/// </summary>
		public new DSFilterItem this[int index]
		{
			get
			{
				DSFilterItem _Result = base.GetItem( index );
				return _Result;
			}
			set
			{
				base.SetItem( index, value );
			}
		}

		internal new DSFilterItem IntAdd()
		{
			DSFilterItem _Result;
			// The cast throws InvalidCastException if the base returns an object that is not a
			// DSFilterItem.
			_Result = ( DSFilterItem )base.IntAdd();
			return _Result;
		}

		new public void Insert(int index, DSFilterItem value)
		{
			base.Insert( index, value );
		}

		public void Add( DSFilterItem value )
		{
			base.Add( value );
		}

		new public DSFilterItem Add()
		{
			DSFilterItem _Result;
			_Result = ( DSFilterItem )base.Add();
			return _Result;
		}

		public override void Add( int count )
		{
			base.Add( count );
		}

		public void AddRange( DSFilterItem[] value )
		{
			base.AddRange( value );
		}

		public void Remove(int index)
		{
			base.Remove( index );
		}

		public void Remove(DSFilterItem value)
		{
			base.Remove( value );
		}

		public int IndexOf(DSFilterItem value)
		{
			int _Result = base.List.IndexOf( value );
			return _Result;
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		public DSFilterItems( int handle) :
			base( handle)
		{
		}

		public DSFilterItems(Vcl.IVclContainer container, int handle, DSFilterItems other) : base( container, handle, other )
		{
		}

		public DSFilterItems(Vcl.IVclContainer container, int handle) : base( container, handle )
		{
		}

		public DSFilterItems(Vcl.IVclContainer container, string property_name, DSFilterItems other) : base( container, property_name, other )
		{
		}

		public DSFilterItems(Vcl.IVclContainer container, string property_name) : base( container, property_name )
		{
		}

		public DSFilterItems(Vcl.IVclContainer container) : base( container )
		{
		}

		public DSFilterItems()
		{
		}
	}

}
