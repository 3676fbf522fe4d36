using System;

namespace System.Windows.Forms
{
	/// <summary>
	/// Eventhandler für das Bearbeiten eines Labels
	/// </summary>
	public delegate void TreeListViewLabelEditEventHandler(object sender, TreeListViewLabelEditEventArgs e);

	/// <summary>
	/// Eventpar für TreeListViewLabelEditEventHandler
	/// </summary>
	public class TreeListViewLabelEditEventArgs : TreeListViewCancelEventArgs
	{
		#region Konstruktor

		/// <summary>
		/// Set the Index of the action.
		/// </summary>
		/// <param name="index"> Index of the item</param>
		public TreeListViewLabelEditEventArgs(int index)
			: base(TreeListViewAction.ByMouse)
		{
			// Action is always ByMouse here, whatever started the edit, because the value is fixed
			// in the base call.
			this.index = index;
		} // TreeListViewLabelEditEventArgs

		#endregion // Konstruktor

		#region Eigenschaften

		/// <summary>
		/// Stays null until assigned, so readers must handle null.
		/// </summary>
		private string label = null;
		/// <summary>
		/// Label des Items
		/// </summary>
		public string Label
		{
			get { return this.label; }
			set { this.label = value; }
		} // Label

		private int index;
		/// <summary>
		/// Index des Items
		/// </summary>
		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		} // Index

		#endregion // Eigenschaften

	} // TreeListViewLabelEditEventArgs
} // System.Windows.Forms
