namespace WindowsControlLibrary.FinanzamtControls
{
    partial class FinanzamtFormular
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinanzamtFormular));
            this.ucSuchPanel = new FinanzamtSuchPanel();
            this.tcFormular = new BaseControls.FenvitoTabControl();
            this.tpFinanzamt = new System.Windows.Forms.TabPage();
            this.gbBank = new System.Windows.Forms.GroupBox();
            this.fenvitoTextBox1 = new BaseControls.FenvitoTextBox();
            this.tbIban = new BaseControls.FenvitoTextBox();
            this.tbBLZ = new BaseControls.FenvitoTextBox();
            this.tbKontonummer = new BaseControls.FenvitoTextBox();
            this.tbBezeichnung = new BaseControls.FenvitoTextBox();
            this.laBIC = new System.Windows.Forms.Label();
            this.laIban = new BaseControls.FenvitoLabel();
            this.laBLZ = new BaseControls.FenvitoLabel();
            this.laBez = new BaseControls.FenvitoLabel();
            this.laKontoNr = new BaseControls.FenvitoLabel();
            this.gbKontakt = new System.Windows.Forms.GroupBox();
            this.tbWeb = new FenvitoTextBox();
            this.tbMail = new SpecialControls.EMailTextBox();
            this.tbFax = new BaseControls.FenvitoTextBox();
            this.tbTelefon = new BaseControls.FenvitoTextBox();
            this.laWeb = new BaseControls.FenvitoLabel();
            this.laEmail = new BaseControls.FenvitoLabel();
            this.laFax = new BaseControls.FenvitoLabel();
            this.laTelefon = new BaseControls.FenvitoLabel();
            this.gbAnschrift = new System.Windows.Forms.GroupBox();
            this.tbPostfach = new BaseControls.FenvitoTextBox();
            this.tbOrt = new BaseControls.FenvitoTextBox();
            this.tbPlz = new BaseControls.FenvitoTextBox();
            this.laOrt = new BaseControls.FenvitoLabel();
            this.laPLZ = new BaseControls.FenvitoLabel();
            this.laPostfach = new BaseControls.FenvitoLabel();
            this.tbStrasse = new BaseControls.FenvitoTextBox();
            this.laStrasse = new BaseControls.FenvitoLabel();
            this.gbAllgemein = new System.Windows.Forms.GroupBox();
            this.tbErgaezung = new BaseControls.FenvitoTextBox();
            this.laErgaenzung = new BaseControls.FenvitoLabel();
            this.tbName = new BaseControls.FenvitoTextBox();
            this.laName = new BaseControls.FenvitoLabel();
            this.tbNummer = new BaseControls.FenvitoTextBox();
            this.laNummer = new BaseControls.FenvitoLabel();
            this.panelDetails.SuspendLayout();
            this.splitterDetails.SuspendLayout();
            this.buttonpanel.SuspendLayout();
            this.tcFormular.SuspendLayout();
            this.tpFinanzamt.SuspendLayout();
            this.gbBank.SuspendLayout();
            this.gbKontakt.SuspendLayout();
            this.gbAnschrift.SuspendLayout();
            this.gbAllgemein.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.tcFormular);
            this.panelDetails.Location = new System.Drawing.Point(409, 45);
            this.panelDetails.Size = new System.Drawing.Size(552, 511);
            // 
            // splitterDetails
            // 
            this.splitterDetails.Location = new System.Drawing.Point(388, 45);
            this.splitterDetails.MinExtra = 386;
            this.splitterDetails.MinSize = 552;
            this.splitterDetails.Size = new System.Drawing.Size(21, 511);
            // 
            // buttonD
            // 
            this.buttonD.Location = new System.Drawing.Point(0, 652);
            // 
            // buttonpanel
            // 
            this.buttonpanel.Location = new System.Drawing.Point(0, 519);
            this.buttonpanel.Size = new System.Drawing.Size(388, 37);
            // 
            // ucSuchPanel
            // 
            this.ucSuchPanel.AutomatischeSuche = true;
            this.ucSuchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSuchPanel.Location = new System.Drawing.Point(0, 45);
            this.ucSuchPanel.MinimumSize = new System.Drawing.Size(386, 474);
            this.ucSuchPanel.Name = "ucSuchPanel";
            this.ucSuchPanel.ProtectedSperre = true;
            this.ucSuchPanel.Size = new System.Drawing.Size(388, 474);
            this.ucSuchPanel.SucheBeimStart = true;
            this.ucSuchPanel.TabIndex = 52;
            // 
            // tcFormular
            // 
            this.tcFormular.ControlGuid = new System.Guid("7cbd9263-fc8c-48d4-a633-fbafb444296a");
            this.tcFormular.Controls.Add(this.tpFinanzamt);
            this.tcFormular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFormular.Location = new System.Drawing.Point(0, 0);
            this.tcFormular.Name = "tcFormular";
            this.tcFormular.SelectedIndex = 0;
            this.tcFormular.Size = new System.Drawing.Size(552, 511);
            this.tcFormular.TabIndex = 0;
            // 
            // tpFinanzamt
            // 
            this.tpFinanzamt.BackColor = System.Drawing.SystemColors.Control;
            this.tpFinanzamt.Controls.Add(this.gbBank);
            this.tpFinanzamt.Controls.Add(this.gbKontakt);
            this.tpFinanzamt.Controls.Add(this.gbAnschrift);
            this.tpFinanzamt.Controls.Add(this.gbAllgemein);
            this.tpFinanzamt.Location = new System.Drawing.Point(4, 24);
            this.tpFinanzamt.Name = "tpFinanzamt";
            this.tpFinanzamt.Padding = new System.Windows.Forms.Padding(3);
            this.tpFinanzamt.Size = new System.Drawing.Size(544, 483);
            this.tpFinanzamt.TabIndex = 0;
            this.tpFinanzamt.Text = "Finanzamt";
            // 
            // gbBank
            // 
            this.gbBank.Controls.Add(this.fenvitoTextBox1);
            this.gbBank.Controls.Add(this.tbIban);
            this.gbBank.Controls.Add(this.tbBLZ);
            this.gbBank.Controls.Add(this.tbKontonummer);
            this.gbBank.Controls.Add(this.tbBezeichnung);
            this.gbBank.Controls.Add(this.laBIC);
            this.gbBank.Controls.Add(this.laIban);
            this.gbBank.Controls.Add(this.laBLZ);
            this.gbBank.Controls.Add(this.laBez);
            this.gbBank.Controls.Add(this.laKontoNr);
            this.gbBank.Location = new System.Drawing.Point(0, 320);
            this.gbBank.Name = "gbBank";
            this.gbBank.Size = new System.Drawing.Size(541, 118);
            this.gbBank.TabIndex = 3;
            this.gbBank.TabStop = false;
            this.gbBank.Text = "Bankverbindung";
            // 
            // fenvitoTextBox1
            // 
            this.fenvitoTextBox1.Location = new System.Drawing.Point(416, 88);
            this.fenvitoTextBox1.MaxLength = 32767;
            this.fenvitoTextBox1.Name = "fenvitoTextBox1";
            this.fenvitoTextBox1.Size = new System.Drawing.Size(119, 21);
            this.fenvitoTextBox1.TabIndex = 9;
            // 
            // tbIban
            // 
            this.tbIban.Location = new System.Drawing.Point(102, 88);
            this.tbIban.MaxLength = 32767;
            this.tbIban.Name = "tbIban";
            this.tbIban.Size = new System.Drawing.Size(230, 21);
            this.tbIban.TabIndex = 8;
            // 
            // tbBLZ
            // 
            this.tbBLZ.Location = new System.Drawing.Point(416, 29);
            this.tbBLZ.MaxLength = 32767;
            this.tbBLZ.Name = "tbBLZ";
            this.tbBLZ.Size = new System.Drawing.Size(119, 21);
            this.tbBLZ.TabIndex = 7;
            // 
            // tbKontonummer
            // 
            this.tbKontonummer.Location = new System.Drawing.Point(102, 29);
            this.tbKontonummer.MaxLength = 32767;
            this.tbKontonummer.Name = "tbKontonummer";
            this.tbKontonummer.Size = new System.Drawing.Size(230, 21);
            this.tbKontonummer.TabIndex = 6;
            // 
            // tbBezeichnung
            // 
            this.tbBezeichnung.Location = new System.Drawing.Point(102, 58);
            this.tbBezeichnung.MaxLength = 32767;
            this.tbBezeichnung.Name = "tbBezeichnung";
            this.tbBezeichnung.Size = new System.Drawing.Size(433, 21);
            this.tbBezeichnung.TabIndex = 5;
            // 
            // laBIC
            // 
            this.laBIC.Location = new System.Drawing.Point(343, 87);
            this.laBIC.Name = "laBIC";
            this.laBIC.Size = new System.Drawing.Size(70, 23);
            this.laBIC.TabIndex = 4;
            this.laBIC.Text = "SWIFT/BIC";
            this.laBIC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // laIban
            // 
            this.laIban.Location = new System.Drawing.Point(12, 87);
            this.laIban.Name = "laIban";
            this.laIban.Size = new System.Drawing.Size(78, 23);
            this.laIban.TabIndex = 3;
            this.laIban.Text = "IBAN";
            this.laIban.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // laBLZ
            // 
            this.laBLZ.Location = new System.Drawing.Point(343, 28);
            this.laBLZ.Name = "laBLZ";
            this.laBLZ.Size = new System.Drawing.Size(70, 23);
            this.laBLZ.TabIndex = 2;
            this.laBLZ.Text = "BLZ";
            this.laBLZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // laBez
            // 
            this.laBez.Location = new System.Drawing.Point(9, 57);
            this.laBez.Name = "laBez";
            this.laBez.Size = new System.Drawing.Size(78, 23);
            this.laBez.TabIndex = 1;
            this.laBez.Text = "Bezeichnung";
            this.laBez.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // laKontoNr
            // 
            this.laKontoNr.Location = new System.Drawing.Point(9, 28);
            this.laKontoNr.Name = "laKontoNr";
            this.laKontoNr.Size = new System.Drawing.Size(87, 23);
            this.laKontoNr.TabIndex = 0;
            this.laKontoNr.Text = "Kontonummer";
            this.laKontoNr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbKontakt
            // 
            this.gbKontakt.Controls.Add(this.tbWeb);
            this.gbKontakt.Controls.Add(this.tbMail);
            this.gbKontakt.Controls.Add(this.tbFax);
            this.gbKontakt.Controls.Add(this.tbTelefon);
            this.gbKontakt.Controls.Add(this.laWeb);
            this.gbKontakt.Controls.Add(this.laEmail);
            this.gbKontakt.Controls.Add(this.laFax);
            this.gbKontakt.Controls.Add(this.laTelefon);
            this.gbKontakt.Location = new System.Drawing.Point(0, 221);
            this.gbKontakt.Name = "gbKontakt";
            this.gbKontakt.Size = new System.Drawing.Size(541, 92);
            this.gbKontakt.TabIndex = 2;
            this.gbKontakt.TabStop = false;
            this.gbKontakt.Text = "Kontakt";
            // 
            // tbWeb
            // 
            this.tbWeb.Location = new System.Drawing.Point(330, 55);
            this.tbWeb.MaxLength = 32767;
            this.tbWeb.Name = "tbWeb";
            this.tbWeb.Size = new System.Drawing.Size(205, 21);
            this.tbWeb.TabIndex = 7;
            // 
            // tbMail
            // 
            this.tbMail.Location = new System.Drawing.Point(102, 55);
            this.tbMail.Name = "tbMail";
            this.tbMail.Size = new System.Drawing.Size(171, 21);
            this.tbMail.TabIndex = 6;
            // 
            // tbFax
            // 
            this.tbFax.Location = new System.Drawing.Point(330, 25);
            this.tbFax.MaxLength = 32767;
            this.tbFax.Name = "tbFax";
            this.tbFax.Size = new System.Drawing.Size(205, 21);
            this.tbFax.TabIndex = 5;
            // 
            // tbTelefon
            // 
            this.tbTelefon.Location = new System.Drawing.Point(102, 25);
            this.tbTelefon.MaxLength = 32767;
            this.tbTelefon.Name = "tbTelefon";
            this.tbTelefon.Size = new System.Drawing.Size(171, 21);
            this.tbTelefon.TabIndex = 4;
            // 
            // laWeb
            // 
            this.laWeb.Location = new System.Drawing.Point(279, 54);
            this.laWeb.Name = "laWeb";
            this.laWeb.Size = new System.Drawing.Size(48, 23);
            this.laWeb.TabIndex = 3;
            this.laWeb.Text = "<web>";
            this.laWeb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // laEmail
            // 
            this.laEmail.Location = new System.Drawing.Point(9, 54);
            this.laEmail.Name = "laEmail";
            this.laEmail.Size = new System.Drawing.Size(76, 23);
            this.laEmail.TabIndex = 2;
            this.laEmail.Text = "<email>";
            this.laEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // laFax
            // 
            this.laFax.Location = new System.Drawing.Point(282, 24);
            this.laFax.Name = "laFax";
            this.laFax.Size = new System.Drawing.Size(45, 23);
            this.laFax.TabIndex = 1;
            this.laFax.Text = "Fax";
            this.laFax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // laTelefon
            // 
            this.laTelefon.Location = new System.Drawing.Point(9, 24);
            this.laTelefon.Name = "laTelefon";
            this.laTelefon.Size = new System.Drawing.Size(76, 23);
            this.laTelefon.TabIndex = 0;
            this.laTelefon.Text = "Telefon";
            this.laTelefon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbAnschrift
            // 
            this.gbAnschrift.Controls.Add(this.tbPostfach);
            this.gbAnschrift.Controls.Add(this.tbOrt);
            this.gbAnschrift.Controls.Add(this.tbPlz);
            this.gbAnschrift.Controls.Add(this.laOrt);
            this.gbAnschrift.Controls.Add(this.laPLZ);
            this.gbAnschrift.Controls.Add(this.laPostfach);
            this.gbAnschrift.Controls.Add(this.tbStrasse);
            this.gbAnschrift.Controls.Add(this.laStrasse);
            this.gbAnschrift.Location = new System.Drawing.Point(0, 127);
            this.gbAnschrift.Name = "gbAnschrift";
            this.gbAnschrift.Size = new System.Drawing.Size(541, 89);
            this.gbAnschrift.TabIndex = 1;
            this.gbAnschrift.TabStop = false;
            this.gbAnschrift.Text = "Anschrift";
            // 
            // tbPostfach
            // 
            this.tbPostfach.Location = new System.Drawing.Point(467, 26);
            this.tbPostfach.MaxLength = 32767;
            this.tbPostfach.Name = "tbPostfach";
            this.tbPostfach.Size = new System.Drawing.Size(68, 21);
            this.tbPostfach.TabIndex = 8;
            // 
            // tbOrt
            // 
            this.tbOrt.Location = new System.Drawing.Point(227, 52);
            this.tbOrt.MaxLength = 32767;
            this.tbOrt.Name = "tbOrt";
            this.tbOrt.Size = new System.Drawing.Size(308, 21);
            this.tbOrt.TabIndex = 7;
            // 
            // tbPlz
            // 
            this.tbPlz.Location = new System.Drawing.Point(102, 52);
            this.tbPlz.MaxLength = 32767;
            this.tbPlz.Name = "tbPlz";
            this.tbPlz.Size = new System.Drawing.Size(67, 21);
            this.tbPlz.TabIndex = 6;
            // 
            // laOrt
            // 
            this.laOrt.Location = new System.Drawing.Point(179, 52);
            this.laOrt.Name = "laOrt";
            this.laOrt.Size = new System.Drawing.Size(45, 23);
            this.laOrt.TabIndex = 4;
            this.laOrt.Text = "Ort";
            this.laOrt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // laPLZ
            // 
            this.laPLZ.Location = new System.Drawing.Point(9, 52);
            this.laPLZ.Name = "laPLZ";
            this.laPLZ.Size = new System.Drawing.Size(76, 23);
            this.laPLZ.TabIndex = 3;
            this.laPLZ.Text = "PLZ";
            this.laPLZ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // laPostfach
            // 
            this.laPostfach.Location = new System.Drawing.Point(396, 24);
            this.laPostfach.Name = "laPostfach";
            this.laPostfach.Size = new System.Drawing.Size(68, 23);
            this.laPostfach.TabIndex = 2;
            this.laPostfach.Text = "Postfach";
            this.laPostfach.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbStrasse
            // 
            this.tbStrasse.Location = new System.Drawing.Point(102, 25);
            this.tbStrasse.MaxLength = 32767;
            this.tbStrasse.Name = "tbStrasse";
            this.tbStrasse.Size = new System.Drawing.Size(288, 21);
            this.tbStrasse.TabIndex = 1;
            // 
            // laStrasse
            // 
            this.laStrasse.Location = new System.Drawing.Point(6, 24);
            this.laStrasse.Name = "laStrasse";
            this.laStrasse.Size = new System.Drawing.Size(76, 23);
            this.laStrasse.TabIndex = 0;
            this.laStrasse.Text = "Straße";
            this.laStrasse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbAllgemein
            // 
            this.gbAllgemein.Controls.Add(this.tbErgaezung);
            this.gbAllgemein.Controls.Add(this.laErgaenzung);
            this.gbAllgemein.Controls.Add(this.tbName);
            this.gbAllgemein.Controls.Add(this.laName);
            this.gbAllgemein.Controls.Add(this.tbNummer);
            this.gbAllgemein.Controls.Add(this.laNummer);
            this.gbAllgemein.Location = new System.Drawing.Point(0, 6);
            this.gbAllgemein.Name = "gbAllgemein";
            this.gbAllgemein.Size = new System.Drawing.Size(541, 115);
            this.gbAllgemein.TabIndex = 0;
            this.gbAllgemein.TabStop = false;
            this.gbAllgemein.Text = "Allgemein";
            // 
            // tbErgaezung
            // 
            this.tbErgaezung.Location = new System.Drawing.Point(102, 83);
            this.tbErgaezung.MaxLength = 32767;
            this.tbErgaezung.Name = "tbErgaezung";
            this.tbErgaezung.Size = new System.Drawing.Size(433, 21);
            this.tbErgaezung.TabIndex = 5;
            // 
            // laErgaenzung
            // 
            this.laErgaenzung.Location = new System.Drawing.Point(6, 82);
            this.laErgaenzung.Name = "laErgaenzung";
            this.laErgaenzung.Size = new System.Drawing.Size(76, 23);
            this.laErgaenzung.TabIndex = 4;
            this.laErgaenzung.Text = "Ergänzung";
            this.laErgaenzung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(102, 53);
            this.tbName.MaxLength = 32767;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(433, 21);
            this.tbName.TabIndex = 3;
            // 
            // laName
            // 
            this.laName.Location = new System.Drawing.Point(6, 52);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(76, 23);
            this.laName.TabIndex = 2;
            this.laName.Text = "Name";
            this.laName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbNummer
            // 
            this.tbNummer.BackColor = System.Drawing.SystemColors.Window;
            this.tbNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbNummer.Location = new System.Drawing.Point(102, 20);
            this.tbNummer.MaxLength = 32767;
            this.tbNummer.Name = "tbNummer";
            this.tbNummer.Size = new System.Drawing.Size(93, 21);
            this.tbNummer.TabIndex = 1;
            // 
            // laNummer
            // 
            this.laNummer.Location = new System.Drawing.Point(6, 22);
            this.laNummer.Name = "laNummer";
            this.laNummer.Size = new System.Drawing.Size(76, 23);
            this.laNummer.TabIndex = 0;
            this.laNummer.Text = "Nummer";
            this.laNummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FinanzamtFormular
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 556);
            this.Controls.Add(this.ucSuchPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(959, 594);
            this.Name = "FinanzamtFormular";
            this.Text = "Finanzämter";
            this.Controls.SetChildIndex(this.panelDetails, 0);
            this.Controls.SetChildIndex(this.splitterDetails, 0);
            this.Controls.SetChildIndex(this.buttonpanel, 0);
            this.Controls.SetChildIndex(this.ucSuchPanel, 0);
            this.panelDetails.ResumeLayout(false);
            this.splitterDetails.ResumeLayout(false);
            this.buttonpanel.ResumeLayout(false);
            this.tcFormular.ResumeLayout(false);
            this.tpFinanzamt.ResumeLayout(false);
            this.gbBank.ResumeLayout(false);
            this.gbBank.PerformLayout();
            this.gbKontakt.ResumeLayout(false);
            this.gbKontakt.PerformLayout();
            this.gbAnschrift.ResumeLayout(false);
            this.gbAnschrift.PerformLayout();
            this.gbAllgemein.ResumeLayout(false);
            this.gbAllgemein.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private FinanzamtSuchPanel ucSuchPanel;

        private BaseControls.FenvitoTabControl tcFormular;
        private System.Windows.Forms.TabPage tpFinanzamt;
        private System.Windows.Forms.GroupBox gbAllgemein;
        private System.Windows.Forms.GroupBox gbKontakt;
        private System.Windows.Forms.GroupBox gbAnschrift;
        private BaseControls.FenvitoLabel laNummer;
        private BaseControls.FenvitoTextBox tbErgaezung;
        private BaseControls.FenvitoLabel laErgaenzung;
        private BaseControls.FenvitoTextBox tbName;
        private BaseControls.FenvitoLabel laName;
        private BaseControls.FenvitoTextBox tbNummer;
        private BaseControls.FenvitoTextBox tbStrasse;
        private BaseControls.FenvitoLabel laStrasse;
        private BaseControls.FenvitoLabel laOrt;
        private BaseControls.FenvitoLabel laPLZ;
        private BaseControls.FenvitoTextBox tbPlz;
        private BaseControls.FenvitoLabel laFax;
        private BaseControls.FenvitoLabel laTelefon;
        private BaseControls.FenvitoTextBox tbFax;
        private BaseControls.FenvitoTextBox tbTelefon;
        private BaseControls.FenvitoLabel laWeb;
        private BaseControls.FenvitoLabel laEmail;
        private SpecialControls.EMailTextBox tbMail;
        private FenvitoTextBox tbWeb;
        private BaseControls.FenvitoTextBox tbOrt;
        private BaseControls.FenvitoLabel laPostfach;
        private BaseControls.FenvitoTextBox tbPostfach;
        private System.Windows.Forms.GroupBox gbBank;
        private BaseControls.FenvitoLabel laIban;
        private BaseControls.FenvitoLabel laBLZ;
        private BaseControls.FenvitoLabel laBez;
        private BaseControls.FenvitoLabel laKontoNr;
        private BaseControls.FenvitoTextBox fenvitoTextBox1;
        private BaseControls.FenvitoTextBox tbIban;
        private BaseControls.FenvitoTextBox tbBLZ;
        private BaseControls.FenvitoTextBox tbKontonummer;
        private BaseControls.FenvitoTextBox tbBezeichnung;
        private System.Windows.Forms.Label laBIC;
    }
}
