/*
 * A resizable dialog for picking a unit. Text in the search box is passed, with the excluded and
 * included category lists, to the grid control, which reloads its content. A click on a grid cell
 * stores the unit, its mode and the cell text in public fields that the caller reads after the
 * dialog closes. Window values are loaded through User.Current in the constructor and saved on
 * closing.
 */
using DatabaseLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    public class EinheitAuswahlDlg : Form
    {
        public EinheitAuswahlDlg()
        {
            InitializeComponent();
            _ = User.Current;
        }

        public EinheitAuswahlDlg(string PreferenzString, List<EinheitKategorie> ExcludedKats, List<EinheitKategorie> IncludedKats, bool NurEinheitzeichen, WaWiEinheit WaWiEinheit)
        {
            InitializeComponent();
            // Without a current user the constructor stops here, so the translation, the stored
            // window values and the grid filters are not applied.
            if (User.Current == null) return;

            Sprachtools.ControlÜbersetzen(this);

            bool bSuchDlg = false;
            bool bExtSP = false;
            bool bExtBP = false;
            User.Current.GetWindowValues(GetType(), this, ref bSuchDlg, ref bExtSP, ref bExtBP);

            excludedKats = ExcludedKats;
            includedKats = IncludedKats;
            einheitenGC.IncludedKats = IncludedKats; einheitenGC.ExcludedKats = ExcludedKats;
            einheitenGC.Modus = WaWiEinheit.Modus;
            einheitenGC.EinheitID = WaWiEinheit.ID;
            einheitenGC.NurEinheitzeichen = NurEinheitzeichen;
            // Assigning a changed text raises tbSuche_TextChanged, which loads the grid from the
            // category lists, so those lists must be stored above first.
            tbSuche.Text = PreferenzString;
            tbSuche.Select();
            // Puts the caret after the prefilled text, so for "kg" the caret goes to position 2
            // and further typing extends the search.
            tbSuche.SelectionStart = string.IsNullOrEmpty(PreferenzString) ? 0 : PreferenzString.Length;
        }

        public Einheit Einheit;
        List<EinheitKategorie> excludedKats;
        List<EinheitKategorie> includedKats;
        public string EinheitString;

        /// <summary>
        /// Keeps this default until a grid cell click replaces it.
        /// </summary>
        public WaWiEinheitModus EinheitModus = WaWiEinheitModus.Einheitenzeichen;

        private void EinheitAuswahlDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            User.Current.SetWindowValues(GetType(), this, false, false, false);
        }

        private void EinheitAuswahlDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see F2 first, and F2 acts as OK only while a cell with text
            // is selected.
            if (e.KeyCode == Keys.F2 && buOK.Enabled)
                buOK.PerformClick();
        }

        private void EinheitAuswahlDlg_Shown(object sender, EventArgs e)
        {

        }

        private void einheitenGC_DgvCellClick(object sender, string CellText, Einheit Einheit, WaWiEinheitModus EinheitModus, bool DblClick)
        {
            this.Einheit = Einheit;
            this.EinheitModus = EinheitModus;
            EinheitString = CellText;

            // A cell with empty text still overwrites Einheit but disables OK.
            buOK.Enabled = !string.IsNullOrEmpty(CellText);
            // A double click on a cell with text closes the dialog at once with OK.
            if (buOK.Enabled & DblClick) DialogResult = DialogResult.OK;
        }

        private void tbSuche_TextChanged(object sender, EventArgs e)
        {
            einheitenGC.LoadContent(excludedKats, includedKats, tbSuche.Text);
        }

        private System.ComponentModel.IContainer components;
        private EinheitenGridControl einheitenGC;
        private Panel panel1;
        private Button buCancel;
        private Button buOK;
        private Panel panel2;
        private Label label1;
        private TextBox tbSuche;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new Panel();
            buCancel = new Button();
            buOK = new Button();
            panel2 = new Panel();
            label1 = new Label();
            tbSuche = new TextBox();
            einheitenGC = new EinheitenGridControl();
            toolTip1 = new ToolTip(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(buCancel);
            panel1.Controls.Add(buOK);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(8, 435);
            panel1.Name = "panel1";
            panel1.Size = new Size(568, 36);
            panel1.TabIndex = 3;
            // 
            // buCancel
            // 
            buCancel.Anchor = AnchorStyles.Bottom;
            buCancel.DialogResult = DialogResult.Cancel;
            buCancel.Location = new Point(288, 9);
            buCancel.Name = "buCancel";
            buCancel.Size = new Size(87, 27);
            buCancel.TabIndex = 4;
            buCancel.Text = "Abbrechen";
            buCancel.UseVisualStyleBackColor = true;
            // 
            // buOK
            // 
            buOK.Anchor = AnchorStyles.Bottom;
            buOK.DialogResult = DialogResult.OK;
            buOK.Enabled = false;
            buOK.Location = new Point(194, 9);
            buOK.Name = "buOK";
            buOK.Size = new Size(87, 27);
            buOK.TabIndex = 3;
            buOK.Text = "OK";
            buOK.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.Controls.Add(label1);
            panel2.Controls.Add(tbSuche);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(8, 8);
            panel2.Name = "panel2";
            panel2.Size = new Size(568, 32);
            panel2.TabIndex = 4;
            // 
            // label1
            // 
            label1.Location = new Point(0, 1);
            label1.Name = "label1";
            label1.Size = new Size(109, 21);
            label1.TabIndex = 1;
            label1.Text = "Suche";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbSuche
            // 
            tbSuche.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbSuche.Location = new Point(112, 1);
            tbSuche.Name = "tbSuche";
            tbSuche.Size = new Size(456, 21);
            tbSuche.TabIndex = 0;
            tbSuche.TextChanged += new EventHandler(tbSuche_TextChanged);
            // 
            // einheitenGC
            // 
            einheitenGC.BackColor = SystemColors.AppWorkspace;
            einheitenGC.Dock = DockStyle.Fill;
            einheitenGC.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            einheitenGC.Location = new Point(8, 40);
            einheitenGC.Name = "einheitenGC";
            einheitenGC.Size = new Size(568, 395);
            einheitenGC.TabIndex = 0;
            einheitenGC.DgvCellClick += new EinheitenGridControl.EinheitenGridControlCellEventHandler(einheitenGC_DgvCellClick);
            // 
            // EinheitAuswahlDlg
            // 
            AcceptButton = buOK;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buCancel;
            ClientSize = new Size(584, 479);
            Controls.Add(einheitenGC);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            KeyPreview = true;
            MaximumSize = new Size(700, 1000);
            MinimumSize = new Size(550, 513);
            Name = "EinheitAuswahlDlg";
            Padding = new Padding(8);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Auswahl der Einheit";
            FormClosing += new FormClosingEventHandler(EinheitAuswahlDlg_FormClosing);
            Shown += new EventHandler(EinheitAuswahlDlg_Shown);
            KeyDown += new KeyEventHandler(EinheitAuswahlDlg_KeyDown);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
