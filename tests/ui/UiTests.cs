using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using Xunit;

namespace Fenvito.Tests.ui
{
	/// <summary>A database with a small "land" table, for the data-bound combo box.</summary>
	public sealed class LandDb : IDisposable
	{
		public static readonly string Name = "ui_" + Login.Run;
		public readonly DB_Connection Db = TestDb.CreateEmpty(Name);

		public LandDb()
		{
			Db.nonquery("CREATE TABLE land (LandID INT PRIMARY KEY, aLandname VARCHAR(50))");
			Db.nonquery("INSERT INTO land VALUES (2,'Österreich'),(4,'Deutschland'),(7,'Schweiz'),(9,'Intrastat')");
		}

		public void Dispose()
		{
			Db.Close();
			TestDb.Drop(Name);
		}
	}

	public class UiTests : IClassFixture<LandDb>
	{
		private readonly DB_Connection db;

		public UiTests(LandDb fixture)
		{
			db = fixture.Db;
			// The controls run here on their own database, without the login of another test class.
			User.Current?.LogoutEx();
		}

		/// <summary>The combo box of a form that loads with its own connection.</summary>
		private class LandComboBox : FenvitoComboBox
		{
			public LandComboBox(DB_Connection Db)
			{
				dbConn = Db;
			}
		}

		private static string[] Texte(ComboBox cob) => cob.Items.Cast<object>().Select(o => cob.GetItemText(o)).ToArray();

		[Fact]
		public void DataBoundComboBoxLoadsRowsAndKeepsSelectedID()
		{
			var cob = new LandComboBox(db);
			cob.Laden("aLandname", "LandID", "land", "LandID<>9", false);
			Assert.Equal(new[] { "Deutschland", "Österreich", "Schweiz" }, Texte(cob));
			Assert.Equal(-1, cob.SelectedID);

			cob.SelectedID = 7;
			Assert.Equal("Schweiz", cob.Text);
			Assert.Equal(7, cob.SelectedID);

			// Loading again (here with the empty entry first) keeps the selected row.
			db.nonquery("INSERT INTO land VALUES (5,'Belgien')");
			cob.Laden("aLandname", "LandID", "land", "LandID<>9", true);
			Assert.Equal(new[] { "", "Belgien", "Deutschland", "Österreich", "Schweiz" }, Texte(cob));
			Assert.Equal(7, cob.SelectedID);

			cob.SelectedID = 0;
			Assert.Equal("", cob.Text);
			cob.SelectedID = 9;
			Assert.Equal(-1, cob.SelectedID);
		}

		private class SuchbareListView : FenvitoListView
		{
			public void Suchen() => OnSuchen();
		}

		[Fact]
		public void ListViewFillsSortsAndFinds()
		{
			using (var form = new Form())
			{
				var lv = new SuchbareListView();
				form.Controls.Add(lv);
				lv.Columns.Add("Nr");
				lv.Columns.Add("Name");
				lv.SetColumnTypes(new[] { FenvitoColumnTypes.INT, FenvitoColumnTypes.STRING });
				foreach (var (nr, name) in new[] { ("10", "Müller"), ("2", "Schmidt"), ("33", "Bauer") })
					lv.Items.Add(new ListViewItem(new[] { nr, name }));
				form.Show();

				// Numbers sort as numbers, not as text (which would give 10, 2, 33).
				lv.SortBy(0, true);
				Assert.Equal(new[] { "2", "10", "33" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
				lv.SortBy(1, false);
				Assert.Equal(new[] { "Schmidt", "Müller", "Bauer" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());

				// Ctrl+F: the search window finds the next row whose text contains the search text.
				lv.Suchen();
				using (var dlg = form.OwnedForms.OfType<SucheInListViewDlg>().Single())
				{
					dlg.SuchText = "BAU";
					dlg.AcceptButton.PerformClick();
					Assert.Equal("Bauer", lv.SelectedItems[0].SubItems[1].Text);
					dlg.SuchText = "m";
					lv.Items[0].Focused = true;
					dlg.AcceptButton.PerformClick();
					Assert.Equal("Müller", lv.SelectedItems[0].SubItems[1].Text);
				}
			}
		}

		[Fact]
		public void ItemWrapperPadsAndReportsANewRowWithoutALogin()
		{
			// No user is logged in here.
			var lv = new ListView();
			lv.Columns.Add("Nr");
			lv.Columns.Add("Name");
			var items = new WindowsControlLibrary.SpecialControls.ListViewItemCollectionWrapper(lv);
			object hinzugefügt = null;
			items.ItemAdded += (s, e) => hinzugefügt = s;
			ListViewItem zeile = items.Add(new ListViewItem("10"));
			Assert.Same(zeile, hinzugefügt);
			Assert.Equal(2, zeile.SubItems.Count);
		}

		[Fact]
		public void CtrlDPrintsTheListThroughTheFormsModule()
		{
			using (var form = new Form { Text = "Benutzer" })
			{
				var lv = new FenvitoListView();
				form.Controls.Add(lv);
				lv.Columns.Add("Name");
				for (int i = 0; i < 100; i++)
					lv.Items.Add("Müller " + i);
				form.Show();
				// The forms module (loaded by name) shows the list in the print preview, page by page.
				System.Drawing.Printing.PrintDocument druck = null;
				using (new Dialogs(d =>
				{
					if (d is PrintPreviewDialog vorschau)
						druck = vorschau.Document;
					return DialogResult.Cancel;
				}))
					Assert.True((bool)Reach.Call(lv, "ProcessCmdKey", new Message(), Keys.Control | Keys.D));
				Assert.Equal("Benutzer", druck.DocumentName);
				// Without an installed printer (fenvito.sh sets up a CUPS queue) there are no pages.
				var seiten = new System.Drawing.Printing.PreviewPrintController();
				druck.PrintController = seiten;
				druck.Print();
				Assert.True(seiten.GetPreviewPageInfo().Length > 1);
			}
		}

		[Fact]
		public void VirtualListViewPagesItsRowsFromTheDatabase()
		{
			db.nonquery("CREATE TABLE ort (OrtID INT PRIMARY KEY, aPLZ VARCHAR(10), aOrt VARCHAR(50))");
			db.nonquery("INSERT INTO ort SELECT seq, 10000+seq, CONCAT('Ort ', seq) FROM seq_1_to_300");
			using (var form = new Form())
			{
				var lv = new FenvitoVirtualListView();
				lv.Columns.Add("PLZ");
				lv.Columns.Add("Ort");
				form.Controls.Add(lv);
				form.Show();
				lv.Init(db, "SELECT aPLZ, aOrt, OrtID FROM ort", "OrtID", 50);

				Assert.Equal(300, lv.Items.Count);
				Assert.True(lv.SelectNextItem());
				Assert.True(lv.SelectNextItem());
				Assert.Equal(2, lv.SelectedItems[0].Tag);
				Assert.Equal(1, lv.FocusedItem.Index);

				// Only a page of rows is read at a time; rows further down are read when shown.
				ListView angezeigt = lv;
				Assert.Equal("Ort 2", angezeigt.Items[1].SubItems[1].Text);
				Assert.Equal("Ort 251", angezeigt.Items[250].SubItems[1].Text);
			}

			// Sorted by a column name: the later pages are read in the same order as the first.
			using (var form = new Form())
			{
				var lv = new FenvitoVirtualListView();
				lv.Columns.Add("PLZ");
				lv.Columns.Add("Ort");
				form.Controls.Add(lv);
				form.Show();
				lv.SetSortingColumn("aOrt", true);
				lv.Init(db, "SELECT aPLZ, aOrt, OrtID FROM ort", "OrtID", 50);

				ListView angezeigt = lv;
				var orte = db.getSingleColumn("SELECT aOrt FROM ort ORDER BY aOrt");
				Assert.Equal(orte[1], angezeigt.Items[1].SubItems[1].Text);
				Assert.Equal(orte[250], angezeigt.Items[250].SubItems[1].Text);
			}
		}

		[Fact]
		public void EnumWrapperListsAndConvertsTheValuesOfASubclass()
		{
			Domain[] werte = Domain.GetValues();
			Assert.Equal(16, werte.Length);
			Assert.Same(Domain.Artikel, werte[0]);
			Assert.Same(Domain.System, Domain.GetByID(8));
			Assert.Null(Domain.GetByID(99));
			Assert.Equal(6, (int)(EnumWrapper)Domain.PPS);
			Assert.Equal(werte.Take(2).Concat(werte.Skip(4)), (Domain[])EnumWrapper.GetValues(typeof(Domain), 2, 2));
			// The name is the one given, shown untranslated while nobody is logged in.
			Assert.Equal("Kunden", Domain.Kunden.ToString());
		}

		private class TestDialog : FenvitoDialog
		{
			public bool Taste(Keys k)
			{
				Message m = new Message();
				return ProcessCmdKey(ref m, k);
			}
		}

		[Fact]
		public void DialogAnswersOkAndAbbrechen()
		{
			using (var dlg = new TestDialog())
			{
				dlg.Shown += (s, e) => dlg.OkButton.PerformClick();
				Assert.Equal(DialogResult.OK, dlg.ShowDialog());
			}
			using (var dlg = new TestDialog())
			{
				dlg.Shown += (s, e) => dlg.AbbrechenButton.PerformClick();
				Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
			}
			// F2 (Speichern) answers OK without an accept button.
			using (var dlg = new TestDialog())
			{
				dlg.Shown += (s, e) => dlg.Taste(Keys.F2);
				Assert.Equal(DialogResult.OK, dlg.ShowDialog());
			}
		}

		/// <summary>
		/// The progress dialog runs its job on a worker thread: the worker's steps reach the bar and
		/// CloseDialog(false) ends the dialog with OK; Abbrechen ends it with Cancel and the worker sees Aborted.
		/// </summary>
		[Fact]
		public void ProgressDialogRunsItsWorkerAndStopsOnAbbrechen()
		{
			using (var dlg = new ProgressDialog("Import"))
			{
				dlg.StartThread += (s, e) =>
				{
					IProgressDialog p = e.IProgressDialog;
					p.SetMinimum(0);
					p.SetMaximum(7);
					p.SetStep(1);
					for (int i = 1; i <= 7; i++)
					{
						p.PerformStep();
						p.SetText("Zeile " + i);
					}
					p.CloseDialog(false);
				};
				Assert.Equal(DialogResult.OK, dlg.ShowDialog());
				Assert.Equal(7, dlg.ProgressBar.Value);
				Assert.False(dlg.Aborted);
			}
			using (var läuft = new ManualResetEventSlim())
			using (var dlg = new ProgressDialog("Import"))
			{
				bool gesehen = false;
				dlg.StartThread += (s, e) =>
				{
					IProgressDialog p = e.IProgressDialog;
					p.SetMaximum(7);
					p.SetStep(1);
					p.PerformStep();
					läuft.Set();
					gesehen = SpinWait.SpinUntil(() => p.Aborted, 10000);
				};
				using (new Dialogs(f => läuft.IsSet ? Dialogs.Click(f, "buAbbrechen") : null))
					Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
				Assert.True(dlg.Aborted);
				Assert.True(gesehen);
				Assert.Equal(1, dlg.ProgressBar.Value);
			}
		}
	}
}
