/*
 * Extends the Windows Forms list view with typed column sorting, a header context menu, search and
 * print menu entries, keyboard paging, and per-user storage of column layout and sort state in a
 * database. SetColumnTypes maps each ColumnHeader to a FenvitoColumnTypes value, and SortBy turns
 * that value into one of the nested comparers, sorts once, and then removes the sorter again. When
 * the control becomes visible, SetListViewColumns loads the stored layout under a key built by
 * ListViewName, and Load_ListViewDataTable first reconciles the stored rows with the current
 * columns. A column counts as hidden exactly when its width is 0, and columnWidths remembers the
 * last nonzero width so the column can be shown again. Header drags and resizes set dirty flags,
 * and SaveListViewColumns writes the changes back when the window handle is destroyed.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Globalization;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Interfaces;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.BaseControls.ListViewControl;
using LicenseLibrary;
using WindowsControlLibrary.APIs;
using Interfaces;
using Fenvito.Globalization;
using Microsoft.Win32;
using Dokumentenverwaltung;

using WindowsControlLibrary.Interop;
using WindowsControlLibrary.SpecialControls.Einheiten;


namespace WindowsControlLibrary
{
    [DesignerCategory("Form")]
    public class FenvitoListView : System.Windows.Forms.ListView, IProtectableControl, IEmptyableControl
	{
		#region class defs
		/// <summary>
		/// Common base of the column comparers. It holds the column index to sort on and the
		/// direction, with ascend true meaning ascending. The default Compare returns 0, so a
		/// comparer that does not override it leaves the order as it is.
		/// </summary>
		internal abstract class BaseComparer : IComparer
		{
			internal int sortColumn;
			internal bool ascend;
			public BaseComparer(int SortColumn, bool Ascend)
			{
				sortColumn = SortColumn;
				ascend = Ascend;
			}

			public virtual int Compare(object item1, object item2)
			{
				return 0;
			}

			/// <summary>
			/// Returns false when either item is null or has no subitem at sortColumn. The subitem
			/// indexer throws ArgumentOutOfRangeException for a short item, and that exception is
			/// caught here. Every derived Compare reports such pairs as equal.
			/// </summary>
			public bool ItemsValid(object item1, object item2)
			{
				if (item1 == null || item2 == null)
					return false;
				ListViewItem lvi1 = (ListViewItem)item1;
				ListViewItem lvi2 = (ListViewItem)item2;
				try
				{
					ListViewItem.ListViewSubItem lvsi1 = lvi1.SubItems[sortColumn];
					ListViewItem.ListViewSubItem lvsi2 = lvi2.SubItems[sortColumn];
				}
				catch (ArgumentOutOfRangeException)
				{
					return false;
				}

				return true;
			}
		}

		internal class DateComparer : BaseComparer
		{
			public DateComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend)
			{
			}

			/// <summary>
			/// Tries the first text as a date only when it is non-blank. If that parse fails, both
			/// texts are compared as plain strings. Otherwise the second text is tried the same
			/// way, and a failure there also falls back to string comparison. Blank texts keep
			/// DateTime.MinValue, so they sort before every real date in ascending order.
			/// </summary>
			public override int Compare(object item1, object item2)
			{
				if (!ItemsValid(item1, item2))
					return 0;
				ListViewItem lvi1 = (ListViewItem)item1;
				ListViewItem lvi2 = (ListViewItem)item2;

				DateTime dt1 = DateTime.MinValue;
				DateTime dt2 = DateTime.MinValue;
				int iComp = 0;
				bool bCompareByText = false;

				// A non-blank first text that fails to parse switches the whole comparison to
				// string order, and the second text is then never parsed.
				if (lvi1.SubItems[sortColumn].Text != null && lvi1.SubItems[sortColumn].Text.Trim() != "")
					bCompareByText = !TryParse(lvi1.SubItems[sortColumn].Text, out dt1);

				if (bCompareByText)
				{
					iComp = String.Compare(lvi1.SubItems[sortColumn].Text, lvi2.SubItems[sortColumn].Text);
					if (!ascend)
						return -iComp;
					return iComp;
				}

				if (lvi2.SubItems[sortColumn].Text != null && lvi2.SubItems[sortColumn].Text.Trim() != "")
					bCompareByText = !TryParse(lvi2.SubItems[sortColumn].Text, out dt2);

				if (bCompareByText)
					iComp = String.Compare(lvi1.SubItems[sortColumn].Text, lvi2.SubItems[sortColumn].Text);
				else
					iComp = DateTime.Compare(dt1, dt2);

				if (!ascend)
					return -iComp;

				return iComp;
			}

			/// <summary>
			/// Keeps only digits, spaces, '.', ':' and '-' before calling DateTime.TryParse, so
			/// surrounding words or units are dropped. A text with none of these characters, such
			/// as a dash-free word, counts as today's date and parses successfully.
			/// </summary>
			private bool TryParse(string str, out DateTime result)
			{
				string filter = "";
				for (int n = 0; n < str.Length; n++)
				{
					if ((str[n] >= '0' && str[n] <= '9') || str[n] == ' ' || str[n] == '.' || str[n] == ':' || str[n] == '-')
						filter += str[n];
				}
				filter = filter.Trim();
				if (filter == "")
				{
					result = DateTime.Today;
					return true;
				}

				if (DateTime.TryParse(filter.Trim(), out result))
					return true;

				// Fallback for month/year text. The slash was removed by the filter above, so the
				// original string is split at its first '/' into a month part and a year part.
				int i = str.IndexOf('/');
				int month;
				int year;

				if (i == -1 || !Int32.TryParse(str.Substring(0, i).Trim(), out month) || !Int32.TryParse(str.Substring(i + 1, str.Length - i - 1).Trim(), out year))
					return false;
				// Two-digit years are widened: a year below 50 gets 2000 added and a year from 50
				// to 99 gets 1900 added. A negative year becomes 0 first, so it ends up as 2000.
				// The month is clamped to 1..12 and the day is always the first of the month.
				if (year < 50)
					year = 2000 + Math.Max(0, year);
				if (year < 100)
					year = year + 1900;

				result = new DateTime(year, Math.Max(1, Math.Min(12, month)), 1);
				return true;
			}
		}

		/// <summary>
		/// Culture-sensitive String.Compare on the subitem texts. Inside FenvitoListView this
		/// nested class hides System.StringComparer, so the bare name refers to this comparer.
		/// </summary>
		internal class StringComparer : BaseComparer
		{
			public StringComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend)
			{
			}

			public override int Compare(object item1, object item2)
			{
				if (!ItemsValid(item1, item2))
					return 0;
				ListViewItem lvi1 = (ListViewItem)item1;
				ListViewItem lvi2 = (ListViewItem)item2;

				int iComp = 0;
				if (lvi1.SubItems.Count > sortColumn &&
				   lvi2.SubItems.Count > sortColumn)
				{
					String str1 = lvi1.SubItems[sortColumn].Text;
					String str2 = lvi2.SubItems[sortColumn].Text;
					iComp = String.Compare(lvi1.SubItems[sortColumn].Text, lvi2.SubItems[sortColumn].Text);
				}
				if (!ascend)
					return -iComp;

				return iComp;
			}
		}

		internal class NummerComparer : BaseComparer
		{
			public NummerComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend)
			{
			}

			/// <summary>
			/// Builds the value from right to left, multiplying each digit by its place value. For
			/// example, "405" gives 5*1 + 0*10 + 4*100 = 405. Any non-digit, including a sign or a
			/// space, makes the text invalid. An empty string is valid and gives 0.
			/// </summary>
			private int Parse(string s, out bool isValid)
			{
				int i = 0;
				int m = 1;
				for (int n = s.Length - 1; n >= 0; n--)
				{
					char c = s[n];

					if (c > '9' || c < '0')
					{
						isValid = false;
						return 0;
					}

					i += (c - '0') * m;

					m *= 10;

				}
				isValid = true;
				return i;
			}

			/// <summary>
			/// Two valid numbers are ordered by value. When only one text is numeric, it comes
			/// first in ascending order. When neither is numeric, the texts are compared as
			/// strings. An empty cell parses as 0, so it sorts together with zero.
			/// </summary>
			public override int Compare(object item1, object item2)
			{
				if (!ItemsValid(item1, item2))
					return 0;
				ListViewItem lvi1 = (ListViewItem)item1;
				ListViewItem lvi2 = (ListViewItem)item2;

				string s1 = lvi1.SubItems[sortColumn].Text;
				string s2 = lvi2.SubItems[sortColumn].Text;

				bool valid1;
				bool valid2;
				int i1 = Parse(s1, out valid1);
				int i2 = Parse(s2, out valid2);

				int iComp;

				if (valid1 && valid2)
					iComp = Math.Sign(i1 - i2);
				else if (valid1)
					iComp = -1;
				else if (valid2)
					iComp = 1;
				else
					iComp = String.Compare(s1, s2);

				if (!ascend)
					return -iComp;

				return iComp;
			}
		}

		internal class IntComparer : BaseComparer
		{
			public IntComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend)
			{
			}

			/// <summary>
			/// Empty cells come first in ascending order and last in descending order. These are
			/// checked before any parsing, and the first item's emptiness is tested first. Integers
			/// are ordered by value. When only one side is an integer, the integer sorts first in
			/// ascending order. When neither side is an integer, the texts are compared as strings
			/// and the result follows the direction.
			/// </summary>
			public override int Compare(object item1, object item2)
			{
				if (!ItemsValid(item1, item2))
					return 0;
				ListViewItem lvi1 = (ListViewItem)item1;
				ListViewItem lvi2 = (ListViewItem)item2;
				int i1 = 0;
				int i2 = 0;
				int iComp = 0;
				bool isInt1 = false;
				bool isInt2 = false;
				if (lvi1.SubItems[sortColumn].Text.Length == 0)
				{
					if (!ascend)
						return 1;
					return -1;
				}
				else if (lvi2.SubItems[sortColumn].Text.Length == 0)
				{
					if (!ascend)
						return -1;
					return 1;
				}
				else if (!(isInt1 = Int32.TryParse(lvi1.SubItems[sortColumn].Text, out i1)) |
					!(isInt2 = Int32.TryParse(lvi2.SubItems[sortColumn].Text, out i2)))
				{
					if (isInt1 != isInt2)
					{
						// In ascending order, item1 returns -1 exactly when it is the integer. The
						// descending case is the reverse. For example, "7" against "abc" ascending
						// gives -1.
						if (ascend != isInt1)
							return 1;
						return -1;
					}
					iComp = String.Compare(lvi1.SubItems[sortColumn].Text, lvi2.SubItems[sortColumn].Text);
				}
				else
				{
					if (i1 < i2)
					{
						if (!ascend)
							return 1;
						return -1;
					}
					else if (i1 > i2)
					{
						if (!ascend)
							return -1;
						return 1;
					}
				}

				// Only reached for two non-integer texts or two equal integers. Equal integers
				// leave iComp at 0.
				if (!ascend)
					return -iComp;

				return iComp;
			}
		}

		/// <summary>
		/// Same ordering rules as IntComparer, applied to decimal values parsed with the current
		/// culture.
		/// </summary>
		internal class DecimalComparer : BaseComparer
		{
			public DecimalComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend)
			{
			}

			/// <summary>
			/// Trimmed from both ends before parsing, so a qualified value such as "&lt;= 5" sorts
			/// as 5. A cell holding only these characters counts as empty.
			/// </summary>
			private static char[] trimchars = new char[] { '<', '>', '=', ' ' };

			public override int Compare(object item1, object item2)
			{
				if (!ItemsValid(item1, item2))
					return 0;
				string s1 = ((ListViewItem)item1).SubItems[sortColumn].Text.Trim(trimchars);
				string s2 = ((ListViewItem)item2).SubItems[sortColumn].Text.Trim(trimchars);
				decimal d1 = -1;
				decimal d2 = -1;
				int iComp = 0;
				bool isDec1 = false;
				bool isDec2 = false;
				if (s1.Length == 0)
				{
					if (!ascend)
						return 1;
					return -1;
				}
				else if (s2.Length == 0)
				{
					if (!ascend)
						return -1;
					return 1;
				}
				else if (!(isDec1 = decimal.TryParse(s1, out d1)) |
					!(isDec2 = decimal.TryParse(s2, out d2)))
				{
					if (isDec1 != isDec2)
					{
						if (ascend != isDec1)
							return 1;
						return -1;
					}
					iComp = String.Compare(s1, s2);
				}
				else
				{
					if (d1 < d2)
					{
						if (!ascend)
							return 1;
						return -1;
					}
					else if (d1 > d2)
					{
						if (!ascend)
							return -1;
						return 1;
					}
				}

				if (!ascend)
					return -iComp;

				return iComp;
			}
		}

		internal class EinheitenComparer : BaseComparer
		{
			public EinheitenComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend)
			{
			}

			/// <summary>
			/// Static initializers read the current culture once, when the class is first used. A
			/// later culture change does not affect parsing. The currency group separator is
			/// accepted as part of the number.
			/// </summary>
			private static char separator1 = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			private static char separator2 = CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator[0];

			/// <summary>
			/// The leading digits, separators and signs form the number, and the rest is the unit.
			/// For example, "12,5 kg" gives 12.5 with "kg" in a German culture. Malformed digits
			/// count as 0.
			/// </summary>
			private decimal Parse(string text, out string einheit)
			{
				int i = 0;
				while (i < text.Length && (
					Char.IsDigit(text[i]) ||
					text[i] == separator1 ||
					text[i] == separator2 ||
					text[i] == '+' || text[i] == '-'))
					i++;
				// No leading number part: the value is 0 and the whole trimmed text is the unit.
				// For example, " 5 kg" with a leading space gives value 0 and unit "5 kg".
				if (i == 0)
				{
					einheit = text.Trim();
					return 0.0m;
				}
				else if (i == text.Length)
				{
					einheit = "";
					decimal d;
					decimal.TryParse(text, out d);
					return d;
				}
				else
				{
					einheit = text.Substring(i).Trim();
					decimal d;
					decimal.TryParse(text.Substring(0, i), out d);
					return d;
				}
			}

			#region IComparer Members

			/// <summary>
			/// Values with equal units are compared by number. Values with different units are
			/// ordered only by their unit strings, so "5 g" and "1 kg" compare "g" against "kg" and
			/// their amounts are not looked at. A bare number has the unit "", which sorts before
			/// any unit.
			/// </summary>
			public override int Compare(object x, object y)
			{
				if (!ItemsValid(x, y))
					return 0;
				ListViewItem l1 = x as ListViewItem;
				ListViewItem l2 = y as ListViewItem;
				string einheit1, einheit2;
				decimal num1 = Parse(l1.SubItems[sortColumn].Text, out einheit1);
				decimal num2 = Parse(l2.SubItems[sortColumn].Text, out einheit2);
				int iComp;
				if (einheit1 == einheit2)
					iComp = decimal.Compare(num1, num2);
				else
					iComp = String.Compare(einheit1, einheit2);
				if (!ascend)
					return -iComp;
				return iComp;
			}
			#endregion
		}

		/// <summary>
		/// Compares the Tag objects of the subitems instead of their texts. In ascending order, a
		/// null tag sorts after a non-null one, and two null tags are equal. Both tags must have
		/// the same supported type. Mismatched or unsupported types compare as equal.
		/// </summary>
		internal class TagComparer : BaseComparer
		{
			public TagComparer(int SortColumn, bool Ascend)
				: base(SortColumn, Ascend) { }

			#region IComparer Members

			public override int Compare(object x, object y)
			{
				if (!ItemsValid(x, y))
					return 0;
				ListViewItem l1 = x as ListViewItem;
				ListViewItem l2 = y as ListViewItem;

				if (l1.SubItems[sortColumn].Tag == null)
				{
					if (l2.SubItems[sortColumn].Tag == null)
						return 0;
					if (!ascend)
						return -1;
					return 1;
				}
				else if (l2.SubItems[sortColumn].Tag == null)
				{
					if (!ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is Int32 && l2.SubItems[sortColumn].Tag is Int32)
				{
					Int32 i1 = (Int32)l1.SubItems[sortColumn].Tag;
					Int32 i2 = (Int32)l2.SubItems[sortColumn].Tag;
					if (i1 == i2) return 0;
					// '<' binds tighter than '^', so this reads (i1 < i2) ^ ascend. For example,
					// ascending with i1 < i2 gives true ^ true = false, so -1 is returned and
					// item1 sorts first.
					if (i1 < i2 ^ ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is decimal && l2.SubItems[sortColumn].Tag is decimal)
				{
					decimal d1 = (decimal)l1.SubItems[sortColumn].Tag;
					decimal d2 = (decimal)l2.SubItems[sortColumn].Tag;
					if (d1 == d2) return 0;
					if (d1 < d2 ^ ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is double && l2.SubItems[sortColumn].Tag is double)
				{
					double d1 = (double)l1.SubItems[sortColumn].Tag;
					double d2 = (double)l2.SubItems[sortColumn].Tag;
					if (d1 == d2) return 0;
					if (d1 < d2 ^ ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is WertEinheit && l2.SubItems[sortColumn].Tag is WertEinheit)
				{
					WertEinheit d1 = new WertEinheit(l1.SubItems[sortColumn].Tag as WertEinheit);
					WertEinheit d2 = new WertEinheit(l2.SubItems[sortColumn].Tag as WertEinheit);

					// Without a current unit on either side, the raw Wert values are compared.
					if (d1.AktEinheit == null ||
						d2.AktEinheit == null)
					{
						if (d1 == d2) return 0;
						if (d1.Wert < d2.Wert ^ ascend)
							return 1;
						return -1;
					}

					// Values from different unit categories compare as equal. Otherwise d1 is
					// converted to d2's unit before the Wert values are compared.
					if (d1.AktEinheit.Kategorie != d2.AktEinheit.Kategorie)
						return 0;
					d1.ConvertTo(d2.AktEinheit);
					if (d1 == d2) return 0;
					if (d1.Wert < d2.Wert ^ ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is DateTime && l2.SubItems[sortColumn].Tag is DateTime)
				{
					DateTime dt1 = (DateTime)l1.SubItems[sortColumn].Tag;
					DateTime dt2 = (DateTime)l2.SubItems[sortColumn].Tag;
					if (dt1 == dt2) return 0;
					if (dt1 < dt2 ^ ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is char && l2.SubItems[sortColumn].Tag is char)
				{
					char c1 = (char)l1.SubItems[sortColumn].Tag;
					char c2 = (char)l2.SubItems[sortColumn].Tag;
					if (c1 == c2) return 0;
					if (c1 < c2 ^ ascend)
						return 1;
					return -1;
				}
				else if (l1.SubItems[sortColumn].Tag is string && l2.SubItems[sortColumn].Tag is string)
				{
					// Descending order swaps the arguments instead of negating the result.
					if (ascend)
						return String.Compare(l1.SubItems[sortColumn].Tag as string, l2.SubItems[sortColumn].Tag as string);
					else
						return String.Compare(l2.SubItems[sortColumn].Tag as string, l1.SubItems[sortColumn].Tag as string);
				}

				return 0;
			}
			#endregion
		}

		#endregion class defs

		#region public Vars
		/// <summary>
		/// When true, SetListViewColumns also restores the stored sort column and direction. That
		/// happens only for instances whose exact type is FenvitoListView.
		/// </summary>
		public bool SortierreihenfolgeAusDB = true;

		// Konstanten geerbt von ListView
		public const Int32 ColumnAutoSize = -1;
		/// <summary>
		/// Column widths with special meaning in Windows Forms: -1 sizes a column to its content
		/// and -2 sizes it to its header text.
		/// </summary>
		public const Int32 ColumnAutoSizeUseHeader = -2;
		/// <summary>
		/// Pixels added to a header's width while it shows a sort marker, and removed again when
		/// the marker goes.
		/// </summary>
		public const Int32 SortIconWidth = 15;
		/// <summary>
		/// Sort markers placed in front of the header text. Each is two characters long, which is
		/// why SetSortedColumnImage removes exactly two characters.
		/// </summary>
		public const string c1 = "▲ ";
		public const string c2 = "▼ ";
		/// <summary>
		/// Width in pixels of the left strip in which rows offer tooltips.
		/// </summary>
		public const Int32 IconWidth = 34;
		#endregion public Vars

		#region private Vars
		// Windows-Nachrichten
		private const Int32 NM_FIRST = 0;
		/// <summary>
		/// Notification codes that arrive in WM_NOTIFY. The HDN_ codes come from the header and
		/// NM_RCLICK is a right click on it.
		/// </summary>
		private const Int32 NM_RCLICK = -5;

		private const Int32 LVM_FIRST = 0x1000;
		/// <summary>
		/// Message ids for writing and reading the display order of the columns.
		/// </summary>
		private const Int32 LVM_SETCOLUMNORDERARRAY = LVM_FIRST + 58;
		private const Int32 LVM_GETCOLUMNORDERARRAY = LVM_FIRST + 59;
		private const Int32 HDN_FIRST = -300;
		private const Int32 HDN_BEGINDRAG = (HDN_FIRST - 10);
		private const Int32 HDN_ENDDRAG = (HDN_FIRST - 11);
		private const Int32 HDN_BEGINTRACKW = (HDN_FIRST - 26);

		private IContainer components;
		public ContextMenu contextMenu;
		public ToolTip toolTip;
		/// <summary>
		/// Backing delegates for the IsScrolled and HeaderClicked events, with custom add and
		/// remove accessors.
		/// </summary>
		private ScrollEventHandler isScrolled;
		private EventHandler headerClicked;

		protected bool isProtected;
		/// <summary>
		/// true means ascending. Together with curr_sortColumn this is the sort state that SortBy()
		/// reapplies and SaveListViewColumns stores.
		/// </summary>
		protected bool curr_sortDirection = true;
		protected int curr_sortColumn;
		protected bool sortOnHeaderClick = true;
		/// <summary>
		/// Dirty flags. OnHandleDestroyed saves only when one of them is set, and
		/// SaveListViewColumns clears them after writing.
		/// </summary>
		protected bool bSortingWasChanged;
		protected bool bColumnWasChanged;
		/// <summary>
		/// Maps each ColumnHeader object to its FenvitoColumnTypes value. While it is null, every
		/// column sorts as text.
		/// </summary>
		internal Hashtable types;
		protected ContextMenu columnHeaderContextMenu;
		private IntPtr HeaderHandle;
		/// <summary>
		/// Last known width of each column. GetColumnWidths copies only nonzero widths into it, so
		/// a hidden column keeps the width it had before it was hidden. It is assigned before
		/// userSettingsLoaded becomes true, and WndProc reads it only after that.
		/// </summary>
		private int[] columnWidths;

		/// <summary>
		/// Column order captured at the start of a header drag and sent back to the control at its
		/// end.
		/// </summary>
		private int[] tempCO = new int[0];

		/// <summary>
		/// Client point of the last header right-click. The sort menu entries hit-test this point
		/// to find their column.
		/// </summary>
		private Point contextMenuPos;

		/// <summary>
		/// Taken from User.Current in Init. Both stay null when no user is logged in at
		/// construction.
		/// </summary>
		private User user;
		private DB_Connection dbConn;

		public bool NoAutoFocus;
		private bool autoSaveUserSettings = true;
		private bool sucheErmöglichen = true;
		private MenuItem miSuchen;
		private bool druckenErmöglichen = true;
		private MenuItem miDrucken;
		private string listenDruckTitel = "";

		//Sort
		private MenuItem sortAsc;
		private MenuItem sortDesc;
		private MenuItem separatorSortFit;
		/// <summary>
		/// Set once Load_CustomSortColumn has found a stored sort row, so later calls skip the
		/// database.
		/// </summary>
		private bool bColSort_Loaded;

		//items
		private ListViewItemsBase items;

		//selectedItems
		private SelectedItemsBase selectedItems;

		//selectedindices
		private SelectedIndicesBase selectedIndices;
		#endregion private Vars

		/// <summary>
		/// Set after SetListViewColumns has run. It stops further loads until
		/// ResetUserSettingsLoaded is called, and it enables header notification handling in
		/// WndProc.
		/// </summary>
		private bool userSettingsLoaded;
		/// <summary>
		/// Cached settings key. A value shorter than 4 characters counts as not yet computed.
		/// </summary>
		private string listViewName;

		#region win32 functions
		/// <summary>
		/// The int[] overload passes the array for the column order messages. The control fills it
		/// on a read and takes it on a write.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern bool SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32[] array);

		[DllImport("user32.dll")]
		private static extern bool SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, ref HDITEM hditem);

		[DllImport("user32.dll")]
		private static extern bool SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern IntPtr GetDlgItem(IntPtr hWnd, Int32 index);
		#endregion win32 functions

		#region constructor
		/// <summary>
		/// Init runs after the designer part because it adds items to the header menu. The search
		/// entry is added only for non-virtual lists. The print entry gets a different label for
		/// the virtual list.
		/// </summary>
		public FenvitoListView()
		{
			InitializeComponent();
			Init(true);
			columnHeaderContextMenu.Popup += new EventHandler(contextMenu_Popup);
			if (!(this is FenvitoVirtualListView))
			{
				miSuchen = new MenuItem(Sprachtools.Translate("Suchen\tStrgF"), new EventHandler(OnSuchen));
				miSuchen.MergeOrder = 1;
				contextMenu.MenuItems.Add(miSuchen);
			}
			if (this is FenvitoVirtualListView)
				miDrucken = new MenuItem(Sprachtools.Translate("Eingeschränkter Listendruck\tStrgD"), new EventHandler(OnDrucken));
			else
				miDrucken = new MenuItem(Sprachtools.Translate("Listendruck\tStrgD"), new EventHandler(OnDrucken));
			miDrucken.MergeOrder = 1;
			contextMenu.MenuItems.Add(miDrucken);
		}

		/// <summary>
		/// Runs only Init, so the context menu, the tooltip, and the search and print menu items
		/// are not created.
		/// </summary>
		[Obsolete("bitte den standardconstructor nehmen und die headerstyle property verwenden")]
		public FenvitoListView(bool sortable)
		{
			Init(sortable);
		}

		/// <summary>
		/// Sets the details view with full-row selection and reorderable columns. It then builds
		/// the header context menu. Only the two sort entries and the separator are kept in fields,
		/// so contextMenu_Popup can hide them when sorting is off.
		/// </summary>
		private void Init(bool sortable)
		{
			FullRowSelect = true;
			GridLines = true;
			HideSelection = false;
			MultiSelect = false;
			View = System.Windows.Forms.View.Details;
			AllowColumnReorder = true;
			// Under Mono a handle made this early keeps the column header from showing; the header
			// handle only matters to the Win32 list view.
			if (Type.GetType("Mono.Runtime") == null)
				HeaderHandle = GetDlgItem(Handle, 0);

			columnHeaderContextMenu = new ContextMenu();
			sortAsc = new MenuItem(Sprachtools.Translate("Aufsteigend sortieren"), new EventHandler(Sort_Ascending));
			sortDesc = new MenuItem(Sprachtools.Translate("Absteigend sortieren"), new EventHandler(Sort_Descending));
			separatorSortFit = new MenuItem(Sprachtools.Translate("-"));
			columnHeaderContextMenu.MenuItems.Add(sortAsc);
			columnHeaderContextMenu.MenuItems.Add(sortDesc);
			columnHeaderContextMenu.MenuItems.Add(separatorSortFit);
			columnHeaderContextMenu.MenuItems.Add("Spalten anpassen..", new EventHandler(Spalten_Anpassen));
			columnHeaderContextMenu.MenuItems.Add("Spalten automatisch anpassen", new EventHandler(Spalten_AutoAnpassen));

			// The user and connection are fixed here. All later load and save code goes through
			// these fields.
			if (User.Current != null)
			{
				user = User.Current;
				dbConn = user.Datenbankverbindung;
			}
		}

		/// <summary>
		/// Also disposes the tooltip and clears the reference to it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (toolTip != null)
				{
					toolTip.Dispose();
					toolTip = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			// 
			// contextMenu
			// 
			contextMenu = new System.Windows.Forms.ContextMenu();

			// 
			// toolTip
			// 
			toolTip = new System.Windows.Forms.ToolTip(components);
			SuspendLayout();
			// 
			// FenvitoListView
			// 
			ContextMenu = contextMenu;
			ResumeLayout(false);

		}
		#endregion
		#endregion constructor

		#region Scroll Event
		public event ScrollEventHandler IsScrolled
		{
			add { isScrolled += value; }
			remove { isScrolled -= value; }
		}

		/// <summary>
		/// Always raised by OnScroll with the parameterless constructor, so scrolled stays false.
		/// The type hides the Windows Forms ScrollEventArgs inside this class.
		/// </summary>
		public class ScrollEventArgs : EventArgs
		{
			public bool scrolled;
			public ScrollEventArgs(bool isscrolled)
			{
				scrolled = isscrolled;
			}
			public ScrollEventArgs()
			{
			}
		}

		public delegate void ScrollEventHandler(object sender, ScrollEventArgs e);
		#endregion Scroll Event

		#region Header Clicked Event
		public event EventHandler HeaderClicked
		{
			add { headerClicked += value; }
			remove { headerClicked -= value; }
		}
		#endregion Header Clicked Event

		#region overrides

		//TOOLS
		public int ItemHeight
		{
			// For an empty list, a placeholder item is added so a row exists to measure, then
			// removed again by index 0.
			get
			{
				if (TopItem != null)
					return TopItem.Bounds.Height;
				else
				{
					Items.Add(itemhack);
					Int32 i = TopItem.Bounds.Height;
					Items.RemoveAt(0);
					return i;
				}
			}
		}

		public int HeaderHeight
		{
			// The top of the first visible row equals the bottom of the column header in details
			// view. An empty list uses the same placeholder item as ItemHeight.
			get
			{
				if (TopItem != null)
					return TopItem.Bounds.Top;
				else
				{
					Items.Add(itemhack);
					Int32 i = TopItem.Bounds.Top;
					Items.RemoveAt(0);
					return i;
				}
			}
		}

		#region AllowDrop
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				// If the base setter throws InvalidOperationException, the message is traced and
				// drop support is set to false.
				try
				{
					base.AllowDrop = value;
				}
				catch (System.InvalidOperationException e)
				{
					System.Diagnostics.Trace.WriteLine(e.Message, "FenvitoListView.AllowDrop");
					base.AllowDrop = false;
				}
			}
		}
		#endregion

		#region FontHeight
		/// <summary>
		/// Exposes the protected FontHeight property under another name and keeps it out of
		/// designer serialization.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public int FenvitoFontHeight
		{
			// Get: Gets information unique to each Property.
			get
			{
				return FontHeight;
			}

			// Set: Sets information unique to each Property.
			set
			{
				FontHeight = value;
			}
		}

		#endregion
		#endregion overrides

		/// <summary>
		/// Text of the temporary item that ItemHeight and HeaderHeight add to an empty list.
		/// </summary>
		private const String itemhack = "Dieser Text sollte nicht sichtbar sein! (Hack um Maße im ListView zu ermitteln.)";
		#region ScrollBarOffsetX
		public int ScrollBarOffsetX()
		{
			// Bar 0 is the horizontal scroll bar. Hittest adds this offset to a client x
			// coordinate.
			return Win32.GetScrollPos(Handle, 0);
		}
		#endregion ScrollBarOffsetX

		#region ScrollBarOffsetY
		public int ScrollBarOffsetY()
		{
			// Bar 1 is the vertical scroll bar. The tooltip code adds this value to a row index
			// computed from the mouse y.
			return Win32.GetScrollPos(Handle, 1);
		}
		#endregion ScrollBarOffsetY

		#region OnHeaderBegin/EndDrag
		/// <summary>
		/// Hooks called from WndProc. A resize or drag of a visible column marks the layout for
		/// saving when the handle is destroyed.
		/// </summary>
		virtual protected void OnHeaderTracking()
		{
			bColumnWasChanged = true;
		}

		virtual protected void OnHeaderEndDrag()
		{
			bColumnWasChanged = true;
		}

		/// <summary>
		/// Empty hook for derived lists. It is called after any change to column order, width or
		/// visibility.
		/// </summary>
		virtual protected void OnColumnOrderChanged()
		{
		}
		#endregion OnHeaderBegin/EndDrag


		#region MoveFromTo
		/// <summary>
		/// Indices past the end are clamped to the last item, and negative or equal indices do
		/// nothing. For example, with 5 items, MoveFromTo(7, 1) moves item 4 to position 1. The
		/// target index applies to the list after the removal.
		/// </summary>
		public void MoveFromTo(int lviIndexFrom, int lviIndexTo)
		{
			if ((lviIndexFrom >= Items.Count) || (lviIndexTo >= Items.Count))
			{
				lviIndexFrom = Math.Min(lviIndexFrom, Items.Count - 1);
				lviIndexTo = Math.Min(lviIndexTo, Items.Count - 1);
			}

			if ((lviIndexFrom >= 0) && (lviIndexTo >= 0)
				 && (lviIndexFrom != lviIndexTo))
			{
				ListViewItem lvi = Items[lviIndexFrom];
				Items.RemoveAt(lviIndexFrom);
				Items.Insert(lviIndexTo, lvi);
			}
		}
		#endregion MoveFromTo

		#region WndProc
		protected override void WndProc(ref Message m)
		{
			// An activating click in the top 20 pixels, roughly the header, while the control is
			// unfocused sets NoAutoFocus. This is checked before the base handles the message.
			if (m.Msg == 0x0021) // WM_MOUSEACTIVATE
			{
				Point pCur = PointToClient(Cursor.Position);  // Mousecursor vom Desktop holen und konvertieren
				if (pCur.Y < 20 && !Focused)
				{
					NoAutoFocus = true;
				}
			}

			base.WndProc(ref m);
			switch (m.Msg)
			{
				// Reflected notification. A double click is turned into OnDoubleClick with the
				// current mouse position.
				case 0x204E: // OCM_NOTIFY
					NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
					if (nmhdr.code == -3) // NM_DBLCLK
					{
						Point p = PointToClient(Control.MousePosition);
						MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);

						OnDoubleClick(e);
					}
					break;
				// Horizontal, vertical and wheel scrolling all raise IsScrolled.
				case 0x0114: // WM_HSCROLL
					OnScroll(this, EventArgs.Empty);
					break;
				case 0x0115: // WM_VSCROLL
					OnScroll(this, EventArgs.Empty);
					break;
				case 0x020A: // WM_MOUSEWHEEL
					OnScroll(this, EventArgs.Empty);
					break;
				case 0x004E: // WM_NOTIFY
					// Header notifications are handled only after the user settings are loaded,
					// because columnWidths is read below.
					if (userSettingsLoaded)
					{
						NMHDR nh = (NMHDR)m.GetLParam(typeof(NMHDR));
						switch (nh.code)
						{
							// A result of 1 cancels the resize. Hidden (zero-width) columns
							// therefore cannot be widened by dragging the divider.
							case HDN_BEGINTRACKW:
								NMHEADER nmh = (NMHEADER)m.GetLParam(typeof(NMHEADER));
								if (nmh.iItem > columnWidths.Length)
									return;
								if (nmh.iItem >= 0 && GetColumnVisibilities()[nmh.iItem])
									OnHeaderTracking();
								else
									m.Result = (IntPtr)1;
								break;
							case HDN_BEGINDRAG:
								// The current order is saved before the drag starts. A drag of a
								// hidden column is cancelled.
								tempCO = GetColumnOrder();
								NMHEADER nmh2 = (NMHEADER)m.GetLParam(typeof(NMHEADER));
								if (nmh2.iItem > columnWidths.Length)
									return;
								if (nmh2.iItem >= 0 && !GetColumnVisibilities()[nmh2.iItem])
									m.Result = (IntPtr)1;
								break;
							case HDN_ENDDRAG:
								NMHEADER nmh3 = (NMHEADER)m.GetLParam(typeof(NMHEADER));
								if (nmh3.iItem > columnWidths.Length)
									return;
								// A drag that ends on a visible column is marked for saving.
								// Otherwise the drop is refused. In both cases the order captured
								// at drag start is then sent back to the control.
								if (nmh3.iItem >= 0 && GetColumnVisibilities()[nmh3.iItem])
									OnHeaderEndDrag();
								else
									m.Result = (IntPtr)1;
								SetColumnOrder();
								break;
							case -16:   // NM_RELEASEDCAPTURE
								OnColumnOrderChanged();
								break;
							case NM_RCLICK:    //-5
								// A right click on the header opens the sort and column menu at
								// the cursor.
								contextMenuPos = PointToClient(Cursor.Position);
								columnHeaderContextMenu.Show(this, contextMenuPos);
								m.Result = (IntPtr)1;
								break;
							default:
								break;
						}
					}
					break;
			}
		}
		#endregion WndProc

		#region GetColumn/Header...
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public bool Scrolled
		{
			// Always reads false, and the setter ignores its value.
			get { return false; }
			set { }
		}

		#region GetColumnOrder
		/// <summary>
		/// Element k of the result is the index of the column shown at display position k.
		/// </summary>
		public int[] GetColumnOrder()
		{
			int[] lparam = new int[Columns.Count];

			SendMessage(Handle, LVM_GETCOLUMNORDERARRAY, Columns.Count, lparam);

			return lparam;
		}
		#endregion GetColumnOrder

		public void SetSubItem(ListViewItem lvi, ColumnHeader ch, string text)
		{
			// ch.Index is -1 when the header belongs to no list, and the call then does nothing.
			Int32 i = ch.Index;
			if (i != -1)
			{
				lvi.SubItems[i].Text = text;
			}
		}

		#region GetColumnWidths
		/// <summary>
		/// The array is reallocated when the column count has changed, which drops the remembered
		/// widths. Zero widths are not copied, so a column that was 80 pixels wide and is now
		/// hidden still reports 80.
		/// </summary>
		public Int32[] GetColumnWidths()
		{
			if (columnWidths.Length != Columns.Count)
				columnWidths = new Int32[Columns.Count];

			for (int i = 0; i < Columns.Count; i++)
			{
				if (Columns[i].Width != 0)
					columnWidths[i] = Columns[i].Width;
			}
			return columnWidths;
		}
		#endregion GetColumnWidths

		#region HideColumn
		public void HideColumn(ColumnHeader cd)
		{
			HideColumn(cd, false);
		}

		/// <summary>
		/// Unless Silent, stored user settings are loaded first. Hiding means setting the width to
		/// 0, which every visibility check reads.
		/// </summary>
		public void HideColumn(ColumnHeader cd, bool Silent)
		{
			if (!Silent && !userSettingsLoaded)
				SetListViewColumns();

			Int32 i = cd.Index;
			Columns[i].Width = 0;
			GetColumnVisibilities()[i] = false;
			OnColumnOrderChanged();
		}
		#endregion HideColumn

		#region ShowColumn
		public void ShowColumn(ColumnHeader cd)
		{
			ShowColumn(cd, false);
		}

		/// <summary>
		/// A hidden column gets back its remembered width from GetColumnWidths.
		/// </summary>
		public void ShowColumn(ColumnHeader cd, bool Silent)
		{
			if (!Silent && !userSettingsLoaded)
				SetListViewColumns();

			Int32 i = cd.Index;

			if (!GetColumnVisibilities()[i])
			{
				Columns[i].Width = GetColumnWidths()[i];
				GetColumnVisibilities()[i] = true;
			}
			OnColumnOrderChanged();
		}
		#endregion ShowColumn

		#region GetColumnVisibilities
		/// <summary>
		/// Returns a new array on every call. It is derived only from the column widths, with 0
		/// meaning hidden.
		/// </summary>
		public bool[] GetColumnVisibilities()
		{
			bool[] lparam = new bool[Columns.Count];

			for (int i = 0; i < Columns.Count; i++)
			{
				lparam[i] = !(Columns[i].Width == 0);
			}

			return lparam;
		}
		#endregion GetColumnVisibilities

		#region GetColumnHeaderIndexAt
		/// <summary>
		/// p is in screen coordinates. The subitem hit test fills iSubItem with the column under
		/// the point.
		/// </summary>
		public int GetColumnHeaderIndexAt(Point p)
		{
			APIsStructs.LVHITTESTINFO info;
			info = new APIsStructs.LVHITTESTINFO();
			info.pt = new APIsStructs.POINTAPI(PointToClient(p));
			APIsUser32.SendMessage(Handle, APIsConstants.LVM_SUBITEMHITTEST, 0, ref info);

			return info.iSubItem;
		}
		#endregion GetColumnHeaderIndexAt
		#endregion GetColumn/Header...

		#region Protected

		/// <summary>
		/// Besides storing the flag, switches between the protected and default colors.
		/// </summary>
		public virtual bool Protected
		{
			get
			{
				return isProtected;
			}
			set
			{
				if (value)
				{
					BackColor = FenvitoColors.ProtectedBackColor;
					ForeColor = FenvitoColors.ProtectedFontColor;
				}
				else
				{
					BackColor = FenvitoColors.DefaultBackColor;
					ForeColor = FenvitoColors.DefaultFontColor;
				}
				isProtected = value;
			}
		}
		#endregion Protected

		#region Designer-Einstellungen, Suchzustand, Neu-Eintrag

		// Set by the designer code of the forms; kept so those forms load.
		public bool SpalteAnpassen { get; set; }
		public int[] SpaltenGeschützt { get; set; }

		// State of SucheInListViewAdvanced between two openings (backupValues stores, RecoverAllValues reads).
		public int[] RecoverIndexes { get; set; } = new int[] { -1, -1 };
		/// <summary>
		/// Order of the flags: changeDirection, wortGefunden, reInit, bypass, fensterWasClosed, the
		/// same order backupValues writes them.
		/// </summary>
		public bool[] RecoverConditions { get; set; } = new bool[5];
		public string RecoverText { get; set; } = "";
		public Color RecoverBackgroundColor { get; set; } = Color.Empty;

		public void backupValues(int sIndex, int pIndex, bool changeDirection, bool wortGefunden, bool reInit, bool bypass, bool fensterWasClosed, string pText, Color backColor)
		{
			RecoverIndexes = new int[] { sIndex, pIndex };
			RecoverConditions = new bool[] { changeDirection, wortGefunden, reInit, bypass, fensterWasClosed };
			RecoverText = pText;
			RecoverBackgroundColor = backColor;
		}

		[DefaultValue(false)]
		public bool EnableColorListView { get; set; }

		/// <summary>
		/// Created on first read with blue text. The getter does not add it to Items.
		/// </summary>
		ListViewItem neuItem;
		/// <summary>Die "Neu"-Zeile der Liste, mit der ein neuer Eintrag begonnen wird.</summary>
		public ListViewItem NeuItem
		{
			get
			{
				if (neuItem == null)
				{
					neuItem = new ListViewItem(Sprachtools.Translate("Neu"));
					neuItem.ForeColor = Color.Blue;
				}
				return neuItem;
			}
		}

		#endregion

		#region SortOnHeaderClick
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(true)]
		public bool SortOnHeaderClick
		{
			set { sortOnHeaderClick = value; }
			get { return sortOnHeaderClick; }
		}
		#endregion SortOnHeaderClick

		/// <summary>
		/// Returns the current sort column index, not a selection.
		/// </summary>
		public global::System.Int32 AusgewählteSpalte
		{
			get { return curr_sortColumn; }
		}

		public global::System.Boolean SortierungAufsteigend
		{
			get { return curr_sortDirection; }
		}

		/// <summary>
		/// Redeclared so the designer default matches the false set in Init.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public new bool MultiSelect
		{
			get
			{
				return base.MultiSelect;
			}
			set
			{
				base.MultiSelect = value;
			}
		}

		#region Load_CustomSortColumn
		public bool Load_CustomSortColumn(DB_Connection dbc)
		{
			return Load_CustomSortColumn(dbc, false);
		}

		/// <summary>
		/// After a successful load it never queries again, and only re-sorts when Sortieren is
		/// true. It returns true only when a stored row for this list name and user was found. When
		/// none is found, bColSort_Loaded is reset, so the next call queries again.
		/// </summary>
		public bool Load_CustomSortColumn(DB_Connection dbc, bool Sortieren)
		{
			if (bColSort_Loaded)
			{
				if (Sortieren)
					SortBy();
				return false;
			}

			bool oldval = false;
			try
			{
				string name = ListViewName(this);
				if (dbc != null && user != null && name != null)
				{
					oldval = dbc.ExceptionsEnabled;
					// Without Sortieren, only the header marker is updated, so the marker can show
					// a sort order that the rows do not yet have.
					using (DataReaderEx rd = dbc.getResultReaderEx(
						"SELECT s.SortColumnIdx,s.bAsc FROM ListViews l,ListViewColumnSort s WHERE l.aName='" +
						name + "' AND l.ListViewID=s.ListViewID AND s.UserID=" + user.ID))
					{
						bColSort_Loaded = true;
						if (rd.Read())
						{
							curr_sortColumn = rd.GetInt32(0);
							curr_sortDirection = rd.GetBoolean(1);

							if (Sortieren)
								SortBy();
							else
								SetSortedColumnImage(curr_sortColumn, curr_sortDirection);
							return true;
						}
					}
				}
				bColSort_Loaded = false;
				return false;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message, "ZLV");
				return false;
			}
			finally
			{
				// Re-enables exceptions on the connection if they were enabled before the query.
				if (oldval)
					dbc.EnableExceptions();
			}
		}
		#endregion Load_CustomSortColumn

		#region CreateNewItem
		public ListViewItem CreateNewItem(object tag)
		{
			// One empty text per column, so SubItems[i] exists for every column index. The item is
			// appended at the end and not selected.
			ListViewItem lvi = new ListViewItem(new string[Columns.Count]);
			lvi.Tag = tag;
			Items.Add(lvi);
			return lvi;
		}
		#endregion CreateNewItem

		#region InsertNewItem
		virtual public ListViewItem InsertNewItem(object tag)
		{
			// Like CreateNewItem, but the new item also becomes the only selection, gets the focus
			// and is scrolled into view.
			UnselectAll();
			ListViewItem lvi = new ListViewItem(new string[Columns.Count]);
			lvi.Tag = tag;
			Items.Add(lvi);
			lvi.Selected = true;
			lvi.Focused = true;
			EnsureVisible(lvi.Index);
			return lvi;
		}
		#endregion InsertNewItem

		#region Empty
		virtual public void Empty()
		{
			Items.Clear();
		}
		#endregion Empty

		#region personal functions
		/// <summary>
		/// Uses the current designer widths as the layout when no stored settings exist.
		/// </summary>
		private void SetDefaultColumns()
		{
			columnWidths = new Int32[Columns.Count];
			for (int i = 0; i < columnWidths.Length; i++)
			{
				columnWidths[i] = Columns[i].Width;
			}
		}

		private void SetColumnOrder()
		{
			SendMessage(Handle, LVM_SETCOLUMNORDERARRAY, tempCO.Length, tempCO);
		}

		/// <summary>
		/// Adopts the given array as columnWidths, so the clamping below changes the caller's array
		/// too. A visible column is kept at least 3 pixels wide, because a width of 0 would mean
		/// hidden. For example, a stored width of 0 with visibility true becomes 3.
		/// </summary>
		private void SetColumnOrder(Int32[] columnWidths, Int32[] columnOrder, bool[] columnVisibilities)
		{
			this.columnWidths = columnWidths;

			SendMessage(Handle, LVM_SETCOLUMNORDERARRAY, columnOrder.Length, columnOrder);

			for (int i = 0; i < Columns.Count; i++)
			{

				if (columnVisibilities[i])
				{
					if (columnWidths[i] < 3)
						columnWidths[i] = 3;
					Columns[i].Width = columnWidths[i];
				}
				else
				{
					Columns[i].Width = 0;
				}
			}
			OnColumnOrderChanged();
			Refresh();
		}

		private void Spalten_Anpassen(object sender, EventArgs e)
		{
			Console.WriteLine("Spalten_Anpassen");
			// Refreshes columnWidths before the editor reads it.
			GetColumnWidths();
			ListViewColumnEditor lce = new ListViewColumnEditor(this);

			if (lce.ShowDialog() == DialogResult.OK)
			{
				// Applies the editor's order and visibilities with the remembered widths, and
				// marks the layout for saving.
				SetColumnOrder(columnWidths, lce.ColumnOrderArray, lce.ColumnVisibilityArray);
				bColumnWasChanged = true;
				OnColumnOrderChanged();
			}
		}

		private void Spalten_AutoAnpassen(object sender, EventArgs e)
		{
			bool Checkboxes = CheckBoxes;
			bool hasSmallIcons = SmallImageList != null;
			bool hasLargeIcons = LargeImageList != null;
			// A width of -2 on the last column stretches it to fill the remaining space. The
			// temporary empty column keeps every real column from being last while it is sized,
			// and it is removed afterwards.
			Int32 i = Columns.Add(new ColumnHeader());
			for (Int32 j = 0; j < Columns.Count; j++)
			{
				// Hidden columns keep their width of 0.
				if (Columns[j].Width != 0)
				{
					Columns[j].Width = ColumnAutoSizeUseHeader;
					if (j == 0)
					{
						// The first column gets 8 more pixels when checkboxes or images share its
						// space.
						if (Checkboxes || StateImageList != null || hasSmallIcons || hasLargeIcons)
							Columns[j].Width += 8;
					}
				}
			}
			Columns.RemoveAt(i);
			bColumnWasChanged = true;
			OnColumnOrderChanged();
		}

		/// <summary>
		/// Every column, including hidden ones, gets the larger of its header-fitted and
		/// content-fitted widths. For example, a header that needs 60 pixels with content of 90
		/// gives 90.
		/// </summary>
		public void SetColumnAutoSize()
		{
			BeginUpdate();
			Int32 x;
			foreach (ColumnHeader i in Columns)
			{
				x = 0;
				i.Width = ColumnAutoSizeUseHeader;
				x = i.Width;
				i.Width = ColumnAutoSize;
				if (x > i.Width)
					i.Width = x;
			}
			EndUpdate();
		}

		/// <summary>
		/// This walks the columns in display order and sums their widths, taking horizontal
		/// scrolling into account. A point right of every column yields Columns.Count.
		/// </summary>
		private int Hittest(Point p)
		{
			// For example, with widths 100, 80 and 50 for columns 0, 1 and 2 and order [2, 0, 1],
			// x = 120 passes column 2 (sum 50) and stops at column 0 (sum 150).
			int x = p.X + ScrollBarOffsetX();
			int width = 0;
			foreach (int index in GetColumnOrder())
			{
				width += Columns[index].Width;
				if (x <= width)
					return index;
			}
			return Columns.Count;
		}

		#region setMenuItems
		private void Sort_Ascending(object sender, EventArgs e)
		{
			// A click right of the last column gives Columns.Count, which SortBy rejects with a
			// trace message.
			if (AllowSorting)
				SortBy(Hittest(contextMenuPos), true);
		}

		private void Sort_Descending(object sender, EventArgs e)
		{
			if (AllowSorting)
				SortBy(Hittest(contextMenuPos), false);
		}
		#endregion setMenuItems

		#region Selection
		#region SelectNextItem
		/// <summary>
		/// With nothing selected, the first item is selected and true is returned. Otherwise
		/// selection moves one row below the first selected item. At the last item it returns false
		/// and the selection stays unchanged.
		/// </summary>
		public virtual bool SelectNextItem()
		{
			if (Items.Count == 0)
				return false;

			if (SelectedIndices.Count == 0)
			{
				Items[0].Selected = true;
				Items[0].Focused = true;
				return true;
			}

			Int32 next = SelectedIndices[0] + 1;
			if (next < Items.Count)
			{
				UnselectAll();

				Items[next].Selected = true;
				Items[next].Focused = true;
				EnsureVisible(next);
				return true;
			}
			return false;
		}
		#endregion SelectNextItem

		#region SelectPrevItem
		/// <summary>
		/// Like SelectNextItem but upwards. At the first item nothing changes.
		/// </summary>
		public virtual void SelectPrevItem()
		{
			if (Items.Count == 0) return;
			if (SelectedIndices.Count == 0)
			{
				Items[0].Selected = true;
				Items[0].Focused = true;
				return;
			}

			Int32 iPrev = SelectedIndices[0] - 1;
			if (iPrev >= 0)
			{
				UnselectAll();

				Items[iPrev].Selected = true;
				Items[iPrev].Focused = true;
				EnsureVisible(iPrev);
			}
		}
		#endregion SelectPrevItem

		/// <summary>
		/// The page size is the client height divided by the row height, for example 300 / 20 = 15
		/// rows. The target is clamped to 0. With nothing selected, item 0 is selected without
		/// being focused.
		/// </summary>
		public virtual void PageUp()
		{
			if (Items.Count == 0) return;
			if (SelectedIndices.Count == 0)
			{
				Items[0].Selected = true;
				return;
			}

			Int32 i = SelectedIndices[0];
			Int32 j;
			for (j = SelectedItems.Count - 1; j >= 0; j--)
			{
				SelectedItems[j].Selected = false;
			}

			int pagesize = (ClientSize.Height / Items[0].Bounds.Height);
			int target = i - pagesize;
			if (target < 0)
				target = 0;
			Items[target].Selected = true;
			Items[target].Focused = true;
			EnsureVisible(target);
		}

		/// <summary>
		/// Moves down by the same page size and clamps to the last item.
		/// </summary>
		public virtual void PageDown()
		{
			if (Items.Count == 0) return;
			if (SelectedIndices.Count == 0)
			{
				Items[0].Selected = true;
				return;
			}

			Int32 i = SelectedIndices[0];
			Int32 j;
			for (j = SelectedItems.Count - 1; j >= 0; j--)
			{
				SelectedItems[j].Selected = false;
			}

			int pagesize = (ClientSize.Height / Items[0].Bounds.Height);
			int target = i + pagesize;
			if (target >= Items.Count)
				target = Items.Count - 1;
			Items[target].Selected = true;
			Items[target].Focused = true;
			EnsureVisible(target);
		}

		#region DeleteItem
		virtual public void DeleteItem(ListViewItem lvi)
		{
			// The index is read before removal. An index of -1 means the item is not in this list,
			// so nothing else happens.
			Int32 i = lvi.Index;
			Items.Remove(lvi);
			if (i == -1)
				return;

			// The item that moved into the freed slot is selected. If the removed item was the
			// last one, the new last item is selected. An empty list is left without a selection.
			if (i < Items.Count)
			{
				Items[i].Selected = true;
				Items[i].Focused = true;
			}
			else if (Items.Count != 0)
			{
				Items[i - 1].Selected = true;
				Items[i - 1].Focused = true;
			}
		}

		/// <summary>
		/// Removes only the first item whose Tag matches, and returns false when there is none.
		/// </summary>
		virtual public bool DeleteItem(object tag)
		{
			ListViewItem lvi = FindByTag(tag);

			if (lvi == null)
				return false;
			DeleteItem(lvi);
			return true;
		}
		#endregion DeleteItem

		/// <summary>
		/// Clears both selection and focus of every selected item.
		/// </summary>
		virtual protected void UnselectAll()
		{
			foreach (ListViewItem lvi in SelectedItems)
			{
				lvi.Selected = false;
				lvi.Focused = false;
			}
		}
		#endregion Selection

		#region overrides
		#region Items
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual new ListViewItemsBase Items
		{
			// The wrapper is created once around base.Items. Because of 'new' this hides the base
			// member and does not override it, so code that holds a plain ListView reference gets
			// the base collection.
			get
			{
				if (items == null)
					items = new ListViewItemsBase(base.Items);
				return items;
			}
		}
		#endregion Items

		#region SelectedItems
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual new SelectedItemsBase SelectedItems
		{
			get
			{
				if (selectedItems == null)
					selectedItems = new SelectedItemsBase(base.SelectedItems);
				return selectedItems;
			}
		}
		#endregion SelectedItems

		#region SelectedIndices
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual new SelectedIndicesBase SelectedIndices
		{
			get
			{
				if (selectedIndices == null)
					selectedIndices = new SelectedIndicesBase(base.SelectedIndices);
				return selectedIndices;
			}
		}
		#endregion SelectedIndices

		#region FocusedItem
		public virtual new ListViewItem FocusedItem
		{
			get
			{
				return base.FocusedItem;
			}
		}
		#endregion FocusedItem

		#region EnsureSelected
		/// <summary>
		/// With items but no selection, selects the focused item or else the first one. It then
		/// focuses the control and makes it the active control of its form.
		/// </summary>
		public virtual void EnsureSelected()
		{
			if (Items.Count != 0 && SelectedItems.Count == 0)
			{
				if (FocusedItem != null)
				{
					FocusedItem.Selected = true;
					FocusedItem.Focused = true;
				}
				else
				{
					Items[0].Selected = true;
					Items[0].Focused = true;
				}
			}
			Focus();
			if (FindForm() != null)
				FindForm().ActiveControl = this;
		}
		#endregion EnsureSelected

		#region EnsureVisible
		public virtual new void EnsureVisible(int Index)
		{
			base.EnsureVisible(Index);
		}
		#endregion EnsureVisible

		#region FindByTag
		/// <summary>
		/// A null tag matches an item whose Tag is null. Otherwise the item's Tag.Equals decides.
		/// This is a linear scan that returns the first match.
		/// </summary>
		virtual public ListViewItem FindByTag(object tag)
		{
			foreach (ListViewItem lvi in Items)
			{
				if ((tag == null && lvi.Tag == null) || (lvi.Tag != null && lvi.Tag.Equals(tag)))
				{
					return lvi;
				}
			}
			return null;
		}
		#endregion FindByTag
		#endregion overrides

		#region SortBy
		/// <summary>
		/// Reapplies the current sort column and direction, for example after items have been
		/// reloaded.
		/// </summary>
		virtual public void SortBy()
		{
			SortBy(curr_sortColumn, curr_sortDirection);
		}

		virtual public void SortBy(ColumnHeader ch, bool ascend)
		{
			//assumes ch is contained in listview, else index will be -1
			SortBy(ch.Index, ascend);
		}

		/// <summary>
		/// A column of -1 only removes the markers. Each header loses an existing marker and 15
		/// pixels, and the target column gains a marker and 15 pixels. For example, a 100-pixel
		/// header "Name" sorted ascending becomes "▲ Name" at 115 pixels.
		/// </summary>
		protected void SetSortedColumnImage(int column, bool ascend)
		{
			string content;
			bool bChange;
			int width;
			if (column < -1 || column >= Columns.Count)
			{
				Trace.WriteLine("FAIL: " + column + " / " + Columns.Count, "ZLV");
				return;
			}

			BeginUpdate();
			for (int i = 0; i < Columns.Count; i++)
			{
				bChange = false;
				content = Columns[i].Text;
				width = Columns[i].Width;

				//remove old image (if any), and decrease width("-15px")
				if (content.StartsWith(c1) || content.StartsWith(c2))
				{
					content = content.Remove(0, 2);
					width -= SortIconWidth;
					bChange = true;
				}
				//set image and increase width("+15px")
				if (i == column && column >= 0)
				{

					content = ascend ? c1 + content : c2 + content;
					width += SortIconWidth;
					bChange = true;
				}
				if (bChange)
				{
					Columns[i].Text = content;
					// A hidden column would end at -15 when its marker is removed, so its width is
					// left alone and it stays hidden.
					if (width > 0)
						Columns[i].Width = width;
				}
			}
			EndUpdate();
		}

		virtual public void SortBy(int column, bool ascend)
		{
			if (column < -1 || column >= Columns.Count)
			{
				Trace.WriteLine("FAIL: " + column + " / " + Columns.Count, "ZLV");
				return;
			}

			SetSortedColumnImage(column, ascend);

			// -1 clears the markers without sorting and without changing the stored sort state.
			if (column == -1)
				return;

			curr_sortColumn = column;
			curr_sortDirection = ascend;

			if (types == null)
				ListViewItemSorter = new StringComparer(column, ascend);
			else
			{
				object typeEntry = types[Columns[column]];
				// A column that has no entry in types uses the default enum value. A type without
				// a case leaves the comparer null.
				FenvitoColumnTypes t = typeEntry == null ? default(FenvitoColumnTypes) : (FenvitoColumnTypes)typeEntry;
				BaseComparer comparer = null;
				switch (t)
				{
					case FenvitoColumnTypes.Nummer:
						comparer = new NummerComparer(column, ascend);
						break;
					case FenvitoColumnTypes.INT:
						comparer = new IntComparer(column, ascend);
						break;
					case FenvitoColumnTypes.STRING:
						comparer = new StringComparer(column, ascend);
						break;
					case FenvitoColumnTypes.DATE:
					case FenvitoColumnTypes.DATETIME:
						comparer = new DateComparer(column, ascend);
						break;
					case FenvitoColumnTypes.DECIMAL:
						comparer = new DecimalComparer(column, ascend);
						break;
					case FenvitoColumnTypes.EINHEIT:
						comparer = new EinheitenComparer(column, ascend);
						break;
					case FenvitoColumnTypes.TAG:
						comparer = new TagComparer(column, ascend);
						break;
				}
				// A TreeListView sorts through its own sorter property and its own Sort.
				if (this is TreeListView)
					((TreeListView)this).TreeViewItemSorter = (comparer == null) ? null : (BaseComparer)comparer;
				else
					ListViewItemSorter = comparer;
			}
			if (this is TreeListView)
				((TreeListView)this).Sort();
			else
				Sort();
			// The comparer is dropped right after sorting, so it does not stay set on the control.
			ListViewItemSorter = null;
			// Scrolls the first selected item back into view unless it is the first or the last
			// row.
			if (SelectedItems.Count != 0 && SelectedItems[0].Index > 0 && SelectedItems[0].Index != items.Count - 1)
				EnsureVisible(SelectedItems[0].Index);
		}
		#endregion SortBy

		#region SetColumnTypes
		/// <summary>
		/// Needs exactly one type per column. The keys are the ColumnHeader objects, so a type
		/// stays with its column after reordering. A column added later has no entry.
		/// </summary>
		virtual public void SetColumnTypes(params FenvitoColumnTypes[] typeArray)
		{
			int n = Columns.Count;
			if (typeArray.Length != n)
				throw new ArgumentException(Sprachtools.Translate("The count of types must be equal to the column count."));

			types = new Hashtable(n);
			for (int i = 0; i < n; i++)
			{
				types.Add(Columns[i], typeArray[i]);
			}
		}
		#endregion SetColumnTypes

		#region SortBehavior

		#region AllowSorting
		/// <summary>
		/// Kompatibilitätsmethode, gibt zurück, ob die ZLV Headerclicks benutzen darf um Sortieren auszulösen
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public bool AllowSorting
		{
			get
			{
				// Sorting is on exactly when the header style is Clickable. The setter ignores its
				// value.
				return HeaderStyle == ColumnHeaderStyle.Clickable;
			}
			set { }
		}
		#endregion AllowSorting

		#region OnColumnClick
		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			if (AllowSorting)
			{
				// A repeat click on a column sorted ascending switches it to descending. Any other
				// click sorts ascending. For example, clicking column 2 three times gives
				// descending, ascending, descending when it started ascending.
				curr_sortDirection = !(curr_sortColumn == e.Column && curr_sortDirection);
				curr_sortColumn = e.Column;
				if (sortOnHeaderClick)
				{
					bSortingWasChanged = true;
					SortBy(e.Column, curr_sortDirection);
				}
				else
				{
					// Without sortOnHeaderClick only the marker changes, and bSortingWasChanged is
					// not set, so the choice is not saved.
					SetSortedColumnImage(curr_sortColumn, curr_sortDirection);
				}
				if (headerClicked != null)
					headerClicked(this, new EventArgs());
			}
		}
		#endregion OnColumnClick
		#endregion SortBehavior

		#region OnClick
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
		}
		#endregion OnClick

		#region ProcessCmdKey
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// With no selection, Return moves the focus to the next control and Shift+Return to
			// the previous one.
			if (SelectedIndices.Count == 0)
			{
				if (keyData == Keys.Return)
				{
					Toolkit.Next(this);
					return true;
				}
				if (keyData == (Keys.Return | Keys.Shift))
				{
					Toolkit.Prev(this);
					return true;
				}
			}
			// The search key comes from the configured key map. Ctrl+D prints the list. The paging
			// keys are handled only for non-virtual lists.
			if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.SuchDialog))
			{
				OnSuchen();
				return true;
			}
			else if (keyData == (Keys.Control | Keys.D))
			{
				ListenDruck();
				return true;
			}
			if (!(this is FenvitoVirtualListView))
			{
				if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Nächster))
				{
					PageDown();
					return true;
				}
				if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Voriger))
				{
					PageUp();
					return true;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion ProcessCmdKey

		[DefaultValue(true)]
		public bool AutoSaveUserSettings
		{
			get
			{
				return autoSaveUserSettings;
			}
			set
			{
				autoSaveUserSettings = value;
			}
		}

		/// <summary>
		/// The next SetListViewColumns call loads the stored layout again.
		/// </summary>
		public void ResetUserSettingsLoaded()
		{
			userSettingsLoaded = false;
		}

		#region OnVisibleChanged
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Settings load on the first time the control becomes visible inside a form, before
			// the base raises VisibleChanged.
			if (AutoSaveUserSettings && User.Current != null)
			{
				if (Visible)
				{
					if (FindForm() != null)
						SetListViewColumns();
				}
			}
			base.OnVisibleChanged(e);
		}
		#endregion OnVisibleChanged

		public event EventHandler UserSettingsLoading;
		public event EventHandler UserSettingsLoaded;
		public event EventHandler BeforeSaveUserSettings;

		#region OnHandleDestroyed
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			// Saves only when the settings were loaded and something changed, and never in design
			// mode.
			if (AutoSaveUserSettings && !DesignMode && User.Current != null && userSettingsLoaded)
			{
				if (bColumnWasChanged || bSortingWasChanged)
				{
					SaveListViewColumns();
				}
			}
		}
		#endregion OnHandleDestroyed

		#region ListViewName
		private string ListViewName(System.Windows.Forms.ListView lv)
		{
			// The key is the form's full type name plus '.' and the control name. An unnamed
			// control uses '$' plus its full type name.
			if (listViewName == null || listViewName.Length < 4)
			{
				string FormName = "";
				string ListViewName = lv.Name == "" ? '$' + lv.GetType().FullName : '.' + lv.Name;

				try
				{
					System.Windows.Forms.Form form = lv.FindForm();
					if (form != null)
					{
						FormName = form.GetType().FullName;
					}
					else
					{
						// Without a form, the call stack is searched for a constructor of a class
						// derived from Form or FenvitoBaseForm. The names of its class chain and
						// of the control's parents, joined with ':', stand in for the form name.
						string type = "";
						string s = "";
						System.Diagnostics.StackTrace myTrace = new System.Diagnostics.StackTrace();
						bool bfound = false;
						foreach (System.Diagnostics.StackFrame sf in myTrace.GetFrames())
						{
							type = "";
							System.Reflection.MethodBase method = sf.GetMethod();
							if (method.IsConstructor)
							{
								Type c1;
								for (Type c = method.DeclaringType; c != null; c = c1)
								{
									if (c.Equals(ZeBaFo) || c.Equals(SyWiFoFo))
									{
										bfound = true;
										break;
									}
									c1 = c.BaseType;
									if (c1 != null && (c1.Equals(ZeBaFo) || c1.Equals(SyWiFoFo)))
									{
										type = method.ReflectedType.FullName + ":" + type;
										bfound = true;
										break;
									}
									type = c.Name + ":" + type;
								}
							}
							if (bfound)
							{
								s = "";
								for (Control c = lv.Parent; c != null; c = c.Parent)
									s = c.Name + ":" + s;
								FormName = type + s.TrimEnd(':');
								break;
							}
						}
					}
				}
				catch
				{
					Trace.WriteLine("Kein Form für '" + ListViewName + " / " + lv.GetType().ToString() + "' gefunden!", "ZLV$");
				}
				// Keys longer than 100 characters get an '=' and the Base64 RIPEMD-160 hash of the
				// form part in front, and the form part is then cut to fit. For example, a control
				// part ".lvItems" of 8 characters leaves at most 92 characters for the form part,
				// and the hash stays at its front.
				if ((FormName + ListViewName).Length > 100)
				{
					try
					{
						MemoryStream ms = new MemoryStream();
						BinaryWriter bw = new BinaryWriter(ms, Encoding.Default);
						bw.Write(FormName);
						bw.Flush();
						ripemd160.Initialize();
						FormName = '=' + Convert.ToBase64String(ripemd160.ComputeHash(ms.ToArray())) + FormName;
						bw.Close();
					}
					catch
					{
					}
					int max = 100 - ListViewName.Length;
					if (FormName.Length > max)
						FormName = FormName.Substring(0, max);
				}
				listViewName = FormName + ListViewName;
			}
			return listViewName;
		}
		#endregion ListViewName

		/// <summary>
		/// Shared by all instances. ripemd160 is re-initialized before each use.
		/// </summary>
		private static System.Type typColumnHeader = typeof(ColumnHeader);
		private static System.Type SyWiFoFo = typeof(System.Windows.Forms.Form);
		private static System.Type ZeBaFo = typeof(FenvitoBaseForm);
		private static RIPEMD160Managed ripemd160 = new RIPEMD160Managed();

		#region ExtractColumnNames
		/// <summary>
		/// Finds instance fields of exactly type ColumnHeader whose value is one of this list's
		/// columns, and maps each field name to its header. When only some of the columns are
		/// found, it retries with the fields of the base type alone. GetFields does not return
		/// private fields declared in base classes.
		/// </summary>
		private Hashtable ExtractColumnNames()
		{
			Hashtable names = new Hashtable();
			try
			{
				int iIdx;
				System.Reflection.FieldInfo[] fia = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
				ColumnHeader h;
				foreach (System.Reflection.FieldInfo fi in fia)
				{
					if (fi.FieldType.Equals(typColumnHeader))
					{
						h = (ColumnHeader)fi.GetValue(this);
						iIdx = Columns.IndexOf(h);
						if (iIdx > -1)
						{
							names.Add(fi.Name, h);
						}
					}
				}
				if (names.Count > 0 && names.Count < Columns.Count)
				{
					names.Clear();
					fia = this.GetType().BaseType.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
					foreach (System.Reflection.FieldInfo fi in fia)
					{
						if (fi.FieldType.Equals(typColumnHeader))
						{
							h = (ColumnHeader)fi.GetValue(this);
							iIdx = Columns.IndexOf(h);
							if (iIdx > -1)
							{
								names.Add(fi.Name, h);
							}
						}
					}
				}

			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message, "FenvitoListView.ExtractColumnNames");
			}
			return names;
		}
		#endregion ExtractColumnNames

		#region ExtractColumnNamesEx
		/// <summary>
		/// Walks up the parents to the first container that has a field named like this control and
		/// holding it. It then maps that container's ColumnHeader fields that belong to this list.
		/// If there is no parent, the exception is traced and an empty table is returned.
		/// </summary>
		private Hashtable ExtractColumnNamesEx()
		{
			Hashtable names = new Hashtable();
			try
			{
				int iIdx;
				System.Reflection.FieldInfo fi;
				Control parent = this.Parent;
				ColumnHeader h;
				System.Type t = typeof(ColumnHeader);
				do
				{
					fi = parent.GetType().GetField(Name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
					if (fi != null)
						if (fi.GetValue(parent).Equals(this))
						{
							System.Reflection.FieldInfo[] fia = parent.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

							foreach (System.Reflection.FieldInfo fi2 in fia)
							{
								if (fi2.FieldType.Equals(t))
								{
									h = (ColumnHeader)fi2.GetValue(parent);
									iIdx = Columns.IndexOf(h);
									if (iIdx > -1)
									{
										names.Add(fi2.Name, h);
									}
								}
							}
						}
					if (names.Count > 0)
						break;
					parent = parent.Parent;
				} while (parent != null);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message, "FenvitoListView.ExtractColumnNames2");
			}
			return names;
		}
		#endregion ExtractColumnNamesEx

		#region Load_ListViewDataTable
		private FenvitoDataTable Load_ListViewDataTable(string sListViewID)
		{
			FenvitoDataTable ldt = null;
			// Runs only once per list name for the current user object, because the name is added
			// to ListViews_HT afterwards. On later calls it returns null, and SetListViewColumns
			// then reads the stored rows directly.
			if (!user.ListViews_HT.ContainsKey(ListViewName(this)))
			{
				try
				{
					int iLVID;
					if (String.IsNullOrEmpty(sListViewID))
					{
						using (var rd = dbConn.getResultReaderEx("SELECT ListViewID FROM ListViews WHERE aName='" + ListViewName(this) + "'"))
						{
							if (rd.Read())
								sListViewID = rd.GetString("ListViewID");
						}
					}
					// With no stored id, a ListViews row is inserted. If the insert reports a
					// duplicate entry, the existing id is read instead.
					if (String.IsNullOrEmpty(sListViewID))
					{
						dbConn.EnableExceptions();
						try
						{
							iLVID = dbConn.InsertValues_ID("ListViews", new Parameter("aName", ListViewName(this)));
							sListViewID = iLVID.ToString();
						}
						catch (FenvitoDuplicateEntryException)
						{
							sListViewID = dbConn.gettext("SELECT ListViewID FROM ListViews WHERE aName='" + ListViewName(this) + "'");
							iLVID = Convert.ToInt32(sListViewID);
						}
					}
					else
						iLVID = Convert.ToInt32(sListViewID);
					if (String.IsNullOrEmpty(sListViewID))
						return null;

					Hashtable names;
					// Column names come from the field names in the code. The virtual list tries
					// the containing form first.
					if (this.GetType().Equals(typeof(FenvitoVirtualListView)))
					{
						names = ExtractColumnNamesEx();
						if (names.Count == 0)
							names = ExtractColumnNames();
					}
					else
					{
						names = ExtractColumnNames();
						if (names.Count == 0)
							names = ExtractColumnNamesEx();
					}

					if (names.Count == 0)
						Trace.WriteLine("<KEINE Spaltennamen!!!>");


					if (names.Count > 0)
					{
						FenvitoDataTable ldtTemp = new FenvitoDataTable(
							dbConn,
							"listviewcolumnindices",
							"SELECT * FROM listviewcolumnindices WHERE ListViewID="
							  + sListViewID + " AND UserID=" + Benutzerverwaltung.User.Current.ID,
							  new ColumnDescriptor[]{ 
							new ColumnDescriptor("NewColumn", "int"),
							new ColumnDescriptor("oldVIndex", "int")},
							new string[] { "ListViewID", "PhysicalIndex" });

						Int32 ib = ldtTemp.GetOrdinal("ListViewID");
						Int32 iUID = ldtTemp.GetOrdinal("UserID");
						Int32 iP = ldtTemp.GetOrdinal("PhysicalIndex");
						Int32 iV = ldtTemp.GetOrdinal("VirtualIndex");
						Int32 iW = ldtTemp.GetOrdinal("Width");
						Int32 iVis = ldtTemp.GetOrdinal("bVisible");
						Int32 iname = ldtTemp.GetOrdinal("aName");

						// Stored rows can be matched by physical index only when their count
						// equals the current column count.
						bool bLocateByColIndex = ldtTemp.RowCount == Columns.Count;

						ldt = ldtTemp.CreateTemplate(dbConn);

						int iValid = 0;
						foreach (string key in names.Keys)
						{
							ColumnHeader h = (ColumnHeader)names[key];
							ldt.AddRow();
							ldt[ib] = iLVID;
							ldt[iP] = h.Index;
							ldt[iname] = key;
							ldt[iUID] = Benutzerverwaltung.User.Current.ID;
							// A stored row is matched by column name, or by physical index when
							// the counts agree. It keeps its display position, visibility and
							// width, and counts as valid only if both name and index agree.
							// Unmatched columns are marked new with display position -1 and their
							// current index in oldVIndex.
							if (ldtTemp.LocateEx("aName", key) || (bLocateByColIndex && ldtTemp.Locate("PhysicalIndex", h.Index.ToString())))
							{
								if (ldtTemp.GetString(iname) == key && ldtTemp.GetInt32(iP) == h.Index)
									iValid++;

								ldt["NewColumn"] = 0;
								ldt[iV] = ldtTemp.GetInt32(iV);
								ldt["oldVIndex"] = -1;
								ldt[iVis] = ldtTemp.GetInt32(iVis);
								ldt[iW] = ldtTemp.GetInt32(iW);
							}
							else
							{
								ldt["NewColumn"] = 1;
								ldt[iV] = -1;
								ldt["oldVIndex"] = h.Index;
								ldt[iVis] = h.Width != 0;
								ldt[iW] = h.Width;
							}
						}

						// Runs when not every column matched. Sorting by oldVIndex puts matched
						// rows (-1) first. Each display position that is still free goes to the
						// first new column whose old index is not greater. For example, with A at
						// 0, C at 1 and new B at index 1, position 2 goes to B.
						if (iValid != Columns.Count)
						{
							ldt.Sort(new FenvitoDataTable.ComparerDelegate((x, y) => (int)x - (int)y), ldt.GetOrdinal("oldVIndex"));
							for (int vIndex = 0; vIndex < Columns.Count; vIndex++)
							{
								if (!ldt.Locate("VirtualIndex", vIndex.ToString()))
								{
									ldt.First();
									while (!ldt.EOF)
									{
										Int32 iVOld = ldt.GetInt32("oldVIndex");
										if (iVOld != -1 && iVOld <= vIndex)
										{
											ldt[iV] = vIndex;
											ldt["oldVIndex"] = -1;
											break;
										}
										ldt.Next();
									}
								}
							}
							// Any display positions still free go to the remaining rows that have
							// -1.
							for (int vIndex = 0; vIndex < Columns.Count; vIndex++)
							{
								if (!ldt.Locate("VirtualIndex", vIndex.ToString()))
								{
									if (ldt.Locate("VirtualIndex", "-1"))
									{
										ldt[iV] = vIndex;
										ldt["oldVIndex"] = -1;
									}
								}
							}
							// Replaces this user's stored rows with the reconciled set in one
							// transaction.
							dbConn.BeginTransaction();
							dbConn.DeleteMultipleRows("listviewcolumnindices", "ListViewID=" + sListViewID + " AND UserID=" + Benutzerverwaltung.User.Current.ID);
							ldt.Update();
							dbConn.Commit();
						}

						user.ListViews_HT.Add(ListViewName(this), null);
					}
				}
				catch (Exception e)
				{
					// On failure the transaction is rolled back and null is returned.
					Trace.WriteLine(e.Message, "FenvitoListView.SetListViewColumns");
					dbConn.Rollback();
					ldt = null;
				}
			}
			return ldt;
		}
		#endregion Load_ListViewDataTable

		#region SetListViewColumns
		public void SetListViewColumns()
		{
			if (userSettingsLoaded) return;
			if (listViewName == null || listViewName.Length < 4)
			{
				listViewName = ListViewName(this);
				if (listViewName == null || listViewName.Length < 4)
					return;
			}
			System.Diagnostics.Trace.WriteLine("SetListViewColumns", "ZLV");
			if (UserSettingsLoading != null)
				UserSettingsLoading(this, EventArgs.Empty);
			int[] columnOrder = new int[Columns.Count];
			int[] columnWidths = new int[Columns.Count];
			bool[] columnVisibilities = new bool[Columns.Count];

			FenvitoDataTable ldt = null;

			// Finds an id only if this user has stored column rows for this list.
			string id = dbConn.gettext("SELECT l.ListViewID FROM ListViews l,ListViewColumnIndices c WHERE l.aName='"
				+ ListViewName(this) + "' AND l.ListViewID=c.ListViewID AND c.UserID=" + user.ID + " LIMIT 1");

			if (id != null)
				ldt = Load_ListViewDataTable(id);

			// The reconciled table is used only when it has one row per column. Rows are sorted by
			// physical index, so entry i belongs to column i.
			if (ldt != null && ldt.RowCount == Columns.Count)
			{
				ldt.Sort(new FenvitoDataTable.ComparerDelegate((x, y) => (int)x - (int)y), ldt.GetOrdinal("PhysicalIndex"));

				int i = 0;
				Int32 iw = ldt.GetOrdinal("Width");
				Int32 ivis = ldt.GetOrdinal("bVisible");
				Int32 iVirt = ldt.GetOrdinal("VirtualIndex");

				ldt.First();
				while (!ldt.EOF)
				{
					columnVisibilities[i] = ldt.GetBoolean(ivis);
					columnOrder[i] = ldt.GetInt32(iVirt);
					columnWidths[i] = ldt.GetInt32(iw);
					ldt.Next();
					i++;
				}
			}
			else
			{
				// With no stored rows, the current widths become the layout and loading is
				// finished.
				if (id == null)
				{
					SetDefaultColumns();
					userSettingsLoaded = true;
					if (UserSettingsLoaded != null)
						UserSettingsLoaded(this, EventArgs.Empty);
					return;
				}
				using (DataReaderEx rd = dbConn.getResultReaderEx(
							"SELECT bVisible,VirtualIndex,Width FROM ListViewColumnIndices WHERE ListViewID="
						+ id + " AND UserID=" + user.ID + " ORDER BY PhysicalIndex"))
					for (int i = 0; i < Columns.Count; i++)
					{
						// Fewer stored rows than columns discards the stored layout in favor of
						// the defaults.
						if (!rd.Read())
						{
							SetDefaultColumns();
							userSettingsLoaded = true;
							if (UserSettingsLoaded != null)
								UserSettingsLoaded(this, EventArgs.Empty);
							return;
						}
						columnVisibilities[i] = rd.GetBoolean("bVisible");
						columnOrder[i] = rd.GetInt32("VirtualIndex");
						columnWidths[i] = rd.GetInt32("Width");
					}
			}
			SetColumnOrder(columnWidths, columnOrder, columnVisibilities);

			// Without a stored sort row, the current values are used, which start as column 0
			// ascending, and the list is sorted by them.
			if (SortierreihenfolgeAusDB && AllowSorting && GetType().Equals(typeof(FenvitoListView)))
			{
				using (DataReaderEx rd = dbConn.getResultReaderEx(
					"SELECT s.SortColumnIdx,s.bAsc FROM ListViews l,ListViewColumnSort s WHERE l.aName='"
					  + ListViewName(this) + "' AND l.ListViewID=s.ListViewID AND s.UserID=" + user.ID))
				{

					if (rd.Read())
					{
						curr_sortColumn = rd.GetInt32(0);
						curr_sortDirection = rd.GetBoolean(1);
					}
				}
				SetSortedColumnImage(curr_sortColumn, curr_sortDirection);
				SortBy(curr_sortColumn, curr_sortDirection);
			}

			userSettingsLoaded = true;
			if (UserSettingsLoaded != null)
				UserSettingsLoaded(this, EventArgs.Empty);
		}
		#endregion SetListViewColumns

		#region SaveListViewColumns
		/// <summary>
		/// Makes sure the reconciliation has run once for this name, then finds or creates the
		/// ListViews row.
		/// </summary>
		public void SaveListViewColumns()
		{
			if (BeforeSaveUserSettings != null)
				BeforeSaveUserSettings(this, EventArgs.Empty);
			if (!user.ListViews_HT.ContainsKey(ListViewName(this)))
				Load_ListViewDataTable(null);
			int id = 0;
			string sID = dbConn.gettext("SELECT ListViewID FROM ListViews WHERE aName='" + ListViewName(this) + "' LIMIT 1");

			if (sID == null)
			{
				id = dbConn.InsertValues_ID("ListViews", new Parameter("aName", ListViewName(this)));
				sID = id.ToString();
			}
			else
				id = Convert.ToInt32(sID);

			if (bSortingWasChanged)
			{
				// The sort state is inserted if this user has no sort row yet, and updated
				// otherwise.
				if (dbConn.gettext("SELECT COUNT(*) FROM listviewcolumnsort WHERE ListViewID="
					+ sID + " AND UserID=" + user.ID) == "0")
					dbConn.InsertValues("ListViewColumnSort",
						new Parameter("ListViewID", id),
						new Parameter("UserID", user.ID),
						new Parameter("SortColumnIdx", curr_sortColumn),
						new Parameter("bAsc", curr_sortDirection));
				else
					dbConn.UpdateValues("listviewcolumnsort",
						"ListViewID=" + id + " AND UserID=" + user.ID,
						new Parameter("SortColumnIdx", curr_sortColumn),
						new Parameter("bAsc", curr_sortDirection));
				bSortingWasChanged = false;
			}

			if (bColumnWasChanged)
			{
				sID = dbConn.gettext("SELECT COUNT(*) FROM listviewcolumnindices WHERE ListViewID="
					+ sID + " AND UserID=" + user.ID);
				// With no stored rows, one row per column is inserted with an empty aName.
				if (sID == "0")
				{
					for (Int32 i = 0; i < Columns.Count; i++)
						dbConn.InsertValues("listviewcolumnindices",
							new Parameter("ListViewID", id),
							new Parameter("UserID", user.ID),
							new Parameter("PhysicalIndex", i),
							new Parameter("VirtualIndex", GetColumnOrder()[i]),
							new Parameter("Width", GetColumnWidths()[i]),
							new Parameter("bVisible", GetColumnVisibilities()[i]),
							new Parameter("aName", ""));
				}
				else
				{
					// Updates the rows by physical index, then inserts rows for columns beyond the
					// stored count. For example, 4 stored rows and 6 columns update rows 0..5,
					// where 4 and 5 match nothing, and then insert 4 and 5.
					for (Int32 i = 0; i < Columns.Count; i++)
						dbConn.UpdateValues("listviewcolumnindices",
							"ListViewID=" + id + " AND UserID=" + user.ID + " AND PhysicalIndex=" + i,
							new Parameter("Width", GetColumnWidths()[i]),
							new Parameter("VirtualIndex", GetColumnOrder()[i]),
							new Parameter("bVisible", GetColumnVisibilities()[i]));

					// sID holds the row count from the query above at this point, not the id.
					Int32 iNumCol = Convert.ToInt32(sID);
					if (iNumCol < Columns.Count)
					{
						for (Int32 i = iNumCol; i < Columns.Count; i++)
							dbConn.InsertValues("listviewcolumnindices",
								new Parameter("ListViewID", id),
								new Parameter("UserID", user.ID),
								new Parameter("PhysicalIndex", i),
								new Parameter("Width", GetColumnWidths()[i]),
								new Parameter("VirtualIndex", GetColumnOrder()[i]),
								new Parameter("bVisible", GetColumnVisibilities()[i]),
								new Parameter("aName", ""));
					}
				}
				bColumnWasChanged = false;
			}
		}
		#endregion SaveListViewColumns

		#region OnScroll
		private void OnScroll(object sender, EventArgs e)
		{
			if (isScrolled != null)
			{
				// Always sends new arguments, so scrolled is false.
				ScrollEventArgs ze = new ScrollEventArgs();
				isScrolled(this, ze);
			}
		}
		#endregion OnScroll

		#region contextMenu_Popup
		private void contextMenu_Popup(object sender, EventArgs e)
		{
			// The sort entries and their separator appear only when sorting is allowed.
			if (AllowSorting)
			{
				sortAsc.Visible = true;
				sortDesc.Visible = true;
				separatorSortFit.Visible = true;
			}
			else
			{
				sortAsc.Visible = false;
				sortDesc.Visible = false;
				separatorSortFit.Visible = false;
			}
		}
		#endregion contextMenu_Popup
		#endregion personal functions

		#region Suche / Drucken

		#region privateVars
		SucheInListViewDlg dlg;
		#endregion privateVars

		/// <summary>
		/// Selects and focuses the row and scrolls it into view. Other rows are not deselected
		/// here.
		/// </summary>
		void SelectItem(int index)
		{
			if (index <= items.Count)
			{
				Items[index].Focused = true;
				Items[index].Selected = true;
				EnsureVisible(index);
			}
		}

		void dlg_Weitersuchen(object sender, EventArgs e)
		{
			// Searching starts after the focused row, or at row 0 when none is focused. OnSuchen
			// clears the focus, so the first search starts at the top.
			int index = FocusedItem == null ? 0 : FocusedItem.Index + 1;
			string suchtext = dlg.SuchText.ToLower().Trim();
			int i;
			string itemText;
			ListViewItem lvi;
			for (i = index; i < Items.Count; i++)
			{
				lvi = Items[i];
				for (int j = 0; j < lvi.SubItems.Count; j++)
				{
					itemText = lvi.SubItems[j].Text.ToLower().Trim();
					// A case-insensitive substring match on any cell. An empty search text matches
					// the first row it reaches, because IndexOf("") returns 0. There is no
					// wrap-around, so reaching the end shows a notification.
					if (itemText.IndexOf(suchtext) != -1)
					{
						SelectItem(i);
						return;
					}
				}
			}
			FenvitoEvents.Notification(Sprachtools.Translate("Keine weiteren Übereinstimmungen gefunden."));
		}

		#region Suchen
		[DefaultValue(true)]
		public bool SucheErmöglichen
		{
			get
			{
				return sucheErmöglichen;
			}
			set
			{
				sucheErmöglichen = value;
				// Re-adds the menu item if it was removed, then shows or hides it.
				if (value && !contextMenu.MenuItems.Contains(miSuchen))
				{
					contextMenu.MenuItems.Add(miSuchen);
				}
				miSuchen.Visible = value;
			}
		}
		#endregion Suchen

		#region Druck
		[DefaultValue(true)]
		public bool DruckenErmöglichen
		{
			get
			{
				return druckenErmöglichen;
			}
			set
			{
				druckenErmöglichen = value;
				// Same pattern as SucheErmöglichen, for the print entry.
				if (value && !contextMenu.MenuItems.Contains(miDrucken))
				{
					contextMenu.MenuItems.Add(miDrucken);
				}
				miDrucken.Visible = value;
			}
		}

		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public string ListenDruckTitel
		{
			get { return listenDruckTitel; }
			set
			{
				// Null is rejected. Use "" for no title.
				if (value == null)
					throw new ArgumentNullException(Sprachtools.Translate("listenDruckTitel"));
				listenDruckTitel = value;
			}
		}

		virtual public void ListenDruck()
		{
			// Calls a static method by name in the form module and passes this control to it.
			ObjectSupport.InvokeStaticMethod(Dlls.FormularModul, "FormularModul.ListViewDruck", "ListViewDrucken", new object[] { this });
		}
		#endregion Druck

		private void OnDrucken(object sender, EventArgs e)
		{
			ListenDruck();
		}
		protected virtual void OnSuchen()
		{
			// Does nothing for the virtual list or when search is disabled. Each call creates a
			// new dialog owned by the form.
			if (this is FenvitoVirtualListView)
				return;
			if (!sucheErmöglichen)
				return;
			dlg = new SucheInListViewDlg();
			FindForm().AddOwnedForm(dlg);
			dlg.Location = PointToScreen(Location);
			// Moves the dialog one dialog height higher, but not above the screen top at 0.
			dlg.Location = new Point(dlg.Location.X, Math.Max(0, dlg.Location.Y - dlg.Height));
			dlg.Weitersuchen += new EventHandler(dlg_Weitersuchen);
			dlg.Show();
			if (FocusedItem != null)
				FocusedItem.Focused = false;
		}

		private void OnSuchen(object sender, EventArgs e)
		{
			OnSuchen();
		}

		#endregion Suche
		#region ToolTips

		#region OnMouseMove
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Items.Count == 0)
				return;
			// Only without RequestToolTip handlers: the tooltip is cleared outside the rows or
			// right of the icon strip. The row index is the scroll offset plus (y - header height)
			// / row height. For example, offset 10, header 24, rows 18 and y 60 give 10 + 36 / 18
			// = 12.
			if (RequestToolTip == null)
			{
				int x = ScrollBarOffsetY();
				int i = x + ((e.Y - HeaderHeight) / ItemHeight);
				if (i < 0 || i >= Items.Count || e.X >= IconWidth)
					toolTip.SetToolTip(this, "");
			}
		}
		#endregion OnMouseMove

		#region OnSetTooltip
		protected void OnSetTooltip(bool display, ListViewItem lvi)
		{
			// Handlers decide the tooltip. If none of them sets one, it is cleared. Without
			// handlers, or when not displaying, the control's tooltip is removed.
			if (RequestToolTip != null && display != false)
			{
				RequestToolTipEventArgs e = new RequestToolTipEventArgs(lvi);
				RequestToolTip(this, e);
				if (!e.ToolTipIsSet)
				{
					e.SetToolTip(null);
				}
			}
			else
			{
				toolTip.SetToolTip(this, null);
			}
		}
		#endregion OnSetTooltip

		#region SetTooltips
		/// <summary>
		/// Uses the same row formula as OnMouseMove. Only the first IconWidth pixels of a row
		/// request a tooltip.
		/// </summary>
		virtual protected void SetTooltips(Point p)
		{
			int x = ScrollBarOffsetY();
			int i = x + ((p.Y - HeaderHeight) / ItemHeight);
			if (i >= 0 && i < Items.Count && p.X < IconWidth)
			{
				ListViewItem lvi = Items[i];
				OnSetTooltip(true, lvi);
			}
			else
				OnSetTooltip(false, null);
		}
		#endregion SetTooltips

		#region RequestToolTip
		/// <summary>
		/// Tritt ein, bevor das Tooltip gesetzt wird, so kann der
		/// Tooltip von außerhalb der ListView individuell gesetzt werden.
		/// </summary>
		public event RequestToolTipEventHandler RequestToolTip;
		#endregion RequestToolTip
		#endregion ToolTips
	}
}
