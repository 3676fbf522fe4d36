/*
 * Base for collections that keep their items in one IList and pass Count, synchronization, copying
 * and enumeration through to it; derived classes reach the list through BaseList.
 */
using System;
using System.Collections;

namespace WindowsControlLibrary.Base;

[global::System.Diagnostics.DebuggerStepThrough]
public abstract class FenvitoBaseCollection : global::System.Collections.ICollection, global::System.Collections.IEnumerable
{
	/// <summary>
	/// Set only by a constructor: either a new ArrayList or the list passed in, which is held by
	/// reference.
	/// </summary>
	private global::System.Collections.IList list;

	protected IList BaseList => this.list;

	public int Count
	{
		get
		{
			return this.BaseList.Count;
		}
	}

	public bool IsSynchronized
	{
		get
		{
			return this.BaseList.IsSynchronized;
		}
	}

	[global::DatabaseLibrary.Misc.FenvitoNonSerialisable]
	public object SyncRoot
	{
		get
		{
			return this.BaseList.SyncRoot;
		}
	}

	protected FenvitoBaseCollection()
	{
		this.list = new global::System.Collections.ArrayList();
	}

	protected FenvitoBaseCollection(IList BaseList)
	{
		this.list = BaseList;
	}

	/// <summary>
	/// ArrayList uses its own bulk copy; any other IList is copied one element at a time, so item i
	/// lands at Index + i.
	/// </summary>
	public virtual void CopyTo(Array Array, int Index)
	{
		global::System.Collections.ArrayList arrayList = this.list as global::System.Collections.ArrayList;
		if (arrayList == null)
		{
			for (int i = 0; i < this.Count; i++)
			{
				Array.SetValue(list[i], Index + i);
			}
		}
		else
		{
			arrayList.CopyTo(Array, Index);
		}
	}

	public virtual global::System.Collections.IEnumerator GetEnumerator()
	{
		return this.BaseList.GetEnumerator();
	}
}
