/*
 * Builds the column dialog in code. The check list is filled in the list view's current display
 * order, and each entry carries its column index. The move buttons reorder entries and keep their
 * check state, and the two properties read the result back from the check list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Lets the user choose which columns of a list view are shown (check boxes) and in which
	/// order (Nach oben / Nach unten). After OK, ColumnOrderArray holds the column indexes in the
	/// chosen display order, ColumnVisibilityArray the visibility per column index.
	/// </summary>
	public class ListViewColumnEditor : FenvitoDialog
	{
		private readonly CheckedListBox clbSpalten;
		private readonly FenvitoListView listView;

		public ListViewColumnEditor(FenvitoListView ListView)
		{
			listView = ListView;
			Text = Sprachtools.Translate("Spalten anpassen");
			clbSpalten = new CheckedListBox { Location = new Point(8, 8), Size = new Size(240, 220), CheckOnClick = true };
			Button buOben = new Button { Location = new Point(256, 8), Size = new Size(80, 24), Text = Sprachtools.Translate("Nach oben") };
			Button buUnten = new Button { Location = new Point(256, 40), Size = new Size(80, 24), Text = Sprachtools.Translate("Nach unten") };
			buOben.Click += (s, e) => Verschieben(-1);
			buUnten.Click += (s, e) => Verschieben(1);
			Controls.Add(clbSpalten);
			Controls.Add(buOben);
			Controls.Add(buUnten);
			ClientSize = new Size(344, 276);

			bool[] sichtbar = ListView.GetColumnVisibilities();
			// Entries follow the display order, but each one's check state is looked up by its
			// column index in the visibility array.
			foreach (int index in ListView.GetColumnOrder())
				clbSpalten.Items.Add(new Spalte(index, ListView.Columns[index].Text), sichtbar[index]);
		}

		private void Verschieben(int Richtung)
		{
			int i = clbSpalten.SelectedIndex;
			int j = i + Richtung;
			// Nothing happens when no entry is selected or the move would leave the list, e.g. the
			// first entry with Richtung -1 gives j = -1.
			if (i < 0 || j < 0 || j >= clbSpalten.Items.Count) return;
			object item = clbSpalten.Items[i];
			// The check state is read before RemoveAt and set again after Insert, so a moved
			// column keeps its visibility.
			bool check = clbSpalten.GetItemChecked(i);
			clbSpalten.Items.RemoveAt(i);
			clbSpalten.Items.Insert(j, item);
			clbSpalten.SetItemChecked(j, check);
			clbSpalten.SelectedIndex = j;
		}

		public int[] ColumnOrderArray
		{
			get
			{
				int[] order = new int[clbSpalten.Items.Count];
				for (int i = 0; i < order.Length; i++)
					order[i] = ((Spalte)clbSpalten.Items[i]).Index;
				return order;
			}
		}

		public bool[] ColumnVisibilityArray
		{
			get
			{
				// The array is sized by the list view's column count and filled by column index,
				// so a column missing from the check list stays false.
				bool[] sichtbar = new bool[listView.Columns.Count];
				for (int i = 0; i < clbSpalten.Items.Count; i++)
					sichtbar[((Spalte)clbSpalten.Items[i]).Index] = clbSpalten.GetItemChecked(i);
				return sichtbar;
			}
		}

		/// <summary>
		/// Its ToString returns the column text, which the CheckedListBox shows, while Index keeps
		/// the column number for the result arrays.
		/// </summary>
		private class Spalte
		{
			public readonly int Index;
			private readonly string text;

			public Spalte(int Index, string Text)
			{
				this.Index = Index;
				text = Text;
			}

			public override string ToString()
			{
				return text;
			}
		}
	}
}
