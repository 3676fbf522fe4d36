/*
 * Presents the rows of a FenvitoVirtualListView as one indexed collection. Items added here are
 * kept in the local list and take the last positions of the view, while lower positions are read
 * from the owner's item_list. Add, Remove, RemoveAt and Clear change only the local list and
 * report each change through LVItemCollChanged, with a code telling its kind.
 */
using System;
using System.Collections;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Repräsentiert eine Collection von ListViewItems
	/// </summary>
	public class ListViewItemCollection2 : WindowsControlLibrary.BaseControls.ListViewControl.ListViewItemsBase
	{
		private FenvitoVirtualListView owner;

		/// <summary>
		/// Initialisiert die Collection
		/// </summary>
		public ListViewItemCollection2(System.Windows.Forms.ListView lv) : base (new ArrayList())
		{
			if(lv is FenvitoVirtualListView)
				owner = lv as FenvitoVirtualListView;
			else
				throw new ArgumentException(Sprachtools.Translate("Das ListView muß vom Typ 'FenvitoVirtualListView' sein."));
		}

		internal int InternalListCount { get { return owner.ItemCount - 1; } }
		internal int AddListCount { get { return list.Count; } }
		/// <summary>
		/// Maps a view index to a local-list index. With ItemCount 10 and 3 added items, index 7
		/// gives 0 and 9 gives 2, while 6 gives -1, so that row belongs to the owner.
		/// </summary>
		private int InternalIndex(int idx) { return idx - owner.ItemCount + list.Count; }
  
		public override System.Windows.Forms.ListViewItem this [int idx]
		{
			get 
			{
				int index = InternalIndex(idx);
				// A negative result means the row is not an added item, so it is fetched from
				// item_list, offset by the owner's FirstIndex.
				if (index >= 0)
					return (System.Windows.Forms.ListViewItem)list[InternalIndex(idx)];
				else
					return owner.item_list[idx-owner.FirstIndex];
			}
			set 
			{
				 // Only added rows can be replaced; for a lower view index the negative local
				 // index makes the ArrayList throw.
				 list[InternalIndex(idx)] = value;
			}
		}

		internal event LVItemCollChangedHandler LVItemCollChanged;

		public override System.Windows.Forms.ListViewItem Add( System.Windows.Forms.ListViewItem item )
		{
			int index = list.Add(item);
			if (LVItemCollChanged != null)
				LVItemCollChanged(item, index, 1); //Item added
			return item;
		}

		public override void Remove( System.Windows.Forms.ListViewItem item )
		{
			list.Remove(item);
			if (LVItemCollChanged != null)
				LVItemCollChanged(item, 0, -2); //Item removed with item information
		}

		public override void RemoveAt( int index )
		{
			// Here index is a position in the local list, not a view index as in the indexer.
			System.Windows.Forms.ListViewItem lvi = (System.Windows.Forms.ListViewItem)list[index];
			list.RemoveAt(index);
			if (LVItemCollChanged != null)
				LVItemCollChanged(lvi, index, -1); //Item removed, with index only info
		}

		public override void Clear()
		{
			list.Clear();
			if (LVItemCollChanged != null)
				LVItemCollChanged(null, 0, 0); //Collection cleared
		}

		#region ICollection Members

		public override int Count
		{
			get
			{
				// Counts every row of the view, not only the added ones.
				return owner.ItemCount;
			}
		}

		#endregion

		#region IList Members

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public int IndexOf(System.Windows.Forms.ListViewItem lvi)
		{
			// Returns a view index; for an item not in list, the result is -1.
			int i = list.IndexOf(lvi);
			if (i < 0)
				return -1;
			// Inverse of InternalIndex: with ItemCount 10 and 3 added items, local position 1
			// yields view index 8.
			return owner.ItemCount - list.Count + i;
		}

		#endregion
	}
}
