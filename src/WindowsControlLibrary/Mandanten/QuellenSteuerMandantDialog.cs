/*
 * Dialog for editing a Mandant's withholding-tax settings. The constructor loads the tax rule and
 * taxpayer type into two combo boxes and builds one checkable row per key type. Closing with OK
 * first runs control validation in OnClosing. OnClosed then writes the combo choices and the three
 * exemption flags back into the same Mandant object. Closing any other way leaves the Mandant
 * unchanged.
 */
using System;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Belege;
using System.Collections.Generic;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;

namespace WindowsControlLibrary.Mandanten;


public class QuellenSteuerMandantDialog : FenvitoDialog
{
    /// <summary>
    /// Edited in place on OK. It stays null when no user is logged in, which makes OnClosed skip
    /// the write-back.
    /// </summary>
    public Mandant mandant;
    private User user;
    private bool isLoading;
    private System.ComponentModel.IContainer components;
    private GroupBox groupBox1;
    private GroupBox gbBefreiung;
    private FenvitoListView lvBefreiung;
    private GroupBox gbAllgemein;
    private ColumnHeader chBefreit;
    private ColumnHeader chQStArt;
    private FenvitoComboBox cobSteuerregelung;
    private FenvitoLabel lSteuerregelung;
    private FenvitoComboBox cobSteuerzahlerTyp;
    private FenvitoLabel lSteuerzahlerTyp;

    public QuellenSteuerMandantDialog(Mandant Mandant)
    {
        InitializeComponent();

        // Without a current user, the dialog stays empty and unbound.
        if (User.Current == null)
            return;

        this.mandant = Mandant;
        this.user = User.Current;

        this.isLoading = true;

        this.cobSteuerregelung.Items.AddRange(Steuerregelung.GetValues());
        this.cobSteuerzahlerTyp.Items.AddRange(SteuerzahlerTyp.GetValues());
        // The ID is used directly as the list index, so item order must match IDs. For example, ID
        // 2 selects the third item. OnClosed maps back with GetByID(SelectedIndex).
        this.cobSteuerregelung.SelectedIndex = this.mandant.Steuerregelung.ID;
        this.cobSteuerzahlerTyp.SelectedIndex = this.mandant.SteuerzahlerTyp.ID;

        List<ListViewItem> items = new List<ListViewItem>();
        foreach (SchlüsselArt schlüsselArt in SchlüsselArt.GetValues(SchlüsselArt.NullSchlüssel.ID, SchlüsselArt.Quellensteuerindex))
        {
            // The array is sized to the column count so that SubItems has an entry for every
            // column and chQStArt.Index can be addressed.
            ListViewItem item = new ListViewItem(new String[this.lvBefreiung.Columns.Count]);

            item.SubItems[this.chQStArt.Index].Text = schlüsselArt.Bezeichnung;
            // Only these three key types map to Mandant flags. Any other row starts unchecked and
            // is ignored when writing back.
            if (schlüsselArt.ID == SchlüsselArt.QuellensteuerGewinn.ID)
                item.Checked = this.mandant.QStGewinnBefreit;
            else if (schlüsselArt.ID == SchlüsselArt.QuellensteuerMwSt.ID)
                item.Checked = this.mandant.QStMwStBefreit;
            else if (schlüsselArt.ID == SchlüsselArt.QuellensteuerGwSt.ID)
                item.Checked = this.mandant.QStGwStBefreit;
            // The key type is kept on the row so OnClosed can match each checkbox to its flag.
            item.Tag = schlüsselArt;

            items.Add(item);
        }

        this.lvBefreiung.Items.AddRange(items.ToArray());

        this.isLoading = false;
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);

        // Values are copied back only after an OK close. Cancel leaves the Mandant as loaded.
        if (this.DialogResult == DialogResult.OK && this.mandant != null)
        {
            this.mandant.Steuerregelung = Steuerregelung.GetByID(this.cobSteuerregelung.SelectedIndex);

            this.mandant.SteuerzahlerTyp = SteuerzahlerTyp.GetByID(this.cobSteuerzahlerTyp.SelectedIndex);
            foreach (ListViewItem item in this.lvBefreiung.Items)
            {
                if (((SchlüsselArt)item.Tag).ID == SchlüsselArt.QuellensteuerGewinn.ID)
                    this.mandant.QStGewinnBefreit = item.Checked;
                else if (((SchlüsselArt)item.Tag).ID == SchlüsselArt.QuellensteuerMwSt.ID)
                    this.mandant.QStMwStBefreit = item.Checked;
                else if (((SchlüsselArt)item.Tag).ID == SchlüsselArt.QuellensteuerGwSt.ID)
                    this.mandant.QStGwStBefreit = item.Checked;
            }
        }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // An OK close is cancelled while any control fails validation, so the dialog stays open
        // for correction.
        if (this.DialogResult == DialogResult.OK && !this.ValidateAllControls(this))
        {
            e.Cancel = true;
            return;
        }

        base.OnClosing(e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    void InitializeComponent()
    {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbBefreiung = new System.Windows.Forms.GroupBox();
            this.lvBefreiung = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
            this.chBefreit = new System.Windows.Forms.ColumnHeader();
            this.chQStArt = new System.Windows.Forms.ColumnHeader();
            this.gbAllgemein = new System.Windows.Forms.GroupBox();
            this.cobSteuerzahlerTyp = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
            this.lSteuerzahlerTyp = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.cobSteuerregelung = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
            this.lSteuerregelung = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.buttonPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbBefreiung.SuspendLayout();
            this.gbAllgemein.SuspendLayout();
            this.SuspendLayout();
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.Location = new System.Drawing.Point(374, 6);
            this.toolTip.SetToolTip(this.buAbbrechen, "Escape");
            // 
            // buOK
            // 
            this.buOK.Location = new System.Drawing.Point(286, 6);
            this.toolTip.SetToolTip(this.buOK, "F2 oder StrgEnter");
            // 
            // buttonPanel
            // 
            this.buttonPanel.Location = new System.Drawing.Point(0, 324);
            this.buttonPanel.Size = new System.Drawing.Size(460, 38);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gbBefreiung);
            this.groupBox1.Controls.Add(this.gbAllgemein);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 362);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // gbBefreiung
            // 
            this.gbBefreiung.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.gbBefreiung.Controls.Add(this.lvBefreiung);
            this.gbBefreiung.Location = new System.Drawing.Point(3, 105);
            this.gbBefreiung.Name = "gbBefreiung";
            this.gbBefreiung.Size = new System.Drawing.Size(451, 218);
            this.gbBefreiung.TabIndex = 1;
            this.gbBefreiung.TabStop = false;
            this.gbBefreiung.Text = "Quellensteuerbefreiung";
            // 
            // lvBefreiung
            // 
            this.lvBefreiung.AllowColumnReorder = true;
            this.lvBefreiung.BackColor = System.Drawing.SystemColors.Window;
            this.lvBefreiung.CheckBoxes = true;
            this.lvBefreiung.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chBefreit,
            this.chQStArt});
            this.lvBefreiung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBefreiung.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvBefreiung.FullRowSelect = true;
            this.lvBefreiung.GridLines = true;
            this.lvBefreiung.HideSelection = false;
            this.lvBefreiung.Location = new System.Drawing.Point(3, 17);
            this.lvBefreiung.Name = "lvBefreiung";
            this.lvBefreiung.Protected = false;
            this.lvBefreiung.Size = new System.Drawing.Size(445, 198);
            this.lvBefreiung.SpalteAnpassen = true;
            this.lvBefreiung.SpaltenGeschützt = new int[0];
            this.lvBefreiung.TabIndex = 0;
            this.lvBefreiung.UseCompatibleStateImageBehavior = false;
            this.lvBefreiung.View = System.Windows.Forms.View.Details;
            // 
            // chBefreit
            // 
            this.chBefreit.Text = "Befreit";
            // 
            // chQStArt
            // 
            this.chQStArt.Text = "Quellensteuerart";
            this.chQStArt.Width = 375;
            // 
            // gbAllgemein
            // 
            this.gbAllgemein.Controls.Add(this.cobSteuerzahlerTyp);
            this.gbAllgemein.Controls.Add(this.lSteuerzahlerTyp);
            this.gbAllgemein.Controls.Add(this.cobSteuerregelung);
            this.gbAllgemein.Controls.Add(this.lSteuerregelung);
            this.gbAllgemein.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAllgemein.Location = new System.Drawing.Point(3, 17);
            this.gbAllgemein.Name = "gbAllgemein";
            this.gbAllgemein.Size = new System.Drawing.Size(454, 82);
            this.gbAllgemein.TabIndex = 0;
            this.gbAllgemein.TabStop = false;
            this.gbAllgemein.Text = "Allgemein";
            // 
            // cobSteuerzahlerTyp
            // 
            this.cobSteuerzahlerTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSteuerzahlerTyp.FormattingEnabled = true;
            this.cobSteuerzahlerTyp.Location = new System.Drawing.Point(205, 50);
            this.cobSteuerzahlerTyp.Name = "cobSteuerzahlerTyp";
            this.cobSteuerzahlerTyp.SelectedID = 0;
            this.cobSteuerzahlerTyp.Size = new System.Drawing.Size(243, 23);
            this.cobSteuerzahlerTyp.TabIndex = 87;
            // 
            // lSteuerzahlerTyp
            // 
            this.lSteuerzahlerTyp.Location = new System.Drawing.Point(3, 50);
            this.lSteuerzahlerTyp.Name = "lSteuerzahlerTyp";
            this.lSteuerzahlerTyp.Size = new System.Drawing.Size(116, 21);
            this.lSteuerzahlerTyp.TabIndex = 86;
            this.lSteuerzahlerTyp.Text = "Steuerzahlertyp";
            this.lSteuerzahlerTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cobSteuerregelung
            // 
            this.cobSteuerregelung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSteuerregelung.FormattingEnabled = true;
            this.cobSteuerregelung.Location = new System.Drawing.Point(205, 17);
            this.cobSteuerregelung.Name = "cobSteuerregelung";
            this.cobSteuerregelung.SelectedID = 0;
            this.cobSteuerregelung.Size = new System.Drawing.Size(243, 23);
            this.cobSteuerregelung.TabIndex = 85;
            // 
            // lSteuerregelung
            // 
            this.lSteuerregelung.Location = new System.Drawing.Point(3, 17);
            this.lSteuerregelung.Name = "lSteuerregelung";
            this.lSteuerregelung.Size = new System.Drawing.Size(116, 21);
            this.lSteuerregelung.TabIndex = 84;
            this.lSteuerregelung.Text = "Steuerregelung";
            this.lSteuerregelung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // QuellenSteuerMandantDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(460, 362);
            this.Controls.Add(this.groupBox1);
            this.Name = "QuellenSteuerMandantDialog";
            this.Text = "Quellensteuereinrichtung Mandant";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.buttonPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbBefreiung.ResumeLayout(false);
            this.gbAllgemein.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
}
