/*
 * Shows document print options as a multi-column checked list and packs the checked state into one
 * integer. A caller first fills the list with one of the Fill methods, then reads or writes Flags.
 * In Flags, each checked entry adds its ID, or its bit position when it is not an EnumWrapper.
 * When a current user exists, checking one of the two alternative document-number options unchecks
 * the other, and hovering shows a tooltip with the entry's label. The autoCheckModus flag links
 * these paths, so an uncheck made by the code itself does not start the exclusion logic again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
    /// <summary>
    /// InitializeComponent turns MultiColumn on and IntegralHeight off, so the ColumnWidth and
    /// ItemHeight that the Fill methods set decide the grid of checkboxes.
    /// </summary>
    public class DruckParameterControl : FenvitoCheckedListBox
    {
        /// <summary>
        /// True only while AusschließendeItemsEntwählen unchecks an entry. The ItemCheck event
        /// raised by that SetItemChecked call then returns at once in OnItemCheck instead of
        /// running the exclusion logic again.
        /// </summary>
        private bool autoCheckModus = false;
        private ToolTip toolTip1;
        /// <summary>
        /// Index of the entry whose tooltip text was last set; -1 means none, the same value
        /// IndexFromPoint returns when the pointer is over no entry.
        /// </summary>
        private int toolTipIndex = -1;

        public DruckParameterControl()
            : base()
        {
            InitializeComponent();
            // Without a current user the constructor stops here: no ItemCheck or MouseMove handler
            // is attached and toolTip1 stays null, so the control behaves as a plain checked list.
            if (Benutzerverwaltung.User.Current == null)
                return;
            this.ItemCheck += new ItemCheckEventHandler(this.OnItemCheck);
            this.MouseMove += new MouseEventHandler(showCheckBoxToolTip);
            toolTip1 = new ToolTip();
        }

        /// <summary>
        /// Hidden keeps the designer from writing Flags into generated code; its value depends on
        /// the items that the Fill methods add at run time.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int Flags
        {
            get
            {
                // ORs one mask per checked entry: an EnumWrapper adds its ID, any other item adds
                // the bit 1 << i of its position. With the integers 1 to 8 from FillTeilsummen,
                // checking positions 0 and 2 gives 1 | 4 = 5.
                int val = 0;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this.GetItemChecked(i))
                    {
                        EnumWrapper wrap = Items[i] as EnumWrapper;
                        // The ID itself is used as the mask, so an ID of 0 adds nothing, and IDs
                        // that share bits cannot be told apart in the result.
                        val |= (wrap == null) ? 1 << i : wrap.ID;
                    }
                }
                return val;
            }
            set
            {
                // Checks every entry whose mask shares any bit with value and unchecks the rest,
                // so the previous state is fully replaced. For example, value 5 checks positions 0
                // and 2 of the integer list, and an EnumWrapper with ID 3 is checked by value 1 or
                // value 2 alone. The loop runs only over the current Items, so setting Flags
                // before a Fill method does nothing.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    EnumWrapper wrap = Items[i] as EnumWrapper;
                    bool val = ((value & ((wrap == null) ? 1 << i : wrap.ID)) != 0);
                    this.SetItemChecked(i, val);
                }
            }
        }

        /// <summary>
        /// Unchecks the first BelegDruckeinstellungen entry equal to Ansicht; if none matches,
        /// nothing changes. The index advances only for BelegDruckeinstellungen entries, so it
        /// equals the list position only while the list holds nothing else.
        /// </summary>
        private void AusschließendeItemsEntwählen(BelegDruckeinstellungen Ansicht)
        {
            int index = 0;

            foreach (Object objekt in this.Items)
            {
                BelegDruckeinstellungen wrap = objekt as BelegDruckeinstellungen;
                if (wrap != null)
                {
                    if (Ansicht.Equals(wrap))
                    {
                        autoCheckModus = true;
                        this.SetItemChecked(index, false);
                        autoCheckModus = false;
                        break;
                    }
                    ++index;
                }
            }
        }

        /// <summary>
        /// Replaces all entries with the ArtikelDruckAnsicht values relabelled for Typ, leaving out
        /// values for which the relabel call returns null. Items.Clear drops earlier checks, so
        /// Flags must be set after filling.
        /// </summary>
        public void FillArtikelDruckAnsicht(BelegTyp Typ)
        {
            this.Items.Clear();
            foreach (ArtikelDruckAnsicht item in ArtikelDruckAnsicht.GetValues())
            {
                var wrap = ArtikelDruckAnsicht.ArtikelDruckAnsichtMitBelegSpezifischeBezeichnung(item, Typ);
                if (wrap != null)
                {
                    Items.Add(wrap);
                }
            }
            ColumnWidth = 150;
            ItemHeight = 18;
        }

        public void FillBelegKopfDruckAnsicht(BelegTyp Typ, TypSchlüssel Key)
        {
            this.Items.Clear();
            foreach (BelegDruckeinstellungen item in BelegDruckeinstellungen.GetValues())
            {
                // GAEB_Historie is kept when the type is Ausgangsrechnung or the key is
                // Abschlagsrechnung, Teilschlussrechnung or Schlussrechnung; every other
                // combination skips it.
                if (item == BelegDruckeinstellungen.GAEB_Historie && Typ != BelegTyp.Ausgangsrechnung
                    && Key != TypSchlüssel.Abschlagsrechnung && Key != TypSchlüssel.Teilschlussrechnung && Key != TypSchlüssel.Schlussrechnung)
                    continue;
                // Rechnungsadresse is hidden for invoice documents, while the next three filters
                // keep Nachtragsangebot only for Angebot, Belastungsanzeige only for Warenrückgabe
                // and Rechnungskorrektur only for the two credit-note types.
                if (BelegTypen.IsRechnungsbeleg(Typ) && item == BelegDruckeinstellungen.Rechnungsadresse)
                    continue;
                if (Typ != BelegTyp.Angebot && item == BelegDruckeinstellungen.Nachtragsangebot)
                    continue;
                if (Typ != BelegTyp.Warenrückgabe && item == BelegDruckeinstellungen.Belastungsanzeige)
                    continue;
                if (Typ != BelegTyp.GutschriftEK && Typ != BelegTyp.GutschriftVK && item == BelegDruckeinstellungen.Rechnungskorrektur)
                    continue;
                // BelegNr2 is hidden for sales documents except AbrufAuftrag, ProformarechnungVK,
                // GutschriftVK and the two Rücknahmeauftrag types; documents that are not sales
                // documents keep it.
                if (BelegTypen.IsVerkaufbeleg(Typ) && Typ != BelegTyp.AbrufAuftrag && Typ != BelegTyp.ProformarechnungVK && Typ != BelegTyp.GutschriftVK
                    && Typ != BelegTyp.RücknahmeauftragFB && Typ != BelegTyp.RücknahmeauftragHB && item == BelegDruckeinstellungen.BelegNr2)
                    continue;
                var wrap = BelegDruckeinstellungen.BelegDruckeinstellungenMitBelegSpezifischeBezeichnung(item, Typ);
                if (wrap != null)
                    Items.Add(wrap);
            }
            // Header options get 230-pixel columns and 20-pixel rows, against 150 and 18 in the
            // article lists.
            ColumnWidth = 230;
            ItemHeight = 20;
        }

        /// <summary>
        /// Adds the integers 1 to 8. They are not EnumWrappers, so Flags maps the entry at position
        /// i to bit 1 &lt;&lt; i; for example, number 8 at position 7 becomes 128. Column width and
        /// item height keep the values last set.
        /// </summary>
        public void FillTeilsummen()
        {
            this.Items.Clear();
            for (int i = 1; i < 9; ++i)
            {
                Items.Add(i);
            }
        }

        /// <summary>
        /// Adds four fixed ArtikelDruckAnsicht values directly, without the document-type
        /// relabelling done in FillArtikelDruckAnsicht.
        /// </summary>
        public void FillTextDruckAnsicht()
        {
            this.Items.Clear();
            Items.Add(ArtikelDruckAnsicht.DruckUnterdrücken);
            Items.Add(ArtikelDruckAnsicht.Zusammenhalten);
            Items.Add(ArtikelDruckAnsicht.QuellzeileBD);
            Items.Add(ArtikelDruckAnsicht.Kundenposition);
            ColumnWidth = 150;
            ItemHeight = 18;
        }

        /// <summary>
        /// Runs before the check state changes, with e.NewValue holding the pending state. The
        /// option acted on is taken from SelectedItem, not from e.Index, and only
        /// BelegDruckeinstellungen entries are passed on.
        /// </summary>
        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.autoCheckModus)
                return;
            FenvitoCheckedListBox lb = sender as FenvitoCheckedListBox;
            if (lb == null || lb.SelectedItem == null)
                return;
            BelegDruckeinstellungen selectedItem = lb.SelectedItem as BelegDruckeinstellungen;
            if (selectedItem != null)
            {
                this.SetGegenseitigAuschließendeCheckedItems(selectedItem, e);
            }
        }

        /// <summary>
        /// Makes Belegnummer2 and Belegnummer2Alternativ mutually exclusive: checking one unchecks
        /// the other. Unchecking either, or checking any other option, changes nothing.
        /// </summary>
        private void SetGegenseitigAuschließendeCheckedItems(BelegDruckeinstellungen Ansicht, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                if (Ansicht.Equals(BelegDruckeinstellungen.Belegnummer2))
                {
                    this.AusschließendeItemsEntwählen(BelegDruckeinstellungen.Belegnummer2Alternativ);
                }
                else if (Ansicht.Equals(BelegDruckeinstellungen.Belegnummer2Alternativ))
                {
                    this.AusschließendeItemsEntwählen(BelegDruckeinstellungen.Belegnummer2);
                }
                else
                {
                    return;
                }
            }
        }

        private void showCheckBoxToolTip(object sender, MouseEventArgs e)
        {
            // The index is recomputed and the tooltip text replaced only when the pointer reaches
            // a different entry than the cached one, so repeated MouseMove events over one entry
            // keep the tooltip as it is.
            if (toolTipIndex != IndexFromPoint(e.Location))
            {
                toolTipIndex = IndexFromPoint(PointToClient(Control.MousePosition));
                if (toolTipIndex > -1)
                {
                    // ArtikelDruckAnsicht entries show their label. For BelegDruckeinstellungen,
                    // Liefertermine_in_KW and Rohs are matched by ID and get fixed translated
                    // texts, and all others show their label. Entries of other types, such as the
                    // integers, get no new text.
                    if (Items[toolTipIndex] is ArtikelDruckAnsicht)
                    {
                        toolTip1.SetToolTip(this, ((ArtikelDruckAnsicht)Items[toolTipIndex]).Bezeichnung);
                    }
                    else if (Items[toolTipIndex] is BelegDruckeinstellungen)
                    {
                        // spezialitäten
                        if (((BelegDruckeinstellungen)Items[toolTipIndex]).ID == BelegDruckeinstellungen.Liefertermine_in_KW.ID)
                            toolTip1.SetToolTip(this, Sprachtools.Translate("Liefertermine in Kalenderwoche"));
                        else if (((BelegDruckeinstellungen)Items[toolTipIndex]).ID == BelegDruckeinstellungen.Rohs.ID)
                            toolTip1.SetToolTip(this, Sprachtools.Translate("Ursprungsland, Warennummer und RoHS-Konformität"));
                        else
                            toolTip1.SetToolTip(this, ((BelegDruckeinstellungen)Items[toolTipIndex]).Bezeichnung);
                    }

                }
            }
        }

        #region Vom Komponenten-Designer generierter Code

        ///<summary>
        /// Erforderliche Designervariable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        /// Verwendete Ressourcen bereinigen.
        ///</summary>
        ///<param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, if one exists, before the base list box is
            // disposed; base.Dispose runs in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        ///</summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DruckParameterControl
            //
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IntegralHeight = false;
            this.MultiColumn = true;
            this.Size = new System.Drawing.Size(376, 272);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
