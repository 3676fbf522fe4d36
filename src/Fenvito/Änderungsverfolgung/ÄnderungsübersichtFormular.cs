/*
 * Lists change-history entries filtered by user, date range, change type and module. Every filter
 * change or refresh rebuilds the whole list from History. The "from" date is saved per selected
 * module in the current user's settings when the form closes. It is stored as ticks before the
 * closing time and restored as the same offset from the time the form is opened. Viewing other
 * users and opening the cleanup dialog both need role "40".
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DatabaseLibrary;

using WindowsControlLibrary;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

using Fenvito.Globalization;

namespace WindowsControlLibrary.Änderungsverfolgung
{
	/// <summary>
	/// Zusammenfassung für ÄnderungsübersichtFormular.
	/// </summary>
	public partial class ÄnderungsübersichtFormular : WindowsControlLibrary.Base.FenvitoBaseWindow
	{
		/// <summary>
		/// Prefixed with the module combo text, so each module selection stores its own value.
		/// </summary>
		private static string hist_dateVon = "Historie/dateVon";
		private HistoryModul modul;


		public ÄnderungsübersichtFormular()
			:base(HandBuchTyp.Admin)
		{
			InitializeComponent();

			// Throws whenever DesignMode is false, so runtime code must use the HistoryModul
			// constructor.
			if( !this.DesignMode )
				throw new InvalidOperationException( Sprachtools.Translate("designmode only" ) );
		}
		public ÄnderungsübersichtFormular(HistoryModul modul)
			:base(HandBuchTyp.Admin)
		{
			InitializeComponent();

			if( this.DesignMode )
				return;

			this.modul = modul;

			// Index 0 is a plain string, so the `as` casts in Anzeigen turn it into a null filter.
			cobÄnderung.Items.Add("Alle Änderungen");
			cobÄnderung.Items.AddRange(ÄnderungsStatus.GetValues());
			cobÄnderung.SelectedIndex = 0;

			cobModul.Items.Add("Alle Module");
			cobModul.Items.AddRange(HistoryModul.GetValues());
			if(modul==null)
				cobModul.SelectedIndex=0;
			else
				cobModul.SelectedItem = modul;

			ucBenutzer.Mitarbeiter = User.Current;
			ucBenutzer.Protected = !User.Current.IsInRole("40");
			ucBenutzer.ProtectedHelperMessage = "Zur Ansicht der Änderungen anderer Mitarbeiter wird das Recht Admin benötigt.";

			// -1 means nothing is stored and gives seven days back at midnight. 0 means a stored
			// empty date. Any other value is subtracted from now, so a stored three days of ticks
			// gives a date three days before now.
			long dateVonTicks = ((User)User.Current).GetLongValue(typeof (ÄnderungsübersichtFormular), cobModul.Text + hist_dateVon, -1);
			if (dateVonTicks == -1)
				dateVon.Value = DateTime.Now.AddDays(-7).Date;
			else if (dateVonTicks == 0 && dateVon.AllowEmpty)
				dateVon.FenvitoValue = null;
			else
			{
				try
				{
					dateVon.Value = DateTime.Now.AddTicks(-dateVonTicks);
				}
				catch
				{
					// Used if computing or assigning the date throws.
					dateVon.Value = DateTime.Now.AddDays(-7).Date;
				}
			}

			cobModul.ContentChanged +=new EventHandler(cobModul_ContentChanged);
			ucBenutzer.AuswahlGeändert+=new EventHandler(ucBenutzer_AuswahlGeändert);
			cobÄnderung.ContentChanged+=new EventHandler(cobÄnderung_ContentChanged);
			Anzeigen();
		}



		private void Anzeigen()
		{
			HistoryEntry[] liste = History.GetHistoryEntries(ucBenutzer.Mitarbeiter, this.dateVon.FenvitoValue, this.dateBis.FenvitoValue, cobÄnderung.SelectedItem as ÄnderungsStatus, cobModul.SelectedItem as HistoryModul);
			ArrayList Items = new ArrayList(liste.Length);
			foreach(HistoryEntry entry in liste)
			{
				// Each row starts with one cell per column and is filled through each header's
				// Index. All rows are built first, then they replace the list in one AddRange.
				ListViewItem item = new ListViewItem(new string[lvHistory.Columns.Count]);
				item.SubItems[chDate.Index].Text = entry.Zeit.ToString("G");
				item.SubItems[chChange.Index].Text = entry.Änderungsgrund;
				item.SubItems[chUser.Index].Text = entry.UserName;
				item.SubItems[chDatensatz.Index].Text = entry.Bezeichnung;
				item.SubItems[chModul.Index].Text = entry.Modul;
				Items.Add(item);
			}
			lvHistory.Items.Clear();
			lvHistory.Items.AddRange((ListViewItem[])Items.ToArray(typeof(ListViewItem)));		
		}



		private void dateVon_ContentChanged(object sender, EventArgs e)
		{
			try
			{
				// If reading Value throws, Anzeigen is skipped. Exceptions from Anzeigen are
				// swallowed as well.
				this.dateVon.Value.ToString();
				this.Anzeigen();
			}
			catch
			{}
		}

		private void dateBis_ContentChanged(object sender, EventArgs e)
		{
			try
			{
				this.dateBis.Value.ToString();
				Anzeigen();
			}
			catch
			{}
		}

		private void cobÄnderung_ContentChanged(object sender, EventArgs e)
		{
			Anzeigen();
		}

		private void cobModul_ContentChanged(object sender, EventArgs e)
		{
			Anzeigen();
		}

		private void ucBenutzer_AuswahlGeändert(object sender, EventArgs e)
		{
			Anzeigen();
		}

		private void fenvitoToolBar2_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if(e.Button==buBeenden)
			{
				Close();
			}
			else if(e.Button==buAktualisieren)
			{
				Anzeigen();
			}
			else if(e.Button==buDrucken)
			{
				this.lvHistory.ListenDruck();
			}
			else if(e.Button == buAufräumen)
			{
				// The dialog gets the module passed at construction, which may be null, and is
				// disposed after it closes.
				if(User.Current.IsInRole("40"))
				{
					using (HistoryBereinigenDialog frm = new HistoryBereinigenDialog(modul))
					{
						frm.ShowDialog(this);
					}
				}
				else
				{
					MessageBox.Show(Sprachtools.Translate("Sie besitzen nicht die nötige Berechtigung um diese Funktion ausführen zu können.\n\n{0}", "(Fehlende Rolle: Admin)"), Sprachtools.Translate(" Zephirsicherheit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void ÄnderungsübersichtFormular_FormClosing(object sender, FormClosingEventArgs e)
		{
			long dateVonTicks = -1;
			// 0 marks an empty date. Otherwise the offset is stored under the module currently
			// selected, which may differ from the one used when the value was loaded.
			if (this.dateVon.FenvitoValue == null)
				dateVonTicks = 0;
			else
				dateVonTicks = DateTime.Now.Subtract(this.dateVon.Value).Ticks;

			((User)User.Current).SetLongValue(typeof(ÄnderungsübersichtFormular), cobModul.Text + hist_dateVon, dateVonTicks);
		}
	}
}
