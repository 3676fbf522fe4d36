/*
 * Manages tax office records by pairing a search list with a detail mask, where the field
 * finanzamt holds the one record all methods work on. Picking a list entry builds a Finanzamt from
 * the entry's Tag ID and copies it into the textboxes with MaskenLaden. Before Save,
 * DatenAusDialog copies the textboxes back into the record. The toolbar overrides (Neu,
 * Bearbeiten, Speichern, Verwerfen, Löschen) change the record's edit state and then call
 * UpdateButtons to re-enable buttons. The inserting flag mutes list selection events while this
 * code changes the list itself.
 */
using System;
using System.Windows.Forms;

using DatabaseLibrary.Base;

using Interfaces = WindowsControlLibrary.Interfaces;
using misc = WindowsControlLibrary.Misc;
using sprache = WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.FinanzamtControls
{
    /// <summary>
    /// Benutzeroberfläche für die Finanzamtverwaltung. Der Benutzer der hiesigen Klassen kann so Finanzämter verwalten.
    /// </summary>
    public partial class FinanzamtFormular : Base.FenvitoBaseForm3
    {
        #region Felder
        /// <summary>
        /// Current record; null when nothing is selected. Editiermodus(true) reads it, so it must
        /// be set before edit mode is switched on.
        /// </summary>
        private Finanzamt finanzamt;
        /// <summary>
        /// Runtime-loaded link control that takes the place of laEmail and is bound to tbMail.
        /// </summary>
        private Interfaces.IFenvitoLinkControl maillabel;
        private Interfaces.IFenvitoLinkControl linklabel;
        /// <summary>
        /// Search mode flag from the constructor, handed to PrepareButtons on every button update.
        /// </summary>
        private bool suche;
        /// <summary>
        /// True only while this code inserts or updates list items, so the selection events that
        /// result do not reload the record or prompt to save.
        /// </summary>
        private bool inserting;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gives the base form access to the current record.
        /// </summary>
        protected override IDatensatz Datensatz => finanzamt;

        /// <summary>
        /// Zurückgegebenes Finanzamt aus der Suche.
        /// </summary>
        public Finanzamt AusgewaehltesFinanzamt
        {
            get
            {
                // Returns null when no tax office is selected.
                if (finanzamt == null) {
                    return null;
                }

                return finanzamt;
            }
        }
        #endregion

        /// <summary>
        /// Normaler Standardkonstruktor
        /// </summary>
        public FinanzamtFormular() : this(false, null, null)
        { }

        /// <summary>
        /// Parametrisierter Konstruktor zur Entscheidung zwischen Such- und Bearbeitungsmodus.
        /// </summary>
        /// <param name="suche">true= Suchmodus, false= Bearbeitungsmodus</param>
        /// <param name="nummer">in der Suche vordefinierte Werte für die Nummer </param>
        /// <param name="art">in der Suche vordefinierte Werte für die Art </param>
        public FinanzamtFormular(bool suche, String nummer, String art) : base(CallaTia.LizenzTyp.Finanzamt, "47")
        {
            InitializeComponent();
            // Without a logged-in user the form keeps its designer layout but gets no list events,
            // no search and no link controls.
            if (Benutzerverwaltung.User.Current == null) return;
            user = Benutzerverwaltung.User.Current;

            // Registers the search panel and tab control with the base form, in search or edit
            // mode.
            InitFenvitoBaseClass(ucSuchPanel, tcFormular, suche);
            this.suche = suche;

            ucSuchPanel.FinanzamtListview.SelectedIndexChanged += new EventHandler(FinanzamtListview_SelectedIndexChanged);
            ucSuchPanel.FinanzamtListview.ItemActivate += new EventHandler(FinanzamtListview_ItemActivate);
            ucSuchPanel.SucheBeginnen();			

            // StateChanged-Events abonnieren
            ChangedHandlerInstallieren(tcFormular);

            // Loads the link control type by name from the FormularModul library and casts it to
            // the link interface.
            maillabel = (Interfaces.IFenvitoLinkControl)Interfaces.ObjectSupport.ObjectLoader(Interfaces.Dlls.FormularModul, "FormularModul.FenvitoLinkControl");
            // Puts the link control where the plain e-mail label was.
            Interfaces.ObjectSupport.SwapControls(laEmail, (Control)maillabel);

            linklabel = (Interfaces.IFenvitoLinkControl)Interfaces.ObjectSupport.ObjectLoader(Interfaces.Dlls.FormularModul, "FormularModul.FenvitoLinkControl");
            Interfaces.ObjectSupport.SwapControls(laWeb, (Control)linklabel);

            // Binds the link control to the web textbox and sets its translated caption.
            linklabel.TextBox = tbWeb;
            linklabel.LabelText = sprache.Sprachtools.Translate("Web");

            maillabel.TextBox = tbMail;
            maillabel.LabelText = sprache.Sprachtools.Translate("E-Mail");

            // Starts with an empty mask, no record and edit mode off.
            KeinFinanamstAusgewaehlt();
        }

        /// <summary>
        /// Wenn neu gedrückt, dann alle Kontrollelemente leeren.
        /// Es wird ein neues Finanzamt angelegt. Dazu wird der Benutzer in die Bearbeitung gewechselt.
        /// </summary>
        protected override void Neu()
        {
            // Ignores the call while the list is being changed by code.
            if (inserting) {
                return;
            }

            // Continues only when Speicherabfrage returns true.
            if (Speicherabfrage()) {
                // UpdateButtons enables tsNeu only when there are no unsaved changes and the user
                // has edit permission.
                if (tsNeu.Enabled) {
                    try {
                        BearbeitenVerlassen(true);

                        LeereMaskeLaden(tcFormular);

                        // Creates the record before Editiermodus(true), because that call reads
                        // finanzamt.System.
                        finanzamt = new Finanzamt();

                        Editiermodus(true);

                        // Adds a list entry for the new record's ID.
                        NeuerEintrag(finanzamt);

                        tbNummer.Focus();

                        UpdateButtons();
                    }
                    catch (ApplicationException exc) {
                        FenvitoEvents.Notification(exc);
                    }
                }
            }

            // Runs even when the prompt or button check stopped creation, so the mask is refilled
            // from whatever record is current.
            MaskenLaden();

            UpdateButtons();
        }

        /// <summary>
        /// Bearbeitung verlassen. Auch bei neuen Datensätzen wird kein weiterer Abfrage gestartet.
        /// </summary>
        protected override void Verwerfen()
        {
            if (finanzamt == null) {
                return;
            }

            // Rejects changes only if the form is in edit mode and the record is modified. If the
            // rejected record is marked deleted, its list entry is removed too.
            if (editiermodus && finanzamt.Modified) {
                finanzamt.Reject();
                MaskenLaden();
                Editiermodus(false);

                if (finanzamt.Deleted) {
                    ucSuchPanel.FinanzamtListview.DeleteItem(finanzamt.ID);
                }                    
            }
            else {
                // With nothing to reject, switches the mask into edit mode.
                Editiermodus(true);
            }

            UpdateButtons();

            MaskenLaden();
        }

        /// <summary>
        /// In den Bearbeitungsmodus wechseln.
        /// </summary>
        protected override void Bearbeiten()
        {
            // Nothing to do without a record or when the record is already in edit mode.
            if (finanzamt == null || finanzamt.Editiermodus) {
                return;
            }

            try {
                // When QueryEditmode returns true, reloads the mask from the record before the
                // fields unlock.
                if (finanzamt.QueryEditmode()) {
                    MaskenLaden();
                }
                Editiermodus(true);

                tbName.Focus();

                UpdateButtons();
            }
            catch (ApplicationException exc) {
                FenvitoEvents.Notification(exc);
            }
        }

        /// <summary>
        /// Speichert die Kontakteigenschaften in der Datenbank ab.
        /// </summary>
        protected override bool Speichern()
        {
            // A failed validation returns false before the record is changed.
            if (!ValidateAllControls(this)) {
                return false;
            }

            // Copies the mask into the record so Save writes what the user entered.
            DatenAusDialog();

            try {
                finanzamt.Save();

                UpdateButtons();
                // Keeps the list update from firing SelectedIndexChanged, which would rebuild the
                // record from the database.
                inserting = true;
                ucSuchPanel.UpdateListVieweItem(finanzamt);
                inserting = false;
            }
            catch (ApplicationException exc) {
                // On failure the record keeps the entered values and false tells the caller the
                // save failed.
                FenvitoEvents.Notification(exc);
                return false;
            }

            return true;
        }
       
        /// <summary>
        /// Löscht das akuelle Finanzamt.
        /// Der Benutzer erhält eine Sicherheitsabfrage.
        /// </summary>
        protected override void Löschen()
        {
            // The button state carries the delete permission set in UpdateButtons.
            if (!tsLöschen.Enabled) return;
            // Deletion is offered only outside edit mode and with a record loaded.
            if (!editiermodus && finanzamt != null) {
                // Button2 makes "No" the default answer.
                DialogResult confirm = MessageBox.Show(this, sprache.Sprachtools.Translate("Möchten Sie dieses Finanzamt löschen"),
                    sprache.Sprachtools.S_Achtung,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (confirm == DialogResult.Yes) {
                    try {
                        finanzamt.Delete();
                        // The list entry is removed only after Delete succeeded; finanzamt still
                        // refers to the deleted record.
                        ucSuchPanel.FinanzamtListview.DeleteItem(finanzamt.ID);
                    }
                    catch (ApplicationException) {
                        FenvitoEvents.Notification(sprache.Sprachtools.Translate("Das Finanzamt konnte nicht gelöscht werden."));
                    }
                }
            }
            UpdateButtons();
        }

        /// <summary>
        /// Das Finanzamt wird in der Bearbeitungsmaske geladen.
        /// </summary>
        protected override void MaskenLaden()
        {
            // Clears editiermodus while the textboxes are filled and restores it afterwards, so
            // code that checks the flag during these Text changes sees the form as not editing.
            bool tempEdit = editiermodus;
            editiermodus = false;

            // With no record, the textboxes keep their current content.
            if (finanzamt != null) {
                tbNummer.Text = finanzamt.Bufa_nr;
                tbName.Text = finanzamt.Bezeichnung;
                tbErgaezung.Text = finanzamt.Ergänzung;

                tbStrasse.Text = finanzamt.Strasse;
                tbOrt.Text = finanzamt.Ort;
                tbPlz.Text = finanzamt.PLZ;
                tbPostfach.Text = finanzamt.Postfach;

                tbMail.Text = finanzamt.Email;
                tbTelefon.Text = finanzamt.Telefon;
                tbWeb.Text = finanzamt.Web;
                tbFax.Text = finanzamt.Fax;

                tbBezeichnung.Text = finanzamt.BankBez;
                tbBLZ.Text = finanzamt.Blz;
                tbIban.Text = finanzamt.Iban;
                tbKontonummer.Text = finanzamt.KontoNr;
            }

            editiermodus = tempEdit;
        }

        /// <summary>
        /// Neuladen eines vorhanden Datensatzes.
        /// </summary>
        protected override void Neuladen()
        {
            base.Neuladen();
        }


        /// <summary>
        /// Buttons entsprechend Editiermodus anzeigen.
        /// </summary>
        protected override void UpdateButtons()
        {
            // Unsaved work means modified or new. For example, right after Neu, IsNew is true, so
            // Save and Discard are on and New is off.
            bool memchanged = finanzamt != null && (finanzamt.Modified || finanzamt.IsNew);
            tsVerwerfen.Enabled = memchanged && PermSet.Edit;
			tsSpeichern.Enabled = memchanged && PermSet.Edit;
			tsNeu.Enabled = !memchanged && PermSet.Edit;
			tsBearbeiten.Enabled = !editiermodus && PermSet.Edit;

            tsKopieren.Enabled = PermSet.New;
            tsLöschen.Enabled = PermSet.Delete;

            PrepareButtons(suche);
        }


        /// <summary>
        /// Bearbeitungmodus einstellen.
        /// </summary>
        /// <param name="editable">true = Bearbeitung freigeben, false = kein Bearbeitung erlauben.</param>
        protected override void Editiermodus(bool editable)
        {
            base.Editiermodus(editable);
            // The number field is locked outside edit mode and for System records. Because of
            // short-circuit evaluation, finanzamt is read only when editable is true.
            tbNummer.Protected = !editable || finanzamt.System;
        }

        /// <summary>
        /// Formular für den Ausdruck aufrufen
        /// </summary>
        protected override void Drucken()
        {
            // Printing always shows the translated "no form" message and prints nothing.
            MessageBox.Show(this,
                sprache.Sprachtools.Translate("Es wurde leider kein passendes Formular gefunden.\nBitte wenden Sie sich an Ihren Fachhändler."), sprache.Sprachtools.Translate("Hilfe"),
                MessageBoxButtons.OK);
        }

        /// <summary>
        /// Zwischenspeicherung der Informationen des Formulars.
        /// Diese werden in dem kleinen ListView abgespeichert mit dem der Benutzer dann arbeitet bis zum Speichern in der DB.
        /// </summary>
        private void NeuerEintrag(Finanzamt eintag)
        {
            // Inserts the list entry for the ID with inserting set, so the selection event it
            // causes is ignored.
            inserting = true;
            ListViewItem newobj = new ListViewItem();
            newobj.Tag = eintag.ID;
            ucSuchPanel.FinanzamtListview.InsertNewItem(eintag.ID);
            inserting = false;
        }

        /// <summary>
        /// Abspeicherung des Inhalts der Kontrollelemente.
        /// </summary>
        private void DatenAusDialog()
        {
            // Mirror of MaskenLaden; the field-to-property pairs must match in both methods. Note
            // that tbName maps to Bezeichnung while tbBezeichnung maps to BankBez.
            if (finanzamt != null) {
                finanzamt.Bufa_nr = tbNummer.Text;
                finanzamt.Bezeichnung = tbName.Text;
                finanzamt.Ergänzung = tbErgaezung.Text;

                finanzamt.Strasse = tbStrasse.Text;
                finanzamt.Ort = tbOrt.Text;
                finanzamt.PLZ = tbPlz.Text;
                finanzamt.Postfach = tbPostfach.Text;

                finanzamt.Email = tbMail.Text;
                finanzamt.Telefon = tbTelefon.Text;
                finanzamt.Web = tbWeb.Text;
                finanzamt.Fax = tbFax.Text;

                finanzamt.BankBez = tbBezeichnung.Text;
                finanzamt.Blz = tbBLZ.Text;
                finanzamt.Iban = tbIban.Text;
                finanzamt.KontoNr = tbKontonummer.Text;
            }
        }


        /// <summary>
        /// Finanzamt in der LiveSuche ausgewählt.
        /// </summary>
        private void FinanzamtListview_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (inserting) {
                return;
            }

            // If the prompt returns false, the previous record stays loaded.
            if (!Speicherabfrage()) {
                return;
            }

            if (ucSuchPanel.FinanzamtListview.SelectedItems.Count > 0) {
                // Leaves editing before the old record releases its edit mode and the new one is
                // built.
                BearbeitenVerlassen(true);

                if (finanzamt != null) {
                    finanzamt.LeaveEditmode();
                }

                // The item Tag must hold the record ID as an int, or the cast throws.
                finanzamt = new Finanzamt((int)ucSuchPanel.FinanzamtListview.SelectedItems[0].Tag);

                BearbeitenVerlassen(false);

                MaskenLaden();
                UpdateButtons();
            }
            else {
                // An empty selection clears the form.
                KeinFinanamstAusgewaehlt();
            }
        }

        /// <summary>
        /// Formular für kein Finanzamt freigeben
        /// </summary>
        private void KeinFinanamstAusgewaehlt()
        {
            BearbeitenVerlassen(true);
            finanzamt = null;
            // The mask is emptied only when pageflag is false.
            if (!pageflag) {
                LeereMaskeLaden(tcFormular);
            }
            Editiermodus(false);
            UpdateButtons();
        }

        /// <summary>
        /// Per Doppelklick das Finanzamt bearbeiten.
        /// </summary>
        private void FinanzamtListview_ItemActivate(object sender, EventArgs e)
        {
            // Double-clicking an entry switches it to edit mode.
            Bearbeiten();
            UpdateButtons();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer component container before the base form disposes.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
