/*
 * Shows a Bankverbindungen collection in an embedded search panel, where the user adds, edits or
 * deletes entries through BankverbindungEintragFormular and picks one to hand back to the caller.
 * Selecting a row in the panel's list view sets the bankverbindung field, which drives
 * UpdateButtons and the public Bankverbindung property. The list view's add, edit and delete
 * events reuse the same Neu, Bearbeiten and Löschen methods as the toolbar. Each successful change
 * is logged to an optional history. After closing, the caller reads Bankverbindung.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Änderungsverfolgung;
using WindowsControlLibrary.SpecialControls;
using CallaTia;
using BankenModul;

namespace WindowsControlLibrary.BankenControls.KontenControls
{
    public partial class BankverbSuchDialog : FenvitoBaseForm2
    {
        #region Felder

        /// <summary>
        /// May be null; every logging step checks it before use.
        /// </summary>
        Änderungsverfolgung.History geschäftspartnerHistory;
        private Bankverbindungen bankverbindungen;
        /// <summary>
        /// The currently selected entry, set only in BankverbListView_SelectedIndexChanged; null
        /// when no row is selected.
        /// </summary>
        private Bankverbindung bankverbindung;
        /// <summary>
        /// Only passed through to BankverbindungEintragFormular for new and edited entries.
        /// </summary>
        private bool mandantenverbindung;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Einfügenentfernen true removes the Einfügen button, so the dialog manages the entries
        /// but offers no explicit pick action.
        /// </summary>
        public BankverbSuchDialog(Bankverbindungen Bankverbindungen, History GeschäftspartnerHistory, bool Einfügenentfernen, bool Mandantenverbindung) : base(default(LizenzTyp), "00")
        {
            geschäftspartnerHistory = GeschäftspartnerHistory;
            user = User.Current;
            if (user != null) dbConn = user.Datenbankverbindung;
            bankverbindungen = Bankverbindungen;
            mandantenverbindung = Mandantenverbindung;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            InitFenvitoBaseClass(null, null, false);

            // Without a current user the dialog stops here, with no toolbar buttons, no list event
            // handlers and an empty list.
            if (user == null) return;
            
            // Must run before the removal at the end of the constructor, because it clears the
            // toolbar and adds tsÜbernehmen again.
            LoadDefaultButtons();

            bankverbSuchPanel1.BankverbListView.SelectedIndexChanged += new EventHandler(BankverbListView_SelectedIndexChanged);
            bankverbSuchPanel1.BankverbListView.ItemBearbeiten += new ListViewEditEventHandler(BankverbListView_ItemBearbeiten);
            bankverbSuchPanel1.BankverbListView.ItemLöschen += new ListViewEditEventHandler(BankverbListView_ItemLöschen);
            bankverbSuchPanel1.BankverbListView.ItemHinzufügen += new ListViewEditEventHandler(BankverbListView_ItemHinzufügen);

            bankverbSuchPanel1.LadenListView(bankverbindungen);

            if (Einfügenentfernen) toolStripBase.Items.Remove(tsÜbernehmen);
        }
        #endregion

        #region Eigenschaften

        /// <summary>
        /// The dialog has no single record of its own, so it reports none.
        /// </summary>
        protected override DatabaseLibrary.Base.IDatensatz Datensatz
        {
            get { return null; }
        }

        /// <summary>
        /// The entry selected when the dialog closed, or null if no row was selected.
        /// </summary>
        public Bankverbindung Bankverbindung
        {
            get { return bankverbindung; }
        }

        #endregion

        #region Methoden

        protected override void Bearbeiten()
        {
            // The list view events call this directly and bypass the toolbar, so the enabled state
            // is checked here as well.
            if (!tsBearbeiten.Enabled) return;
            if (this.Bankverbindung != null)
            {
                using (BankverbindungEintragFormular dlg = new BankverbindungEintragFormular(this.Bankverbindung, mandantenverbindung))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The whole list is rebuilt from the collection instead of updating the
                        // edited row.
                        bankverbSuchPanel1.LadenListView(bankverbindungen);
                        UpdateButtons();

                        #region Änderungsverfolgung

                        // Entries without a Bank are not logged, because the log text is the
                        // bank's name.
                        if (geschäftspartnerHistory != null && bankverbindung.Bank != null)
                        {
                            geschäftspartnerHistory.LogItemGeändert(Sprachtools.Translate("Bankverbindung"), bankverbindung.Bank.Name, true);
                        }

                        #endregion
                    }
                }
            }
        }

        protected override void Drucken()
        {
            MessageBox.Show(this, Sprachtools.Translate("Es wurde leider kein passendes Formular gefunden.\nBitte wenden Sie sich an Ihren Fachhändler."), Sprachtools.Translate("Hilfe"), MessageBoxButtons.OK);
        }

        protected override void Kopieren() { }

        private void LoadDefaultButtons()
        {
            toolStripBase.Items.Clear();
            toolStripBase.Items.AddRange(new ToolStripButton[] { tsNeu, tsBearbeiten, tsLöschen, tsÜbernehmen, tsHilfe, tsBeenden });
        }

        protected override void Löschen()
        {
            if (!tsLöschen.Enabled) return;
            if (bankverbindung != null)
            {
                // An entry marked Standard within a collection is refused with a message, before
                // any confirmation is asked.
                if (bankverbindung.Bankverbindungen != null && bankverbindung.Standard == true)
                {
                    MessageBox.Show(this, Sprachtools.Translate("Die Standardbankverbindung darf nicht gelöscht werden"), Sprachtools.Translate("Löschen"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (MessageBox.Show(this, Sprachtools.Translate("Wollen Sie diese Bankverbindung wirklich löschen?"), "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // If Delete throws, the row stays in the list, nothing is logged and only a
                    // notification is shown.
                    try
                    {
                        // The Bank is read before Delete so that its name is still available for
                        // the log afterwards.
                        Bank bank = bankverbindung.Bank;
                        this.Bankverbindung.Delete();
                        // Only the deleted row is removed; the list is not reloaded here.
                        bankverbSuchPanel1.BankverbListView.DeleteItem(this.Bankverbindung);
                        UpdateButtons();

                        #region Änderungsverfolgung

                        if (geschäftspartnerHistory != null && bank != null)
                        {
                            geschäftspartnerHistory.LogItemGelöscht(Sprachtools.Translate("Bankverbindung"), bank.Name, true);

                        }

                        #endregion
                    }
                    catch (Exception)
                    {
                        FenvitoEvents.Notification(Sprachtools.Translate("Die Bankverbindung konnte nicht gelöscht werden. Eventuell wird sie noch verwendet. Wenn Sie Bankdaten aktualisieren möchten können Sie die bereits vorhandene Bankverbindung bearbeiten."));
                    }
                }
            }
        }

        protected override void Neu()
        {
            if (!tsNeu.Enabled) return;
            // The new entry is built on the dialog's collection; if the form is cancelled, the
            // list is not reloaded and nothing is logged.
            Bankverbindung newBankverb = new Bankverbindung(bankverbindungen);
            using (BankverbindungEintragFormular dlg = new BankverbindungEintragFormular(newBankverb, mandantenverbindung))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    bankverbSuchPanel1.LadenListView(bankverbindungen);
                    UpdateButtons();

                    #region Änderungsverfolgung

                    if (geschäftspartnerHistory != null && newBankverb.Bank != null)
                    {
                        geschäftspartnerHistory.LogItemHinzugefügt(Sprachtools.Translate("Bankverbindung"), newBankverb.Bank.Name, true);


                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// This dialog saves nothing itself, so it always reports false.
        /// </summary>
        protected override bool Speichern()
        {
            return false;
        }

        protected override void UpdateButtons()
        {
            #region Toolstrip

            // Editing also needs editiermodus to be off; deleting needs only a selection, and
            // adding is always allowed.
            this.tsBearbeiten.Enabled = bankverbindung != null && !this.editiermodus;
            this.tsLöschen.Enabled = bankverbindung != null;
            this.tsNeu.Enabled = true;

            #endregion
        }

        #region Events

        private void BankverbListView_ItemBearbeiten(object sender, ListViewEditEventArgs e)
        {
            Bearbeiten();
        }

        private void BankverbListView_ItemHinzufügen(object sender, ListViewEditEventArgs e)
        {
            Neu();
        }

        private void BankverbListView_ItemLöschen(object sender, ListViewEditEventArgs e)
        {
            Löschen();
        }

        private void BankverbListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected row counts, and its Tag must hold a Bankverbindung or the
            // cast throws.
            if (bankverbSuchPanel1.BankverbListView.SelectedItems.Count > 0)
            {
                bankverbindung = (Bankverbindung)bankverbSuchPanel1.BankverbListView.SelectedItems[0].Tag;
            }
            else
            {
                bankverbindung = null;
            }
            UpdateButtons();
        }

        #endregion

        #region overrides

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // The result is set to OK on every close, whichever button caused it, so callers
            // should test Bankverbindung for null rather than rely on the DialogResult.
            DialogResult = DialogResult.OK;
        }
        protected override void OnToolstripItemClick(ToolStripItemClickedEventArgs e)
        {
            base.OnToolstripItemClick(e);
            // Einfügen only closes the dialog; the selected entry reaches the caller through the
            // Bankverbindung property.
            if (e.ClickedItem == tsÜbernehmen)
            {
                Close();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
