/*
 * Keeps DataRowLocker2 objects in a dictionary keyed by their UniqueID, so the pool holds at most
 * one locker per ID. Lookups, removals and enumeration all go through that key.
 */
using System.Collections.Generic;

namespace WindowsControlLibrary.Base.Helper {
    /// <summary>
    /// DataRowLocker2 Pool
    /// </summary>
    public class DataRowLocker2Pool {
        private Dictionary<int, DataRowLocker2> dictPool;

        public DataRowLocker2Pool() {
            dictPool = new Dictionary<int, DataRowLocker2>();
        }

        /// <summary>
        /// The argument is looked up as a UniqueID key.
        /// </summary>
        public bool ContainsBelegID(int BelegID) {
            return dictPool.ContainsKey(BelegID);
        }

        /// <summary>
        /// Returns false instead of throwing for null or an already pooled ID, and keeps the
        /// existing entry.
        /// </summary>
        public bool Add(DataRowLocker2 DRL) {
            if (DRL == null || dictPool.ContainsKey(DRL.UniqueID)) {
                return false;
            }
            dictPool.Add(DRL.UniqueID, DRL);
            return true;
        }

        public bool Remove(int ID) {
            return dictPool.Remove(ID);
        }

        public bool Remove(DataRowLocker2 DRL) {
            if (DRL == null) {
                return false;
            }
            return dictPool.Remove(DRL.UniqueID);
        }

        public int Count {
            get { return dictPool.Count; }
        }

        /// <summary>
        /// Adding or removing lockers while a foreach runs over this enumerator throws.
        /// </summary>
        public Dictionary<int, DataRowLocker2>.Enumerator GetEnumerator() {
            return dictPool.GetEnumerator();
        }
    }
}
