/*
 * Keeps Kategorie objects in the inherited BaseList and adds typed indexing, adding and removal on
 * top of it. ID lookups scan the whole collection in order, and Contains is built on that scan.
 */
using System;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.KategorienControls
{
    public class KategorienCollection : FenvitoBaseCollection
    {
        internal KategorienCollection(){}

        public Kategorie this[Int32 Index]
        {
            get
            {
                return (Kategorie)this.BaseList[Index];
            }
            set
            {
                this.BaseList[Index] = value;
            }
        }

        public void Add(Kategorie Kat)
        {
            this.BaseList.Add(Kat);
        }

        public void Clear()
        {
            this.BaseList.Clear();
        }

        public Boolean Contains(Int32 ID)
        {
            return this.TryGetValue(ID) != null;
        }

        public int IndexOf(Kategorie Kat)
        {
            return this.BaseList.IndexOf(Kat);
        }

        public void Remove(Kategorie Kat)
        {
            this.BaseList.Remove(Kat);
        }

        /// <summary>
        /// Returns null rather than throwing when no entry has the ID. With duplicate IDs, the
        /// earliest entry in list order wins.
        /// </summary>
        public Kategorie TryGetValue(Int32 ID)
        {
            foreach (Kategorie entry in this)
            {
                if(entry.ID == ID)
                    return entry;
            }
            return null;
        }
    }
}
