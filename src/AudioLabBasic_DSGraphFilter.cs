/*
 * Wraps the properties of one DirectShow filter in the graph: its FilterName, a child collection
 * of alternative filters, and the live IBaseFilter COM interface. FilterName sits in managed
 * temporary storage while no native handle exists and in the native object once one does.
 * VCL_PopulateStorage and VCL_PopulateFromStorage move it between the two places. Every
 * constructor creates the AlternativeFilters collection bound to this object, so storage teardown
 * and disposal can cascade to it.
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
	/// Native imports for the filter properties. DSGraphFilter calls both statics with its own
	/// handle.
	/// </summary>
	public class TDSGraphFilter
	{
		public TDSGraphFilter()
		{
		}

		#region Internal

		[DllImport(VCL.Dll)]
		public static extern bool ShowDialog( int AHandle ) ;

		/// <summary>
		/// Returns the filter's IUnknown pointer as an int; BaseFilter turns it into a managed
		/// interface.
		/// </summary>
		[DllImport(VCL.Dll)]
		public static extern int	GetVC_BaseFilter( int AHandle ) ;

		#endregion //Internal

	} // TDSGraphFilter
} // Native
	/// <summary>Properties for the DirectShow filter.</summary> 
	[System.ComponentModel.Description( "Properties for the DirectShow filter." )] 
	[
	ToolboxItem( false ) ]
	public class DSGraphFilter : Vcl.VclProperty
	{
		/// <summary>
		/// Storage for FilterName only. AlternativeFilters keeps its own state in the child
		/// collection.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> FilterName;
		}
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		/// <summary>
		/// Child collection, created by every constructor and replaced by the AlternativeFilters
		/// setter.
		/// </summary>
		DSFilterItems __m_VCL_AlternativeFilters;

		public override bool Get_Has_Storage()
		{
			bool result = __VCL_TMP_Storage__ != null ;
			return result;
		}

		/// <summary>
		/// On the first switch to storage mode, snapshots the native FilterName if a handle exists.
		/// Existing storage is left as is.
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
			if(( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ ATmpStorage = __VCL_TMP_Storage__;
				// Cleared first so the FilterName setter writes to the native object rather than
				// back into storage.
				__VCL_TMP_Storage__ = null;
				// Unassigned stored values are skipped, leaving the native value unchanged.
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

		/// <summary>Specifies a list of alternative filters.</summary> 
		[System.ComponentModel.Description( "Specifies a list of alternative filters." ), 
		System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content ),
		System.ComponentModel.Browsable( true ) ]
		public DSFilterItems AlternativeFilters
		{
			get
			{
				DSFilterItems _Result = __m_VCL_AlternativeFilters;
				return _Result;
			}
			set
			{
				// Detaches the current collection before replacing it. The new collection is bound
				// to this object under the name AlternativeFilters and receives value as its
				// source, so the caller's instance itself is not stored.
				this.Remove_VCL_Child( __m_VCL_AlternativeFilters );
				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters", value);
			}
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
				// Lookup order is an assigned stored value, then the native property, then "".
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
				// Creates storage on demand when there is no handle. With a handle and no storage,
				// the write goes to the native object.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.FilterName.Set( value );
				else
					Vcl.Native.Access.VCL_SetStringProperty(this.Get_VCL_Handle(), "FilterName", value );
			}
		}

		[ 
		System.ComponentModel.Description( "IBaseFilter interface of the DirectShow filter." ), 
		System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ),
		System.ComponentModel.Browsable( false )]
		public DirectShow.IBaseFilter BaseFilter
		{
			get
			{
				DirectShow.IBaseFilter _Result;
				// The native call returns the pointer as an int, which is converted to IntPtr
				// here.
				System.IntPtr AUnknownHandle = new System.IntPtr( Ixvotix.AudioLab.Native.TDSGraphFilter.GetVC_BaseFilter( Get_Own_Handle()));
				// GetTypedObjectForIUnknown returns a runtime callable wrapper that takes its own
				// COM reference on the pointer. The following Release drops one reference count on
				// the raw pointer, and the wrapper keeps its own.
				Object AObject = System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(AUnknownHandle, typeof(Ixvotix.DirectShow.IBaseFilter));
				System.Runtime.InteropServices.Marshal.Release(AUnknownHandle);
				_Result = ( Ixvotix.DirectShow.IBaseFilter )AObject;
				return _Result;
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
				// Keeps the reference as given and makes this filter its owner; a null value gets
				// no owner call.
				fBinaryData = value;
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}

		public bool ShowDialog()
		{
			// Passes the filter's own handle, which is 0 while it has no handle.
			bool result = Ixvotix.AudioLab.Native.TDSGraphFilter.ShowDialog( this.Get_Own_Handle() );
			return result;
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				System.IDisposable AIDisposable = __VCL_TMP_Storage__ as System.IDisposable;
				if( AIDisposable != null )
					AIDisposable.Dispose();

				__VCL_TMP_Storage__ = null;
			}
			// Cascades storage teardown to the child collection, which every constructor assigns.
			__m_VCL_AlternativeFilters.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Handle-backed: no storage is created, only the child collection.
		/// </summary>
		public DSGraphFilter( int handle ) :
			base( handle )
		{
			// If building the child collection throws, the finally block disposes the base object.
			bool _DestroyHandle = true;
			try
			{
				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters" );
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Copy constructor. Storage follows the container's mode. FilterName is copied from
		/// other's assigned storage value, otherwise read through other's getter. InternalData goes
		/// through the setter so this filter becomes its owner.
		/// </summary>
		public DSGraphFilter(Vcl.IVclContainer container, int handle, DSGraphFilter other) : base( container, handle, other )
		{
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				// Built before the null check so the child collection exists even when other is
				// null. The ?. operator then passes a null source.
				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters", other?.AlternativeFilters );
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
		/// Storage is created only when the container has storage; the child collection is always
		/// created.
		/// </summary>
		public DSGraphFilter(Vcl.IVclContainer container, int handle) : base( container, handle )
		{
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters" );
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same copying rules as the handle-based copy constructor, for a filter bound to a named
		/// property of the container.
		/// </summary>
		public DSGraphFilter(Vcl.IVclContainer container, string property_name, DSGraphFilter other) : base( container, property_name, other )
		{
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters", other?.AlternativeFilters );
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

		public DSGraphFilter(Vcl.IVclContainer container, string property_name) : base( container, property_name )
		{
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters" );
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		public DSGraphFilter(Vcl.IVclContainer container) : base( container )
		{
			bool _DestroyHandle = true;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters" );
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// With no container and no handle, the filter always starts in storage mode.
		/// </summary>
		public DSGraphFilter()
		{
			bool _DestroyHandle = true;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_AlternativeFilters = new DSFilterItems( this, "AlternativeFilters" );
				 _DestroyHandle = false;
			}
			finally
			{
				if( _DestroyHandle )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Releases the storage object when it is disposable, then disposes the child collection.
		/// Once m_IsDisposed is set, the method returns at once.
		/// </summary>
		void y()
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
			System.IDisposable __VCL_Temp_AlternativeFilters = __m_VCL_AlternativeFilters as System.IDisposable;
			if( __VCL_Temp_AlternativeFilters != null )
				__VCL_Temp_AlternativeFilters.Dispose();
		}

		/// <summary>
		/// When disposing is true, local cleanup runs and the base is still disposed in finally if
		/// it throws. When false, only the base is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			try {
				y();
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
