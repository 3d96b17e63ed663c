/*
 * Exposes a collection of AudioOutDeviceItem entries by adding typed wrappers over the generic
 * Vcl.VclCollectionProperty base. Every member forwards to the base. The CreateInstance overrides
 * build items through AudioOutDeviceItem's matching constructors, the indexer goes through GetItem
 * and SetItem, and IndexOf searches the base List. The constructors add no state of their own.
 */
namespace Ixvotix.AudioLab
{
	[System.ComponentModel.Editor(typeof(AudioOutDeviceItemsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class AudioOutDeviceItems : Vcl.VclCollectionProperty<AudioOutDeviceItem>
	{
		/// <summary>
		/// The other item is passed on so the new item can copy DeviceName from other's temporary
		/// storage or its live value, as AudioOutDeviceItem's constructor does.
		/// </summary>
		protected override AudioOutDeviceItem CreateInstance(Vcl.IVclContainer container, string property_name, AudioOutDeviceItem other) { AudioOutDeviceItem tmp__rtrn__ = new AudioOutDeviceItem(container, property_name, other); return tmp__rtrn__; }
		/// <summary>
		/// Wraps an existing item handle, and the item's int constructor sets up no temporary
		/// storage.
		/// </summary>
		protected override AudioOutDeviceItem CreateInstance(int CollectionItem) { AudioOutDeviceItem tmp__rtrn__ = new AudioOutDeviceItem(CollectionItem); return tmp__rtrn__; }
		/// <summary>
		/// The parameterless item constructor always creates temporary storage, so DeviceName is
		/// held locally until a handle exists.
		/// </summary>
		protected override AudioOutDeviceItem CreateInstance() { AudioOutDeviceItem tmp__rtrn__ = new AudioOutDeviceItem(); return tmp__rtrn__; }
		public AudioOutDeviceItem this[int index]
		{
			get
			{
				AudioOutDeviceItem tmp__rtrn__ = GetItem(index);
				return tmp__rtrn__;
			}

			set
			{
				SetItem(index, value);
			}

		}

		/// <summary>
		/// Internal counterpart of Add() that returns the typed item from base.IntAdd.
		/// </summary>
		internal AudioOutDeviceItem IntAdd()
		{
			AudioOutDeviceItem tmp__rtrn__ = base.IntAdd();
			return tmp__rtrn__;
		}
		public void Insert(int index, AudioOutDeviceItem value) { base.Insert(index, value); }
		public void Add(AudioOutDeviceItem value) { base.Add(value); }
		public AudioOutDeviceItem Add()
		{
			AudioOutDeviceItem tmp__rtrn__ = base.Add();
			return tmp__rtrn__;
		}
		public override void Add(int count) { base.Add(count); }
		public void AddRange(AudioOutDeviceItem[] value) { base.AddRange(value); }
		public void Remove(int index) { base.Remove(index); }
		public void Remove(AudioOutDeviceItem value) { base.Remove(value); }
		/// <summary>
		/// Searches List directly instead of going through a base helper.
		/// </summary>
		public int IndexOf(AudioOutDeviceItem value)
		{
			int tmp__rtrn__ = List.IndexOf(value);
			return tmp__rtrn__;
		}

		#region Component Code
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		/// <summary>
		/// Each constructor matches a base signature and passes its arguments straight through.
		/// </summary>
		public AudioOutDeviceItems(int handle) : base(handle)
		{
		}
		public AudioOutDeviceItems(Vcl.IVclContainer container, int handle, AudioOutDeviceItems other) : base(container, handle, other)
		{
		}
		public AudioOutDeviceItems(Vcl.IVclContainer container, int handle) : base(container, handle)
		{
		}
		public AudioOutDeviceItems(Vcl.IVclContainer container, string property_name, AudioOutDeviceItems other) : base(container, property_name, other)
		{
		}
		public AudioOutDeviceItems(Vcl.IVclContainer container, string property_name) : base(container, property_name)
		{
		}
		public AudioOutDeviceItems(Vcl.IVclContainer container) : base(container)
		{
		}
		public AudioOutDeviceItems()
		{
		}
		#endregion
	}
}
