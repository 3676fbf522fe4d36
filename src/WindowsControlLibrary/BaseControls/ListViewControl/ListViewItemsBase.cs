using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
	/// <summary>
	/// The item collection of the Fenvito list views: it wraps the list the view keeps (its own
	/// ListViewItemCollection, its selected items, or the added items of a virtual view), and the
	/// derived collections change what Add, Remove, Clear and Count mean. AddOptimiert collects
	/// items, ShowAddedListViewItems puts them into the list in one step.
	/// </summary>
	public class ListViewItemsBase : ICollection
	{
		protected IList list;
		private readonly List<ListViewItem> pending = new List<ListViewItem>();

		public ListViewItemsBase(IList List)
		{
			list = List;
		}

		public virtual int Count
		{
			get { return list.Count; }
		}

		public virtual ListViewItem this[int Index]
		{
			get { return (ListViewItem)list[Index]; }
			set { list[Index] = value; }
		}

		public virtual ListViewItem Add(ListViewItem Item)
		{
			list.Add(Item);
			return Item;
		}

		public ListViewItem Add(string Text)
		{
			return Add(new ListViewItem(Text));
		}

		public void AddRange(ListViewItem[] Items)
		{
			if (list is ListView.ListViewItemCollection)
				((ListView.ListViewItemCollection)list).AddRange(Items);
			else
				foreach (ListViewItem item in Items)
					Add(item);
		}

		public void Insert(int Index, ListViewItem Item)
		{
			list.Insert(Index, Item);
		}

		public virtual void Remove(ListViewItem Item)
		{
			list.Remove(Item);
		}

		public virtual void RemoveAt(int Index)
		{
			list.RemoveAt(Index);
		}

		public virtual void Clear()
		{
			pending.Clear();
			list.Clear();
		}

		/// <summary>
		/// Removes every item, also those kept back by AddOptimiert.
		/// </summary>
		public void ClearALL()
		{
			Clear();
		}

		public bool Contains(ListViewItem Item)
		{
			return list.Contains(Item);
		}

		public int IndexOf(ListViewItem Item)
		{
			return list.IndexOf(Item);
		}

		/// <summary>
		/// Keeps the item back until ShowAddedListViewItems, so that many items go in at once.
		/// </summary>
		public void AddOptimiert(ListViewItem Item)
		{
			pending.Add(Item);
		}

		public void ShowAddedListViewItems()
		{
			if (pending.Count == 0) return;
			ListViewItem[] items = pending.ToArray();
			pending.Clear();
			AddRange(items);
		}

		/// <summary>
		/// Goes over a copy, as the list view's own collections do on Windows: the code removes
		/// items inside a foreach over them (Mono's collection would skip every second one).
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			ListViewItem[] items = new ListViewItem[list.Count];
			list.CopyTo(items, 0);
			return items.GetEnumerator();
		}

		public void CopyTo(Array Array, int Index)
		{
			list.CopyTo(Array, Index);
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return list.SyncRoot; }
		}
	}
}
