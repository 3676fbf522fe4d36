using System.Collections;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
	/// <summary>
	/// The selected indices of a Fenvito list view: the view's own collection, or the list a
	/// virtual view keeps itself.
	/// </summary>
	public class SelectedIndicesBase : IEnumerable
	{
		private readonly IList list;

		public SelectedIndicesBase(IList List)
		{
			list = List;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public int this[int Index]
		{
			get { return (int)list[Index]; }
		}

		public void Add(int ItemIndex)
		{
			if (list is ListView.SelectedIndexCollection)
				((ListView.SelectedIndexCollection)list).Add(ItemIndex);
			else
				list.Add(ItemIndex);
		}

		public void Clear()
		{
			if (list is ListView.SelectedIndexCollection)
				((ListView.SelectedIndexCollection)list).Clear();
			else
				list.Clear();
		}

		public bool Contains(int ItemIndex)
		{
			return list.Contains(ItemIndex);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
