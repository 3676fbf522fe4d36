/*
 * Confirmation dialog for deleting a Mandant. The user must type the translated phrase shown in
 * label1 before the OK button unlocks. The caller reads the outcome from DialogResult: OK means
 * delete, Cancel means abort, and Ignore, from the lock button, means lock the Mandant instead of
 * deleting it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Mandanten;


public class DeleteForm : Form
{
    /// <summary>
    /// Translated phrase the user must type. It stays null when no user is logged in.
    /// </summary>
    private string mandLöschen;
    private IContainer components;
    private TextBox tbMand;
    private Button btOK;
    private Button btCancel;
    private BaseControls.FenvitoLabel label2;
    private Panel panel1;
    private Button btLock;
    private BaseControls.FenvitoLabel label1;

    public DeleteForm()
    {
        InitializeComponent();

        // Without a current user, translation is skipped and mandLöschen stays null, so no typed
        // text can ever enable OK.
        if (User.Current == null)
            return;

        Sprachtools.ControlÜbersetzen(this);

        this.mandLöschen = Sprachtools.Translate("Mandant löschen");
        this.label1.Text = Sprachtools.Translate("Bitte geben Sie in das Eingabefeld den Text '{0}' ein.", this.mandLöschen);
        this.Text = this.mandLöschen;
    }

    private void tbMand_TextChanged(object sender, EventArgs e)
    {
        // The match is exact and case-sensitive. A single extra space or a lower-case letter keeps
        // OK disabled.
        if (this.tbMand.Text == this.mandLöschen)
            this.btOK.Enabled = true;
        else
            this.btOK.Enabled = false;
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DeleteForm));
        this.tbMand = new System.Windows.Forms.TextBox();
        this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
        this.btOK = new System.Windows.Forms.Button();
        this.btCancel = new System.Windows.Forms.Button();
        this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.btLock = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // tbMand
        // 
        this.tbMand.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.tbMand.Location = new System.Drawing.Point(153, 120);
        this.tbMand.Name = "tbMand";
        this.tbMand.Size = new System.Drawing.Size(256, 26);
        this.tbMand.TabIndex = 0;
        this.tbMand.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.tbMand.TextChanged += new System.EventHandler(this.tbMand_TextChanged);
        // 
        // label1
        // 
        this.label1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.label1.ForeColor = System.Drawing.Color.White;
        this.label1.Location = new System.Drawing.Point(8, 88);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(544, 19);
        this.label1.TabIndex = 3;
        this.label1.Text = "Bitte geben Sie in das Eingabefeld den Text '{0}' ein.";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // btOK
        // 
        this.btOK.BackColor = System.Drawing.SystemColors.Control;
        this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btOK.Enabled = false;
        this.btOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.btOK.Location = new System.Drawing.Point(118, 168);
        this.btOK.Name = "btOK";
        this.btOK.Size = new System.Drawing.Size(103, 32);
        this.btOK.TabIndex = 1;
        this.btOK.Text = "OK (Löschen)";
        this.btOK.UseVisualStyleBackColor = false;
        // 
        // btCancel
        // 
        this.btCancel.BackColor = System.Drawing.SystemColors.Control;
        this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.btCancel.Location = new System.Drawing.Point(229, 168);
        this.btCancel.Name = "btCancel";
        this.btCancel.Size = new System.Drawing.Size(103, 32);
        this.btCancel.TabIndex = 2;
        this.btCancel.Text = "Abbrechen";
        this.btCancel.UseVisualStyleBackColor = false;
        // 
        // label2
        // 
        this.label2.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.label2.ForeColor = System.Drawing.Color.White;
        this.label2.Location = new System.Drawing.Point(78, 8);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(407, 48);
        this.label2.TabIndex = 4;
        this.label2.Text = "Anmerkung: Anstatt den Mandanten zu löschen, können Sie diesen auch sperren.";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panel1.Location = new System.Drawing.Point(8, 64);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(544, 4);
        this.panel1.TabIndex = 5;
        // 
        // btLock
        // 
        this.btLock.BackColor = System.Drawing.SystemColors.Control;
        this.btLock.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        this.btLock.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.btLock.Location = new System.Drawing.Point(341, 168);
        this.btLock.Name = "btLock";
        this.btLock.Size = new System.Drawing.Size(103, 32);
        this.btLock.TabIndex = 6;
        this.btLock.Text = "Sperren";
        this.btLock.UseVisualStyleBackColor = false;
        // 
        // DeleteForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
        this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(30)), ((System.Byte)(0)));
        this.ClientSize = new System.Drawing.Size(562, 219);
        this.Controls.Add(this.btLock);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.btCancel);
        this.Controls.Add(this.btOK);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.tbMand);
        this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "DeleteForm";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Mandant löschen";
        this.TopMost = true;
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
