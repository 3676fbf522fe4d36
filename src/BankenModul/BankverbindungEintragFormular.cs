/*
 * Edits one Bankverbindung in a modal dialog. The constructor copies its values into the controls,
 * and the account number is checked when its field is left and when OK is pressed. Closing with OK
 * writes the controls back and saves the Bankverbindungen table; closing any other way calls
 * Reject on the object. isLoading stops the bank picker's SWIFT autofill while values load, and
 * checkeingabe carries the last account number check from CheckKontonummer to the OK button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using WindowsControlLibrary;
using Fenvito.Globalization;
using WindowsControlLibrary.BankenControls.KontenControls;


namespace BankenModul
{
    /// <summary>
    /// Zusammenfassung für BankverbindungEintragFormular.
    /// </summary>
    public class BankverbindungEintragFormular : FenvitoBaseDialog
    {
        /// <summary>
        /// The object being edited; only Speichern writes to it, and Reject is called on it when
        /// the dialog closes without OK.
        /// </summary>
        private Bankverbindung bankverbindung;
        private DB_Connection dbConn;
        private User user;
        /// <summary>
        /// True only while MaskenLaden fills the controls, so that bankPicker1_AuswahlGeändert does
        /// not replace the stored SWIFT-BIC with the picked bank's value.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Result of the last CheckKontonummer run; buOK_Click reads it right after calling that
        /// method.
        /// </summary>
        private bool checkeingabe;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private FenvitoLabel label2;
        private Button buAbbrechen;
        private Button buOK;
        private ImageList imageList1;
        private FenvitoTextBox tbBemerkungen;
        private FenvitoLabel label3;
        private FenvitoLabel label4;
        private BankPicker bankPicker1;
        private FenvitoLabel label5;
        private FenvitoTextBox tbIBAN;
        private FenvitoCheckBox cbStandard;
        private FenvitoLabel label6;
        private FenvitoTextBox tbKontonummer;
        private ErrorProvider errorProvider1;
        private FenvitoTextBox tbSwift;

        public BankverbindungEintragFormular(Bankverbindung bankverbindung)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            user = User.Current;
            dbConn = user.Datenbankverbindung;
            bankPicker1.User = user;

            this.bankverbindung = bankverbindung;
            // Filling the controls replaces the designer's sample texts, such as "1234567890" in
            // the account number field.
            MaskenLaden(bankverbindung);
            tbKontonummer.Focus();
        }

        /// <summary>
        /// As above, for the account list of a mandant (true) or of a business partner (false).
        /// </summary>
        public BankverbindungEintragFormular(Bankverbindung bankverbindung, bool mandantenverbindung)
            : this(bankverbindung)
        {
        }

        public Bankverbindung Bankverbindung
        {
            get { return bankverbindung; }
        }

        #region Dispose
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankverbindungEintragFormular));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbKontonummer = new WindowsControlLibrary.FenvitoTextBox();
            this.label6 = new WindowsControlLibrary.FenvitoLabel();
            this.tbSwift = new WindowsControlLibrary.FenvitoTextBox();
            this.cbStandard = new WindowsControlLibrary.FenvitoCheckBox();
            this.label5 = new WindowsControlLibrary.FenvitoLabel();
            this.tbIBAN = new WindowsControlLibrary.FenvitoTextBox();
            this.bankPicker1 = new BankPicker();
            this.label4 = new WindowsControlLibrary.FenvitoLabel();
            this.label3 = new WindowsControlLibrary.FenvitoLabel();
            this.tbBemerkungen = new WindowsControlLibrary.FenvitoTextBox();
            this.label2 = new WindowsControlLibrary.FenvitoLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buAbbrechen = new System.Windows.Forms.Button();
            this.buOK = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbKontonummer);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbSwift);
            this.groupBox1.Controls.Add(this.cbStandard);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbIBAN);
            this.groupBox1.Controls.Add(this.bankPicker1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbBemerkungen);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(4, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(706, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tbKontonummer
            // 
            this.tbKontonummer.BackColor = System.Drawing.SystemColors.Window;
            this.tbKontonummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKontonummer.Location = new System.Drawing.Point(101, 24);
            this.tbKontonummer.MaxLength = 40;
            this.tbKontonummer.Name = "tbKontonummer";
            this.tbKontonummer.Size = new System.Drawing.Size(128, 21);
            this.tbKontonummer.TabIndex = 0;
            this.tbKontonummer.Text = "1234567890";
            this.tbKontonummer.Leave += new System.EventHandler(this.tbKontonummer_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(390, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 21);
            this.label6.TabIndex = 21;
            this.label6.Text = "SWIFT-BIC";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSwift
            // 
            this.tbSwift.BackColor = System.Drawing.SystemColors.Window;
            this.tbSwift.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbSwift.Location = new System.Drawing.Point(460, 56);
            this.tbSwift.MaxLength = 11;
            this.tbSwift.Name = "tbSwift";
            this.tbSwift.Size = new System.Drawing.Size(105, 21);
            this.tbSwift.TabIndex = 3;
            this.tbSwift.Text = "12345678901";
            // 
            // cbStandard
            // 
            this.cbStandard.Location = new System.Drawing.Point(608, 88);
            this.cbStandard.Name = "cbStandard";
            this.cbStandard.Size = new System.Drawing.Size(97, 21);
            this.cbStandard.TabIndex = 5;
            this.cbStandard.Text = "Standard";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 21);
            this.label5.TabIndex = 18;
            this.label5.Text = "IBAN";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbIBAN
            // 
            this.tbIBAN.BackColor = System.Drawing.SystemColors.Window;
            this.tbIBAN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbIBAN.Location = new System.Drawing.Point(101, 56);
            this.tbIBAN.MaxLength = 34;
            this.tbIBAN.Name = "tbIBAN";
            this.tbIBAN.Size = new System.Drawing.Size(216, 21);
            this.tbIBAN.TabIndex = 2;
            this.tbIBAN.Text = "123456789012345678901234567890";
            // 
            // bankPicker1
            // 
            this.bankPicker1.Location = new System.Drawing.Point(283, 24);
            this.bankPicker1.Name = "bankPicker1";
            this.bankPicker1.Size = new System.Drawing.Size(413, 21);
            this.bankPicker1.TabIndex = 1;
            this.bankPicker1.AuswahlGeändert += new System.EventHandler(this.bankPicker1_AuswahlGeändert);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 21);
            this.label4.TabIndex = 16;
            this.label4.Text = "Bemerkungen";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(248, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 21);
            this.label3.TabIndex = 15;
            this.label3.Text = "BLZ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBemerkungen
            // 
            this.tbBemerkungen.BackColor = System.Drawing.SystemColors.Window;
            this.tbBemerkungen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBemerkungen.Location = new System.Drawing.Point(101, 88);
            this.tbBemerkungen.Name = "tbBemerkungen";
            this.tbBemerkungen.Size = new System.Drawing.Size(464, 21);
            this.tbBemerkungen.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "Kontonummer";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buAbbrechen.Location = new System.Drawing.Point(616, 136);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(80, 25);
            this.buAbbrechen.TabIndex = 2;
            this.buAbbrechen.Text = "Abbrechen";
            // 
            // buOK
            // 
            this.buOK.Location = new System.Drawing.Point(520, 136);
            this.buOK.Name = "buOK";
            this.buOK.Size = new System.Drawing.Size(80, 25);
            this.buOK.TabIndex = 1;
            this.buOK.Text = "OK";
            this.buOK.Click += new System.EventHandler(this.buOK_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // BankverbindungEintragFormular
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.buAbbrechen;
            this.ClientSize = new System.Drawing.Size(714, 170);
            this.Controls.Add(this.buAbbrechen);
            this.Controls.Add(this.buOK);
            this.Controls.Add(this.groupBox1);
            this.Name = "BankverbindungEintragFormular";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bankverbindung";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// With OK, the close is cancelled when Speichern fails, so the dialog stays open for
        /// corrections. Any other result, including Abbrechen or the window's close box, calls
        /// Reject instead.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                e.Cancel = !Speichern();
            }
            else
            {
                bankverbindung.Reject();
            }
            base.OnClosing(e);
        }

        #region Ereignisse
        /// <summary>
        /// OK is set only for a positive whole account number. An empty field shows no error icon
        /// but still keeps the dialog open.
        /// </summary>
        private void buOK_Click(object sender, EventArgs e)
        {
            CheckKontonummer();
            if (checkeingabe)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// After a pick by the user, SWIFT-BIC follows the chosen bank and is cleared when no bank
        /// is chosen.
        /// </summary>
        private void bankPicker1_AuswahlGeändert(object sender, EventArgs e)
        {
            if (isLoading) return;
            if (bankPicker1.Bank != null)
            {
                tbSwift.Text = bankPicker1.Bank.Swift;
            }
            else
            {
                tbSwift.Text = "";
            }
        }

        private void tbKontonummer_Leave(object sender, EventArgs e)
        {
            CheckKontonummer();
        }
        #endregion

        /// <summary>
        /// Accepts only text that long.TryParse reads as a value above zero. For example, "00123"
        /// parses to 123 and passes, while "0" and "-5" parse but get the positive-numbers error.
        /// "12a", or a 20-digit number that overflows long, fails parsing and gets the numbers-only
        /// error. An empty field fails too, but it clears the icon.
        /// </summary>
        private bool CheckKontonummer()
        {
            // Prüfen ob nur Zahlen eingegeben wurden
            long check = 0;
            if (!long.TryParse(tbKontonummer.Text, out check))
            {
                checkeingabe = false;
                if (tbKontonummer.Text == "")
                {
                    errorProvider1.Clear();
                }
                else
                {
                    errorProvider1.SetError(tbKontonummer, Sprachtools.Translate("Bitte nur Zahlen eingeben"));
                }
                return false;
            }
            else
            {
                checkeingabe = (check > 0);
                if (checkeingabe)
                {
                    errorProvider1.Clear();
                }
                else
                {
                    errorProvider1.SetError(tbKontonummer, Sprachtools.Translate("Bitte nur positive Zahlen eingeben"));
                }
                return checkeingabe;
            }
        }

        private void MaskenLaden(Bankverbindung bankverbindung)
        {
            try
            {
                isLoading = true;
                tbKontonummer.Text = bankverbindung.Kontonummer;
                tbBemerkungen.Text = bankverbindung.Bemerkung;
                tbIBAN.Text = bankverbindung.IBAN;
                bankPicker1.Bank = bankverbindung.Bank;
                cbStandard.Checked = bankverbindung.Standard;
                // SWIFT is set after the bank, so the stored value wins even if the picker reports
                // a selection change here.
                tbSwift.Text = bankverbindung.SWIFT;
                isLoading = false;
            }
            catch (ApplicationException err)
            {
                // Only ApplicationException is caught; the flag is reset so later picker changes
                // update SWIFT again.
                FenvitoEvents.Notification(err);
                isLoading = false;
            }
        }

        private bool Speichern()
        {
            try
            {
                // Bank and account number are required here; the number's format was checked
                // before OK could be set.
                if ((bankPicker1.Bank != null) && (tbKontonummer.Text != ""))
                {
                    bankverbindung.Bank = bankPicker1.Bank;
                    bankverbindung.Bemerkung = tbBemerkungen.Text;
                    bankverbindung.IBAN = tbIBAN.Text;
                    bankverbindung.Kontonummer = tbKontonummer.Text;
                    bankverbindung.Standard = cbStandard.Checked;
                    // The other fields are already assigned at this point. SWIFT-BIC must be empty
                    // or have 8 or 11 characters; a 10-character value reaches the default branch.
                    switch (tbSwift.Text.Length)
                    {
                        case 0:
                        case 8:
                        case 11:
                            bankverbindung.SWIFT = tbSwift.Text;
                            if (bankverbindung.Standard)
                            {
                                // Only the first other row flagged bStandard is handled. Yes
                                // clears that row's flag, No clears this connection's flag, and
                                // the loop stops either way.
                                foreach (FenvitoDataRow row in Bankverbindung.Bankverbindungen.DataTable)
                                {
                                    if (row.GetBoolean("bStandard") && (row.GetInt32("BankverbindungID") != bankverbindung.BankverbindungID))
                                    {
                                        if (MessageBox.Show(Sprachtools.Translate("Es ist bereits eine andere Bankverbindung als Standard festgelegt.\n\nSoll die Standardbankverbindung geändert werden?"),
                                                            Sprachtools.Translate("Bereits existierende Standardbankverbindung"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            row["bStandard"] = false;
                                        }
                                        else
                                        {
                                            bankverbindung.Standard = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            Bankverbindung.Bankverbindungen.Save();
                            return true;
                        default:
                            FenvitoEvents.Notification(Sprachtools.Translate("Das SWIFT-BIC-Feld muß entweder leer sein oder 8 bzw. 11 Zeichen besitzen."));
                            return false;
                    }

                }
                // Reached when the bank or the account number is missing.
                FenvitoEvents.Notification(Sprachtools.Translate("Nicht alle Pflichtfelder ausgefüllt"));
                tbKontonummer.Focus();
                return false;
            }
            catch (ApplicationException err)
            {
                FenvitoEvents.Notification(err);
                return false;
            }
        }
    }
}
