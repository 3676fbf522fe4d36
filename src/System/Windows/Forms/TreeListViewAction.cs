using System;

namespace System.Windows.Forms
{
	#region	TreeListView Actions
	/// <summary>
	/// Describes the actions available or happened in the TreeListView
	/// </summary>
	[Serializable]
	public enum TreeListViewAction
	{
		/// <summary>
		/// Action was done by keyboard
		/// </summary>
		ByKeyboard = 0,
			
		/// <summary>
		/// Action was done by mouse
		/// </summary>
		ByMouse = 1,
			
		/// <summary>
		/// Action was invoked by collapsing a treelistviewitem
		/// </summary>
		Collapse = 2,
			
		/// <summary>
		/// Action was invoked by expanding a treelistviewitem
		/// </summary>
		Expand = 3,
			
		/// <summary>
		/// Unknown action
		/// </summary>
		Unknown	= 4
	}
	#endregion
}
