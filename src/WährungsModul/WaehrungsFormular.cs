/*
 * Shows the currency records in a search list beside a detail tab and lets the user create, edit,
 * save, discard and delete them through the inherited toolbar. Picking a list row loads a Währung
 * into the read-only fields through MaskenLaden, and the Kurse toolbar button fetches a daily XML
 * rate feed into the Kursupdate tab. LadeKurse fills neueKurse via LeseDaten and GetKurseFromDoc,
 * and ShowNewKurse turns it into checkable rows. Speichern then runs GleicheKurseAb for the
 * checked rows before it saves any edited record, and UpdateButtons enables saving while either
 * kind of change is pending.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Fenvito.Globalization;
using WindowsControlLibrary.Splash;
using Fenvito;
using CallaTia;
using Fenvito.Änderungsverfolgung;
using System.Xml;
using WindowsControlLibrary;
using WindowsControlLibrary.Integration;

namespace WährungsModul
{
	/// <summary>
	/// Zusammenfassung für WahrungsFormular.
	/// </summary>
	public partial class WährungsFormular : FenvitoBaseForm 
	{
		/// <summary>
		/// Extra toolbar button that triggers the rate download; OnToolbarButtonClick recognises it
		/// by reference.
		/// </summary>
		private System.Windows.Forms.ToolBarButton buKurse = new ToolBarButton("Kurse Neu");

		/// <summary>
		/// The record shown in the mask; null when no row is selected or after a delete.
		/// </summary>
		private Währung währung = null;

		private System.Windows.Forms.ImageList imageList2;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set while Neu adds its list row, so the SelectedIndexChanged handler ignores the events
		/// that Add and Selected raise.
		/// </summary>
		private bool insertingWährung = false;
		/// <summary>
		/// Set by the ID constructor when the row was found; OnActivated consumes it once to open
		/// that record in edit mode.
		/// </summary>
		private bool zumBearbeiten = false;
		/// <summary>
		/// True from a rate download until Speichern applies it; keeps Save and Discard enabled
		/// even when no record is modified.
		/// </summary>
		private bool KurseNeuAbgefragt = false;
		/// <summary>
		/// Filled by GetKurseFromDoc during LeadeKurse and read by ShowNewKurse; it must be created
		/// before LeseDaten runs.
		/// </summary>
		public ArrayList neueKurse = null;
		/// <summary>
		/// Set from the feed's time attribute and stamped as Stand on every currency that
		/// GleicheKurseAb updates.
		/// </summary>
		public DateTime Aktualisierungsdatum;
		/// <summary>
		/// Tracks what the next buMark click does: false means check all rows, true means uncheck
		/// them.
		/// </summary>
		private bool markiert = false;
		#region Konstruktoren

		/// <summary>
		/// The base setup needs the controls to exist, so InitializeComponent comes first; the
		/// search panel gets its connection before SucheBeginnen fills the list.
		/// </summary>
		public WährungsFormular(Benutzerverwaltung.User user) : base(0, "00")
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
      
			//Alle Eingabefehler suchen
			if (ucSuchPanel!=null)
				ucSuchPanel.Load += new EventHandler(DatensatzWurdeVerändert);

			// Initialisierungen des Fenvito-Rahmens
			this.InitFenvitoBaseClass(ucSuchPanel, tcFormular, false); 
			this.user = user;
			dbConn = user.Datenbankverbindung;

			ucSuchPanel.tbSuchText.Text = Sprachtools.Translate("*");
			ucSuchPanel.DataBase = dbConn;
			dbConn = user.Datenbankverbindung;

			// The new button's icon is copied from imageList2 into the toolbar's image list, and
			// the button is inserted at toolbar position 7.
			buKurse.ImageIndex = this.AddImageToImageList(this.imageList2.Images[0]);
			this.toolBar.Buttons.Insert(7,buKurse);
			buKurse.ToolTipText = "Kurse aus dem Internet (www.ecb.int) laden";

			buSpeichern.Enabled = false; 
			buVerwerfen.Enabled = false; 
			buLöschen.Enabled = false; 
			buKopieren.Visible = false;

			buBearbeiten.Enabled = false;

			// Maskeninitialisierung
			ucSuchPanel.WährungsListView.SelectedIndexChanged += new EventHandler(WährungsListView_SelectedIndexChanged);
			ucSuchPanel.WährungsListView.ItemActivate += new EventHandler(WährungsListView_ItemActivate);

			foreach(TabPage tp in tcFormular.TabPages)
				ChangedHandlerInstallieren(tp);

			LeereMaskeLaden(tcWährung);
			ucSuchPanel.SucheBeginnen();

			this.UpdateButtons();
		}
   
		/// <summary>
		/// Runs the full setup first, then selects the row whose Tag equals währungID; if no row
		/// matches, zumBearbeiten is reset so OnActivated does not read an empty selection.
		/// </summary>
		public WährungsFormular(Benutzerverwaltung.User user, int währungID) : this(user)
		{
			try
			{
				zumBearbeiten=true;

				ListViewItem item=ucSuchPanel.WährungsListView.FindByTag(währungID);
				
				if (item!=null)
				{
					item.Selected=true;
					item.Focused=true;
				}
				else
				{
					zumBearbeiten=false;
				}
			}
			catch (ApplicationException exc)
			{
				FenvitoEvents.Notification(exc);
			}
		}
		#endregion
    
		#region Hilfsmethoden

		/// <summary>
		/// Save and Discard stay enabled while the record is modified or downloaded rates wait to
		/// be applied; Edit needs a record and no active edit mode.
		/// </summary>
		protected override void UpdateButtons()
		{
			//Speichern- und Verwerfen Button nur aktivieren bei eingegebenen/geänderten/gelöschten Datensätzen
			if ((währung!=null && währung.Modified) || KurseNeuAbgefragt)
			{
				buSpeichern.Enabled=true;
				buVerwerfen.Enabled=true;
			}
			else
			{
				buSpeichern.Enabled=false;
				buVerwerfen.Enabled=false;
			}

			buBearbeiten.Enabled= (währung!=null && !editiermodus);
			miDatensatzÄnderungen.Enabled=(Datensatz!=null);
		}

		protected override DatabaseLibrary.Base.IDatensatz Datensatz
		{
			get
			{
				return währung;
			}
		}


		/// <summary>
		/// Durchläuft rekursiv alle Unterelemente eines Controls, die keine EditableComboBox sind.
		/// </summary>
		/// <param name="index">Seiten-Index</param>
		/// <param name="tp">TabPage</param>
		/// <param name="c">Zu durchlaufendes Control</param>
		private bool CheckEditableComboBoxesAreValid(int index,TabPage tp,Control c)
		{
			foreach (Control ctrl in c.Controls)
			{
				EditableComboBox ctrl2=ctrl as EditableComboBox;
				if (ctrl2==null && !CheckEditableComboBoxesAreValid(index,tp,ctrl))
					return false;
			}
			return true;
		}
		#endregion
    
		#region Maskenlogik

		protected override void MaskenLaden()
		{
		}
		private void MaskenLaden(Währung währung)
		{
			// Edit mode is switched off while the fields are filled and restored afterwards, so
			// filling runs outside edit mode whatever the caller's state.
			bool editiermodusGesichert = editiermodus; editiermodus = false;

			tbBezeichnung.Text = währung.Bezeichnung;
			tbWährungKurzBezeich.Text = währung.Kurzbez;
			tbKurs.Value = währung.Kurs;
			tbNK.Value = währung.Nachkommastellen;
			tbWKZ.Text = währung.WKZ;
			tbZwRnd.Text = währung.ZwischenRunden;
			dateKurs.Value=währung.Stand;

			editiermodus = editiermodusGesichert;
		}
		#endregion

		#region Toolbar und Listview Logik
    
		/// <summary>
		/// Returns early while there is no focused or selected item but the list still has rows,
		/// which is the in-between state of a selection change.
		/// </summary>
		public new void WährungsListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Ausnahmebehandlung um ein Laden zu verhindern bei leere Trefferliste
			if (ucSuchPanel.WährungsListView.FocusedItem == null &&
				ucSuchPanel.WährungsListView.SelectedItems.Count == 0 &&
				ucSuchPanel.WährungsListView.Items.Count != 0) 
				return;

			if (insertingWährung) return;
			
			// Keeps the first selected index from before Speicherabfrage; if the index read after
			// it is out of range, the catch loads the row at this saved index instead.
			int beforeCount = -1;

			if (ucSuchPanel.WährungsListView.SelectedIndices.Count > 0)
				beforeCount = ucSuchPanel.WährungsListView.SelectedIndices[0];

			if (ucSuchPanel.WährungsListView.SelectedItems.Count > 0)
			{
				//Prüfen ob schon gespeichert ist
				Speicherabfrage();

				buLöschen.Enabled=true;

				// Im "Bearbeiten-Modus" wird nichts am Editier-Status verändert.
				if (!pageflag) Editiermodus(false);

				try
				{
					WährungAusgewählt((int)ucSuchPanel.WährungsListView.Items[ucSuchPanel.WährungsListView.SelectedIndices[0]].Tag);
				}
				catch (ArgumentOutOfRangeException)
				{
					WährungAusgewählt((int)ucSuchPanel.WährungsListView.Items[beforeCount].Tag);
				}
			}
			else
			{
				//Wenn aktuell im Editier-Modus, keine Maske löschen.
				if (!pageflag)
				{
					Editiermodus(false);

					LeereMaskeLaden(tcWährung);

					//Aktuellen Datensatz löschen
					währung=null;
				}
			}
			UpdateButtons();
		}

		private void WährungAusgewählt(int währungID)
		{
			währung=Währung.GetByID(währungID);
			MaskenLaden(währung);
		}

		private void WährungsListView_ItemActivate(object sender, System.EventArgs e)
		{
			Bearbeiten();
		}
		
		/// <summary>
		/// Adds a placeholder row for the new record, tagged with its ID so FindByTag and
		/// UpdateListViewItem can find it later, then opens the mask in edit mode with a default
		/// name.
		/// </summary>
		protected override void Neu()
		{
			if (!Speicherabfrage() || !buNeu.Enabled) return;

			try
			{
				// Neuen Währungsdatensatz erzeugen
				währung=new Währung(dbConn);

				// Für neuen Eintrag ListViewItem für Liste anlegen
				ListViewItem newItem=new ListViewItem(währung.ID.ToString());
				newItem.SubItems.Add("");
				newItem.SubItems.Add("");
				newItem.Tag=währung.ID;

				// Verhindert, dass die ListView durch SelectedIndexChanged-Events
				// beim Hinzufügen in Verwirrung gerät.
				insertingWährung = true;
				ucSuchPanel.WährungsListView.Items.Add(newItem);
				newItem.Focused=true;
				newItem.Selected=true;
				newItem.EnsureVisible();
				newItem.Tag=währung.ID;

				insertingWährung = false;

				Editiermodus(true);

				//Listview und Maske reinitialisieren
				UpdateListViewItem();
				MaskenLaden(währung);
				tbBezeichnung.Text=Sprachtools.Translate("Neue Währung");
				tbBezeichnung.Focus();

				buSpeichern.Enabled=true;
				buVerwerfen.Enabled=true;
				buBearbeiten.Enabled=false;
			}
			catch (ApplicationException exc)
			{
				FenvitoEvents.Notification(exc);
			}
		}

		/// <summary>
		/// Downloaded rates are applied first, then the edited record is validated across all tabs,
		/// copied from the fields and saved. Returns false when Save is disabled, validation fails
		/// or saving throws, and true otherwise, also when only rates were saved.
		/// </summary>
		protected override bool Speichern()
		{
			if (!buSpeichern.Enabled)
				return false;

			if (KurseNeuAbgefragt)
			{
				GleicheKurseAb();
				
				KurseNeuAbgefragt = false;
				
			}

			if (währung!=null && währung.Modified) 
			{
				//Alle EditableComboBox's müssen hier ausgefüllt sein!

				foreach (TabPage tp in tcFormular.TabPages)
					if(!ValidateAllControls(tp))
						return false;

				try
				{
					währung.Bezeichnung = tbBezeichnung.Text;
					währung.Kurzbez = tbWährungKurzBezeich.Text;
					währung.Kurs=tbKurs.Value;
					währung.Nachkommastellen=tbNK.Value;
					währung.ZwischenRunden=tbZwRnd.Text;
					währung.WKZ = tbWKZ.Text;
					währung.Stand= dateKurs.Value;
					währung.Save();

					UpdateListViewItem();

					buSpeichern.Enabled=false;
					buVerwerfen.Enabled=false;

					// When the saved currency is the one set on the current client, the
					// Einrichtung settings are reloaded so they show the new values.
					if (Benutzerverwaltung.User.Current.Mandant.WährungID==währung.ID)
						FenvitoEinrichtung.GetEinrichtung().Load();	//aktualisieren wegen doppelter WährungBezeichung in Einrichtung

				}
				catch (ApplicationException exc)
				{
					FenvitoEvents.Notification(exc);
					return false;
				}

				//nach dem Speichern die Such-ListView aktualisieren
				ucSuchPanel.SucheBeginnen();

			}
			return true;
		}

		/// <summary>
		/// Guarded by the Edit button state, so a double-click activation does nothing while the
		/// record is already being edited.
		/// </summary>
		protected override void Bearbeiten()
		{
			if (!buBearbeiten.Enabled) return;

			buBearbeiten.Enabled=false;
			
			tbBezeichnung.Focus();

			Editiermodus(true);

			try
			{
			tbZwRnd.Protected = true;
			tbWährungMenge.Protected = true;
			}
			catch (ApplicationException exc)
			{
				FenvitoEvents.Notification(exc);
			}
		}

		protected override void Löschen()
		{
			if (!buLöschen.Enabled || währung==null)
				return;

			try
			{
				// The record with ID 0 is refused before any confirmation.
				if (währung.ID==0)
				{
					MessageBox.Show(Sprachtools.Translate("Sie können den Standarddatensatz nicht löschen."),
						Sprachtools.Translate("Löschen nicht möglich"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					return;
				}

				if (MessageBox.Show(
					Sprachtools.Translate("Sind Sie sicher dass Sie diese Währung löschen wollen?"),
					Sprachtools.Translate("Achtung"),MessageBoxButtons.YesNo)
					==DialogResult.Yes)
				{
					// The ID is kept before Delete and the null assignment, because the list row
					// is found by that ID afterwards.
					int währungID=währung.ID;
					währung.Delete();
					währung=null;
					ucSuchPanel.WährungsListView.DeleteItem(währungID);
				}
			}
			catch(ApplicationException exc)
			{
				FenvitoEvents.Notification(exc);
			}
		}

		protected override void Verwerfen()
		{
			if (!buVerwerfen.Enabled)
				return;

			try
			{
				if (DialogResult.Yes==MessageBox.Show(
					Sprachtools.Translate("Sind Sie sicher dass Sie diesen Eintrag verwerfen wollen?"),
					Sprachtools.Translate("Verwerfen"),
					MessageBoxButtons.YesNo))
				{
					if (währung==null)
						return;
					// Reject restores the record; if it was never stored it reports Deleted and
					// its row is removed, and UpdateListViewItem then finds no row and changes
					// nothing.
					währung.Reject();
					Editiermodus(false);

					// Falls der Datensatz neu angelegt wurde, muss der Listeneintrag
					// gelöscht werden.
					if (währung.Deleted)
					{
						ucSuchPanel.WährungsListView.DeleteItem(währung.ID);
					}

					// Ansonsten Werte neu aus Datenbank laden.
					UpdateListViewItem();

					MaskenLaden(währung);

				}
				// Runs whether the user confirmed or declined.
				buBearbeiten.Enabled=true;
			}
			catch(ApplicationException exc)
			{
				FenvitoEvents.Notification(exc);
			}
		}
		#endregion

		#region Edit-Menü

		#endregion 

		#region Toolbarereignisse

		protected override void OnToolbarButtonClick(ToolBarButtonClickEventArgs e)
		{
			// KurseNeuAbgefragt is set after LadeKurse whatever its outcome, which enables Save
			// and Discard.
			if (e.Button == buKurse)
			{
				
				LadeKurse();
				KurseNeuAbgefragt = true;
				this.UpdateButtons();

			}
			else
			{
				base.OnToolbarButtonClick(e);
			}
		}

		/// <summary>
		/// Pads the row with empty subitems up to the column count before writing the short name
		/// into subitem 0 and the name into subitem 1; the three-cell placeholder from Neu already
		/// has enough.
		/// </summary>
		private void UpdateListViewItem()
		{
			ListViewItem item=ucSuchPanel.WährungsListView.FindByTag(währung.ID);
			if(item!=null)
			{
				while(item.SubItems.Count<ucSuchPanel.WährungsListView.Columns.Count)
					item.SubItems.Add("");
				item.SubItems[0].Text=währung.Kurzbez;
				item.SubItems[1].Text=währung.Bezeichnung;
			}
		}

		#endregion

		/// <summary>
		/// zumBearbeiten is cleared at once, so only the first activation after the ID constructor
		/// loads the record and opens it for editing.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);
			
			if (zumBearbeiten)
			{
				WährungAusgewählt((int) ucSuchPanel.WährungsListView.SelectedItems[0].Tag);
				zumBearbeiten=false;
				ucSuchPanel.WährungsListView.SelectedItems[0].EnsureVisible();

				tbBezeichnung.Focus();
				this.ActiveControl=tbBezeichnung;
				
				Bearbeiten();
			}
		}

		#region Update von InternetSeite
			
		//Holt die Werte von der URL für die Währungsumrechnung
		public void LadeKurse()
		{
			// Rates are fetched only while the rate list is empty; it is not cleared after saving,
			// so a later click only shows the notice.
			if (lvKurse.Items.Count == 0)
			{
				tcFormular.SelectedTab = tabKurse;
				string url = "http://www.ecb.int/stats/eurofxref/eurofxref-daily.xml";
				try 
				{
					XmlDocument oDoc = GetXMLDocFromURL(url); 
					neueKurse = new ArrayList();
					LeseDaten(oDoc);
					ShowNewKurse(neueKurse);

					tabKurse.Focus();
				} 
				catch (Exception ex) 
				{
					FenvitoEvents.Notification(ex);
				}
				// Runs even when the download failed; with markiert still false it checks every
				// loaded row.
				buMark_Click(null, null);
			}
			else
			{
				MessageBox.Show("Die Kurse wurden bereits geladen. Wählen Sie 'Speichern', um sie in die Datenbank zu übernehmen.","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

		}

		/// <summary>
		/// Reads the UpdateWährung objects stored as Tags on the checked rows. Each one updates the
		/// currency found by its code with the new rate and the feed date, then saves it. Codes
		/// with no matching currency are skipped, and the search list is reloaded afterwards.
		/// </summary>
		public void GleicheKurseAb()
		{
			ArrayList aktualisierteKurse = new ArrayList();
			
			tcFormular.SelectedTab = tabKurse;
			bool keineZeilenAusgewählt = false;

			if (lvKurse.Items.Count == 0)
				keineZeilenAusgewählt = true;

			//übergebe alle gecheckten Listview-Items als Liste an die Methode
			
			if (!keineZeilenAusgewählt)
			{
				keineZeilenAusgewählt = true;
				foreach (ListViewItem item in lvKurse.CheckedItems)
				{
					aktualisierteKurse.Add(item.Tag);
					keineZeilenAusgewählt = false;
				}

			}
					
			if (keineZeilenAusgewählt)
			{
				//Zeige eine Hinweismeldung an bei Mausklick auf aktualisieren wenn noch nichts Selektiert ist
				MessageBox.Show("Wählen Sie zunächst die Kurse aus, welche Sie übertragen möchten.","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			else
			{
				foreach (UpdateWährung item in aktualisierteKurse)
				{
					Währung währ = Währung.GetByTag(item.Currency);
					if (währ != null)
					{
						währ.Kurs = item.Rate;
						währ.Stand = this.Aktualisierungsdatum;
						währ.Save();
					}
				}
				ucSuchPanel.SucheBeginnen();
			}
		}
			
		/// <summary>
		/// Visits every node depth first and passes each element to GetKurseFromDoc, which appends
		/// to the shared neueKurse; the return value is not used.
		/// </summary>
		private void LeseDaten(XmlNode node)
		{
			// if the node is an element, parse it
			if (node is XmlElement) 
			{
				GetKurseFromDoc((XmlElement) node);
			}

			// descend one level down the document
			foreach (XmlNode childNode in node) 
			{
				LeseDaten(childNode);
			}

		}

		//Gibt ein XmlDoc von einer URL aus
		private XmlDocument GetXMLDocFromURL(string url) 
		{ 
			// No external resources are resolved and DTDs are rejected while the document loads.
			XmlDocument doc = new XmlDocument(); 
			doc.XmlResolver = null;
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			using (XmlReader reader = XmlReader.Create(url, settings))
			{
				doc.Load(reader); 
			}
			return doc; 
		} 

		/// <summary>
		/// Works only on the attributes of one element, so a currency and a rate form a pair only
		/// within the same element. For example, currency="ABC" rate="1.5000" raises i to 1 and
		/// then 2, which adds one UpdateWährung and resets i. An element with only time updates
		/// Aktualisierungsdatum and tbStand but adds nothing.
		/// </summary>
		private ArrayList GetKurseFromDoc (XmlElement node) 
		{

			String curr = ""; 
			Decimal value = 0.0000m;
			int i = 0;
			
			foreach (XmlAttribute att in node.Attributes) 
			{ 
				if (att.Name == "time") 
				{ 
					this.Aktualisierungsdatum = DateTime.Parse(att.Value); 
					tbStand.Text = this.Aktualisierungsdatum.ToLongDateString(); 
				} 
				else if (att.Name == "currency") 
				{ 
					curr = att.Value; 
					i++; 
				} 
				else if (att.Name == "rate") 
				{ 
					//die Kurse werden mit einem Punkt als Dezimaltrennzeichen geliefert
					value = decimal.Parse(att.Value, NumberStyles.Number, CultureInfo.InvariantCulture); 
					i++; 
				} 
				
				if (i==2) 
				{ 
					//dem ArrayList soll ein neues UpdateWährungsObjekt hinzugefügt werden
					neueKurse.Add(new UpdateWährung(curr,value));
					i=0; 
				} 
			} 

			//resultierende Liste zurückgeben
			return neueKurse;
		}

	public void ShowNewKurse(ArrayList liste)
	{
		try
		{
			//neues Arrays, welches in das Listview übernommen wird
			ListViewItem[] itemArray = new ListViewItem[liste.Count];
			int counter = 0;
			foreach (UpdateWährung item in liste)
			{
				// Each row gets one cell per column and is filled by the header's Index, so moving
				// the column headers does not swap the values. "n4" shows four decimals in the
				// current culture.
				ListViewItem itemLine = new ListViewItem(new string[lvKurse.Columns.Count]);
				itemLine.SubItems[this.chKurs.Index].Text = item.Rate.ToString("n4");
				itemLine.SubItems[this.chWährung.Index].Text = item.Currency;
				itemArray[counter] = itemLine;

				itemLine.Tag = item;	//das Kurs-Objekt speichern
				counter++;
			}
			lvKurse.Items.AddRange(itemArray);
		}
		catch (Exception ex)
		{
			// Any failure is rethrown as an ApplicationException with the original message;
			// LadeKurse catches it and reports it.
			throw new ApplicationException(Sprachtools.Translate("Es ist ein Auflistungsfehler bei der Generierung der Updateliste aufgetreten!\nWeitere Informationen: {0}",ex.Message));
		}
	}
	


	/// <summary>
	/// Sets every row to the opposite of markiert, then flips markiert, so successive clicks
	/// alternate between checking and unchecking all rows.
	/// </summary>
	private void buMark_Click(object sender, System.EventArgs e)
	{
		foreach (ListViewItem item in lvKurse.Items)
		{
			item.Checked = !markiert;
		}
		markiert = !markiert;
	}

	#endregion


		#region History

		protected override void ÄnderungsHistorie()
		{
			// History is shown only when a record is loaded.
			if (währung!=null)
			{
				HistoryAnzeigeDialog dialog=new HistoryAnzeigeDialog(währung.History);
				dialog.ShowDialog(this);
			}
		}

		protected override void ÄnderungsÜbersicht()
		{
			using (ÄnderungsübersichtFormular dialog=new ÄnderungsübersichtFormular(HistoryModul.Währung))
			{
				dialog.ShowDialog(this);
			}
		}
		#endregion 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
