/*
 * A Windows Forms user control that shows a unit's symbol, its singular name and its plural name
 * in three text boxes. Fill loads an Einheit into the boxes or clears them when given null.
 * Editiermodus decides for each box whether it is protected. The three read-only properties return
 * whatever text the boxes currently hold.
 */
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    /// <summary>
    /// Panel, um einen Einheiteneintrag zu verwalten
    /// </summary>
    public class EinheitPanel : UserControl
    {
        /// <summary>
        /// SpracheID des Mandanten beim initialisieren übergeben
        /// </summary>
        public int mandSprachID;


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Erstellt das Panel
        /// </summary>
        public EinheitPanel()
        {

            InitializeComponent();

            var user = User.Current;

        }

        /// <summary>
        /// Erstellt das Panel mit der SpracheID des Mandanten
        /// </summary>
        public EinheitPanel(int MandSprachID) : this()
        {
            // The chained this() call runs InitializeComponent before the language ID is stored.
            mandSprachID = MandSprachID;
        }

        /// <summary>
        /// Bezeichnung Mehrzahl abfragen
        /// </summary>
        public string Bezeichnung_Mehrzahl
        {
            get { return ztbBezeichnungMZ.Text; }
        }

        /// <summary>
        /// Einheitenkennzeichen abfragen
        /// </summary>
        public string Einheitenkennzeichnen
        {
            get { return ztbEinheitenzeichen.Text; }
        }

        /// <summary>
        /// Einheitsname abfragen
        /// </summary>
        public string Einheitsname
        {
            get { return ztbBezeichnung.Text; }
        }

        /// <summary>
        /// Setzt den Bearbeitungsmodus bzw. den Lesemodus für die Felder fest
        /// </summary>
        public void Editiermodus(bool Editable, bool Systemeigen)
        {
            // Because & binds tighter than &&, Einheit.super & Editable is evaluated first, and
            // then the license check and the user check must also pass.
            bool @protected;

            // Nur wenn der Benutzer MASTER ist und Einheiten anlegen darf
            if (Einheit.super & Editable && CallaTia.Lizenzen.CheckExtendedFeature(LicFunktionsIndex.UnitDefinition) && (User.Current.UserID == 1))
            {
                // Editable is true inside this branch, so @protected is false and all three boxes
                // are unlocked, even when Systemeigen is set.
                @protected = !Editable;

                ztbBezeichnung.Protected = @protected;
                ztbBezeichnungMZ.Protected = @protected;
                ztbEinheitenzeichen.Protected = @protected;
            }
            else
            {
                // Symbol and name are locked when the unit is not editable or is system-owned. The
                // plural is locked only when not editable and the user ID is neither 1 nor 2, so
                // Systemeigen never locks it. Example: Editable=false with UserID=2 protects the
                // name and symbol but leaves the plural open.
                ztbBezeichnung.Protected = !Editable | Systemeigen;
                ztbBezeichnungMZ.Protected = !Editable && User.Current.UserID != 1 && !(User.Current.UserID == 2);
                ztbEinheitenzeichen.Protected = !Editable | Systemeigen;
            }
        }

        /// <summary>
        /// Fucllt den Einheiteneintrag ins Steuerelement
        /// </summary>
        /// <param name="Einheit"></param>
        public void Fill(Einheit Einheit)
        {

            // Falls kein Eintrag übergeben wurde ...
            if (Einheit == null)
            {
                // Alle Felder zurücksetzen ...
                this.ztbBezeichnung.Text = "";
                this.ztbBezeichnungMZ.Text = "";
                // The null branch leaves ProtectedSperre on the symbol box at whatever the
                // previously filled unit set.
                this.ztbEinheitenzeichen.Text = "";
            }
            else
            {
                // Daten ins Steuerlement übertragen...
                this.ztbBezeichnung.Text = Einheit.Bezeichnung_Raw;
                // The Raw values are copied, not any other form of the unit's names.
                this.ztbBezeichnungMZ.Text = Einheit.Bezeichnung_Mehrzahl_Raw;
                this.ztbEinheitenzeichen.Text = Einheit.Einheitenzeichen_Raw;

                // Falls die Einheit durch das SI-System vordefiniert ist, kann das Einheitenzeichen nicht mehr geändert werden ...
                this.ztbEinheitenzeichen.ProtectedSperre = Einheit.SI_Einheit;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base class then
            // releases the child controls.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private BaseControls.FenvitoLabel label7;
        private BaseControls.FenvitoLabel fenvitoLabel1;
        private BaseControls.FenvitoLabel fenvitoLabel2;
        public FenvitoTextBox ztbBezeichnung;
        public FenvitoTextBox ztbEinheitenzeichen;
        public FenvitoTextBox ztbBezeichnungMZ;
        public FenvitoTextBox ztbMatchcode;

        /// <summary>
        /// Every text box starts Protected, ReadOnly and without a tab stop, so nothing is editable
        /// until Editiermodus runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.ztbBezeichnungMZ = new FenvitoTextBox();
            this.fenvitoLabel2 = new BaseControls.FenvitoLabel();
            this.ztbEinheitenzeichen = new FenvitoTextBox();
            this.fenvitoLabel1 = new BaseControls.FenvitoLabel();
            this.ztbBezeichnung = new FenvitoTextBox();
            this.label7 = new BaseControls.FenvitoLabel();
            this.SuspendLayout();
            // 
            // ztbBezeichnungMZ
            // 
            this.ztbBezeichnungMZ.BackColor = Color.Beige;
            this.ztbBezeichnungMZ.ForeColor = SystemColors.ControlText;
            this.ztbBezeichnungMZ.Location = new System.Drawing.Point(166, 61);
            this.ztbBezeichnungMZ.Name = "ztbBezeichnungMZ";
            this.ztbBezeichnungMZ.Protected = true;
            this.ztbBezeichnungMZ.ReadOnly = true;
            this.ztbBezeichnungMZ.Size = new System.Drawing.Size(304, 21);
            this.ztbBezeichnungMZ.TabIndex = 7;
            this.ztbBezeichnungMZ.TabStop = false;
            // 
            // fenvitoLabel2
            // 
            this.fenvitoLabel2.Location = new System.Drawing.Point(7, 62);
            this.fenvitoLabel2.Name = "fenvitoLabel2";
            this.fenvitoLabel2.Size = new System.Drawing.Size(153, 18);
            this.fenvitoLabel2.TabIndex = 6;
            this.fenvitoLabel2.Text = "Einheitenname (Mehrzahl)";
            this.fenvitoLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ztbEinheitenzeichen
            // 
            this.ztbEinheitenzeichen.BackColor = Color.Beige;
            this.ztbEinheitenzeichen.ForeColor = SystemColors.ControlText;
            this.ztbEinheitenzeichen.Location = new System.Drawing.Point(166, 7);
            this.ztbEinheitenzeichen.Name = "ztbEinheitenzeichen";
            this.ztbEinheitenzeichen.Protected = true;
            this.ztbEinheitenzeichen.ReadOnly = true;
            this.ztbEinheitenzeichen.Size = new System.Drawing.Size(70, 21);
            this.ztbEinheitenzeichen.TabIndex = 1;
            this.ztbEinheitenzeichen.TabStop = false;
            // 
            // fenvitoLabel1
            // 
            this.fenvitoLabel1.Location = new System.Drawing.Point(7, 8);
            this.fenvitoLabel1.Name = "fenvitoLabel1";
            this.fenvitoLabel1.Size = new System.Drawing.Size(146, 18);
            this.fenvitoLabel1.TabIndex = 0;
            this.fenvitoLabel1.Text = "Einheitenzeichen";
            this.fenvitoLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ztbBezeichnung
            // 
            this.ztbBezeichnung.BackColor = Color.Beige;
            this.ztbBezeichnung.ForeColor = SystemColors.ControlText;
            this.ztbBezeichnung.Location = new System.Drawing.Point(166, 34);
            this.ztbBezeichnung.Name = "ztbBezeichnung";
            this.ztbBezeichnung.Protected = true;
            this.ztbBezeichnung.ReadOnly = true;
            this.ztbBezeichnung.Size = new System.Drawing.Size(304, 21);
            this.ztbBezeichnung.TabIndex = 5;
            this.ztbBezeichnung.TabStop = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(146, 18);
            this.label7.TabIndex = 4;
            this.label7.Text = "Einheitenname";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // EinheitPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ztbBezeichnungMZ);
            this.Controls.Add(this.fenvitoLabel2);
            this.Controls.Add(this.ztbEinheitenzeichen);
            this.Controls.Add(this.fenvitoLabel1);
            this.Controls.Add(this.ztbBezeichnung);
            this.Controls.Add(this.label7);
            this.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "EinheitPanel";
            this.Size = new System.Drawing.Size(489, 88);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
