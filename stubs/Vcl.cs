// Stand-in for the Vcl wrapper runtime (Vcl.dll) that the components derive from: written for this
// project from the calls in src/, not the vendor's code. It joins managed wrappers to native objects of
// the native stand-in (stubs/native): components open their native class now or later, sub-objects and
// collections wrap named native sub-objects and items, and stored values are replayed once a native
// object exists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Vcl
{
    /// <summary>An object that owns sub-objects, pins and collections.</summary>
    public interface IVclContainer
    {
        bool Get_Has_Storage();
    }

    /// <summary>One buffered property value: unassigned until Set.</summary>
    public struct VclTmpStorage<T>
    {
        T mValue;
        bool mAssigned;

        public void Set(T value)
        {
            mValue = value;
            mAssigned = true;
        }

        public T Get()
        {
            return mValue;
        }

        public bool IsAssigned()
        {
            return mAssigned;
        }
    }

    /// <summary>Binary data streamed by the designer for a component.</summary>
    public class VclBinaryData
    {
        IVclContainer mOwner;

        public void SetOwner(IVclContainer owner)
        {
            mOwner = owner;
        }
    }

    /// <summary>A list of strings filled by the native side.</summary>
    public class Strings : List<string>
    {
    }

    public class VCLCopmonentConverter : ExpandableObjectConverter
    {
    }

    public class VCLCustomCollectionEditor<TCollection, TItem> : System.ComponentModel.Design.CollectionEditor
    {
        public VCLCustomCollectionEditor(Type type) : base(type)
        {
        }
    }

    /// <summary>
    /// The link between a wrapper and its native object: the handle, the container and the name of
    /// the native sub-object, and the children to bind when the handle appears.
    /// </summary>
    internal class VclNode
    {
        public readonly object Owner;
        public IVclContainer Container;
        public string PropertyName;
        public int Handle;
        public bool IsItem;
        public readonly List<VclNode> Children = new List<VclNode>();

        public VclNode(object owner)
        {
            Owner = owner;
        }

        public static VclNode Of(object container)
        {
            if (container is VclComponent)
                return ((VclComponent)container).mNode;
            if (container is VclPersistent)
                return ((VclPersistent)container).mNode;
            return null;
        }

        public void Attach(IVclContainer container, string propertyName, int handle)
        {
            Container = container;
            PropertyName = propertyName;
            Handle = handle;
            VclNode parent = Of(container);
            if (parent == null)
                return;
            parent.Children.Add(this);
            if (Handle == 0 && propertyName != null && parent.Handle != 0)
                Handle = Native.Core.VCL_GetSubObject(parent.Handle, propertyName);
        }

        /// <summary>Gives each child without a handle its native sub-object or item.</summary>
        public void BindChildren()
        {
            foreach (VclNode child in Children.ToArray())
            {
                if (child.Handle == 0 && Handle != 0)
                {
                    if (child.IsItem)
                        child.Handle = Native.Core.VCL_CollectionInsert(Handle, -1);
                    else if (child.PropertyName != null)
                        child.Handle = Native.Core.VCL_GetSubObject(Handle, child.PropertyName);
                }
                child.BindChildren();
            }
        }

        public bool HasStorage()
        {
            IVclContainer container = Owner as IVclContainer;
            if (container != null && container.Get_Has_Storage())
                return true;
            foreach (VclNode child in Children)
                if (child.HasStorage())
                    return true;
            return false;
        }

        public void PopulateChildren()
        {
            foreach (VclNode child in Children.ToArray())
                ((IVclObject)child.Owner).VCL_PopulateFromStorage();
        }

        public void PopulateChildStorage(bool InvalidateHandle)
        {
            foreach (VclNode child in Children.ToArray())
                ((IVclObject)child.Owner).VCL_PopulateStorage(InvalidateHandle);
            if (InvalidateHandle)
                Handle = 0;
        }

        public void RegisterChildPins()
        {
            foreach (VclNode child in Children.ToArray())
                ((IVclObject)child.Owner)._VCL_RegisterPins();
        }

        public void Remove(object child)
        {
            VclNode node = Of(child);
            if (node != null)
                Children.Remove(node);
        }
    }

    /// <summary>The storage walk that the runtime runs on every wrapper.</summary>
    internal interface IVclObject
    {
        void VCL_PopulateStorage(bool InvalidateHandle);
        void VCL_PopulateFromStorage();
        void _VCL_RegisterPins();
    }

    /// <summary>
    /// Base of the components. The native object of the class given to OpenVcl is made at once, or
    /// when the component is made live (MakeVCLInstance, EndInit) if OpenVcl was asked to wait.
    /// </summary>
    public class VclComponent : Component, IVclContainer, IVclObject, ISupportInitialize
    {
        internal readonly VclNode mNode;
        string mClassName;
        bool mDeferred;
        protected int m_InUpdate;
        protected bool m_FromDesignMode;
        protected bool m_IsDisposed;
        protected VclBinaryData fBinaryData;

        public VclComponent(IComponent root, bool FormInitSection, bool Reserved) : this(100)
        {
        }

        public VclComponent(bool FormInitSection) : this(100)
        {
        }

        public VclComponent(IContainer container) : this(100)
        {
            if (container != null)
                container.Add(this);
        }

        public VclComponent(IComponent root) : this(100)
        {
        }

        public VclComponent(int Reserved)
        {
            mNode = new VclNode(this);
        }

        public int Get_Own_Handle()
        {
            return mNode.Handle;
        }

        public int Get_VCL_Handle()
        {
            return mNode.Handle;
        }

        public virtual bool Get_Has_Storage()
        {
            return false;
        }

        public virtual VclBinaryData InternalData
        {
            get { return fBinaryData; }
            set { fBinaryData = value; }
        }

        /// <summary>
        /// Makes the native object of the class now, or remembers the class until the component is
        /// made live. Children made meanwhile get their sub-objects, and what was stored is applied.
        /// </summary>
        protected void OpenVcl(string ClassName, bool FormInitSection, bool Now)
        {
            mClassName = ClassName;
            if (mNode.Handle != 0)
                return;
            if (!Now)
            {
                mDeferred = true;
                return;
            }
            mNode.Handle = Native.Core.VCL_CreateObject(ClassName);
            mNode.BindChildren();
            if (mDeferred || mNode.HasStorage())
                VCL_PopulateFromStorage();
            mDeferred = false;
            _VCL_RegisterPins();
        }

        protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
        {
        }

        /// <summary>Makes the native object of the class that OpenVcl remembered.</summary>
        public virtual void MakeVCLInstance(bool FromAddRange)
        {
            if (m_InUpdate == 0 && mClassName != null)
                OpenVcl(mClassName, false, true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            MakeVCLInstance(false);
        }

        public void Remove_VCL_Child(object child)
        {
            mNode.Remove(child);
        }

        public virtual void VCL_PopulateStorage(bool InvalidateHandle)
        {
            int handle = mNode.Handle;
            mNode.PopulateChildStorage(InvalidateHandle);
            if (InvalidateHandle && handle != 0)
            {
                Native.Core.VCL_DestroyObject(handle);
                mDeferred = true;
            }
        }

        public virtual void VCL_PopulateFromStorage()
        {
            mNode.PopulateChildren();
        }

        public virtual void VCL_DestroyIntStorge()
        {
        }

        public virtual void _VCL_RegisterPins()
        {
            mNode.RegisterChildPins();
        }

        public virtual void _VCL_UnRegisterPins()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                if (mNode.Handle != 0)
                    Native.Core.VCL_DestroyObject(mNode.Handle);
                mNode.Handle = 0;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Base of sub-objects, collections and collection items.</summary>
    public class VclPersistent : IVclContainer, IVclObject, IDisposable
    {
        internal readonly VclNode mNode;
        protected bool m_IsDisposed;
        protected VclBinaryData fBinaryData;

        public VclPersistent(int handle)
        {
            mNode = new VclNode(this);
            mNode.Handle = handle;
        }

        public VclPersistent(IVclContainer container, int handle, object other) : this(container, handle)
        {
        }

        public VclPersistent(IVclContainer container, int handle) : this(0)
        {
            mNode.Attach(container, null, handle);
        }

        public VclPersistent(IVclContainer container, string property_name, object other) : this(container, property_name)
        {
        }

        public VclPersistent(IVclContainer container, string property_name) : this(0)
        {
            mNode.Attach(container, property_name, 0);
        }

        public VclPersistent(IVclContainer container) : this(0)
        {
            mNode.Attach(container, null, 0);
        }

        public VclPersistent() : this(0)
        {
        }

        public int Get_Own_Handle()
        {
            return mNode.Handle;
        }

        public int Get_VCL_Handle()
        {
            return mNode.Handle;
        }

        public virtual bool Get_Has_Storage()
        {
            return false;
        }

        public virtual VclBinaryData InternalData
        {
            get { return fBinaryData; }
            set { fBinaryData = value; }
        }

        public void Remove_VCL_Child(object child)
        {
            mNode.Remove(child);
        }

        public virtual void VCL_PopulateStorage(bool InvalidateHandle)
        {
            mNode.PopulateChildStorage(InvalidateHandle);
        }

        public virtual void VCL_PopulateFromStorage()
        {
            mNode.PopulateChildren();
        }

        public virtual void VCL_DestroyIntStorge()
        {
        }

        public virtual void _VCL_RegisterPins()
        {
            mNode.RegisterChildPins();
        }

        public virtual void _VCL_UnRegisterPins()
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            m_IsDisposed = true;
        }
    }

    /// <summary>A settings object that wraps the container's native sub-object of its name.</summary>
    public class VclProperty : VclPersistent
    {
        public VclProperty(int handle) : base(handle) { }
        public VclProperty(IVclContainer container, int handle, VclProperty other) : base(container, handle, other) { }
        public VclProperty(IVclContainer container, int handle) : base(container, handle) { }
        public VclProperty(IVclContainer container, string property_name, VclProperty other) : base(container, property_name, other) { }
        public VclProperty(IVclContainer container, string property_name) : base(container, property_name) { }
        public VclProperty(IVclContainer container) : base(container) { }
        public VclProperty() : base() { }
    }

    /// <summary>An item of a VclCollectionProperty; the collection gives it its native item.</summary>
    public class VclCollectionItem : VclPersistent
    {
        public VclCollectionItem(int handle) : base(handle) { }
        public VclCollectionItem(IVclContainer container, int handle, VclCollectionItem other) : base(container, handle, other) { }
        public VclCollectionItem(IVclContainer container, int handle) : base(container, handle) { }
        public VclCollectionItem(IVclContainer container, string property_name, VclCollectionItem other) : base(container, property_name, other) { }
        public VclCollectionItem(IVclContainer container, string property_name) : base(container, property_name) { }
        public VclCollectionItem(IVclContainer container) : base(container) { }
        public VclCollectionItem() : base() { }

        public virtual void VCLUpdate()
        {
        }
    }

    /// <summary>
    /// A collection of items kept in order on the managed side and, once it has a handle, as the
    /// items of its native object.
    /// </summary>
    public class VclCollectionProperty<T> : VclPersistent
    {
        readonly List<T> mItems = new List<T>();

        public VclCollectionProperty(int handle) : base(handle) { Wrap(); }
        public VclCollectionProperty(IVclContainer container, int handle, VclCollectionProperty<T> other) : base(container, handle) { CopyFrom(other); }
        public VclCollectionProperty(IVclContainer container, int handle) : base(container, handle) { Wrap(); }
        public VclCollectionProperty(IVclContainer container, string property_name, VclCollectionProperty<T> other) : base(container, property_name) { CopyFrom(other); }
        public VclCollectionProperty(IVclContainer container, string property_name) : base(container, property_name) { Wrap(); }
        public VclCollectionProperty(IVclContainer container) : base(container) { Wrap(); }
        public VclCollectionProperty() : base() { }

        /// <summary>Wraps the items that the native collection already holds.</summary>
        void Wrap()
        {
            for (int i = 0; i < Native.Core.VCL_CollectionCount(mNode.Handle); i++)
                Adopt(CreateInstance(Native.Core.VCL_CollectionItem(mNode.Handle, i)), mItems.Count);
        }

        /// <summary>Replaces the native items with copies of other's items.</summary>
        void CopyFrom(VclCollectionProperty<T> other)
        {
            while (Native.Core.VCL_CollectionCount(mNode.Handle) > 0)
                Native.Core.VCL_CollectionDelete(mNode.Handle, 0);
            if (other == null)
                return;
            foreach (T item in other.mItems)
                Insert(mItems.Count, CreateInstance(this, null, item));
        }

        void Adopt(T item, int index)
        {
            VclNode node = VclNode.Of(item);
            VclNode.Of(node.Container)?.Children.Remove(node);
            node.Container = this;
            node.IsItem = true;
            mItems.Insert(index, item);
            mNode.Children.Add(node);
        }

        protected virtual T CreateInstance(IVclContainer container, string property_name, T other) { return default(T); }
        protected virtual T CreateInstance(int CollectionItem) { return default(T); }
        protected virtual T CreateInstance() { return default(T); }

        protected IList List
        {
            get { return mItems; }
        }

        public T GetItem(int index)
        {
            return mItems[index];
        }

        public void SetItem(int index, T value)
        {
            Remove(index);
            Insert(index, value);
        }

        /// <summary>Puts the item at index; with a handle it gets a native item there and its stored values.</summary>
        public void Insert(int index, T value)
        {
            Adopt(value, index);
            VclNode node = VclNode.Of(value);
            if (mNode.Handle == 0)
                return;
            node.Handle = Native.Core.VCL_CollectionInsert(mNode.Handle, index);
            node.BindChildren();
            ((VclPersistent)(object)value).VCL_PopulateFromStorage();
        }

        protected T IntAdd()
        {
            T item = mNode.Handle != 0 ? CreateInstance(Native.Core.VCL_CollectionInsert(mNode.Handle, -1)) : CreateInstance();
            Adopt(item, mItems.Count);
            return item;
        }

        public void Add(T value)
        {
            Insert(mItems.Count, value);
        }

        public T Add()
        {
            return IntAdd();
        }

        public virtual void Add(int count)
        {
            for (int i = 0; i < count; i++)
                IntAdd();
        }

        public void AddRange(T[] value)
        {
            foreach (T item in value)
                Add(item);
        }

        public void Remove(int index)
        {
            T item = mItems[index];
            mItems.RemoveAt(index);
            mNode.Remove(item);
            if (mNode.Handle != 0)
                Native.Core.VCL_CollectionDelete(mNode.Handle, index);
        }

        public void Remove(T value)
        {
            int index = mItems.IndexOf(value);
            if (index >= 0)
                Remove(index);
        }

        public override void VCL_DestroyIntStorge()
        {
            foreach (T item in mItems)
                ((VclPersistent)(object)item).VCL_DestroyIntStorge();
        }

        protected override void Dispose(bool disposing)
        {
            if (!m_IsDisposed)
                foreach (T item in mItems)
                    ((VclPersistent)(object)item).Dispose();
            base.Dispose(disposing);
        }
    }
}
