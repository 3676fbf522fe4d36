/*
 * Wraps a ListView's item collection to raise events when items are added, removed or cleared.
 * Each event fires before the base collection changes. ItemAdded and ItemRemoved pass the item as
 * sender, and ItemsCleared passes the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls
{
	public class ListViewItemCollectionWrapper : ListView.ListViewItemCollection
	{
		private ListView parent;

		public event EventHandler ItemAdded;
		public event EventHandler ItemRemoved;
		public event EventHandler ItemsCleared;

		public ListViewItemCollectionWrapper( ListView LV )
			: 	base ( LV )
		{
			parent = LV;
		}

		public override ListViewItem Add( ListViewItem Item )
		{
			// SubItems already counts the item's own text as its first entry. With 3 columns, an
			// item holding only its text gets 2 empty subitems.
			while ( Item.SubItems.Count < parent.Columns.Count )
				Item.SubItems.Add( new ListViewItem.ListViewSubItem() );

			if ( ItemAdded != null )
				ItemAdded( Item, null );

			base.Add ( Item );

			return Item;
		}

		public override void Clear()
		{
			if ( ItemsCleared != null )
				ItemsCleared( this, null );

			base.Clear ();
		}

		public override void Remove( ListViewItem Item )
		{
			if ( ItemRemoved != null )
				ItemRemoved( Item, null );

			base.Remove ( Item );
		}

		public override void RemoveAt ( int Index )
		{
			if ( ItemRemoved != null )
				ItemRemoved( parent.Items[Index], null );

			base.RemoveAt ( Index );
		}
	}
}
