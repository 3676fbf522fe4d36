/*
 * Defines a fixed-height search dialog with a keyword text box, a condition combo box and OK and
 * Cancel buttons. The constructor lays out the controls first and fills the combo box with
 * translated field captions only when a current user exists. Dispose releases the component
 * container before the base window is disposed.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Properties;
using WindowsControlLibrary.Tools;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    public class DocSearch:FenvitoBaseWindow
    {
        private System.ComponentModel.IContainer components;
        private WindowsControlLibrary.BaseControls.FenvitoLabel label2;
        private WindowsControlLibrary.BaseControls.FenvitoLabel label1;
        private WindowsControlLibrary.BaseControls.FenvitoButton fenvitoButton2;
        private WindowsControlLibrary.BaseControls.FenvitoButton fenvitoButton1;
        private WindowsControlLibrary.BaseControls.FenvitoTextBox fenvitoTextBox1;
        private WindowsControlLibrary.BaseControls.FenvitoComboBox fenvitoComboBox1;

        public DocSearch():base(HandBuchTyp.WaWi)
        {
            InitializeComponent();
            // Without a current user the constructor stops here, so the combo box stays empty.
            if (User.Current==null)
                {return;}
            // Twelve captions are added in this order, so a selected index of 0 is "Pfad" and 11
            // is "Gültig bis".
            fenvitoComboBox1.Items.AddRange(new object[] {
                "Pfad".Translate(),  "Dateiname".Translate(),  "Verzeichnis".Translate(),  "Typ".Translate(),  "Erstellt am".Translate(),  "Geändert am".Translate(),  "Größe".Translate(),  "Status".Translate(),  "Quelle".Translate(),  "Beschreibung".Translate(),  "Gültig ab".Translate(),  "Gültig bis".Translate()
            });
        }

        #region Verschiedenes

        protected override void Dispose(bool disposing)
        {
            // The container may be null, so it is disposed only when present and only when called
            // with disposing true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new BaseControls.FenvitoLabel();
            label1 = new BaseControls.FenvitoLabel();
            fenvitoButton2 = new BaseControls.FenvitoButton();
            fenvitoButton1 = new BaseControls.FenvitoButton();
            fenvitoTextBox1 = new BaseControls.FenvitoTextBox();
            fenvitoComboBox1 = new BaseControls.FenvitoComboBox();
            SuspendLayout();
            //
            // label2
            //
            label2.Location = new System.Drawing.Point(8, 40);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 23);
            label2.TabIndex = 15;
            label2.Text = "Bedingung:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label1
            //
            label1.Location = new System.Drawing.Point(8, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(64, 21);
            label1.TabIndex = 14;
            label1.Text = "Stichwort:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // fenvitoButton2
            //
            fenvitoButton2.Location = new System.Drawing.Point(168, 72);
            fenvitoButton2.Name = "fenvitoButton2";
            fenvitoButton2.Size = new System.Drawing.Size(75, 23);
            fenvitoButton2.TabIndex = 13;
            fenvitoButton2.Text = "&Abbrechen";
            //
            // fenvitoButton1
            //
            fenvitoButton1.Location = new System.Drawing.Point(80, 72);
            fenvitoButton1.Name = "fenvitoButton1";
            fenvitoButton1.Size = new System.Drawing.Size(75, 23);
            fenvitoButton1.TabIndex = 12;
            fenvitoButton1.Text = "&OK";
            //
            // fenvitoTextBox1
            //
            fenvitoTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            fenvitoTextBox1.BackColor = System.Drawing.SystemColors.Window;
            fenvitoTextBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            fenvitoTextBox1.Location = new System.Drawing.Point(80, 8);
            fenvitoTextBox1.Name = "fenvitoTextBox1";
            fenvitoTextBox1.Size = new System.Drawing.Size(203, 21);
            fenvitoTextBox1.TabIndex = 11;
            //
            // fenvitoComboBox1
            //
            fenvitoComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            fenvitoComboBox1.Location = new System.Drawing.Point(80, 40);
            fenvitoComboBox1.Name = "fenvitoComboBox1";
            fenvitoComboBox1.Size = new System.Drawing.Size(203, 23);
            fenvitoComboBox1.TabIndex = 10;
            //
            // DocSearch
            //
            AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            ClientSize = new System.Drawing.Size(292, 90);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(fenvitoButton2);
            Controls.Add(fenvitoButton1);
            Controls.Add(fenvitoTextBox1);
            Controls.Add(fenvitoComboBox1);
            MaximumSize = new System.Drawing.Size(600, 128);
            MinimumSize = new System.Drawing.Size(300, 128);
            Name = "DocSearch";
            Text = "Suchen";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
