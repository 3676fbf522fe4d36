/*
 * Typed wrapper over the base collection's BaseList that lets callers add, remove, find and index
 * Kategorie objects only; the internal constructor means only this assembly can create one.
 */
using Fenvito.Base;

namespace WindowsControlLibrary
{
    public class KategorienCollection : FenvitoBaseCollection 
    {
        #region constructors
        internal KategorienCollection(){}
        #endregion

        #region Public members
        #region Methods
        public void Add(Kategorie kat)
        {
            base.BaseList.Add(kat);
        }

        public void Remove(Kategorie kat)
        {
            base.BaseList.Remove(kat);
        }

        public void Clear()
        {
            base.BaseList.Clear();
        }

        public bool Contains(Kategorie kat)
        {
            return base.BaseList.Contains(kat);            
        }

        public int IndexOf(Kategorie kat)
        {
            return base.BaseList.IndexOf(kat);
        }
        #endregion Methods

        #region Properties


        /// <summary>
        /// The getter casts the stored item back to Kategorie; an index out of range fails in the
        /// underlying list.
        /// </summary>
        public Kategorie this[int index]
        {
            get => (Kategorie)(BaseList[index]);
            set => BaseList[index] = value;
        }
        #endregion Properties

        #endregion Public members
    }
}
