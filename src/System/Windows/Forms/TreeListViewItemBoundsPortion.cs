using System;

namespace System.Windows.Forms
{
	#region	ItemBoundsPortion
	/// <summary>Determines which bounds to retrieve on a TreeListViewItem</summary>
	[Serializable]
	public enum TreeListViewItemBoundsPortion
	{
		/// <summary>The entire item bounds</summary>
		Entire				= 0,

		/// <summary>The icon bounds of the item</summary>
		Icon				= 1,

		/// <summary>The entire item bounds without checkbox or plusminus sector</summary>
		ItemOnly			= 3,

		/// <summary>The label bounds of the item</summary>
		Label				= 2,

		/// <summary>The plusminus sector of the item</summary>
		PlusMinus			= 4
	} // TreeListViewItemBoundsPortion
	#endregion // Enumerations
}
