using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.BaseControls.ListViewControl;

namespace WindowsControlLibrary.SpecialControls
{
    /// <summary>
    /// Deklaration des Events
    /// </summary>
    internal delegate void LVItemCollChangedHandler(ListViewItem LVI, int index, int operation);

    /// <summary>
    /// Combines the virtual items of the owner with manually added entries kept in the inner list,
    /// which sit at the end of the combined index range.
    /// </summary>
    public class ListViewItemCollection2 : ListViewItemsBase
    {
        private FenvitoVirtualListView owner;

        public ListViewItemCollection2(ListView LV)
            : base(new ArrayList())
        {
            // Only a FenvitoVirtualListView is accepted, because the indexer and counts read its
            // ItemCount, FirstIndex and item_list.
            if (LV is FenvitoVirtualListView)
                owner = LV as FenvitoVirtualListView;
            else
                throw new ArgumentException(Sprachtools.Translate("Das ListView muß vom Typ 'FenvitoVirtualListView' sein."));
        }

        /// <summary>
        /// Indexer liefert LVI auch aus der RealList, nicht nur aus der inneren (Add !) 
        /// </summary>
        public ListViewItem this[int IDX]
        {
            get 
            {
                // Maps the combined index onto the inner list. With ItemCount 10 and 3 added
                // entries, index 8 maps to 1, and index 6 maps to -1 and is read from item_list
                // instead.
                int idx = InternalIndex( IDX );
                if(  idx >= 0)
                    return list[idx] as ListViewItem;
                // Virtual items are looked up relative to FirstIndex in the owner's cached
                // item_list.
                return owner.item_list[IDX - owner.FirstIndex]; 
            }
            set { list[InternalIndex(IDX)] = value; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        internal new int AddListCount              // Anzahl der manuell hinzugefügten Items
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Anzahl der Items des virtuellen ListViews
        /// </summary>
        public override int Count
        {
            // Count is the owner's virtual ItemCount, not the length of the inner list.
            get {return owner.ItemCount;}
        }
        internal  int InternalListCount
        {
            get { return owner.ItemCount - 1; }
        }

        public override ListViewItem Add(ListViewItem Item)
        {
            // Listeners receive +1 with the new index in the inner list.
            int index = list.Add(Item);

            if (LVItemCollChanged != null)
                LVItemCollChanged(Item, index, +1);

            return Item;
        }

        public override void Clear()
        {
            // The change is signalled with a null item, index 0 and operation 0.
            list.Clear();

            if (LVItemCollChanged != null)
                LVItemCollChanged(null, 0, 0);
        }

        public int IndexOf(ListViewItem LVI)
        {
            // Offsets the position in the inner list by the number of virtual items. An item not
            // found gives -1.
            int pos = list.IndexOf(LVI);
            if (pos < 0)
                return -1;
            return (owner.ItemCount - list.Count) + pos;      // ItemCount ist Virtual
        }

        private int InternalIndex(int IDX)
        {
            return IDX - owner.ItemCount + list.Count;
        }

        public override void Remove(ListViewItem Item)
        {
            // Signals -2 with index 0 even if the item was not in the list.
            list.Remove( Item);

            if (LVItemCollChanged != null)
                LVItemCollChanged(Item, 0, -2);
        }

        /// <summary>
        /// The index refers to the inner list, not to the combined index, and the item is read
        /// before removal so the event can carry it.
        /// </summary>
        public override void RemoveAt(int Index)
        {
            ListViewItem LVI = (ListViewItem)list[Index];

            list.RemoveAt(Index);

            if (LVItemCollChanged != null)
                LVItemCollChanged(LVI, Index, -1);
        }

        internal event LVItemCollChangedHandler LVItemCollChanged;
    }
}
