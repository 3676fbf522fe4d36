using System;
using System.Collections.Generic;

namespace DatabaseLibrary.Base
{
    /// <summary>
    /// Collection class based on System.Collections.Generic.List<T> with enhanced sorting and intelligent adding.
    /// Also, the list can be made readonly.
    /// </summary>
    public class ZList<T> : List<T>
    {
        /// <summary>
        /// The flag is checked only by the members that hide List&lt;T&gt; members with new; calls
        /// through a List&lt;T&gt; or IList&lt;T&gt; reference, and the indexer, still change the
        /// list.
        /// </summary>
        bool readOnly = false;

        public ZList() : base() { }
        public ZList(IEnumerable<T> Collection) : base(Collection) { }
        public ZList(int Capacity) : base(Capacity) { }

        /// <summary>
        /// Gets whether the current collection is marked read-only.
        /// </summary>
        public bool IsReadOnly { get { return this.readOnly; } }

        /// <summary>
        /// Adds an object to the end of the List<T>. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Item"></param>
        public new void Add(T Item)
        {
            CheckReadOnly();
            base.Add(Item);
        }

        /// <summary>
        /// Allows to add multiple items at the end of the List<T>. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Collection"></param>
        public new void AddRange(IEnumerable<T> Collection)
        {
            CheckReadOnly();
            base.AddRange(Collection);
        }

        /// <summary>
        /// Creates a copy of the current ZList<T> and marks it read-only.
        /// </summary>
        /// <returns>A copy of the current ZList<T> marked read-only.</returns>
        public ZList<T> AsReadOnly()
        {
            // The copy has its own item array, so later changes made through the writable
            // original do not show in the read-only copy.
            ZList<T> TheCopy = new ZList<T>(this); // a shallow copy is used, so that references are passed to refer to the same object
            TheCopy.readOnly = true;
            return TheCopy;
        }

        void CheckReadOnly()
        {
            // The message is German for "The collection is read-only."
            if (readOnly)
                throw new NotSupportedException("Die Auflistung ist schreibgeschützt.");
        }

        /// <summary>
        /// Removes all elements from the List<T>. Throws in case if List is marked read-only.
        /// </summary>
        public new void Clear() { CheckReadOnly(); base.Clear(); }

        /// <summary>
        /// Inserts an element into the List<T> at the specified index. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="Item"></param>
        public new void Insert(int Index, T Item) { CheckReadOnly(); base.Insert(Index, Item); }

        /// <summary>
        /// Inserts the elements of a collection into the List<T> at the specified index. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Collection"></param>
        public new void InsertRange(int Index, IEnumerable<T> Collection)
        {
            CheckReadOnly();
            base.InsertRange(Index, Collection);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the List<T>. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Item"></param>
        public new void Remove(T Item) { CheckReadOnly(); base.Remove(Item); }

        /// <summary>
        /// Removes all the elements that match the conditions defined by the specified predicate. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Match"></param>
        public new void RemoveAll(Predicate<T> Match)
        {
            CheckReadOnly();
            base.RemoveAll(Match);
        }

        /// <summary>
        /// Removes the element at the specified index of the List<T>. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Index"></param>
        public new void RemoveAt(int Index)
        {
            CheckReadOnly();
            base.RemoveAt(Index);
        }

        /// <summary>
        /// Removes a range of elements from the List<T>. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="Count"></param>
        public new void RemoveRange(int Index, int Count)
        {
            CheckReadOnly(); base.RemoveRange(Index, Count);
        }

        /// <summary>
        /// Reverses the order of the elements in the entire List<T>. Throws in case if List is marked read-only.
        /// </summary>
        public new void Reverse()
        {
            CheckReadOnly();
            base.Reverse();
        }

        /// <summary>
        /// Reverses the order of the elements in the specified range. Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="Count"></param>
        public new void Reverse(int Index, int Count)
        {
            CheckReadOnly();
            base.Reverse(Index, Count);
        }

        /// <summary>
        /// Marks the collection read only.
        /// </summary>
        public void SetReadOnly() { readOnly = true; }

        /// <summary>
        /// Sorts the elements in the entire List<T>.  Throws in case if List is marked read-only.
        /// </summary>
        public new void Sort()
        {
            CheckReadOnly();
            base.Sort();
        }

        /// <summary>
        /// Sorts the elements in the entire List<T> using the specified Comparer.  Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Comparer"></param>
        public new void Sort(IComparer<T> Comparer)
        {
            CheckReadOnly();
            base.Sort(Comparer);
        }

        /// <summary>
        /// Sorts the elements in a range of elements in List<T> using the specified Comparer.  Throws in case if List is marked read-only.
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="Count"></param>
        /// <param name="Comparer"></param>
        public new void Sort(int Index, int Count, IComparer<T> Comparer)
        {
            CheckReadOnly();
            base.Sort(Index, Count, Comparer);
        }

        /// <summary>
        /// Sets the capacity to the actual number of elements in the List<T>.  Throws in case if List is marked read-only.
        /// </summary>
        public new void TrimExcess()
        {
            CheckReadOnly();
            base.TrimExcess();
        }

        /// <summary>
        /// Adds an element to the List', if it doesn't already exist in the list.
        /// </summary>
        /// <param name="Item">T to add into list</param>
        /// <returns>True if successfully added new element. False if T already exists in list.</returns>
        public bool TryAdd(T Item)
        {
            // Contains uses the default equality comparer, and each check scans the whole list.
            CheckReadOnly();
            if (this.Contains(Item)) {
                return false;
            }
            else {
                this.Add(Item);
                return true;
            }
        }

        /// <summary>
        /// Adds all elements of a List<T> that are not yet contained to the end of ZList<T>.
        /// </summary>
        /// <param name="Itemlist"></param>
        /// <returns>Bitmask with 1 bit indicating Duplicates, 2 bit indicating one or more Items added</returns>
        public int TryAddRange(List<T> Itemlist)
        {
            // Returns 0 for null or empty input, before the read-only check, so these never throw.
            if ((Itemlist == null) || (Itemlist.Count == 0)) return 0;
            int ret = 0;
            CheckReadOnly();
            foreach (T item in Itemlist) {
                // Items added earlier in this loop count as present, so duplicates inside Itemlist
                // are added once; e.g. [a, a] on an empty list adds one a and returns 3.
                bool duplicate = this.Contains(item);
                ret |= duplicate ? 1 : 2;
                if (!duplicate)
                    this.Add(item);
            }
            return ret;
        }
    }
}
