using System;

namespace System.Windows.Forms
{
	/// <summary>
	/// Determinates how the expand/collapse of the tree nodes is made.
	/// </summary>
	[Serializable]
	public enum TreeListViewExpandMethod
	{
		/// <summary>
		/// Nodes are expanded/collapsed double clicking their icon.
		/// </summary>
		IconDbleClick		= 0,

		/// <summary>
		/// Nodes are expanded/collapsed double clicking their item (text area).
		/// </summary>
		EntireItemDbleClick	= 1,

		/// <summary>
		/// Nodes are expanded/collapsed double clicking on their text area.
		/// </summary>
		ItemOnlyDbleClick	= 2,

		/// <summary>
		/// Nodes are not expanded/collapsed automatically (i.e. use the TreeListViewItem's Expand method).
		/// </summary>
		None				= 3
	}
}
