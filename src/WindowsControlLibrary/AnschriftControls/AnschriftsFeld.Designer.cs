namespace WindowsControlLibrary.AnschriftControls
{
    partial class AnschriftsFeld
    {

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponentenentwickler generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnschriftsFeld));
            this.laBundesland = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.cobBundesland = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
            this.cobLand = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
            this.tbOrt = new WindowsControlLibrary.AnschriftControls.InputHelperCombo();
            this.label3 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.tbStraße = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            this.label4 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.tbPLZ = new WindowsControlLibrary.AnschriftControls.InputHelperCombo();
            this.tbVorwahl = new WindowsControlLibrary.AnschriftControls.InputHelperCombo();
            this.tbPostfach = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            this.label16 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.label19 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.buSuchen = new WindowsControlLibrary.SpecialControls.FenvitoSuchButton();
            this.buKarte = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.SuspendLayout();
            // 
            // laBundesland
            // 
            this.laBundesland.Location = new System.Drawing.Point(222, 65);
            this.laBundesland.Name = "laBundesland";
            this.laBundesland.Size = new System.Drawing.Size(104, 20);
            this.laBundesland.TabIndex = 11;
            this.laBundesland.Text = "Bundesland";
            this.laBundesland.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(329, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Postfach";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cobBundesland
            // 
            this.cobBundesland.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobBundesland.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobBundesland.Location = new System.Drawing.Point(329, 64);
            this.cobBundesland.MaxLength = 50;
            this.cobBundesland.Name = "cobBundesland";
            this.cobBundesland.ProtectedHelperMessage = "Für dieses Land sind keine Bundesländer hinterlegt. Bitte wenden Sie sich an Ihren" +
    " Administrator";
            this.cobBundesland.SelectedID = 0;
            this.cobBundesland.Size = new System.Drawing.Size(150, 23);
            this.cobBundesland.Sorted = true;
            this.cobBundesland.TabIndex = 12;
            this.cobBundesland.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // cobLand
            // 
            this.cobLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobLand.Location = new System.Drawing.Point(84, 64);
            this.cobLand.MaxLength = 50;
            this.cobLand.Name = "cobLand";
            this.cobLand.SelectedID = 0;
            this.cobLand.Size = new System.Drawing.Size(135, 23);
            this.cobLand.Sorted = true;
            this.cobLand.TabIndex = 10;
            this.cobLand.SelectedIndexChanged += new System.EventHandler(this.cobLand_SelectedIndexChanged);
            this.cobLand.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // tbOrt
            // 
            this.tbOrt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOrt.Location = new System.Drawing.Point(193, 32);
            this.tbOrt.MaxLength = 32767;
            this.tbOrt.Name = "tbOrt";
            this.tbOrt.Size = new System.Drawing.Size(268, 21);
            this.tbOrt.TabIndex = 7;
            this.tbOrt.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Straße";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbStraße
            // 
            this.tbStraße.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStraße.Location = new System.Drawing.Point(84, 0);
            this.tbStraße.MaxLength = 32767;
            this.tbStraße.Name = "tbStraße";
            this.tbStraße.Size = new System.Drawing.Size(244, 21);
            this.tbStraße.TabIndex = 1;
            this.tbStraße.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "PLZ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPLZ
            // 
            this.tbPLZ.Location = new System.Drawing.Point(84, 32);
            this.tbPLZ.MaxLength = 12;
            this.tbPLZ.Name = "tbPLZ";
            this.tbPLZ.Size = new System.Drawing.Size(54, 21);
            this.tbPLZ.TabIndex = 5;
            this.tbPLZ.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // tbVorwahl
            // 
            this.tbVorwahl.Location = new System.Drawing.Point(0, 0);
            this.tbVorwahl.MaxLength = 32767;
            this.tbVorwahl.Name = "tbVorwahl";
            this.tbVorwahl.Size = new System.Drawing.Size(100, 20);
            this.tbVorwahl.TabIndex = 0;
            // 
            // tbPostfach
            // 
            this.tbPostfach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPostfach.Location = new System.Drawing.Point(399, 1);
            this.tbPostfach.MaxLength = 8;
            this.tbPostfach.Name = "tbPostfach";
            this.tbPostfach.Size = new System.Drawing.Size(56, 21);
            this.tbPostfach.TabIndex = 3;
            this.tbPostfach.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(139, 32);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 20);
            this.label16.TabIndex = 6;
            this.label16.Text = "Ort";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(0, 65);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(81, 20);
            this.label19.TabIndex = 9;
            this.label19.Text = "Land";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buSuchen
            // 
            this.buSuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buSuchen.Location = new System.Drawing.Point(461, 32);
            this.buSuchen.Name = "buSuchen";
            this.buSuchen.Size = new System.Drawing.Size(19, 21);
            this.buSuchen.TabIndex = 8;
            this.buSuchen.TabStop = false;
            this.toolTip.SetToolTip(this.buSuchen, "F3 drücken, um Auswahlliste anzuzeigen");
            this.buSuchen.Click += new System.EventHandler(this.buSuchen_Click);
            // 
            // buKarte
            // 
            this.buKarte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buKarte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buKarte.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buKarte.ForeColor = System.Drawing.Color.Blue;
            this.buKarte.Image = ((System.Drawing.Image)(resources.GetObject("buKarte.Image")));
            this.buKarte.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buKarte.Location = new System.Drawing.Point(455, 0);
            this.buKarte.Name = "buKarte";
            this.buKarte.Size = new System.Drawing.Size(25, 23);
            this.buKarte.TabIndex = 13;
            this.buKarte.TabStop = false;
            this.buKarte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.buKarte, "Zeigt diese Anschrift auf der Karte in Google Maps an. - STRG + W");
            this.buKarte.Click += new System.EventHandler(this.buKarte_Click);
            // 
            // AnschriftsFeld
            // 
            this.Controls.Add(this.buKarte);
            this.Controls.Add(this.buSuchen);
            this.Controls.Add(this.cobBundesland);
            this.Controls.Add(this.cobLand);
            this.Controls.Add(this.tbOrt);
            this.Controls.Add(this.tbStraße);
            this.Controls.Add(this.tbPLZ);
            this.Controls.Add(this.tbPostfach);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.laBundesland);
            this.Name = "AnschriftsFeld";
            this.Size = new System.Drawing.Size(480, 88);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public BaseControls.FenvitoLabel laBundesland;
        public BaseControls.FenvitoButton buKarte;
        public BaseControls.FenvitoLabel label2;
        private BaseControls.FenvitoLabel label3;
        private BaseControls.FenvitoLabel label4;
        public BaseControls.FenvitoLabel label16;
        private BaseControls.FenvitoLabel label19;
        public BaseControls.FenvitoComboBox cobBundesland;
        public BaseControls.FenvitoComboBox cobLand;
        public InputHelperCombo tbVorwahl;
        public InputHelperCombo tbOrt;
        public BaseControls.FenvitoTextBox tbStraße;
        public InputHelperCombo tbPLZ;
        public BaseControls.FenvitoTextBox tbPostfach;
        private SpecialControls.FenvitoSuchButton buSuchen;
    }
}
