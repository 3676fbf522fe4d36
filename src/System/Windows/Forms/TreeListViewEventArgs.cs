using System;

namespace System.Windows.Forms
{
	/// <summary>
	/// Eventhandler für TreeListView-Aktionen
	/// </summary>
	public delegate void TreeListViewEventHandler(object sender, TreeListViewEventArgs e);

	/// <summary>
	/// Eventpar für TreeListViewEventHandler
	/// </summary>
	public class TreeListViewEventArgs : EventArgs
	{
		#region Konstruktor

		/// <summary>
		/// Für Action
		/// </summary>
		/// <param name="action">TreeListViewAction</param>
		public TreeListViewEventArgs(TreeListViewAction action)
			: base()
		{
			this.action	= action;
		} // TreeListViewEventArgs

		#endregion // Konstruktor


		#region Eigenschaften

		/// <summary>
		/// The Unknown initializer is always overwritten by the constructor. Action has no setter,
		/// and this type, unlike the cancel variant, offers no Cancel.
		/// </summary>
		private TreeListViewAction action = TreeListViewAction.Unknown;
		/// <summary>
		/// Aktion für diesen Event
		/// </summary>
		public TreeListViewAction Action
		{
			get { return this.action; }
		} // Action

		#endregion // Eigenschaften

	} // TreeListViewEventArgs
} // System.Windows.Forms
