using System;
using System.ComponentModel;

namespace System.Windows.Forms
{
	/// <summary>
	/// Handler for CancelEvent
	/// </summary>
	public delegate void TreeListViewCancelEventHandler(object sender, TreeListViewCancelEventArgs e);

	/// <summary>
	/// Event-Param for CancelEvent
	/// </summary>
	public class TreeListViewCancelEventArgs : CancelEventArgs
	{
		#region Konstruktor

		/// <summary>
		/// For Action
		/// </summary>
		/// <param name="action">TreeListViewAction</param>
		public TreeListViewCancelEventArgs(TreeListViewAction action)
			: base()
		{
			this.action   = action;
		} // TreeListViewCancelEventArgs

		#endregion // Konstruktor

		#region Eigenschaften

		/// <summary>
		/// The Unknown initializer is always replaced by the only constructor. With no setter,
		/// Action is fixed after construction.
		/// </summary>
		private TreeListViewAction action = TreeListViewAction.Unknown;
		/// <summary>
		/// Get the Action-Status of the current event
		/// </summary>
		public TreeListViewAction Action
		{
			get { return this.action; }
		} // Action

		#endregion // Eigenschaften

	} // TreeListViewCancelEventArgs
} // System.Windows.Forms
