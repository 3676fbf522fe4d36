/*
 * Lets the user browse, create, edit and delete currencies, and load exchange rates from a web
 * page to store them as rates to the client's currency. The search panel on the left lists the
 * currencies, and changing its selection loads the chosen record into the input tab through
 * WährungAusgewählt and MaskenLaden. The toolbar calls the base-class hooks Neu, Bearbeiten,
 * Speichern, Verwerfen and Löschen, which keep the toolbar buttons in step through UpdateButtons.
 * The "Kurse Neu" button runs LadeKurse, which goes through LeseDaten and ShowNewKurse to fill a
 * checkable list. The next Speichern then writes the checked rates through GleicheKurseAb. The
 * boolean fields autocheck, ersterDurchlauf, insertingWährung and zumBearbeiten stop event
 * handlers from reacting to changes the form itself makes.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using DatabaseLibrary;
using System.Net;
using System.Text;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Änderungsverfolgung;
using WindowsControlLibrary.FenvitoEinrichtung;
using WindowsControlLibrary.Misc;
using CallaTia;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.Währungen
{
	/// <summary>
	/// Formular für die Anzeige und Bearbeitung von Währungen
	/// </summary>
	public class WährungsFormular : FenvitoBaseForm2
	{
		/// <summary>
		/// Set by buMark_Click while it changes every row, so that the ItemChecked calls into
		/// SetBuMarkText leave markiert alone until the loop is done.
		/// </summary>
		private bool autocheck;
		private bool ersterDurchlauf; //für die Steuerung von sich gegenseitig berechnenden Kursen

		/// <summary>
		/// True when the client's currency code is "EUR"; the constructor sets it, and it decides
		/// whether the separate Euro column and the conversion in LeseDaten are used.
		/// </summary>
		private bool eurokurs = true;

		/// <summary>
		/// Set by Neu while its new list item is added and selected, so
		/// WährungsListView_SelectedIndexChanged returns early and does not load a record.
		/// </summary>
		private bool insertingWährung;
		/// <summary>
		/// Set once rates have been requested; the next Speichern then calls GleicheKurseAb and
		/// clears the flag, and UpdateButtons keeps Save enabled while it is set.
		/// </summary>
		private bool KurseNeuAbgefragt;
		/// <summary>
		/// Whether the rate rows are taken to be all checked; buMark_Click sets every row to its
		/// negation.
		/// </summary>
		private bool markiert;

		/// <summary>
		/// Toolbar button that the constructor sets up and inserts into the base toolbar.
		/// </summary>
		private System.Windows.Forms.ToolStripButton tsKurse = new System.Windows.Forms.ToolStripButton(Sprachtools.Translate("Kurse Neu"));

		/// <summary>
		/// Set by the constructor that takes an ID when the matching list item was found;
		/// OnActivated reads it once and clears it.
		/// </summary>
		private bool zumBearbeiten;

		/// <summary>
		/// The currency shown in the input tab, or null when nothing is selected; Datensatz exposes
		/// it to the base class.
		/// </summary>
		private Währung währung;

		/// <summary>
		/// Rate date read from the downloaded page by LeseDaten; GleicheKurseAb stores it with each
		/// rate it writes.
		/// </summary>
		public System.DateTime Referenzdatum;
		/// <summary>
		/// Rates from the last download, keyed by currency code, each value an UpdateWährung.
		/// </summary>
		public Hashtable neueKurse;
		private System.ComponentModel.IContainer components;

		private WindowsControlLibrary.BaseControls.FocusableGroupBox focusableGroupBox1;
		private System.Windows.Forms.TabPage tcWährung;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label1;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label2;
		private WindowsControlLibrary.BaseControls.FenvitoLabel lKursMandantenwährung;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label5;
		private WindowsControlLibrary.BaseControls.FenvitoTextBox tbBezeichnung;
		private WindowsControlLibrary.BaseControls.FenvitoTextBox tbWährungKurzBezeich;
		private WindowsControlLibrary.SpecialControls.IntegerTextBox tbNK;
		private WindowsControlLibrary.SpecialControls.DecimalTextBox tbKursMandantenwährung;
		private System.Windows.Forms.ImageList imageList1;
		private WindowsControlLibrary.BaseControls.FenvitoTabControl tcFormular;
		private WährungsSuchPanel ucSuchPanel;
		private System.Windows.Forms.TabPage tabKurse;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label3;
		private System.Windows.Forms.Button buMark;
		private WindowsControlLibrary.BaseControls.FenvitoTextBox tbReferenzdatum;
		private System.Windows.Forms.ImageList imageList2;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label8;
		private WindowsControlLibrary.BaseControls.FenvitoTextBox tbWKZ;
		private System.Windows.Forms.GroupBox gbUpdate;
		private System.Windows.Forms.GroupBox gbKurse;
		private WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView lvKurse;
		private System.Windows.Forms.ColumnHeader chWährung;
		private WindowsControlLibrary.BaseControls.FenvitoDatePicker dateReferenzdatum;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label9;
		private System.Windows.Forms.ColumnHeader chKursEuro;
		private System.Windows.Forms.ColumnHeader chKursMandantenwährung;
		private WindowsControlLibrary.BaseControls.FenvitoDateTimePicker dtAktualisierungsdatum;
		private WindowsControlLibrary.BaseControls.FenvitoLabel laStart;
		private WindowsControlLibrary.BaseControls.FenvitoLabel lFremdwährungskurs;
		private WindowsControlLibrary.SpecialControls.DecimalTextBox tbFremdwährungskurs;

		#region Initialisierung des Formulars

		/// <summary>
		/// Builds the controls and wires the search panel, toolbar and list events, then shows an
		/// empty input tab and starts the first search.
		/// </summary>
		public WährungsFormular(User user) : base(LizenzTyp.Fibu, "00")
		{
			InitializeComponent();

			if (ucSuchPanel != null)
				ucSuchPanel.Load += DatensatzWurdeVerändert;

			InitFenvitoBaseClass(ucSuchPanel, tcFormular, false);

			this.user = user;
			dbConn = this.user.Datenbankverbindung;

			#region ucSuchpanel-initialisieren

			ucSuchPanel.tbSuchText.Text = Sprachtools.Translate("*");
			ucSuchPanel.DataBase = dbConn;
			dbConn = this.user.Datenbankverbindung;

			#endregion

			// Assigns and tests in one step: when the client's currency is EUR, the Euro column
			// would repeat the client-rate column, so it is hidden.
			if (eurokurs = (this.user.Mandant.Währung.Kurzbez == "EUR"))
			{
				lvKurse.HideColumn(chKursEuro);
			}

			ucSuchPanel.chMandantenwährungsKurs.Text = Sprachtools.Translate("Kurs zum ") + this.user.Mandant.Währung.Kurzbez;
			chKursMandantenwährung.Text = Sprachtools.Translate("Kurs zum ") + this.user.Mandant.Währung.Kurzbez;

			tsKurse.AutoSize = false;
			tsKurse.Image = WindowsControlLibrary.Properties.Resources.currency1;
			tsKurse.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			tsKurse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			tsKurse.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsKurse.Size = new System.Drawing.Size(70, 36);
			tsKurse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			tsKurse.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			tsKurse.ToolTipText = Sprachtools.Translate("Kurse aus dem Internet (https://wechselkurse-euro.de/) laden");
			tsKurse.Click += tsKurse_Click;
			#region toolstrip initialisieren

			// Places the rate-download button at index 7 of the inherited toolbar.
			toolStripBase.Items.Insert(7, tsKurse);

			tsSpeichern.Enabled = false;
			tsVerwerfen.Enabled = false;
			tsLöschen.Enabled = false;
			tsKopieren.Visible = false;
			tsBearbeiten.Enabled = false;

			#endregion

			#region tabpage Kursupdate initialisieren

			label8.Text = Sprachtools.TranslateDom(Domain.Fibu, "Kennzeichen");

			#endregion

			// Event-handler für die auswahlgesteuerte TabControlformatierung der Eingabemaske
			ucSuchPanel.WährungsListView.SelectedIndexChanged += WährungsListView_SelectedIndexChanged;
			ucSuchPanel.WährungsListView.ItemActivate += WährungsListView_ItemActivate;

			// Wires change tracking for the controls on every tab page, so edits can mark the
			// record as changed.
			foreach (TabPage tp in tcFormular.TabPages)
			{
				ChangedHandlerInstallieren(tp);
			}

			#region Kurstabelle

			// Column types in display order: currency code, client rate, Euro rate, matching the
			// three columns added in InitializeComponent.
			lvKurse.SetColumnTypes(new FenvitoColumnTypes[] { FenvitoColumnTypes.STRING,
			                                                 FenvitoColumnTypes.DECIMAL,
			                                                 FenvitoColumnTypes.DECIMAL });

			#endregion

			// Clears the input tab and sets the rate label to the client's currency code before
			// any record is chosen.
			LeereMaskeLaden(tcWährung);


            #region Events
            ucSuchPanel.tbSuchText.TextChanged += ucSuchPanel.tbSuchText_TextChanged;
            #endregion

			ucSuchPanel.SucheBeginnen();
			UpdateButtons();
		}

		/// <summary>
		/// Anzeige und Bearbeitung einer Währung
		/// </summary>
		/// <param name="user">Der Benutzer</param>
		/// <param name="währungID">Die ID der Währung, die angezeigt werden soll</param>
		public WährungsFormular(User user, int währungID) : this(user)
		{
			try
			{
				zumBearbeiten = true;

				ListViewItem lvItem = ucSuchPanel.WährungsListView.FindByTag(währungID);

				if (lvItem != null)
				{
					lvItem.Selected = true;
					lvItem.Focused = true;
				}
				else
				{
					// No list item carries this ID, so nothing is opened for editing when the form
					// is activated.
					zumBearbeiten = false;
				}
			}
			catch (ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gibt die aktuell im Formular angezeigte Währung zurück.
		/// </summary>
		protected override IDatensatz Datensatz
		{
			get
			{
				return währung;
			}
		}


		/// <summary>
		/// Shows the change history of the current currency; with no currency selected nothing
		/// happens.
		/// </summary>
		protected override void ÄnderungsHistorie()
		{
			if (währung != null)
			{
				using (var hd = new HistoryAnzeigeDialog(währung.History))
					hd.ShowDialog(this);
			}
		}


		/// <summary>
		/// Opens the change overview for the currency module as a modal dialog.
		/// </summary>
		protected override void ÄnderungsÜbersicht()
		{
			using (ÄnderungsübersichtFormular i = new ÄnderungsübersichtFormular(HistoryModul.Währung))
				i.ShowDialog(this);
		}

		/// <summary>
		/// Aktiviert die Bearbeitungsmöglichkeit und setzt den Cursor in die Bezeichnung
		/// </summary>
		protected override void Bearbeiten()
		{
			// Also keeps list double-clicks (ItemActivate) from reopening edit mode while already
			// editing.
			if (!tsBearbeiten.Enabled) return;

			tsBearbeiten.Enabled = false;

			tbBezeichnung.Focus();
			Editiermodus(true);
			
			try
			{
				// The reference date is kept protected in edit mode; it changes only through a
				// rate download.
				dateReferenzdatum.Protected = true;

				// The client currency's rate to itself cannot be edited, so both rate boxes stay
				// protected.
				if (währung.ID == user.Mandant.WährungID)
				{
					tbKursMandantenwährung.Protected = true;
					tbFremdwährungskurs.Protected = true;
				}
			}
			catch (ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		/// <summary>
		/// Walks the control tree depth first, going into every child that is not an
		/// EditableComboBox. It stops with false at the first nested call that returns false; index
		/// and tp are passed down unchanged.
		/// </summary>
		private bool CheckEditableComboBoxesAreValid(int index, TabPage tp, Control c)
		{
			foreach (Control cc in c.Controls)
			{
				if (!(cc is SpecialControls.EditableComboBox))
				{
					if (!CheckEditableComboBoxesAreValid(index, tp, cc))
					{
						return false;
					}
				}
			}
			return true;
		}


        #region Kursverwaltung

        /// <summary>
        /// überträgt die markierten Kurse in die DB und aktualisiert die Anzeige
        /// </summary>
        public void GleicheKurseAb()
		{
			ArrayList dieKurse = new ArrayList();
			String fehlgeschlagen;
			tcFormular.SelectedTab = tabKurse;

			Boolean kursenichtgefunden = false;
			// Both an empty list and a list with no checked row lead to the same hint and an early
			// return.
			if (lvKurse.Items.Count == 0)
			{
				kursenichtgefunden = true;
			}
			if (!kursenichtgefunden)
			{
				kursenichtgefunden = true;

				foreach (ListViewItem lvItem in lvKurse.CheckedItems)
				{
					dieKurse.Add((UpdateWährung)lvItem.Tag);
					kursenichtgefunden = false;
				}
			}
			if (kursenichtgefunden)
			{
				MessageBox.Show(this, Sprachtools.Translate("Wählen Sie zunächst die Kurse aus, welche Sie übertragen möchten."),
					Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			fehlgeschlagen = "";
			foreach (UpdateWährung UpdateWährungItem in dieKurse)
			{
				// Looks up the stored currency by code, for example "USD". Codes with no stored
				// currency are not saved; their code, name and country are only gathered into
				// fehlgeschlagen.
				Währung w = Währung.GetByTag(UpdateWährungItem.Kurzbezeichnung);
				if (w != null)
				{
					w.KursmandantenWährung = UpdateWährungItem.KursMandantenwährung;
					w.Referenzdatum = Referenzdatum;
					// The update time comes from the database connection rather than the local
					// clock.
					w.Aktualisierungsdatum = user.Datenbankverbindung.GetDateTime();
					w.Save();
				}
				else
					fehlgeschlagen = fehlgeschlagen + UpdateWährungItem.Kurzbezeichnung + " " + UpdateWährungItem.WährungBezeichnung
										+ " " + UpdateWährungItem.WährungsLand + "\n";
			}
			ucSuchPanel.SucheBeginnen();
		}

		/// <summary>
		/// lädt die Kurse von https://wechselkurse-euro.de/
		/// </summary>
		public void LadeKurse()
		{
			if (lvKurse.Items.Count == 0)
			{
				tcFormular.SelectedTab = tabKurse;
				try
				{
					neueKurse = new Hashtable();
					string URL = "https://wechselkurse-euro.de/";
					// The setting "Wechselkurse URL" points the download at another address.
					using (Microsoft.Win32.RegistryKey rkUser = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(user.RegistryBasePath))
					{
						if (rkUser != null) URL = rkUser.GetValue("Wechselkurse URL", URL).ToString();
					}
					LeseDaten(URL);
					ShowNewKurse(neueKurse);
					tabKurse.Focus();
				}
				catch (Exception ex)
				{
					FenvitoEvents.Notification(ex);
				}
				// Runs after a successful load and after a failed one. With a filled list and
				// markiert false, it checks every row, so all fetched rates are chosen by default.
				buMark_Click(null, null);
			}
			else
			{
				MessageBox.Show(this, Sprachtools.Translate("Die Kurse wurden bereits geladen. Wählen Sie 'Speichern', um sie in die Datenbank zu übernehmen."),
				                Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
        /// <summary>
        /// Besides the base clearing, resets both rate labels, since MaskenLaden rewrites them with
        /// currency codes.
        /// </summary>
        protected override void LeereMaskeLaden(Control cl)
        {
            base.LeereMaskeLaden(cl);

            lKursMandantenwährung.Text = Sprachtools.Translate("Kurs zum ") + this.user.Mandant.Währung.Kurzbez;
            lFremdwährungskurs.Text = Sprachtools.Translate("? Kurs");
        }


        #endregion

        /// <summary>
        /// liest neue Fremdwährungskurse von dem URL https://wechselkurse-euro.de
        /// und trägt sie als UpdateWährung-Elemente in neueKurse ein
        /// </summary>
        /// <param name="URL"></param>
        private void LeseDaten(string URL)
		{
			// Sets the process-wide ServicePointManager protocol to TLS 1.2 before the HTTPS
			// download.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			string site = "";
			using (WebClient webClient = new WebClient() { Encoding = Encoding.UTF8 })
            {
                site = webClient.DownloadString(URL);
            }
			string[] split;
			string s;

			// Drops everything before the heading text "Aktuelle Wechselkurse EZB"; if that text
			// is missing, IndexOf returns -1 and Substring throws.
			s = site.Substring(site.IndexOf("Aktuelle Wechselkurse EZB"), site.Length - site.IndexOf("Aktuelle Wechselkurse EZB"));
			split = new string[1];
			split[0] = "\n";
			s = s.Replace("\r", "");
			s = s.Replace("\t", "");
			s = s.Replace("<meta name=\\", "");
			s = s.Replace(" content=\\", "");
			s = s.Replace("\\\"/>", "");
			s = s.Replace("<link rel=\\", "");
			s = s.Replace("<meta property=\\\"", "");
			s = s.Replace("<script type=\\\"", "");
			s = s.Replace("</a>", "");
			s = s.Replace("<script type=\\\"text/javascript", "");
			s = s.Replace("</div>", "");
			s = s.Replace("<div>", "");
			s = s.Replace("</tr>", "");
			s = s.Replace("</td>", "");
			s = s.Replace("</a>", "");
			s = s.Replace("<th style=\"width:", "");
			s = s.Replace("</th>", "");
			s = s.Replace("</body>", "");
			s = s.Replace("</html>", "");
			s = s.Replace("</h2>", "");
			s = s.Replace("<tr>", "");
			// After the listed tags are removed, each remaining non-empty line holds at most one
			// value after its last ">".
			string[] zeile = s.Split(split, StringSplitOptions.RemoveEmptyEntries);

			// The first line ends with the date; its last 10 characters (the length of the sample
			// "01.01.2018") are parsed with the culture DbTools.CI_de_DE.
			string datum = zeile[0].Substring((zeile[0].Length - "01.01.2018".Length), "01.01.2018".Length).Trim();
			if (!DateTime.TryParse(datum, DbTools.CI_de_DE, System.Globalization.DateTimeStyles.None, out Referenzdatum))
			{
				// Fallback: the last 9 characters, parsed with the current culture; a failure here
				// throws.
				datum = zeile[0].Substring(zeile[0].Length - 9, 9);
				Referenzdatum = System.DateTime.Parse(datum);
			}

			tbReferenzdatum.Text = Referenzdatum.ToLongDateString();
			int i = 0;
			string wahrung = "", euro = "", bezeichnung = "", land = "";
			decimal value;
			value = 0;
			// State machine over the lines. At 0 it waits for a line containing ">Wechselkurs<",
			// state 1 skips one line, and states 2 to 5 read country, code, name and rate. After
			// each rate it goes back to 0, so the next record needs another such line.
			for (int j = 1; j < zeile.Length; j++)
			{
				if (i == 0)
				{
					if (zeile[j].IndexOf(">Wechselkurs<") != -1)
						i++;
				}
				else if (i == 2)
				{
					// Keeps the text after the last ">", for example "Vereinigte Staaten" from a
					// line ending in ">Vereinigte Staaten".
					land = zeile[j].Substring(zeile[j].LastIndexOf(">") + 1, zeile[j].Length - zeile[j].LastIndexOf(">") - 1);
					i++;
				}
				else if (i == 3)
				{
					wahrung = zeile[j].Substring(zeile[j].LastIndexOf(">") + 1, zeile[j].Length - zeile[j].LastIndexOf(">") - 1);
					i++;
				}
				else if (i == 4)
				{
					bezeichnung = zeile[j].Substring(zeile[j].LastIndexOf(">") + 1, zeile[j].Length - zeile[j].LastIndexOf(">") - 1);
					i++;
				}
				else if (i == 5)
				{
					euro = zeile[j].Substring(zeile[j].LastIndexOf(">") + 1, zeile[j].Length - zeile[j].LastIndexOf(">") - 1);
					// The site writes the rate with a point, for example "1.0836", and it is parsed
					// with the invariant culture, so the result does not depend on the current
					// culture.
					value = decimal.Parse(euro, System.Globalization.CultureInfo.InvariantCulture);
					neueKurse.Add(wahrung, new UpdateWährung(wahrung, value, bezeichnung, land, value));
					i = 0;
				}
				else
				{
					i++;
				}
			}

			// The page lists rates from EUR, so a client currency other than EUR needs all rates
			// converted to it.
			if (!eurokurs)
			{
				//wir gehen von EUR aus
				if (!neueKurse.ContainsKey(user.Mandant.Währung.Kurzbez))
				{
					//Mandant muss umgestellt werden, der Kurs fehlt in der Liste
					MessageBox.Show(this, Sprachtools.Translate("Die Mandantenwährung ist im Kursupdate nicht vorhanden. Ändern Sie die Kurse manuell."),
						Sprachtools.Translate("Kursupdate nicht möglich"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					neueKurse.Clear();
				}
				else
				{
					UpdateWährung ukurs = (UpdateWährung)neueKurse[user.Mandant.Währung.Kurzbez];
					// mekurs is the page's EUR rate for the client currency, kept before that
					// entry's rate is set to 1 below.
					decimal mekurs = ukurs.KursMandantenwährung;
					neueKurse.Add("EUR", new UpdateWährung("EUR", 1, "Euro", "Deutschland", ukurs.KursMandantenwährung));
					ukurs.KursMandantenwährung = 1;
					// Every entry except the client currency, including the EUR entry just added,
					// is passed through Währung.Mandantenwährungskursausgabe together with mekurs.
					foreach (UpdateWährung dieWährung in neueKurse.Values)
					{
						if (dieWährung.Kurzbezeichnung != user.Mandant.Währung.Kurzbez)
						{
							dieWährung.KursMandantenwährung = Währung.Mandantenwährungskursausgabe(dieWährung.Kurzbezeichnung, dieWährung.KursMandantenwährung,
								                                                                     mekurs);
						}
					}
				}
			}
			else
			{
				// With a EUR client the downloaded rates are already client rates, and EUR itself
				// is added with rate 1.
				neueKurse.Add("EUR", new UpdateWährung("EUR", 1, "Euro", "Deutschland", 1));
			}
		}

		protected override void Löschen()
		{
			if (!tsLöschen.Enabled) return;
			try
			{
				// The record with ID 0 is refused with an error message.
				if (währung.ID == 0)
				{
					MessageBox.Show(this, Sprachtools.Translate("Sie können den Standarddatensatz nicht löschen."),
						Sprachtools.Translate("Löschen nicht möglich"), MessageBoxButtons.OK, MessageBoxIcon.Error);

					return;
				}

				if (MessageBox.Show(this, Sprachtools.Translate("Sind Sie sicher, dass Sie diese Währung löschen möchten?"),
					Sprachtools.S_Achtung, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The ID is kept before Delete and before the field is nulled, because the
					// list item is removed by that ID afterwards.
					int id = währung.ID;
					währung.Delete();
					währung = null;
					ucSuchPanel.WährungsListView.DeleteItem(id);
				}
			}
			catch (ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		/// <summary>
		/// Empty on purpose here; loading goes through the overload that takes a Währung.
		/// </summary>
		protected override void MaskenLaden()
		{
		}

		/// <summary>
		/// Lädt die Daten der Währung in die Eingabemaske
		/// </summary>
		/// <param name="Währung">Die zu ladende Währung</param>
		private void MaskenLaden(Währung Währung)
		{
			// Edit mode is switched off while the fields are filled, so the rate TextChanged
			// handlers do not compute the reverse rate. The old state is restored at the end.
			bool e = this.editiermodus;
			this.editiermodus = false;
			tbBezeichnung.Text = Währung.Bezeichnung;
			tbWährungKurzBezeich.Text = Währung.Kurzbez;
			tbKursMandantenwährung.Value = Währung.KursmandantenWährung;
			tbFremdwährungskurs.Value = Währung.FremdwährungsKurs;
			tbNK.Value = Währung.Nachkommastellen;
			tbWKZ.Text = Währung.WKZ;
			dateReferenzdatum.FenvitoValue = Währung.Referenzdatum;

			// For the client currency only its code is shown and the reverse rate is hidden. Any
			// other currency gets labels such as "EUR-USD" and "USD-EUR".
			if(Währung.ID == user.Mandant.WährungID)
			{
				lKursMandantenwährung.Text = user.Mandant.Währung.Kurzbez;
				lFremdwährungskurs.Visible = false;
				tbFremdwährungskurs.Visible = false;
			}
			else
			{
				lKursMandantenwährung.Text = user.Mandant.Währung.Kurzbez + "-" + Währung.Kurzbez;
				lFremdwährungskurs.Text = Währung.Kurzbez + "-" + user.Mandant.Währung.Kurzbez;
				lFremdwährungskurs.Visible = true;
				tbFremdwährungskurs.Visible = true;
			}

			// An update date equal to DateTime.MinValue counts as no date and leaves the picker
			// empty.
			if (Währung.Aktualisierungsdatum != null && Währung.Aktualisierungsdatum.Date != DateTime.MinValue.Date)
				dtAktualisierungsdatum.FenvitoValue = Währung.Aktualisierungsdatum;
			else
				dtAktualisierungsdatum.FenvitoValue = null;

			this.editiermodus = e;
		}

		/// <summary>
		/// Fügt eine neue Währung in die Liste ein
		/// </summary>
		protected override void Neu()
		{
			// Speicherabfrage runs first and can cancel creating a new currency, for example when
			// pending changes are not resolved.
			if (!Speicherabfrage() || !tsNeu.Enabled) return;
			try
			{
				währung = new Währung(User.Current);
				// The item shows the new record's ID and two empty cells until UpdateListViewItem
				// fills them.
				ListViewItem lvItem = new ListViewItem(währung.ID.ToString());
				lvItem.SubItems.Add("");
				lvItem.SubItems.Add("");

				lvItem.Tag = währung.ID;

				insertingWährung = true;
				ucSuchPanel.WährungsListView.Items.Add(lvItem);
				lvItem.Focused = true;
				lvItem.Selected = true;
				lvItem.EnsureVisible();
				lvItem.Tag = währung.ID;
				insertingWährung = false;

				Editiermodus(true);
				// Called before MaskenLaden, so the list row is filled from the record's initial
				// values.
				UpdateListViewItem();

				MaskenLaden(währung);

				// Both dates start at the database server's current time.
				dateReferenzdatum.FenvitoValue = user.Datenbankverbindung.GetDateTime();
				dateReferenzdatum.Protected = true;
				dtAktualisierungsdatum.FenvitoValue = user.Datenbankverbindung.GetDateTime();
				tbBezeichnung.Text = Sprachtools.Translate("Neue Währung");

				tbBezeichnung.Focus();
				tsSpeichern.Enabled = true;
				tsVerwerfen.Enabled = true;
				tsBearbeiten.Enabled = false;

			}
			catch (ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		/// <summary>
		/// An empty list counts as all checked (0 == 0), so the button reads "Alle abwählen". While
		/// autocheck is set, only the caption is updated.
		/// </summary>
		private void SetBuMarkText()
		{
			if (lvKurse.Items.Count == lvKurse.CheckedItems.Count)
			{
				if (!autocheck) markiert = true;
				buMark.Text = Sprachtools.Translate("Alle abwählen");
			}
			else
			{
				if (!autocheck) markiert = false;
				buMark.Text = Sprachtools.Translate("Alle auswählen");
			}
		}

		/// <summary>
		/// trägt die Fremdwährungskurse in das ListView ein
		/// </summary>
		/// <param name="liste"></param>
		public void ShowNewKurse(Hashtable liste)
		{
			ListViewItem lvItem;
			int i;

			try
			{
				ListViewItem[] kurse = new ListViewItem[liste.Count];
				i = 0;
				foreach (DictionaryEntry de in liste)
				{
					UpdateWährung W = (UpdateWährung)de.Value;
					lvItem = new ListViewItem(new string[lvKurse.Columns.Count]);

					// "n8" shows eight decimal places, for example 1.08360000, with group
					// separators of the current culture.
					lvItem.SubItems[chKursMandantenwährung.Index].Text = W.KursMandantenwährung.ToString("n8");

					if (!eurokurs)
					{
						lvItem.SubItems[chKursEuro.Index].Text = W.KursEuro.ToString("n8");
					}

					lvItem.SubItems[chWährung.Index].Text = W.Kurzbezeichnung;
					kurse[i] = lvItem;
					lvItem.Tag = W;
					i++;
				}
				lvKurse.Items.AddRange(kurse);
				// Items are added in one AddRange call and then sorted, since Hashtable order is
				// arbitrary.
				lvKurse.SortBy();
			}
			catch (Exception ex)
			{
				throw new ApplicationException(Sprachtools.Translate("Es ist ein Auflistungsfehler bei der Generierung der Updateliste aufgetreten!" +
				                                                     "\nWeitere Informationen: {0}", ex.Message));
			}
		}

		/// <summary>
		/// prüft auf änderungen und speichert sie in die Datenbank
		/// </summary>
		/// <returns>erfolg</returns>
		protected override bool Speichern()
		{
			if (!tsSpeichern.Enabled)
				return false;

			// Downloaded rates are written before the current record, whether or not that record
			// changed.
			if (KurseNeuAbgefragt)
			{
				GleicheKurseAb();
				KurseNeuAbgefragt = false;
			}

			if (währung != null && währung.Modified)
			{

				// Stops at the first tab page whose controls fail validation, before anything is
				// written.
				foreach (TabPage tp in tcFormular.TabPages)
				{
					if (!ValidateAllControls(tp))
						return false;
				}

				try
				{
					if (string.IsNullOrEmpty(tbBezeichnung.Text))
						throw new FenvitoIllegalOperationException(Sprachtools.Translate("Eine Währungsbezeichnung muss vergeben werden."));

					währung.Bezeichnung = tbBezeichnung.Text;
					währung.Kurzbez = tbWährungKurzBezeich.Text;
					währung.KursmandantenWährung = tbKursMandantenwährung.Value;
					währung.Nachkommastellen = tbNK.Value;
					währung.WKZ = tbWKZ.Text;
					währung.Referenzdatum = dateReferenzdatum.FenvitoValue.Date;
					währung.Aktualisierungsdatum = dtAktualisierungsdatum.FenvitoValue;
					währung.Save();
					UpdateListViewItem();

					tsSpeichern.Enabled = false;
					tsVerwerfen.Enabled = false;

                    #region Einrichtung neu laden, wenn die Mandantenwährung geändert wurde

					// When the client's own currency was saved, the setup is reloaded so other
					// code sees the new values.
					if (User.Current.Mandant.WährungID == währung.ID)
					{
						WindowsControlLibrary.FenvitoEinrichtung.FenvitoEinrichtung.GetEinrichtung().Load();
					}
                    #endregion
				}
				catch (ApplicationException ex)
				{
					FenvitoEvents.Notification(ex);
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// Save and Discard follow the record's Modified flag and pending downloaded rates; Edit is
		/// offered only for a selected record outside edit mode.
		/// </summary>
		protected override void UpdateButtons()
		{
			if ((währung != null && währung.Modified) || KurseNeuAbgefragt)
			{
				tsSpeichern.Enabled = true;
				tsVerwerfen.Enabled = true;
			}
			else
			{
				tsSpeichern.Enabled = false;
				tsVerwerfen.Enabled = false;
			}
			tsBearbeiten.Enabled = währung != null && !editiermodus;
			miDatensatzÄnderungen.Enabled = Datensatz != null;
		}

		/// <summary>
		/// Aktualisiert die ListView
		/// </summary>
		private void UpdateListViewItem()
		{
			// Finds the row by the record's ID; a missing row is left alone.
			ListViewItem lvItem = ucSuchPanel.WährungsListView.FindByTag(währung.ID);

			if (lvItem != null)
			{
				// Rows created by Neu have fewer cells than the columns, so empty cells are added
				// before indexing by column.
				while (lvItem.SubItems.Count < ucSuchPanel.WährungsListView.Columns.Count)
					lvItem.SubItems.Add("");

				lvItem.SubItems[ucSuchPanel.chKurzbezeichnung.Index].Text = währung.Kurzbez;
				lvItem.SubItems[ucSuchPanel.chBezeichnung.Index].Text = währung.Bezeichnung;
				lvItem.SubItems[ucSuchPanel.chMandantenwährungsKurs.Index].Text = währung.KursmandantenWährung.ToString("N8");
				lvItem.SubItems[ucSuchPanel.chReferenzDatum.Index].Text = währung.Referenzdatum.ToShortDateString();

				// A null update date clears the cell; DateTime.MinValue leaves the cell's text as
				// it was.
				if (währung.Aktualisierungsdatum == null)
					lvItem.SubItems[ucSuchPanel.chAktualisierungsDatum.Index].Text = "";
				else if (währung.Aktualisierungsdatum != DateTime.MinValue)
					lvItem.SubItems[ucSuchPanel.chAktualisierungsDatum.Index].Text = währung.Aktualisierungsdatum.Date.ToString();
			}
		}

		/// <summary>
		/// verwirft eventuell gemachte änderungen
		/// </summary>
		protected override void Verwerfen()
		{
			if (!tsVerwerfen.Enabled) return;
			try
			{
				// What is discarded depends on the active tab: the record's edits on the currency
				// tab, the downloaded rate list on the rate tab.
				if (tcFormular.SelectedTab == tcWährung)
				{
					if (währung == null)
						return;
					währung.Reject();
					Editiermodus(false);
					// After Reject a record that reports Deleted also loses its row in the search
					// list.
					if (währung.Deleted)
					{
						ucSuchPanel.WährungsListView.DeleteItem(währung.ID);
					}
					UpdateListViewItem();
					MaskenLaden(währung);
					tsBearbeiten.Enabled = true;
				}
				else if (tcFormular.SelectedTab == tabKurse)
				{
					// Emptying the list lets LadeKurse download again on the next click.
					lvKurse.Items.ClearALL();
					tcFormular.SelectedTab = tcWährung;
				}
			}
			catch (ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		/// <summary>
		/// Sorgt für die korrekte Anzeige der Eingabefelder nach der Auswahl einer Währung.
		/// </summary>
		/// <param name="währungID">ID der Währung</param>
		private void WährungAusgewählt(int währungID)
		{
			// Reloads the record by ID from the data layer, so edits not yet saved in the previous
			// object are not carried over.
			währung = Währung.GetByID(währungID);

			MaskenLaden(währung);
		}


		/// <summary>
		/// Sets every row to the opposite of markiert, then flips markiert and updates the caption.
		/// autocheck is on during the loop because each change fires ItemChecked.
		/// </summary>
		private void buMark_Click(object sender, System.EventArgs e)
		{
			if (lvKurse.Items.Count == 0) return;
			autocheck = true;
			foreach (ListViewItem lvWährung in lvKurse.Items)
			{
				lvWährung.Checked = !markiert;
			}
			autocheck = false;
			markiert = !markiert;
			SetBuMarkText();
		}

		private void lvKurse_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			SetBuMarkText();
		}

		/// <summary>
		/// Finishes the opening that the ID constructor prepared, once the form is active. It loads
		/// the selected record, brings it into view and starts edit mode.
		/// </summary>
		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);

			if (zumBearbeiten)
			{
				WährungAusgewählt((int)ucSuchPanel.WährungsListView.SelectedItems[0].Tag);
				zumBearbeiten = false;
				ucSuchPanel.WährungsListView.SelectedItems[0].EnsureVisible();
				tbBezeichnung.Focus();
				ActiveControl = tbBezeichnung;
				Bearbeiten();
			}
		}

		/// <summary>
		/// Keeps the two rates reciprocal: a client rate of 1.0836 sets the reverse rate to about
		/// 0.9228. ersterDurchlauf is set before the write, so the reverse handler skips the echo
		/// and resets it.
		/// </summary>
		private void tbEuroKurs_TextChanged(object sender, System.EventArgs e)
		{
			if (ersterDurchlauf)
			{
				ersterDurchlauf = false;
				return;
			}
			// Only user edits count; MaskenLaden clears editiermodus, and a zero rate is skipped
			// to avoid dividing by zero.
			if (editiermodus && tbKursMandantenwährung.Value != 0)
			{
				if (!ersterDurchlauf)
					ersterDurchlauf = true;
				tbFremdwährungskurs.Value = 1 / tbKursMandantenwährung.Value;
            }
        }

		/// <summary>
		/// Mirror of tbEuroKurs_TextChanged: writes the reciprocal into the client-rate box and
		/// uses the same ersterDurchlauf flag to skip the echo.
		/// </summary>
		private void tbFremdwährungskurs_TextChanged(object sender, System.EventArgs e)
		{
			if (ersterDurchlauf)
			{
				ersterDurchlauf = false;
				return;
			}
			if (editiermodus && tbFremdwährungskurs.Value != 0)
			{
				if (!ersterDurchlauf)
					ersterDurchlauf = true;
				tbKursMandantenwährung.Value = 1 / tbFremdwährungskurs.Value;
            }
        }

		/// <summary>
		/// On either tab, focus goes back to the search panel's active list.
		/// </summary>
		private void tcFormular_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tcFormular.SelectedTab == tcWährung
			    || tcFormular.SelectedTab == tabKurse)
			{
				ucSuchPanel.ActiveListView.Focus();
			}
		}

		/// <summary>
		/// Marks the rates as pending even when LadeKurse only showed its "already loaded" hint, so
		/// Save stays enabled.
		/// </summary>
		private void tsKurse_Click(object sender, System.EventArgs e)
		{
			LadeKurse();
			KurseNeuAbgefragt = true;
			UpdateButtons();
		}

		/// <summary>
		/// Opening a list item starts edit mode for it, when Edit is enabled.
		/// </summary>
		private void WährungsListView_ItemActivate(object sender, EventArgs e)
		{
			Bearbeiten();
		}


		/// <summary>
		/// Loads the selected currency into the input tab, or clears the tab when nothing is
		/// selected. The base class's pageflag keeps edit mode and the fields unchanged.
		/// </summary>
		public void WährungsListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (insertingWährung || ((ucSuchPanel.WährungsListView.FocusedItem == null) && (ucSuchPanel.WährungsListView.SelectedItems.Count == 0) && (ucSuchPanel.WährungsListView.Items.Count != 0)))
			{
				// Wenn eine Liste verschwindet, dann wird FocussedItem oder SelectItems nicht gelöscht (sehr hacky)
				return;
			}

			// Index of the first selected item, used as a fallback when the index read again below
			// has become invalid.
			int lastFocusedIndex = -1;
			if (ucSuchPanel.WährungsListView.SelectedIndices.Count > 0)
			{
				lastFocusedIndex = ucSuchPanel.WährungsListView.SelectedIndices[0];
			}
			
			if (ucSuchPanel.WährungsListView.SelectedItems.Count != 0)
			{	// wenn sich noch etwas in der ListView befindet, werden die Eingabefelder entsprechend verändert
				// Pending changes to the previous record are handled before the new one is loaded.
				Speicherabfrage();
				tsLöschen.Enabled = true;

				if (!pageflag)
					Editiermodus(false);

				try
				{
					WährungAusgewählt((int)ucSuchPanel.WährungsListView.Items[ucSuchPanel.WährungsListView.SelectedIndices[0]].Tag);
				}
				catch (ArgumentOutOfRangeException)
				{
					//wenn einige Sachen vorher removed worden sind, ist der Index angegeben vorher ungültig geworden und wir
					//laden den vorherigen Wert
					WährungAusgewählt((int)ucSuchPanel.WährungsListView.Items[lastFocusedIndex].Tag);
				}
				catch (Exception ex)
				{
					FenvitoEvents.Notification(ex.Message);
				}
            }

			else if (!pageflag)
			{	//es ist nichts ausgewählt, also leeren wir die Eingabemaske
				Editiermodus(false);
				LeereMaskeLaden(tcWährung);
				währung = null;
				tsLöschen.Enabled = false;
			}

			UpdateButtons();
		}


		/// <summary>
		/// Disposes the designer's component container, which owns the two image lists, then the
		/// base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Designer-generated layout. Both rate boxes start protected and read-only and are wired
		/// to the reciprocal TextChanged handlers; decimal places (tbNK) are limited to 0 to 4 with
		/// a single character. The rate list has checkboxes whose ItemChecked events update the
		/// select-all button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WährungsFormular));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tcFormular = new WindowsControlLibrary.BaseControls.FenvitoTabControl();
			this.tcWährung = new System.Windows.Forms.TabPage();
			this.focusableGroupBox1 = new WindowsControlLibrary.BaseControls.FocusableGroupBox();
            this.lFremdwährungskurs = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.tbFremdwährungskurs = new WindowsControlLibrary.SpecialControls.DecimalTextBox();
            this.dtAktualisierungsdatum = new WindowsControlLibrary.BaseControls.FenvitoDateTimePicker();
			this.laStart = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.dateReferenzdatum = new WindowsControlLibrary.BaseControls.FenvitoDatePicker();
			this.tbWKZ = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.label8 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.lKursMandantenwährung = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tbWährungKurzBezeich = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.tbBezeichnung = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tbKursMandantenwährung = new WindowsControlLibrary.SpecialControls.DecimalTextBox();
			this.label5 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tbNK = new WindowsControlLibrary.SpecialControls.IntegerTextBox();
			this.label9 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tabKurse = new System.Windows.Forms.TabPage();
			this.gbKurse = new System.Windows.Forms.GroupBox();
			this.lvKurse = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.chWährung = new System.Windows.Forms.ColumnHeader();
			this.chKursMandantenwährung = new System.Windows.Forms.ColumnHeader();
			this.chKursEuro = new System.Windows.Forms.ColumnHeader();
			this.gbUpdate = new System.Windows.Forms.GroupBox();
			this.tbReferenzdatum = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.label3 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.buMark = new System.Windows.Forms.Button();
			this.ucSuchPanel = new WindowsControlLibrary.Währungen.WährungsSuchPanel();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.tcFormular.SuspendLayout();
			this.tcWährung.SuspendLayout();
			this.focusableGroupBox1.SuspendLayout();
			this.tabKurse.SuspendLayout();
			this.gbKurse.SuspendLayout();
			this.gbUpdate.SuspendLayout();
			this.SuspendLayout();
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.Location = new System.Drawing.Point(211, 379);
			this.buAbbrechen.Size = new System.Drawing.Size(96, 25);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			this.imageList.Images.SetKeyName(8, "");
			this.imageList.Images.SetKeyName(9, "");
			this.imageList.Images.SetKeyName(10, "");
			this.imageList.Images.SetKeyName(11, "");
			this.imageList.Images.SetKeyName(12, "");
			this.imageList.Images.SetKeyName(13, "");
			this.imageList.Images.SetKeyName(14, "");
			this.imageList.Images.SetKeyName(15, "");
			this.imageList.Images.SetKeyName(16, "");
			this.imageList.Images.SetKeyName(17, "");
			this.imageList.Images.SetKeyName(18, "");
			this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
			// 
			// buErweitern
			// 
			this.buErweitern.Location = new System.Drawing.Point(317, 379);
			this.buErweitern.Size = new System.Drawing.Size(38, 25);
			// 
			// buOK
			// 
			this.buOK.Location = new System.Drawing.Point(106, 379);
			this.buOK.Size = new System.Drawing.Size(96, 25);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			// 
			// tcFormular
			// 
			this.tcFormular.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tcFormular.ControlGuid = new System.Guid("88bbfdbe-33e6-44fc-9223-e25ef422a4f3");
			this.tcFormular.Controls.Add(this.tcWährung);
            this.tcFormular.Controls.Add(this.tabKurse);
			this.tcFormular.Location = new System.Drawing.Point(424, 52);
			this.tcFormular.Name = "tcFormular";
			this.tcFormular.SelectedIndex = 0;
			this.tcFormular.Size = new System.Drawing.Size(424, 339);
			this.tcFormular.TabIndex = 1;
			this.tcFormular.SelectedIndexChanged += new System.EventHandler(this.tcFormular_SelectedIndexChanged);
			// 
			// tcWährung
			// 
			this.tcWährung.Controls.Add(this.focusableGroupBox1);
			this.tcWährung.Location = new System.Drawing.Point(4, 24);
			this.tcWährung.Name = "tcWährung";
			this.tcWährung.Size = new System.Drawing.Size(416, 311);
			this.tcWährung.TabIndex = 0;
			this.tcWährung.Text = "Währung";
			// 
			// focusableGroupBox1
			// 
            this.focusableGroupBox1.Controls.Add(this.lFremdwährungskurs);
            this.focusableGroupBox1.Controls.Add(this.tbFremdwährungskurs);
            this.focusableGroupBox1.Controls.Add(this.dtAktualisierungsdatum);
			this.focusableGroupBox1.Controls.Add(this.laStart);
			this.focusableGroupBox1.Controls.Add(this.dateReferenzdatum);
			this.focusableGroupBox1.Controls.Add(this.tbWKZ);
			this.focusableGroupBox1.Controls.Add(this.label8);
			this.focusableGroupBox1.Controls.Add(this.label1);
			this.focusableGroupBox1.Controls.Add(this.lKursMandantenwährung);
			this.focusableGroupBox1.Controls.Add(this.tbWährungKurzBezeich);
			this.focusableGroupBox1.Controls.Add(this.tbBezeichnung);
			this.focusableGroupBox1.Controls.Add(this.label2);
			this.focusableGroupBox1.Controls.Add(this.tbKursMandantenwährung);
			this.focusableGroupBox1.Controls.Add(this.label5);
			this.focusableGroupBox1.Controls.Add(this.tbNK);
			this.focusableGroupBox1.Controls.Add(this.label9);
            this.focusableGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.focusableGroupBox1.ForeColor = System.Drawing.Color.Black;
			this.focusableGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.focusableGroupBox1.Name = "focusableGroupBox1";
			this.focusableGroupBox1.Size = new System.Drawing.Size(416, 311);
			this.focusableGroupBox1.TabIndex = 1;
			this.focusableGroupBox1.TabStop = false;
            // 
            // lFremdwährungskurs
            // 
            this.lFremdwährungskurs.Location = new System.Drawing.Point(225, 149);
            this.lFremdwährungskurs.Name = "lFremdwährungskurs";
            this.lFremdwährungskurs.Size = new System.Drawing.Size(74, 26);
            this.lFremdwährungskurs.TabIndex = 35;
            this.lFremdwährungskurs.Text = "? Kurs";
            this.lFremdwährungskurs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFremdwährungskurs
            // 
            this.tbFremdwährungskurs.BackColor = System.Drawing.Color.Beige;
            this.tbFremdwährungskurs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbFremdwährungskurs.Format = "n8";
            this.tbFremdwährungskurs.Location = new System.Drawing.Point(302, 152);
            this.tbFremdwährungskurs.MaxValue = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.tbFremdwährungskurs.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbFremdwährungskurs.Name = "tbFremdwährungskurs";
            this.tbFremdwährungskurs.Protected = true;
            this.tbFremdwährungskurs.ReadOnly = true;
            this.tbFremdwährungskurs.Size = new System.Drawing.Size(96, 21);
            this.tbFremdwährungskurs.TabIndex = 36;
            this.tbFremdwährungskurs.TabStop = false;
            this.tbFremdwährungskurs.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbFremdwährungskurs.TextChanged += new System.EventHandler(this.tbFremdwährungskurs_TextChanged);
            // 
            // dtAktualisierungsdatum
            // 
            this.dtAktualisierungsdatum.Algorithmus = WindowsControlLibrary.BaseControls.DateTimePickerAlgorithm.Standard;
            this.dtAktualisierungsdatum.CustomFormat = null;
            this.dtAktualisierungsdatum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtAktualisierungsdatum.LeftAllign = false;
            this.dtAktualisierungsdatum.Location = new System.Drawing.Point(120, 216);
            this.dtAktualisierungsdatum.MaxDate = new System.DateTime(9999, 1, 1, 0, 0, 0, 0);
            this.dtAktualisierungsdatum.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtAktualisierungsdatum.Name = "dtAktualisierungsdatum";
            this.dtAktualisierungsdatum.Protected = true;
            this.dtAktualisierungsdatum.Size = new System.Drawing.Size(121, 21);
			this.dtAktualisierungsdatum.TabIndex = 34;
            this.dtAktualisierungsdatum.TabStop = false;
            this.dtAktualisierungsdatum.TopAllign = false;
			// 
			// laStart
			// 
			this.laStart.Location = new System.Drawing.Point(8, 216);
			this.laStart.Name = "laStart";
			this.laStart.Size = new System.Drawing.Size(104, 21);
			this.laStart.TabIndex = 33;
			this.laStart.Text = "Akt.datum";
			this.laStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateReferenzdatum
			// 
			this.dateReferenzdatum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.dateReferenzdatum.Location = new System.Drawing.Point(120, 184);
			this.dateReferenzdatum.MaxDate = new System.DateTime(9999, 1, 1, 0, 0, 0, 0);
			this.dateReferenzdatum.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dateReferenzdatum.Name = "dateReferenzdatum";
			this.dateReferenzdatum.Protected = true;
			this.dateReferenzdatum.Size = new System.Drawing.Size(88, 21);
			this.dateReferenzdatum.TabIndex = 23;
			this.dateReferenzdatum.TabStop = false;
			this.dateReferenzdatum.Uhrzeit = System.TimeSpan.Parse("00:00:00");
			this.dateReferenzdatum.Uhrzeitmöglich = false;
			// 
			// tbWKZ
			// 
			this.tbWKZ.BackColor = System.Drawing.Color.Beige;
			this.tbWKZ.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbWKZ.Location = new System.Drawing.Point(120, 88);
			this.tbWKZ.MaxLength = 5;
			this.tbWKZ.Name = "tbWKZ";
			this.tbWKZ.Protected = true;
			this.tbWKZ.ReadOnly = true;
			this.tbWKZ.Size = new System.Drawing.Size(32, 21);
			this.tbWKZ.TabIndex = 6;
			this.tbWKZ.TabStop = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 89);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 21);
			this.label8.TabIndex = 21;
			this.label8.Text = "?";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bezeichnung";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lKursMandantenwährung
			// 
			this.lKursMandantenwährung.Location = new System.Drawing.Point(8, 150);
			this.lKursMandantenwährung.Name = "lKursMandantenwährung";
			this.lKursMandantenwährung.Size = new System.Drawing.Size(104, 26);
			this.lKursMandantenwährung.TabIndex = 2;
			this.lKursMandantenwährung.Text = "Kurs zum";
			this.lKursMandantenwährung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbWährungKurzBezeich
			// 
			this.tbWährungKurzBezeich.BackColor = System.Drawing.Color.Beige;
			this.tbWährungKurzBezeich.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbWährungKurzBezeich.Location = new System.Drawing.Point(120, 56);
			this.tbWährungKurzBezeich.MaxLength = 32767;
			this.tbWährungKurzBezeich.Name = "tbWährungKurzBezeich";
			this.tbWährungKurzBezeich.Protected = true;
			this.tbWährungKurzBezeich.ReadOnly = true;
			this.tbWährungKurzBezeich.Size = new System.Drawing.Size(104, 21);
			this.tbWährungKurzBezeich.TabIndex = 1;
			this.tbWährungKurzBezeich.TabStop = false;
			// 
			// tbBezeichnung
			// 
			this.tbBezeichnung.BackColor = System.Drawing.Color.Beige;
			this.tbBezeichnung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBezeichnung.Location = new System.Drawing.Point(120, 24);
			this.tbBezeichnung.MaxLength = 32767;
			this.tbBezeichnung.Name = "tbBezeichnung";
			this.tbBezeichnung.Protected = true;
			this.tbBezeichnung.ReadOnly = true;
			this.tbBezeichnung.Size = new System.Drawing.Size(278, 21);
			this.tbBezeichnung.TabIndex = 0;
			this.tbBezeichnung.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(106, 21);
			this.label2.TabIndex = 18;
			this.label2.Text = "ISO-Code";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbKursMandantenwährung
			// 
			this.tbKursMandantenwährung.BackColor = System.Drawing.Color.Beige;
			this.tbKursMandantenwährung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKursMandantenwährung.Format = null;
			this.tbKursMandantenwährung.Location = new System.Drawing.Point(120, 152);
			this.tbKursMandantenwährung.MaxValue = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
			this.tbKursMandantenwährung.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.tbKursMandantenwährung.Name = "tbKursMandantenwährung";
			this.tbKursMandantenwährung.Protected = true;
			this.tbKursMandantenwährung.ReadOnly = true;
			this.tbKursMandantenwährung.Size = new System.Drawing.Size(96, 21);
			this.tbKursMandantenwährung.TabIndex = 3;
			this.tbKursMandantenwährung.TabStop = false;
			this.tbKursMandantenwährung.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.tbKursMandantenwährung.TextChanged += new System.EventHandler(this.tbEuroKurs_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 121);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(106, 21);
			this.label5.TabIndex = 4;
			this.label5.Text = "Nachkommast.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNK
			// 
			this.tbNK.BackColor = System.Drawing.Color.Beige;
			this.tbNK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbNK.Location = new System.Drawing.Point(120, 120);
			this.tbNK.MaxLength = 1;
			this.tbNK.MaxValue = 4;
			this.tbNK.MinValue = 0;
			this.tbNK.Name = "tbNK";
			this.tbNK.Protected = true;
			this.tbNK.ReadOnly = true;
			this.tbNK.Size = new System.Drawing.Size(32, 21);
			this.tbNK.TabIndex = 4;
			this.tbNK.TabStop = false;
			this.tbNK.Value = 2;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 184);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(106, 21);
			this.label9.TabIndex = 2;
			this.label9.Text = "Referenzdatum";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabKurse
			// 
			this.tabKurse.Controls.Add(this.gbKurse);
			this.tabKurse.Controls.Add(this.gbUpdate);
			this.tabKurse.Location = new System.Drawing.Point(4, 24);
			this.tabKurse.Name = "tabKurse";
			this.tabKurse.Size = new System.Drawing.Size(416, 311);
			this.tabKurse.TabIndex = 1;
			this.tabKurse.Text = "Kursupdate";
			// 
			// gbKurse
			// 
			this.gbKurse.Controls.Add(this.lvKurse);
			this.gbKurse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbKurse.Location = new System.Drawing.Point(0, 56);
			this.gbKurse.Name = "gbKurse";
			this.gbKurse.Size = new System.Drawing.Size(416, 255);
			this.gbKurse.TabIndex = 6;
			this.gbKurse.TabStop = false;
			this.gbKurse.Text = "Kurse";
			// 
			// lvKurse
			// 
			this.lvKurse.AllowColumnReorder = true;
			this.lvKurse.BackColor = System.Drawing.SystemColors.Window;
			this.lvKurse.CheckBoxes = true;
			this.lvKurse.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chWährung,
            this.chKursMandantenwährung,
            this.chKursEuro});
			this.lvKurse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvKurse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvKurse.FullRowSelect = true;
			this.lvKurse.GridLines = true;
			this.lvKurse.HideSelection = false;
			this.lvKurse.Location = new System.Drawing.Point(3, 17);
			this.lvKurse.MultiSelect = true;
			this.lvKurse.Name = "lvKurse";
			this.lvKurse.Protected = false;
			this.lvKurse.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.lvKurse.RecoverConditions = new bool[] {
        false,
        false,
        false,
        false,
        false};
			this.lvKurse.RecoverIndexes = new int[] {
        -1,
        -1};
			this.lvKurse.RecoverText = "";
			this.lvKurse.Size = new System.Drawing.Size(410, 235);
			this.lvKurse.SpalteAnpassen = true;
			this.lvKurse.SpaltenGeschützt = new int[] {
        0,
        0,
        0};
			this.lvKurse.TabIndex = 1;
			this.lvKurse.UseCompatibleStateImageBehavior = false;
			this.lvKurse.View = System.Windows.Forms.View.Details;
			this.lvKurse.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvKurse_ItemChecked);
			// 
			// chWährung
			// 
			this.chWährung.Text = "Währung";
			this.chWährung.Width = 80;
			// 
			// chKursMandantenwährung
			// 
			this.chKursMandantenwährung.Text = "Kurs zum";
			this.chKursMandantenwährung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chKursMandantenwährung.Width = 226;
			// 
			// chKursEuro
			// 
			this.chKursEuro.Text = "Kurs zum Euro";
			this.chKursEuro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chKursEuro.Width = 226;
			// 
			// gbUpdate
			// 
			this.gbUpdate.Controls.Add(this.tbReferenzdatum);
			this.gbUpdate.Controls.Add(this.label3);
			this.gbUpdate.Controls.Add(this.buMark);
			this.gbUpdate.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbUpdate.Location = new System.Drawing.Point(0, 0);
			this.gbUpdate.Name = "gbUpdate";
			this.gbUpdate.Size = new System.Drawing.Size(416, 56);
			this.gbUpdate.TabIndex = 5;
			this.gbUpdate.TabStop = false;
			// 
			// tbReferenzdatum
			// 
			this.tbReferenzdatum.BackColor = System.Drawing.Color.Beige;
			this.tbReferenzdatum.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbReferenzdatum.Location = new System.Drawing.Point(64, 24);
			this.tbReferenzdatum.MaxLength = 32767;
			this.tbReferenzdatum.Name = "tbReferenzdatum";
			this.tbReferenzdatum.Protected = true;
			this.tbReferenzdatum.ProtectedSperre = true;
			this.tbReferenzdatum.ReadOnly = true;
			this.tbReferenzdatum.Size = new System.Drawing.Size(226, 21);
			this.tbReferenzdatum.TabIndex = 4;
			this.tbReferenzdatum.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 21);
			this.label3.TabIndex = 1;
			this.label3.Text = "Stand:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buMark
			// 
			this.buMark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.buMark.Location = new System.Drawing.Point(296, 23);
			this.buMark.Name = "buMark";
			this.buMark.Size = new System.Drawing.Size(112, 23);
			this.buMark.TabIndex = 3;
			this.buMark.Text = "Alle auswählen";
			this.buMark.Click += new System.EventHandler(this.buMark_Click);
			// 
			// ucSuchPanel
			// 
			this.ucSuchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucSuchPanel.AutomatischeSuche = true;
			this.ucSuchPanel.DisplayMax = 5000;
			this.ucSuchPanel.Location = new System.Drawing.Point(0, 48);
			this.ucSuchPanel.Name = "ucSuchPanel";
			this.ucSuchPanel.ProtectedSperre = true;
			this.ucSuchPanel.Size = new System.Drawing.Size(416, 343);
			this.ucSuchPanel.SucheBeimStart = true;
			this.ucSuchPanel.TabIndex = 0;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "currency1.gif");
			this.imageList2.Images.SetKeyName(1, "currency2.gif");
			// 
			// WährungsFormular
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(848, 396);
			this.Controls.Add(this.ucSuchPanel);
			this.Controls.Add(this.tcFormular);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WährungsFormular";
			this.Text = "Währungen";
			this.Controls.SetChildIndex(this.tcFormular, 0);
			this.Controls.SetChildIndex(this.ucSuchPanel, 0);
			this.Controls.SetChildIndex(this.buErweitern, 0);
			this.Controls.SetChildIndex(this.buOK, 0);
			this.Controls.SetChildIndex(this.buAbbrechen, 0);
			this.tcFormular.ResumeLayout(false);
			this.tcWährung.ResumeLayout(false);
			this.focusableGroupBox1.ResumeLayout(false);
			this.focusableGroupBox1.PerformLayout();
			this.tabKurse.ResumeLayout(false);
			this.gbKurse.ResumeLayout(false);
			this.gbUpdate.ResumeLayout(false);
			this.gbUpdate.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
