using System.Collections;

namespace WindowsControlLibrary
{
	/// <summary>
	/// The list view whose rows form a tree; FenvitoListView sorts it through TreeViewItemSorter.
	/// Only that part is in this repository, so its rows are sorted like a flat list.
	/// </summary>
	public class TreeListView : FenvitoListView
	{
		public IComparer TreeViewItemSorter
		{
			get { return ListViewItemSorter; }
			set { ListViewItemSorter = value; }
		}
	}
}
