/*
 * Provides a picker control for choosing an Einheit, showing its Einheitenzeichen in tbNummer and
 * its Bezeichnung in tbBezeichnung. The Einheit property keeps the stored value and both text
 * boxes in step. Typed text is resolved in PickerValidating, while the search button path in
 * Suchen opens EinheitenEditDialog, and both set the value through that property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    public class EinheitenPicker : BasePicker, IProtectableControl
    {
        private User user;
        private Einheit einheit;
        private EinheitKategorie tmpkategorie = null;
        private bool keinesuche = false;

        public EinheitenPicker() : base(true)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (User.Current == null)
                return;

            // Once a current user exists, the text boxes and button are removed and only tbNummer
            // and buSuchen are added back, so tbBezeichnung is no longer shown; tbNummer is added
            // first so it fills the width left by the right-docked button.
            this.SuspendLayout();
            this.Controls.Remove(this.tbNummer);
            this.Controls.Remove(this.buSuchen);
            this.Controls.Remove(this.tbBezeichnung);

            this.buSuchen.Dock = DockStyle.Right;
            this.tbNummer.Dock = DockStyle.Fill;

            this.Controls.Add(this.tbNummer);
            this.Controls.Add(this.buSuchen);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one keeps the designer layout, so
        /// tbBezeichnung stays visible, and it stores the user only when User.Current is set.
        /// </summary>
        public EinheitenPicker(User user)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (User.Current == null)
                return;
            this.user = user;
        }

        public Einheit Einheit
        {
            get { return this.einheit; }
            set
            {
                this.einheit = value;
                if (value != null)
                {
                    tbNummer.Text = value.Einheitenzeichen;
                    tbBezeichnung.Text = value.Bezeichnung;
                }
                else
                {
                    tbNummer.Text = "";
                    tbBezeichnung.Text = "";
                }
            }
        }

        public void FesteSuche(bool Keinesuche, EinheitKategorie Kategorie)
        {
            this.keinesuche = Keinesuche;
            this.tmpkategorie = Kategorie;
        }


        protected override void PickerValidating()
        {
            // Empty text means no Einheit; otherwise the text must resolve through
            // GetEinheitByMatchCode, or validation fails with the translated ApplicationException
            // message.
            if (tbNummer.Text != "")
            {
                Einheit einheit = EinheitenTabelle.GetEinheitByMatchCode(this.tbNummer.Text);
                if (einheit != null)
                {
                    // Going through the setter replaces the typed text with the found unit's
                    // Einheitenzeichen and fills tbBezeichnung.
                    this.Einheit = einheit;
                }
                else
                {
                    throw new ApplicationException(Sprachtools.Translate("Keine gültige Einheit."));
                }
            }
            else
            {
                // Assigns the field directly rather than the property, so tbBezeichnung keeps
                // whatever text it held.
                einheit = null;
            }
        }

        protected override bool Suchen()
        {
            using (EinheitenEditDialog dlg = new EinheitenEditDialog(Einheit, true))
            {
                // Only an OK result changes the value and raises OnAuswahlGeändert; any other
                // result leaves the Einheit unchanged and returns false.
                if (dlg.ShowDialog(this) == DialogResult.OK)
				{
                    this.Einheit = dlg.GewählteEinheit;
				    this.OnAuswahlGeändert();
                    return true;
				}
            }
            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on managed disposal; base cleanup runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // tbNummer
            // 
            this.tbNummer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNummer.Size = new System.Drawing.Size(170, 21);
            // 
            // buSuchen
            // 
            this.buSuchen.Dock = System.Windows.Forms.DockStyle.Right;
            this.buSuchen.Location = new System.Drawing.Point(151, 0);
            // 
            // tbBezeichnung
            // 
            this.tbBezeichnung.Location = new System.Drawing.Point(0, 0);
            this.tbBezeichnung.Size = new System.Drawing.Size(151, 21);
            // 
            // EinheitenPicker
            // 
            this.Name = "EinheitenPicker";
            this.Size = new System.Drawing.Size(170, 21);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
