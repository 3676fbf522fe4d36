/*
 * Pairs a decimal text box with a unit combo box and an optional calculate button, so that a value
 * can be entered together with a unit from one unit category. Setting EinheitKategorie fills the
 * combo with that category's units from EinheitenTabelle, selects the standard unit, and rebuilds
 * the convert-to submenu and the button layout. WertEinheit is the main read and write path:
 * reading builds a fresh object from the text box and the selected unit, and writing pushes both
 * into the child controls, raises AuswahlGeändert and refreshes Tag. Validation runs through the
 * Validating event or ValidateAndAcceptChanges and reports problems through the ErrorProvider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls.Einheiten;
using WindowsControlLibrary.FenvitoEinrichtung;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    /// <summary>
    /// Zusammenfassung für EinheitenControl.
    /// </summary>
    public class EinheitenControl : Base.FenvitoUserControl, IProtectableControl, IValidatableControl, IContentchangeableControl
    {
        #region Variablendeklarationen

        private IList einheitenListe;
        private bool isprotected;
        private WindowsControlLibrary.Benutzerverwaltung.User user;
        /// <summary>
        /// Holds the unit list most recently loaded for the current category, in the order
        /// EinheitenTabelle returns it.
        /// </summary>
        private List<Einheit> aktEinheiten;
        protected Einheit standardEinheit;
        /// <summary>
        /// Cached value/unit pair. It is replaced on every read of WertEinheit and by the
        /// WertEinheit setter; the Wert and Einheit setters only write into it when it is not null.
        /// </summary>
        protected WertEinheit aktWertEinheit;
        //aktuelle Einheitkategorie
        private EinheitKategorie kategorie;
        //gibt den min- bzw max-Wert der Zahl an (relevant für die Validierung)
        private WertEinheit minWertEinheit;
        private WertEinheit maxWertEinheit;
        /// <summary>
        /// Read by OnEinheitGeändert and SetzeUmrechnungsTag; while false, Tag is neither written
        /// nor used for conversion.
        /// </summary>
        private bool bEinheitenUmrechnen;
        //Private, bzw protected Felder

        //legt fest, ob der Benutzer die Berechnen-Schaltfläche verwenden kann
        private bool showBerechnenButton = true;
        //ob die Berechnen-Schaltfläche selbst eingeblendet ist (buBerechnen.Visible liefert false, solange das Formular verborgen ist)
        private bool berechnenButtonSichtbar = true;

        //legt fest, ob beim Laden der Inhalt neu gesetzt werden soll
        private bool isLoading;

        private int ausschussgrundID;

        //ein Member, der den Grund für Ausschuss enthält
        //für Kategorien: AusschussAnalysen

        protected System.Windows.Forms.ErrorProvider errorProvider;

        private System.ComponentModel.IContainer components;
        protected DecimalTextBox tbWert;
        protected FenvitoComboBox cobEinheit;
        protected System.Windows.Forms.ContextMenu contextMenu1;
        /// <summary>
        /// Shown only for the Fläche and Volumen categories, and only while ShowBerechnenButton is
        /// true; BerechnenButtonAnpassen moves the combo and resizes the text box when it toggles.
        /// </summary>
        private FenvitoButton buBerechnen;
        /// <summary>
        /// Assigned only in the constructor; UmrechnenContextMenuAnpassen refills its submenu for
        /// each category.
        /// </summary>
        private System.Windows.Forms.MenuItem miUmrechnen;
        #endregion

        #region Event Deklarationen

        //event wird aufgerufen, falls sich der Inhalt des Controls ändert
        public event System.EventHandler ContentChanged;

        /// <summary>
        /// Raised only from the WertEinheit setter, not when the user picks another entry in the
        /// combo box.
        /// </summary>
        public event System.EventHandler AuswahlGeändert;

        //neues Event um zu sehen, ob Textbox verlassen wurde
        public event tbWertLeaveEvent tbWertleave;

        #endregion Event Deklarationen

        #region Konstruktor

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public EinheitenControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Without a current user the constructor stops here, so the context menu stays empty,
            // errorProvider stays unassigned and the text box keeps its designer format and
            // alignment.
            if (Benutzerverwaltung.User.Current == null)
                return;

            // The decimal places come from the setup's quantity setting; the MaxNachkommaStellen
            // setter applies only values from 0 to 9.
            MaxNachkommaStellen = FenvitoEinrichtung.FenvitoEinrichtung.GetEinrichtung().MengenAngabenNKS_PPS;

            if (Benutzerverwaltung.User.Current != null)
            {
                user = Benutzerverwaltung.User.Current;
                contextMenu1.MenuItems.Add(new MenuItem(Sprachtools.Translate("Bearbeiten"), new System.EventHandler(this.OnBearbeiten)));
                contextMenu1.MenuItems.Add(new MenuItem(Sprachtools.Translate("Hinzufügen"), new System.EventHandler(this.OnHinzufügen)));

                // The submenu starts empty; UmrechnenContextMenuAnpassen adds one entry per unit
                // once a category is set.
                miUmrechnen = new MenuItem(Sprachtools.Translate("Umrechnen in .."));
                contextMenu1.MenuItems.Add(miUmrechnen);

                this.errorProvider = new ErrorProvider();
                this.tbWert.TextAlign = HorizontalAlignment.Right;

                // No category is set yet and berechnenButtonSichtbar starts true, so this call
                // hides the button and takes over its 22 pixels: the combo moves from X 88 to 110
                // and the text box widens from 88 to 110.
                BerechnenButtonAnpassen();

            }
        }

        #endregion Konstruktor

        #region ValueWithoutValidating

        /// <summary>
        /// Wert ohne Validierung (manchmal wichtig)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal ValueWithoutValidating
        {
            get
            {

                // Reads the raw text rather than tbWert.Value, so empty or unparsable text gives 0
                // instead of an error; parsing uses the current culture.
                if (this.tbWert.Text != "")
                {
                    try
                    {
                        return Convert.ToDecimal(this.tbWert.Text);
                    }
                    catch (Exception) { }
                }

                return 0.0M;
            }
        }
        #endregion ValueWithoutValidating

        #region AusschussgrundID

        /// <summary>
        /// ID des zugehörigen Ausschussgrund-Eintrages
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AusschussgrundID
        {
            get { return ausschussgrundID; }
            set { ausschussgrundID = value; }
        }

        #endregion

        #region EinheitWithoutValidating

        /// <summary>
        /// Einheit ohne Validierung (manchmal wichtig)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Einheit EinheitWithoutValidating
        {
            get
            {

                // The empty-string entry that categories in LeereEinheitZulässig get is not an
                // Einheit, so selecting it yields null here.
                if (this.cobEinheit.SelectedItem is Einheit)
                {
                    try
                    {
                        return (Einheit)this.cobEinheit.SelectedItem;
                    }
                    catch (Exception) { }
                }

                return null;
            }
        }
        #endregion EinheitWithoutValidating

        #region BerechnenButton
        /// <summary>
        /// Legt fest, ob die Berechnen-Schaltfläche angezeigt werden soll, falls es angezeigt werden kann (sowohl shwoBerechnenButton, als auch kategorie b.z.w. kategorieBerechenbar werden überprüft
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBerechnenButton
        {
            get
            {
                return showBerechnenButton;
            }
            set
            {
                showBerechnenButton = value;
                // Re-runs the layout at once, so the button appears only if the current category
                // is Fläche or Volumen as well.
                this.BerechnenButtonAnpassen();
            }
        }
        #endregion BerechnenButton

        #region Combobox einblenden

        /// <summary>
        /// legt fest, ob die Schaltfläche eingeblendet wird
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCombobox
        {
            get
            {
                return cobEinheit.Visible;
            }
            set
            {
                // With the combo visible, the new width is the sum of all three child widths, the
                // button's included; without it, the control shrinks to the text box width.
                cobEinheit.Visible = value;
                //die Textbox soll den Platz der Combobox noch auffüllen. Deshalb wird die Verankerung entfernt.
                tbWert.Anchor -= AnchorStyles.Right;

                //die Breite des Controls wird je nach Sichtbarkeit der Combobox geändert
                this.Width = value ? this.tbWert.Width + this.cobEinheit.Width + this.buBerechnen.Width : tbWert.Width;
                tbWert.Anchor |= AnchorStyles.Right;

            }

        }
        #endregion Combobox einblenden

        #region Nachkommastellen

        /// <summary>
        /// legt die Anzahl an maximalen Nachkommastellen fest. Dies wird mit der
        /// Masknamen-enteil gekoppelt.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxNachkommaStellen
        {
            // Format has the form "n" plus one digit, so trimming the 'n' leaves the digit, e.g.
            // "n3" gives 3.
            get
            {
                //über die Mask-Eigenschaft wird die Anzahl an Nachkommastellen übergeben
                return Int32.Parse(tbWert.Format.Trim(new char[] { 'n' }));
            }
            set
            {
                // Values outside 0 to 9 are ignored silently, which keeps Format to a single digit
                // after the 'n'.
                if (value < 10 && value >= 0)
                {
                    tbWert.Format = "n" + value.ToString();
                }
            }
        }
        #endregion Nachkommastellen

        #region MaxLength

        /// <summary>
        /// Maximale Länge im Textfeld
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public int MaxLength
        {
            set
            {
                // Negative lengths are ignored; the property can only be written.
                if (value >= 0)
                {
                    this.tbWert.MaxLength = value;
                }
            }
        }
        #endregion MaxLength

        #region Min- und MaxWerte
        /// <summary>
        /// legt den maximalen Wert (Decimal Wert) fest
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal MaxValue
        {
            set
            {
                // Passes the limit straight to the text box; this control keeps no copy of it.
                tbWert.MaxValue = value;
            }
        }

        /// <summary>
        /// legt den minimalen Wert (Decimal Wert) fest
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal MinValue
        {
            set
            {
                tbWert.MinValue = value;
            }
        }
        #endregion Min- und MaxWerte

        #region Max- und MinEinheit
        /// <summary>
        /// legt den maximalen Wert (Einheit) fest
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WertEinheit MaxWertEinheit
        {

            get { return this.maxWertEinheit; }
            set
            {
                // Only stores the bound. The following call runs the combo's selection handler,
                // which may convert the value and raises ContentChanged.
                this.maxWertEinheit = value;
                this.cobEinheit_SelectedIndexChanged(this, null);
            }
        }

        /// <summary>
        /// legt den minimalen Wert (Einheit) fest
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WertEinheit MinWertEinheit
        {

            get { return this.minWertEinheit; }
            set
            {
                // Same as MaxWertEinheit: the bound is stored and the selection handler runs once.
                this.minWertEinheit = value;
                this.cobEinheit_SelectedIndexChanged(this, null);
            }
        }
        #endregion Min- und MaxEinheit

        #region Einheitskategorie, Benutzer

        /// <summary>
        /// legt die Einheitskategorie fest. Die Einheiten werden neu geladen
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EinheitKategorie EinheitKategorie
        {
            get { return kategorie; }
            set
            {
                // Assigning the same category again returns here, so the combo keeps its items and
                // selection; the Einheit setter depends on this because it assigns the category
                // every time.
                if (kategorie == value)
                    return;

                kategorie = value;
                // Clears the cached standard unit so that StandardEinheit reads it again for the
                // new category.
                this.standardEinheit = null;


                aktEinheiten = EinheitenTabelle.GetEinheitenByKategorie(kategorie);
                this.cobEinheit.Items.Clear();

                // Categories in LeereEinheitZulässig get an empty-string first entry, which the
                // Einheit getter treats as no unit.
                if (EinheitKategorie.LeereEinheitZulässig.Contains(kategorie))
                    this.cobEinheit.Items.Add("");


                foreach (Einheit e in aktEinheiten)
                    this.cobEinheit.Items.Add(e);
                // Selecting the standard unit can raise SelectedIndexChanged, which runs the
                // conversion and ContentChanged while isLoading is set.
                this.cobEinheit.SelectedItem = EinheitenTabelle.GetStandardEinheit(kategorie);
                this.BerechnenButtonAnpassen();
                this.UmrechnenContextMenuAnpassen();
            }
        }

        /// <summary>
        /// legt den Benutzer fest, der spezifische Einheiten benutzen darf
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public User User
        {
            get { return user; }
            set
            {
                user = value;
            }
        }
        #endregion Einheitskategorie, Benutzer

        #region Einheit

        /// <summary>
        /// Legt die Einheit fest, ohne einen DropDown-Event im Control auszulösen
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Einheit Einheit
        {
            get
            {
                // Both "nothing selected" and the empty-string entry give null; any other item is
                // cast to Einheit.
                if (cobEinheit.SelectedItem != null && cobEinheit.SelectedItem.ToString() != "")
                {

                    return (Einheit)this.cobEinheit.SelectedItem;
                }
                else
                    return null;

            }
            set
            {

                //event wird nicht ausgelöst
                if (value != null)
                {
                    // The category is set first so the combo holds that category's units.
                    // Assigning Text to the drop-down list then selects the entry whose display
                    // text equals the unit's Einheitenzeichen.
                    this.EinheitKategorie = value.Kategorie;
                    this.cobEinheit.Text = value.Einheitenzeichen;
                }
                else
                {
                    this.cobEinheit.SelectedIndex = -1;
                }
                // Keeps the cached pair's unit in step with the combo, so the next Wert assignment
                // knows whether a unit is set.
                if (this.aktWertEinheit != null)
                {
                    this.aktWertEinheit.AktEinheit = value;
                }

            }
        }

        #endregion Einheit

        #region Wert
        /// <summary>
        /// legt den value (decimal) fest
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Wert
        {
            set
            {
                // With no cached pair the assignment is dropped. The pair exists after WertEinheit
                // has been assigned a non-null value or read while a unit is selected.
                if (this.aktWertEinheit != null)
                {

                    aktWertEinheit.Wert = value;
                    // A pair without a unit clears the text instead of showing the number.
                    if (aktWertEinheit.AktEinheit == null)
                    {
                        tbWert.Text = "";
                    }
                    else
                        tbWert.Value = value;
                }
            }
            // Reads the text box value, not the cached pair.
            get { return this.tbWert.Value; }
        }
        #endregion Wert

        #region StandardEinheit
        /// <summary>
        /// Standardeinheit, die vom dieser Kategorie benutzt wird
        /// </summary>
        public Einheit StandardEinheit
        {
            get
            {
                // With no category there is no standard unit; otherwise it is looked up once and
                // cached until the category changes.
                if (this.kategorie == null)
                    return null;
                if (this.standardEinheit == null)
                {
                    this.standardEinheit = EinheitenTabelle.GetStandardEinheit(kategorie);
                }
                return this.standardEinheit;
            }
        }

        #endregion StandardEinheit

        #region WertEinheit

        /// <summary>
        /// Legt den WertEinheit-Wert fest
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WertEinheit WertEinheit
        {
            get
            {
                // Each read builds a new pair and stores it in aktWertEinheit. The unit is fetched
                // again by ID from EinheitenTabelle, and a unit with ID 0 or an empty selection
                // gives null.
                if (this.Einheit != null && this.Einheit.ID != 0)
                    return (this.aktWertEinheit = new WertEinheit(Wert, EinheitenTabelle.GetEinheitByID(this.Einheit.ID)));
                else
                    return null;
            }
            set
            {

                aktWertEinheit = value;
                if (this.aktWertEinheit != null)
                {
                    // Wert is assigned first, while aktWertEinheit is already the new pair with
                    // its unit, so the number is written to the text box; the Einheit setter then
                    // switches category and selection as needed.
                    this.Wert = value.Wert;
                    this.Einheit = value.AktEinheit;
                }
                else
                {

                    // A null pair clears both the text and the combo selection.
                    this.tbWert.Text = "";
                    this.Einheit = null;
                }

                //Trigger auslösen
                this.OnAuswahlGeändert();

                //Umrechnungstag
                this.SetzeUmrechnungsTag();

            }
        }
        #endregion WertEinheit

        /// <summary>
        /// Legt fest, ob die Einheiten intern umgerechnet werden sollen
        /// </summary>
        [DefaultValue(false)]
        public bool EinheitenUmrechnen
        {
            // Defaults to false; while it is off, Tag is neither written nor used when the unit
            // changes.
            get { return bEinheitenUmrechnen; }
            set
            {
                this.bEinheitenUmrechnen = value;
            }
        }

        #region private Methoden
        /// <summary>
        /// Handler, bzw. virtuelle Methode(?) für das Event AuswahlGeändert
        /// </summary>
        private void OnAuswahlGeändert()
        {
            // Invoked only from the WertEinheit setter.
            if (AuswahlGeändert != null)
                AuswahlGeändert(this, System.EventArgs.Empty);
        }


        private void OnEinheitGeändert()
        {
            // A protected control keeps its number when the unit changes, and with Tag still null
            // nothing is converted.
            if (this.EinheitenUmrechnen && !this.Protected && this.Tag != null)
            {
                // When EinheitenUmrechnen is on, Tag holds the value converted into the standard
                // unit by SetzeUmrechnungsTag. Changing the unit rebuilds the value from that
                // stored number, so the text shows the same quantity in the newly chosen unit.
                // Tag must already hold a decimal at this point, or the cast throws.
                var klon = new WertEinheit((decimal)this.Tag, this.StandardEinheit);
                this.Wert = klon.Convert(this.Einheit).Wert;
            }
        }
        #endregion private Methoden

        #region IProtectableControl Members

        public bool Protected
        {
            get
            {
                return isprotected;
            }
            set
            {
                isprotected = value;
                // The text box stays locked while its own ProtectedSperre is set, even when the
                // control is unprotected; the combo and the button follow isprotected alone.
                this.tbWert.Protected = this.tbWert.ProtectedSperre | isprotected;
                this.cobEinheit.Protected = isprotected;
                this.buBerechnen.Protected = isprotected;
            }
        }

        /// <summary>
        /// Gibt die Protected-Einstellung der Textbox an
        /// </summary>
        public bool TextboxProtected
        {
            get { return tbWert.Protected; }
            // Writes the text box directly without considering ProtectedSperre; the next Protected
            // assignment overwrites it.
            set { this.tbWert.Protected = value; }
        }

        /// <summary>
        /// Benutzerunabhängige Sperre im Textfeld
        /// </summary>
        public bool TextboxProtectedSperre
        {
            get { return tbWert.ProtectedSperre; }
            // This lock is combined with isprotected each time Protected is assigned.
            set { this.tbWert.ProtectedSperre = value; }
        }
        /// <summary>
        /// Gibt die Protected-Einstellung der ComboBox an
        /// </summary>
        public bool ComboboxProtected
        {
            get { return cobEinheit.Protected; }
            set { this.cobEinheit.Protected = value; }
        }

        #endregion

        #region IValidatableControl Members

        public IList EinheitenListe
        {
            get
            {
                return einheitenListe;
            }
            set
            {
                einheitenListe = value;
            }
        }

        #endregion

        private void OnHinzufügen(object sender, System.EventArgs e)
        {
            // Opens the edit dialog for a new unit. Its result is not used here and the combo
            // items are not reloaded.
            using (EinheitenEditDialog eDialog = new EinheitenEditDialog(false))
            {
                eDialog.ShowDialog(this.FindForm());
            }
        }

        public void OnBearbeiten(object sender, System.EventArgs e)
        {
            // Does nothing without a selected unit.
            if (this.Einheit != null)
            {
                using (EinheitenEditDialog eDialog = new EinheitenEditDialog(this.Einheit, false))
                {
                    if (eDialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // On OK the edited unit is applied through the Einheit setter, which
                        // selects it again by its Einheitenzeichen.
                        this.Einheit = eDialog.AktuelleEinheit;
                    }
                }
            }
        }



        /// <summary>
        /// Einheit einen schrittweise hochrechnen.
        /// </summary>
        private void OnUpUmrechnen(object sender, EventArgs e)
        {
            if (this.Einheit == null)
                return;


            Einheit eiMomentan = this.Einheit;
            Einheit eiNächsteGrößer = null;

            List<Einheit> alle = EinheitenTabelle.GetEinheitenByKategorie(eiMomentan.Kategorie);

            decimal decZahl = this.WertEinheit.Wert;
            Einheit eiStandard = EinheitenTabelle.GetStandardEinheit(eiMomentan.Kategorie);

            if (alle.Count > 0 + 1)
            {

                for (int i = 0; i < alle.Count; i++)
                {
                    if (alle[i].Faktor > eiMomentan.Faktor)
                    {
                        if (eiNächsteGrößer == null)
                            eiNächsteGrößer = alle[i];
                        if (alle[i].Faktor < eiNächsteGrößer.Faktor)
                        {
                            eiNächsteGrößer = alle[i];
                        }
                    }
                }

                if (eiNächsteGrößer != null)
                {

                    if (eiMomentan.Faktor >= eiStandard.Faktor)
                    {
                        var test1 = eiNächsteGrößer.Faktor / eiMomentan.Faktor;
                        decZahl /= test1;
                    }
                    else
                    {
                        var test2 = eiNächsteGrößer.Faktor * eiMomentan.Faktor;
                        decZahl *= test2;
                    }

                    this.WertEinheit = new WertEinheit(decZahl, eiNächsteGrößer);
                }
                else
                {
                    FenvitoEvents.Notification(Sprachtools.Translate("In eine weitere Einheit kann nicht umgerechnet werden."));
                }
            }
        }

        /// <summary>
        /// Validiert, ob die Angaben in Wert und Einheit "stimmen" (keine fehlenden Angaben). 
        /// </summary>
        private void EinheitenControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Protected controls are not checked at all, and any earlier error icon stays as it
            // is.
            if (this.Protected)
                return;
            try
            {
                // Non-empty, non-zero text requires a unit. For example, "5" with no unit cancels
                // with the choose-a-unit message, and "0" with no unit passes through the else
                // branch and clears the error.
                if (this.tbWert.Text != "" && tbWert.Value != 0)
                {
                    if (this.Einheit == null)
                    {
                        this.errorProvider.SetError(this, Sprachtools.Translate("Bitte wählen Sie eine Einheit aus der Liste aus."));
                        e.Cancel = true;
                    }
                    else if (this.Einheit.Kategorie == null)
                    {
                        // A unit without a category jumps to the catch block, so this case and any
                        // other exception share one message and cancel.
                        throw new System.ApplicationException();
                    }
                    else
                    {
                        this.errorProvider.SetError(this, "");
                    }
                }
                else
                {
                    // This branch covers empty text or a zero value. Empty text with no unit is
                    // accepted, empty text with a unit asks for a value, and a zero value is
                    // accepted with or without a unit.
                    if (this.Einheit != null && this.Einheit.Kategorie == null)
                    {
                        throw new System.ApplicationException();
                    }
                    else if (this.Einheit == null && this.tbWert.Text == "")
                    {
                        this.errorProvider.SetError(this, "");
                    }
                    else if (this.tbWert.Text == "")
                    {
                        e.Cancel = true;
                        this.errorProvider.SetError(this, Sprachtools.Translate("Bitte geben Sie einen gültigen Wert ein."));
                    }
                    else
                    {
                        this.errorProvider.SetError(this, "");
                    }



                }
            }
            catch (Exception)
            {
                // Any exception in the checks above, including one raised while reading
                // tbWert.Value, ends here as an invalid unit.
                this.errorProvider.SetError(this, Sprachtools.Translate("Bitte wählen Sie eine andere Einheit aus der Liste aus."));
                e.Cancel = true;
            }
        }
        private void cobEinheit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //isLoading ist notwendig, da sonst der Tag unter allen Umständen geändert wird
            this.isLoading = true;
            //Event zum Laden

            this.OnEinheitGeändert();

            // After a unit change, empty text is replaced by 0. That write fires TextChanged,
            // which skips SetzeUmrechnungsTag because isLoading is still true.
            if (this.tbWert.Text == "")
                this.tbWert.Value = 0.0m;
            // ContentChanged can fire several times for one selection, because the text writes
            // above raise it again from tbWert_TextChanged.
            if (this.ContentChanged != null)
                ContentChanged(this, System.EventArgs.Empty);
            this.isLoading = false;
        }

        private void tbWert_TextChanged(object sender, System.EventArgs e)
        {
            if (ContentChanged != null)
                ContentChanged(this, System.EventArgs.Empty);
            // Only user input and other outside text changes refresh Tag. During a unit change Tag
            // keeps the quantity from before the change, which OnEinheitGeändert converts from.
            if (!this.isLoading)
                this.SetzeUmrechnungsTag();
        }

        private void AddEinheitenVonKategorie(EinheitKategorie einheitKategorie)
        {
            aktEinheiten = EinheitenTabelle.GetEinheitenByKategorie(einheitKategorie);
            foreach (Einheit e in aktEinheiten)
                this.cobEinheit.Items.Add(e);
        }

        /// <summary>
        /// Setzen des Errorproviders
        /// </summary>
        /// <param name="message"></param>
        public void SetErrorprovider(string message)
        {
            // Shows the message next to the whole control; an empty string removes the icon.
            this.errorProvider.SetError(this, message);
        }


        /// <summary>
        /// Setzt den Umrechnungstag
        /// </summary>
        private void SetzeUmrechnungsTag()
        {
            // Tag is the value in the standard unit, as a decimal. It is only written when the
            // value differs, so assigning Tag does not fire again for the same number.
            if (this.EinheitenUmrechnen && this.StandardEinheit != null && this.WertEinheit != null)
            {
                // Reads WertEinheit once or twice, and each read replaces aktWertEinheit with a
                // new pair.
                if (this.Tag == null)
                    this.Tag = this.WertEinheit.Convert(this.StandardEinheit).Wert;
                else
                {
                    decimal decZahl = this.WertEinheit.Convert(this.StandardEinheit).Wert;

                    // The comparison casts Tag, so Tag must already hold a decimal whenever this
                    // branch runs.
                    if (decZahl != (decimal)this.Tag)
                        this.Tag = decZahl;
                }
            }
        }

        /// <summary>
        /// legt fest, ob der Berechnen-Knopf verwendet werden kann. Falls er nicht auf einem Kategorie basiert, die ihn 
        /// benötigt, und showBerechnenButton nicht gesetzt ist, wird er Berechnen-Knopf verborgen
        /// </summary>
        private void BerechnenButtonAnpassen()
        {
            // berechnenButtonSichtbar records the current layout, so the shift is applied only on
            // a change of state. Showing moves the combo left by the button width and narrows the
            // text box by the same amount, e.g. X 110 to 88 and width 110 to 88; hiding reverses
            // this.
            int intOffset = 0;
            int intOffWidth = 0;
            if (kategorie == EinheitKategorie.Fläche || kategorie == EinheitKategorie.Volumen)
            {
                if (this.showBerechnenButton)
                {
                    // The button is already shown and the layout already shifted, so nothing more
                    // is needed.
                    if (this.berechnenButtonSichtbar)
                        return;
                    this.buBerechnen.Visible = this.berechnenButtonSichtbar = true;
                    intOffset = cobEinheit.Location.X - buBerechnen.Width;
                    intOffWidth = tbWert.Width - buBerechnen.Width;

                    cobEinheit.Location = new Point(intOffset, cobEinheit.Location.Y);
                    tbWert.Width = intOffWidth;
                    return;
                }

            }
            // Reached for every other category, or when the caller has turned the button off.
            if (!(kategorie == EinheitKategorie.Fläche || kategorie == EinheitKategorie.Volumen) || !this.showBerechnenButton)
            {
                // Already hidden; applying the offset again would push the combo further right.
                if (!this.berechnenButtonSichtbar)
                    return;
                this.buBerechnen.Visible = this.berechnenButtonSichtbar = false;

                intOffset = cobEinheit.Location.X + buBerechnen.Width;
                intOffWidth = tbWert.Width + buBerechnen.Width;

                cobEinheit.Location = new Point(intOffset, cobEinheit.Location.Y);
                tbWert.Width = intOffWidth;
            }
        }

        /// <summary>
        /// Passt das Kontectmenü der Umrechnung an
        /// </summary>
        private void UmrechnenContextMenuAnpassen()
        {
            // Cleared first so that entries from an earlier category don't remain; with no
            // category the submenu stays empty.
            this.miUmrechnen.MenuItems.Clear();
            if (this.kategorie == null)
                return;
            List<Einheit> eiList = EinheitenTabelle.GetEinheitenByKategorie(this.kategorie);

            foreach (Einheit e in eiList)
            {
                FenvitoMenuItem mi = new FenvitoMenuItem(e.Bezeichnung);
                // Each entry carries its unit ID in Tag, which miTemp_Click reads back.
                mi.Tag = e.ID;
                mi.Click += new EventHandler(this.miTemp_Click);
                this.miUmrechnen.MenuItems.Add(mi);
            }
        }

        private void miTemp_Click(object sender, EventArgs e)
        {
            WertEinheit wertEinheit = this.WertEinheit;
            // Without a value and a selected unit there is nothing to convert.
            if (wertEinheit == null) return;
            // Converts into the clicked entry's unit and assigns the result through WertEinheit,
            // which updates the text and the combo, raises AuswahlGeändert and refreshes Tag.
            this.WertEinheit = wertEinheit.Convert(EinheitenTabelle.GetEinheitByID((int)((FenvitoMenuItem)sender).Tag));
        }

        private void buBerechnen_Click(object sender, EventArgs e)
        {
            // Only Fläche and Volumen open a dialog; any other category makes the click do
            // nothing.
            if (kategorie == EinheitKategorie.Fläche)
            {
                using (FlaechenDimensionenEingabeDialog dim = new FlaechenDimensionenEingabeDialog())
                {
                    if (dim.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // The area is written through Wert, so it is dropped while no cached pair
                        // exists; the unit stays unchanged.
                        this.Wert = dim.Fläche;
                    }
                }
            }
            else if (kategorie == EinheitKategorie.Volumen)
            {
                using (VolumenDimensionenEingabeDialog dim = new VolumenDimensionenEingabeDialog())
                {
                    if (dim.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // Like the area case, the volume goes through Wert and keeps the selected
                        // unit.
                        this.Wert = dim.Volumen;
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F3 in the text box opens the same dialog as the button unless the control is
            // protected.
            if (keyData == Keys.F3 && this.tbWert.Focused)
            {
                if (this.kategorie == EinheitKategorie.Fläche || this.kategorie == EinheitKategorie.Volumen)
                {
                    if (!Protected)
                        this.buBerechnen_Click(null, EventArgs.Empty);
                }
            }
            // The key is still passed to the base class, so F3 is not consumed here.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public bool ValidateAndAcceptChanges()
        {
            // OnValidating raises the Validating event and so runs EinheitenControl_Validating
            // without any change of focus.
            System.ComponentModel.CancelEventArgs doof = new System.ComponentModel.CancelEventArgs();
            this.OnValidating(doof);
            // True means no handler cancelled, so the value and unit passed the checks.
            return !doof.Cancel;
        }

        /// <summary>
        /// legt die Forecolor der Textbox fest, z.B. um im ungültigen Fall eine rote Schriftfarbe zurückzugeben
        /// </summary>
        public Color TbWertForeColor
        {
            get { return tbWert.ForeColor; }
            set { this.tbWert.ForeColor = value; }
        }

        /// <summary>
        /// Setting Size raises SizeChanged again, but at height 24 the condition is false and the
        /// handler stops.
        /// </summary>
        private void EinheitenControl_SizeChanged(object sender, EventArgs e)
        {
            //Anpassung an die Mindesthöhe
            if (this.Height < 24)
                this.Size = new System.Drawing.Size(this.Width, 24);
        }

        //die Methode ist zuständig für Events ausgelöst von tbWert und gibt diese an den Aufrufer weiter
        #region TextboxEvents
        private void tbWert_Leave(object sender, EventArgs e)
        {
            // Forwards the text box's Leave to subscribers without any arguments.
            if (this.tbWertleave != null)
                this.tbWertleave();
        }
        #endregion TextboxEvents





        //besauberung
        protected override void Dispose(bool disposing)
        {
            // Only managed components in the designer container are disposed, and only when
            // disposing is true.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinheitenControl));
            this.tbWert = new DecimalTextBox();
            this.cobEinheit = new FenvitoComboBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.buBerechnen = new FenvitoButton();
            this.SuspendLayout();
            // 
            // tbWert
            // 
            this.tbWert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWert.BackColor = System.Drawing.SystemColors.Window;
            this.tbWert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbWert.Location = new System.Drawing.Point(0, 1);
            this.tbWert.MaxValue = new decimal(new int[] {
            1316134902,
            2328,
            0,
            65536});
            this.tbWert.MinValue = new decimal(new int[] {
            1316134902,
            2328,
            0,
            -2147418112});
            this.tbWert.Name = "tbWert";
            this.tbWert.Size = new System.Drawing.Size(88, 21);
            this.tbWert.TabIndex = 3;
            this.tbWert.Value = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tbWert.TextChanged += new System.EventHandler(this.tbWert_TextChanged);
            this.tbWert.Leave += new System.EventHandler(this.tbWert_Leave);
            // 
            // cobEinheit
            // 
            this.cobEinheit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cobEinheit.BackColor = System.Drawing.SystemColors.Window;
            this.cobEinheit.ContextMenu = this.contextMenu1;
            this.cobEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobEinheit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cobEinheit.Location = new System.Drawing.Point(88, 0);
            this.cobEinheit.Name = "cobEinheit";
            this.cobEinheit.SelectedID = 0;
            this.cobEinheit.Size = new System.Drawing.Size(58, 23);
            this.cobEinheit.TabIndex = 4;
            this.cobEinheit.SelectedIndexChanged += new System.EventHandler(this.cobEinheit_SelectedIndexChanged);
            // 
            // buBerechnen
            // 
            this.buBerechnen.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buBerechnen.Image = ((System.Drawing.Image)(resources.GetObject("buBerechnen.Image")));
            this.buBerechnen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buBerechnen.Location = new System.Drawing.Point(146, 0);
            this.buBerechnen.Name = "buBerechnen";
            this.buBerechnen.Size = new System.Drawing.Size(22, 24);
            this.buBerechnen.TabIndex = 5;
            this.buBerechnen.Click += new System.EventHandler(this.buBerechnen_Click);
            // 
            // EinheitenControl
            // 
            this.Controls.Add(this.buBerechnen);
            this.Controls.Add(this.tbWert);
            this.Controls.Add(this.cobEinheit);
            this.Name = "EinheitenControl";
            this.Size = new System.Drawing.Size(168, 24);
            this.SizeChanged += new System.EventHandler(this.EinheitenControl_SizeChanged);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.EinheitenControl_Validating);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Komponenten-Designer generierter Code

        #region Delegates

        /// <summary>
        /// Delegate für das Trigger "tbWertLeaveEvent"
        /// </summary>
        public delegate void tbWertLeaveEvent();

        #endregion

    }
}
