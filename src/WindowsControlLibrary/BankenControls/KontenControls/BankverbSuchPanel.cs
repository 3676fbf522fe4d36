/*
 * A WinForms user control that lists bank connections in a seven-column details list view inside a
 * group box. LadenListView clears and refills the list from a collection, InsertListView appends
 * one entry, and UpdateListView rewrites the row whose Tag is the given object. All three fill
 * cells by each column header's Index rather than by fixed positions. Each row's Tag holds its
 * source object, which is what later lookups match against. IBANs are shown in blocks of four
 * characters.
 */
using Wissensspeicher.Datenbank;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.BankenControls.KontenControls
{
    public class BankverbSuchPanel : UserControl
    {
        private IContainer components;
        private ColumnHeader chBank;
        private ColumnHeader chBLZ;
        private ColumnHeader chKonto;
        private ColumnHeader chStandard;
        private ColumnHeader chBemerk;
        private ColumnHeader chSWIFT;
        private EditableListView lvBankverb1;
        private FocusableGroupBox focusableGroupBox1;
        private ColumnHeader chIBAN;

        public BankverbSuchPanel()
        {
            InitializeComponent();
            // With no current user, the method returns before the column types and the translated
            // header are applied, so both keep their designer values.
            if (User.Current == null) { return; }

            // There are seven entries, one for each column that InitializeComponent adds, and all
            // of them are string-typed.
            FenvitoColumnTypes[] colums =
            {
                FenvitoColumnTypes.STRING,
                FenvitoColumnTypes.STRING,
                FenvitoColumnTypes.STRING,
                FenvitoColumnTypes.STRING,
                FenvitoColumnTypes.STRING,
                FenvitoColumnTypes.STRING,
                FenvitoColumnTypes.STRING
            };
            lvBankverb1.SetColumnTypes(colums);
            // This replaces the "?" placeholder that the designer gives this column.
            chStandard.Text = Sprachtools.TranslateDom(Domain.Fibu, "Std.");
        }

        public EditableListView BankverbListView
        {
            get { return lvBankverb1; }
        }



        /// <summary>
        /// The item is created with one empty subitem per column, so the SubItems[index] writes
        /// below always hit an existing cell.
        /// </summary>
        public void InsertListView(Bankverbindung Bankverbindung)
        {
            //Containerobjekte
            ListViewItem item = new ListViewItem(new string[lvBankverb1.Columns.Count]);
            item.SubItems[chBank.Index].Text = Bankverbindung.Bank == null? "" : Bankverbindung.Bank.Name;
            item.SubItems[chIBAN.Index].Text = IBANtoIBANFormatieret(Bankverbindung.IBAN);
            item.SubItems[chBLZ.Index].Text = Bankverbindung.Bank == null ? "" : Bankverbindung.Bank.BLZ;
            item.SubItems[chBemerk.Index].Text = Bankverbindung.Bemerkung;
            item.SubItems[chKonto.Index].Text = Bankverbindung.Kontonummer;
            // The default flag is shown as "X" when set and as an empty cell otherwise.
            item.SubItems[chStandard.Index].Text = Bankverbindung.Standard ? "X" : "";
            item.SubItems[chSWIFT.Index].Text = Bankverbindung.SWIFT;


            // UpdateListView uses this Tag to find the row again through FindByTag.
            item.Tag = Bankverbindung;

            lvBankverb1.Items.Add(item);
            // The added row becomes focused and selected, and it stays visible as selected because
            // HideSelection is false.
            item.Focused = true;
            item.Selected = true;
        }

        public void LadenListView(Bankverbindungen Bankverbindungen)
        {
            // Clearing first means that loading again replaces the rows instead of appending
            // duplicates.
            BankverbListView.Empty();
            foreach (Bankverbindung bankverbindung in Bankverbindungen)
            {
                
                //Containerobjekte
                ListViewItem item = new ListViewItem(new string[lvBankverb1.Columns.Count]);
                item.SubItems[chBank.Index].Text = bankverbindung.Bank == null ? "" : bankverbindung.Bank.Name;
                item.SubItems[chIBAN.Index].Text = IBANtoIBANFormatieret(bankverbindung.IBAN);
                item.SubItems[chBLZ.Index].Text = bankverbindung.Bank == null ? "" : bankverbindung.Bank.BLZ;
                item.SubItems[chBemerk.Index].Text = bankverbindung.Bemerkung;
                item.SubItems[chKonto.Index].Text = bankverbindung.Kontonummer;
                item.SubItems[chStandard.Index].Text = bankverbindung.Standard ? "X" : "";
                item.SubItems[chSWIFT.Index].Text = bankverbindung.SWIFT;

                item.Tag = bankverbindung;

                lvBankverb1.Items.Add(item);
                // Every standard entry gets selected as the loop reaches it. If several entries
                // are standard, the last one processed ends up focused.
                if (bankverbindung.Standard)
                {
                    lvBankverb1.Focus();
                    item.Focused = true;
                    item.Selected = true;
                }
            }
            
        }

        /// <summary>
        /// A space goes before every fourth character after the start, so "ABCDEFGHIJ" becomes
        /// "ABCD EFGH IJ". Strings of four characters or fewer are returned unchanged.
        /// </summary>
        private string IBANtoIBANFormatieret(string IBAN)
        {
            if (IBAN.Length <= 4) { return IBAN; }

            string ret = "";
            int cz23 = 0;
            foreach (char c in IBAN)
            {
                // cz23 counts the characters already copied, so a space is added only once 4, 8,
                // 12 and so on have been written.
                if (cz23 % 4 == 0 && cz23 != 0) { ret += " "; }
                ret += c.ToString();
                cz23 += 1;
            }
            return ret;
        }
        public void UpdateListView(Bankverbindung Bankverbindung)
        {
            //Containerobjekte
            ListViewItem item = lvBankverb1.FindByTag(Bankverbindung);
            // A connection with no matching row is ignored here and is not added to the list.
            if (item != null)
            {
                item.SubItems[chBank.Index].Text = Bankverbindung.Bank == null ? "" : Bankverbindung.Bank.Name;
                item.SubItems[chIBAN.Index].Text = IBANtoIBANFormatieret(Bankverbindung.IBAN);
                item.SubItems[chBLZ.Index].Text = Bankverbindung.Bank == null ? "" : Bankverbindung.Bank.BLZ;
                item.SubItems[chBemerk.Index].Text = Bankverbindung.Bemerkung;
                item.SubItems[chKonto.Index].Text = Bankverbindung.Kontonummer;
                item.SubItems[chStandard.Index].Text = Bankverbindung.Standard ? "X" : "";
                item.SubItems[chSWIFT.Index].Text = Bankverbindung.SWIFT;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The columns are added in the order Bank, IBAN, BLZ, Kontonummer, Standard, Bemerkungen,
        /// SWIFT. That order sets the Index values the fill methods use.
        /// </summary>
        private void InitializeComponent()
        {
            focusableGroupBox1 = new FocusableGroupBox();
            lvBankverb1 = new EditableListView();
            chBank = new ColumnHeader();
            chIBAN = new ColumnHeader();
            chBLZ = new ColumnHeader();
            chKonto = new ColumnHeader();
            chStandard = new ColumnHeader();
            chBemerk = new ColumnHeader();
            chSWIFT = new ColumnHeader();
            focusableGroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // focusableGroupBox1
            // 
            focusableGroupBox1.Controls.Add(lvBankverb1);
            focusableGroupBox1.Dock = DockStyle.Fill;
            focusableGroupBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            focusableGroupBox1.ForeColor = System.Drawing.Color.Black;
            focusableGroupBox1.Location = new System.Drawing.Point(0, 0);
            focusableGroupBox1.Name = "focusableGroupBox1";
            focusableGroupBox1.Size = new System.Drawing.Size(520, 488);
            focusableGroupBox1.TabIndex = 7;
            focusableGroupBox1.TabStop = false;
            focusableGroupBox1.Text = "Bankverbindungen";
            // 
            // lvBankverb1
            // 
            lvBankverb1.AllowColumnReorder = true;
            lvBankverb1.BackColor = System.Drawing.SystemColors.Window;
            lvBankverb1.Columns.AddRange(new ColumnHeader[] { chBank, chIBAN, chBLZ, chKonto, chStandard, chBemerk, chSWIFT });
            lvBankverb1.Dock = DockStyle.Fill;
            lvBankverb1.ForeColor = System.Drawing.SystemColors.ControlText;
            lvBankverb1.FullRowSelect = true;
            lvBankverb1.GridLines = true;
            lvBankverb1.HideSelection = false;
            lvBankverb1.ItemActivateAktion = ItemActivateAktion.Beabeiten;
            lvBankverb1.Location = new System.Drawing.Point(3, 17);
            lvBankverb1.Name = "lvBankverb1";
            lvBankverb1.Protected = false;
            lvBankverb1.Size = new System.Drawing.Size(514, 468);
            lvBankverb1.SpalteAnpassen = true;
            lvBankverb1.SpaltenGeschützt = new int[7];
            lvBankverb1.TabIndex = 6;
            lvBankverb1.UseCompatibleStateImageBehavior = false;
            lvBankverb1.View = View.Details;
            // 
            // chBank
            // 
            chBank.Text = "Bank";
            chBank.Width = 160;
            // 
            // chIBAN
            // 
            chIBAN.Text = "IBAN";
            chIBAN.Width = 100;
            // 
            // chBLZ
            // 
            chBLZ.Text = "BLZ";
            chBLZ.Width = 100;
            // 
            // chKonto
            // 
            chKonto.Text = "Kontonummer";
            chKonto.Width = 100;
            // 
            // chStandard
            // 
            chStandard.Text = "?";
            // 
            // chBemerk
            // 
            chBemerk.Text = "Bemerkungen";
            chBemerk.Width = 190;
            // 
            // chSWIFT
            // 
            chSWIFT.Text = "SWIFT-BIC";
            chSWIFT.Width = 100;
            // 
            // BankverbSuchPanel
            // 
            Controls.Add(focusableGroupBox1);
            Name = "BankverbSuchPanel";
            Size = new System.Drawing.Size(520, 488);
            focusableGroupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
