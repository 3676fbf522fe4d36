/*
 * A WinForms picker control for choosing an Einheit. It reduces the inherited picker layout to the
 * tbNummer text box and the search button. It resolves typed text into an Einheit through an
 * EinheitenTabelle match-code lookup when the control validates. On search it opens one of two
 * dialogs, chosen by LagerModus. The fields einheit and einheitModus are shared by all the
 * properties, and the mode decides which text of the unit the text box shows. A timer restarted on
 * every keypress runs the search once the user stops typing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.SpecialControls.Einheiten {
    public class EinheitenPicker2 : global::WindowsControlLibrary.Base.BasePicker, IProtectableControl {
        private global::WindowsControlLibrary.Benutzerverwaltung.User user;
        private Einheit einheit;

        /// <summary>
        /// Passed unchanged to EinheitAuswahlDlg; neither list is created here, so either may be
        /// null.
        /// </summary>
        public List<EinheitKategorie> ExcludedKats;
        public List<EinheitKategorie> IncludedKats;
        private WaWiEinheitModus einheitModus = WaWiEinheitModus.Einheitenzeichen;

        private bool nurEinheitzeichen;

        private string einheitString;
        private bool lagerModus = true;

        private IContainer components;
        /// <summary>
        /// Restarted on each keypress; its tick runs Suchen once.
        /// </summary>
        protected System.Windows.Forms.Timer suchTimer;

        /// <summary>
        /// Raised with the ArtikelEinheitenDlg before it is shown, so a subscriber can prepare the
        /// dialog.
        /// </summary>
        public event SuchenEventHandler Suchen2;
        public delegate void SuchenEventHandler(object sender, ArtikelEinheitenDlg Dlg);

        public EinheitenPicker2()
            : base(true) {
            InitializeComponent();
            // Without a current user, the layout rework and the timer interval below are skipped.
            if (User.Current == null) {
                return;
            }

#region Layout

            this.SuspendLayout();

            // tbBezeichnung is not added back, so it leaves the control.
            this.Controls.Remove(this.tbNummer);
            this.Controls.Remove(this.buSuchen);
            this.Controls.Remove(this.tbBezeichnung);

            this.buSuchen.Dock = DockStyle.Right;
            this.tbNummer.Dock = DockStyle.Fill;

            // tbNummer is added first so it is at the front of the z-order; buSuchen docks right
            // first, and tbNummer fills what remains.
            this.Controls.Add(this.tbNummer);
            this.Controls.Add(this.buSuchen);

            this.tbNummer.ProtectedSperre = true;            
            
            this.ResumeLayout(false);
            this.PerformLayout();
#endregion

            // Timer.Interval is in milliseconds, taken from the user's profile.
            suchTimer.Interval = User.Current.Profile.Suchverzögerung;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WaWiEinheitModus EinheitModus {
            get { return einheitModus; }
            // With no unit, only the mode is stored. Otherwise the text box is rewritten: for
            // example, Bezeichnung mode with a non-empty Bezeichnung shows that name, while an
            // empty plural name in Bezeichnung_MZ mode falls back to the Einheitenzeichen.
            set {
                if (einheit == null) {
                    einheitModus = value;
                } else {
                    if (value == WaWiEinheitModus.Bezeichnung && einheit.Bezeichnung != "") {
                        this.tbNummer.Text = einheit.Bezeichnung;
                    } else if (value == WaWiEinheitModus.Bezeichnung_MZ && einheit.Bezeichnung_Mehrzahl != "") {
                        this.tbNummer.Text = einheit.Bezeichnung_Mehrzahl;
                    } else {
                        this.tbNummer.Text = einheit.Einheitenzeichen;
                    }
                    einheitModus = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Einheit Einheit {
            get { return einheit; }
            // null is stored as LeereEinheit while the box is cleared. The box always shows the
            // symbol, whatever the current mode, so callers set EinheitModus afterwards.
            set {
                if (einheit != value) {
                    einheit = value ?? EinheitenTabelle.LeereEinheit;
                    this.tbNummer.Text = value == null ? "" : value.Einheitenzeichen;
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WaWiEinheit WaWiEinheit {
            // LeereEinheit stands in for a null field, although this setter stores null directly.
            get { return new WaWiEinheit(einheit ?? EinheitenTabelle.LeereEinheit, einheitModus); }
            set {
                var neueEinheit = value == null ? null : value.Einheit;
                if (einheit != neueEinheit) {
                    einheit = neueEinheit;
                    this.tbNummer.Text = value == null ? "" : value.Einheitenzeichen;
                }
            }
        }

        [DefaultValue(true)]
        public bool LagerModus {
            get { return lagerModus; }
            set { lagerModus = value; }
        }
        
        [DefaultValue(false)]
        public bool NurEinheitzeichen {
            get { return nurEinheitzeichen; }
            set { nurEinheitzeichen = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EinheitString {
            // Returns "" only for a null field; LeereEinheit still goes through
            // WaWiEinheit.Bezeichnung.
            get { return einheit == null ? "" : WaWiEinheit.Bezeichnung; }
            set {
                // The raw value then overwrites the symbol that the Einheit setter wrote, even
                // when the lookup found nothing.
                Einheit = EinheitenTabelle.GetEinheitByMatchCode(value);
                einheitString = value;
                this.tbNummer.Text = value;
            }
        }

        /// <summary>
        /// An empty box clears the field to null rather than LeereEinheit; unknown non-empty text
        /// throws a translated ApplicationException.
        /// </summary>
        protected override void PickerValidating() {
            if (this.tbNummer.Text != "") {
                var e = EinheitenTabelle.GetEinheitByMatchCode(this.tbNummer.Text);
                if (e != null) {
                    Einheit = e;
                } else {
                    throw new ApplicationException(Sprachtools.Translate("Keine gültige Einheit."));
                }
            } else {
                einheit = null;
            }
        }

        public void ProtectedSperreSetzen(bool Wert) {
            this.tbNummer.ProtectedSperre = Wert;
            // The text box takes its Protected state from the search button.
            this.tbNummer.Protected = this.buSuchen.Protected;
        }

        public void SetzeEinheit(WaWiEinheit WE) {
            try {
                // Dirty events are suppressed during both assignments; finally sets FireDirtyOn
                // back to true even if it was false before.
                FireDirtyOn = false;
                if (WE == null) { Einheit = null; return; }
                Einheit = WE.Einheit;
                // The mode is set after the unit so the text box shows the text for that mode.
                EinheitModus = WE.Modus;
            } finally { FireDirtyOn = true; }
        }

        public void SetzeEinheit(Einheit E, WaWiEinheitModus M) {
            try {
                FireDirtyOn = false;
                Einheit = E;
                EinheitModus = M;
            } finally { FireDirtyOn = true; }
        }

        /// <summary>
        /// Returns true only when a dialog was confirmed.
        /// </summary>
        protected override bool Suchen() {
            if (lagerModus) {
                using (var E = new EinheitAuswahlDlg(Nummer, ExcludedKats, IncludedKats, NurEinheitzeichen, WaWiEinheit)) {
                    if (E.ShowDialog(this) == DialogResult.OK) {
                        // Records the ID (-1 for no unit), mode and text, to detect changes that
                        // the text does not reveal.
                        var altEins = this.Einheit != null ? this.Einheit.ID : -1;
                        var altewaweM = EinheitModus;
                        string altesString = this.tbNummer.Text;
                        einheitString = E.EinheitString;
                        Einheit = E.Einheit;
                        EinheitModus = E.EinheitModus;
                        // When the text is unchanged, the change is raised only if the ID or mode
                        // differs, e.g. kg to Kg; when the text differs, no OnContentChanged call
                        // is made here.
                        if (altesString == tbNummer.Text) {
                            //Falls sich nur die modus-Eigenschaft geändert hat. (von bspw kg>Kg)
                            if (altEins != einheit.ID || altewaweM != einheitModus) {
                                OnContentChanged(this, null);
                            }
                        }                       
                        return true;
                    }
                }
            } else {
                using (var E = new ArtikelEinheitenDlg()) {
                    if (Suchen2 != null) Suchen2(this, E);
                    try {
                        // Places the dialog just below the control; on an exception it keeps its
                        // default location.
                        E.Location = this.PointToScreen(new Point(0, this.Height));
                    } catch {
                        // ignored
                    }
                    if (E.ShowDialog(this) == DialogResult.OK) {
                        SetzeEinheit(E.Einheit, E.EinheitModus);
                        // Raised after every confirmed dialog, whether or not the unit changed.
                        OnContentChanged(this, null);
                        return true;
                    }
                }
            }
            return false;
        }

        private void suchTimer_Tick(object sender, EventArgs e) {
            // Stopped first, so the modal dialog inside Suchen does not lead to repeated ticks.
            this.suchTimer.Stop();
            Suchen();
        }
        
        private void tbNummer_KeyPress(object sender, KeyPressEventArgs e) {
            // Each keypress restarts the countdown, so a search runs only after a pause as long as
            // the interval; a protected control ignores keys.
            if (!Protected) {
                this.suchTimer.Stop();
                this.suchTimer.Start();
            }
        }        

        protected override void Dispose(bool disposing) {
            // components owns suchTimer, so disposing it also disposes the timer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Component Designer generated code

        private void InitializeComponent() {
            ((ISupportInitialize)(this.error)).BeginInit();
            this.components = new System.ComponentModel.Container();
            this.suchTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // suchTimer
            // 
            this.suchTimer.Tick += new EventHandler(this.suchTimer_Tick);
            // 
            // tbNummer
            // 
            this.tbNummer.Dock = DockStyle.Fill;
            this.tbNummer.Size = new Size(170, 21);
            // 
            // buSuchen
            // 
            this.buSuchen.Dock = DockStyle.Right;
            this.buSuchen.Location = new Point(151, 0);
            this.toolTip.SetToolTip(this.buSuchen, "F3 - Suchen");
            // 
            // tbBezeichnung
            // 
            this.tbBezeichnung.Location = new Point(0, 0);
            this.tbBezeichnung.Size = new Size(151, 21);
            this.tbNummer.KeyPress += new KeyPressEventHandler(this.tbNummer_KeyPress);
            // 
            // EinheitenPicker2
            // 
            this.Name = "EinheitenPicker2";
            this.Size = new Size(170, 21);
            ((ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion
    }
}
