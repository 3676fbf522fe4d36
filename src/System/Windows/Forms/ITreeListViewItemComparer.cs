using System;
using System.Collections;

namespace System.Windows.Forms
{
	/// <summary>
	/// Für überflüssige Sort-Object des TreeListViews
	/// </summary>
	public interface ITreeListViewItemComparer : IComparer
	{
		#region Eigenschaften

		/// <summary>
		/// Um die Sortierreihenfolge zu bestimmen
		/// </summary>
		SortOrder SortOrder
		{
			get;
			set;
		} // SortOrder

		/// <summary>
		/// Zu sortiernde Column
		/// </summary>
		int Column
		{
			// Both properties are writable. No range is enforced on the column index here.
			get;
			set;
		} // Column

		#endregion // Eigenschaften
	}
}
