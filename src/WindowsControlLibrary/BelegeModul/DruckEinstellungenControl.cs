/*
 * Shows a row for every article print-view flag, with a label and two checkboxes, and converts
 * between those checkboxes and two flag sets. The constructor builds one panel per flag and
 * indexes its checkboxes and label by flag ID in three hashtables. SetDruckeinstellungen fills
 * them for a document type, and GetDruckeinstellungen combines the checked flags with OR. Resizing
 * arranges the panels in columns, each with its own header. Checkbox changes raise ContentChanged
 * unless values are being loaded, and checking the box named "bestätigt zum" also checks and locks
 * the one named "Liefertermin".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fenvito.Globalization;
using Translation = Fenvito.Globalization.Sprachtools;
using BelegeModul;

namespace WindowsControlLibrary.BelegeModul
{
    public class DruckEinstellungenControl : FenvitoUserControl, IContentchangeableControl, IValidatableControl, IProtectableControl
    {
        private ToolTip gesetztToolTip = new ToolTip();
        /// <summary>
        /// All three tables are keyed by flag ID and filled once in the constructor. Lookups cast
        /// the entry without a null check, so every flag that GetValues returns must have an entry.
        /// </summary>
        private Hashtable sichtbarCheckboxen = new Hashtable();
        private Hashtable vorbelegCheckboxen = new Hashtable();
        private Hashtable labels = new Hashtable();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set while SetDruckeinstellungen assigns Checked values, so the CheckedChanged events
        /// this triggers do not raise ContentChanged.
        /// </summary>
        private bool isLoading;
        private ToolTip checkboxenToolTip;
        private bool isProtected = false;

        public DruckEinstellungenControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Must run before any Set or Get call, because those look up the checkboxes and labels
            // created here.
            DruckvoreinstellungenLaden();

            gesetztToolTip.InitialDelay = 0;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // This tool tip is created outside the designer container, so it is disposed
            // separately here.
            gesetztToolTip.Dispose();
            gesetztToolTip = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkboxenToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // checkboxenToolTip
            //
            this.checkboxenToolTip.AutomaticDelay = 0;
            //
            // DruckEinstellungenControl
            //
            this.AutoScroll = true;
            this.Name = "DruckEinstellungenControl";
            this.Size = new System.Drawing.Size(512, 200);
            this.ResumeLayout(false);

        }
        #endregion

        public void SetDruckeinstellungen(BelegTyp belegTyp, ArtikelDruckAnsicht sichtbar, ArtikelDruckAnsicht vorbeleg)
        {
            foreach (ArtikelDruckAnsicht einstellung in ArtikelDruckAnsicht.GetValues())
            {
                isLoading = true;
                FenvitoCheckBox sichtbarCheckbox = (FenvitoCheckBox)this.sichtbarCheckboxen[einstellung.ID];
                // A box is checked when the AND of its flag with the given set is non-zero.
                sichtbarCheckbox.Checked = !((sichtbar & einstellung) == 0);
                checkboxenToolTip.SetToolTip(sichtbarCheckbox, Translation.Translate("Setzen Sie das Häkchen in diesem Feld wenn "
                    + "diese Option beim Einfügen einer neuen Position gesetzt sein soll."));

                FenvitoCheckBox vorbelegCheckbox = (FenvitoCheckBox)this.vorbelegCheckboxen[einstellung.ID];
                vorbelegCheckbox.Checked = !((vorbeleg & einstellung) == 0);
                checkboxenToolTip.SetToolTip(vorbelegCheckbox, Translation.Translate("Setzen Sie das Häkchen in diesem Feld wenn diese Option "
                    + "bei Positionsübernahme von der Originalposition geerbt werden soll."));

                Label label = (Label)this.labels[einstellung.ID];
                // The label shows the name this flag has for the given document type.
                label.Text = einstellung.BelegSpezifischeBezeichnung(belegTyp);

                //HACK: Wenn es sich um den Liefertermin handelt wird dieser automatisch gesetzt --> deshalb wird die Checkbox benannt
                if(label.Text == "Liefertermin")
                {
                    // The names let cbSichtbar_CheckedChanged find these two checkboxes later;
                    // matching depends on the exact label text.
                    sichtbarCheckbox.Name = "Liefertermin";
                }
                else if (label.Text == "bestätigt zum")
                {
                    sichtbarCheckbox.Name = "bestätigt zum";
                }
                
                // An empty label hides the whole row. A hidden row keeps its Checked value, and
                // GetDruckeinstellungen still reads it.
                label.Visible = sichtbarCheckbox.Visible = vorbelegCheckbox.Visible = label.Text != "";     
                isLoading = false;           
            }
        }

        /// <summary>
        /// Both sets start empty and each flag whose checkbox is checked is ORed in, hidden rows
        /// included.
        /// </summary>
        public void GetDruckeinstellungen(out ArtikelDruckAnsicht sichtbar, out ArtikelDruckAnsicht vorbeleg)
        {
            vorbeleg = 0;
            sichtbar = 0;
            FenvitoCheckBox sichtbarCheckbox;
            FenvitoCheckBox vorbelegCheckbox;
            foreach (ArtikelDruckAnsicht einstellung in ArtikelDruckAnsicht.GetValues())
            {
                sichtbarCheckbox = (FenvitoCheckBox)this.sichtbarCheckboxen[einstellung.ID];
                vorbelegCheckbox = (FenvitoCheckBox)this.vorbelegCheckboxen[einstellung.ID];
                if (sichtbarCheckbox.Checked)
                    sichtbar |= einstellung;
                if (vorbelegCheckbox.Checked)
                    vorbeleg |= einstellung;
            }
        }

        /// <summary>
        /// Each panel is 20 + 20 + 105 = 145 px wide. With Left docking the last-added control sits
        /// leftmost, so a row reads label, sichtbar box, vorbeleg box, in the order of the "Gesetzt
        /// | Erben" header.
        /// </summary>
        private void DruckvoreinstellungenLaden()
        {
            object[] values = ArtikelDruckAnsicht.GetValues();

            foreach (ArtikelDruckAnsicht value in values)
            {
                Panel panel = new Panel();
                panel.Height = 22;
                FenvitoCheckBox vorbelegCheckbox = new FenvitoCheckBox();
                vorbelegCheckbox.Width = 20;
                vorbelegCheckbox.Dock = DockStyle.Left;
                vorbelegCheckbox.CheckedChanged += new System.EventHandler(this.cbVorbeleg_CheckedChanged);
                panel.Controls.Add(vorbelegCheckbox);
                FenvitoCheckBox sichtbarCheckbox = new FenvitoCheckBox();
                sichtbarCheckbox.Width = 20;
                sichtbarCheckbox.Dock = DockStyle.Left;
                sichtbarCheckbox.CheckedChanged += new System.EventHandler(this.cbSichtbar_CheckedChanged);
                panel.Controls.Add(sichtbarCheckbox);
                Label label = new Label();
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Text = value.Bezeichnung;
                label.Dock = DockStyle.Left;
                label.Width = 105;
                panel.Controls.Add(label);

                panel.Width = label.Width + sichtbarCheckbox.Width + vorbelegCheckbox.Width;
                this.Controls.Add(panel);

                // Hashtable.Add throws if two flags share an ID.
                this.sichtbarCheckboxen.Add(value.ID, sichtbarCheckbox);
                this.vorbelegCheckboxen.Add(value.ID, vorbelegCheckbox);
                this.labels.Add(value.ID, label);
             }
        }

        /// <summary>
        /// Places a header 75 px right of the column start, above the checkbox columns. The caller
        /// adds it to Controls.
        /// </summary>
        private Control InsertHeader(int x)
        {
            Label header = new Label();
            header.Width = 120;
            header.Text = Translation.Translate("Gesetzt | Erben");
            header.Location = new Point(x + 75, 0);
            return header;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int x = 0;
            int y = 22;
            IList headers = new ArrayList();

            // Labels directly in Controls can only be headers from an earlier pass, because row
            // labels sit inside panels. Walking backwards keeps the remaining indexes valid while
            // they are removed.
            for (int i = this.Controls.Count - 1;  i >= 0; i--)
            {
                if (this.Controls[i] is Label)
                {
                    Control alterHeader = this.Controls[i];
                    this.Controls.RemoveAt(i);
                    alterHeader.Dispose();
                }
            }
            headers.Add(InsertHeader(x));

            foreach (Control control in this.Controls)
            {
                control.Location = new Point(x, y);
                y += control.Height;
                // Example with height 200 and 22-px panels: y runs 44, 66, and so on up to 198. At
                // 198 the check 198 + 22 >= 200 starts a new column 150 px to the right, so a
                // column holds 8 panels, placed at y 22 to 176.
                if (y + control.Height >= this.Height)
                {
                    y = 22;
                    x += (control.Width + 5);
                    headers.Add(InsertHeader(x));
                }
            }

            // Headers are added only after the layout loop so they are not placed as rows
            // themselves.
            foreach (Control header in headers)
            {
                this.Controls.Add(header);
            }
        }

        public event EventHandler ContentChanged;

        private void OnContentChanged()
        {
            // Events are suppressed while isLoading is set, so programmatic loading does not count
            // as a user change.
            if (!isLoading && ContentChanged != null)
                ContentChanged(this, EventArgs.Empty);
        }

        private void cbSichtbar_CheckedChanged(object sender, EventArgs e)
        {
            // Checking "bestätigt zum" forces "Liefertermin" checked and locks it. Unchecking
            // unlocks it but leaves it checked. Setting Checked here raises that box's own
            // CheckedChanged, and so ContentChanged.
            CheckBox cb = sender as CheckBox;
            //HACK: gleichzeitig setzen von Liefertermin und bestätigt zum
            if(cb != null && cb.Name == "bestätigt zum")
            {
                //Iterate already generated (visible) Checkboxes and add automatic
                //to "liefertermin"
                foreach (ArtikelDruckAnsicht einstellung in ArtikelDruckAnsicht.GetValues())
                {
                    FenvitoCheckBox sichtbarCheckbox = (FenvitoCheckBox)this.sichtbarCheckboxen[einstellung.ID];
                    if (sichtbarCheckbox.Name == "Liefertermin")
                    {
                        if (cb.Checked)
                        {
                            sichtbarCheckbox.Checked = true;
                            sichtbarCheckbox.Protected = true;
                            sichtbarCheckbox.Enabled = false;
                        }
                        else
                        {
                            sichtbarCheckbox.Protected = false;
                            sichtbarCheckbox.Enabled = true;
                        }
                    }
                }
            }
            OnContentChanged();
        }

        private void cbVorbeleg_CheckedChanged(object sender, EventArgs e)
        {
            OnContentChanged();
        }

        #region IValidatableControl Members

        /// <summary>
        /// Runs the control's Validating handlers and returns false if any of them set Cancel.
        /// </summary>
        public bool ValidateAndAcceptChanges()
        {
            CancelEventArgs e = new CancelEventArgs();
            this.OnValidating(e);
            return !e.Cancel;
        }

        #endregion

        #region IProtectableControl Members

        public bool Protected
        {
            get
            {
                return isProtected;
            }
            // Copies the value onto every checkbox in both tables, including one locked by
            // cbSichtbar_CheckedChanged. Enabled is not changed.
            set
            {
                isProtected = value;
                foreach (FenvitoCheckBox box in this.sichtbarCheckboxen.Values)
                    box.Protected = value;
                foreach (FenvitoCheckBox box in this.vorbelegCheckboxen.Values)
                    box.Protected = value;
            }
        }

        #endregion
    }
}
