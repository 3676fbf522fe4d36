/*
 * Wraps an IList, by default a new ArrayList, and exposes it through ICollection. Count,
 * enumeration, sync root and copying all go to that list, and subclasses reach it through BaseList
 * to add their own typed members.
 */
using System;
using System.Collections;
using DatabaseLibrary.Misc;

namespace Fenvito.Base
{
	/// <summary>
	/// Summary description for FenvitoBaseCollection.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public abstract class FenvitoBaseCollection : System.Collections.ICollection
	{
		protected FenvitoBaseCollection(System.Collections.IList baseList)
		{
			this.list = baseList;
		}

		protected FenvitoBaseCollection()
		{
			this.list = new ArrayList();
		}
	
		IList list;

#region ICollection Members
		public bool IsSynchronized
		{
			get { return BaseList.IsSynchronized; }
		}
  
		public int Count
		{
			get { return BaseList.Count; }
		}
  
		[DatabaseLibrary.Misc.FenvitoNonSerialisableAttribute]
		public object SyncRoot
		{
			get { return BaseList.SyncRoot; }
		}
  
		protected IList BaseList
		{
			get { return list; }
		}
  
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return BaseList.GetEnumerator();
		}
#endregion

		public virtual void CopyTo( Array array, int index)
		{
			// ArrayList has its own CopyTo, while any other IList is copied element by element.
			// For index 2 and three items, array slots 2, 3 and 4 are filled.
			ArrayList arrayList = BaseList as ArrayList;
			if(arrayList == null)
			{
				for(int i = 0; i < Count; i++)
					array.SetValue(list[i], index + i);
			}
			else
				arrayList.CopyTo(array, index);
		}
	}
}
