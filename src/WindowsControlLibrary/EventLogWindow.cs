/*
 * Shows read-only text in a resizable, topmost dialog, with a button that copies the text to the
 * clipboard and up to three result buttons. Each constructor runs InitializeComponent first and
 * then fills the text box. The three-argument constructor maps a MessageBoxButtons value onto the
 * three right-anchored buttons through setButton, which sets each button's result, visibility and
 * translated label together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Fenvito.Exceptions;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
  /// <summary>
  /// Dialog that shows event text and offers configurable buttons.
  /// </summary>
  public class EventLogWindow : FenvitoBaseDialog
  {

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// bu1, bu2 and bu3 sit left to right at x 184, 276 and 368 along the bottom edge. bu3 is the
    /// accept button and gets the initial focus, so Enter always triggers it.
    /// </summary>
    private System.Windows.Forms.Button bu3;
    private System.Windows.Forms.Button buKopieren;
    private FenvitoTextBox textbox;
    private System.Windows.Forms.Button bu2;
    private System.Windows.Forms.Button bu1;

    /// <summary>
    /// In this layout only bu3 starts visible, with OK. bu1 and bu2 start hidden and disabled, so
    /// the one- and two-argument constructors show a single OK button.
    /// </summary>
    private void InitializeComponent()
    {
      this.bu3 = new System.Windows.Forms.Button();
      this.buKopieren = new System.Windows.Forms.Button();
      this.textbox = new FenvitoTextBox();
      this.bu2 = new System.Windows.Forms.Button();
      this.bu1 = new System.Windows.Forms.Button();
      this.SuspendLayout();

      // bu3
      this.bu3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bu3.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bu3.Location = new System.Drawing.Point(368, 184);
      this.bu3.Name = "bu3";
      this.bu3.Size = new System.Drawing.Size(88, 23);
      this.bu3.TabIndex = 4 ;
      this.bu3.Text = "OK";

      // buKopieren
      this.buKopieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buKopieren.Location = new System.Drawing.Point(4, 184);
      this.buKopieren.Name = "buKopieren";
      this.buKopieren.Size = new System.Drawing.Size(176, 23);
      this.buKopieren.TabIndex = 1;
      this.buKopieren.Text = "In Zwischenablage kopieren";
      this.buKopieren.Click += new System.EventHandler(this.buKopieren_Click);

      // textbox
      this.textbox.AcceptsReturn = true;
      this.textbox.AcceptsTab = true;
      this.textbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
      this.textbox.BackColor = System.Drawing.Color.Beige;
      this.textbox.ForeColor = System.Drawing.SystemColors.ControlText;
      this.textbox.Location = new System.Drawing.Point(0, 1);
      this.textbox.MaxLength = 65000;
      this.textbox.Multiline = true;
      this.textbox.Name = "textbox";
      this.textbox.Protected = true;
      this.textbox.ReadOnly = true;
      this.textbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textbox.Size = new System.Drawing.Size(459, 176);
      this.textbox.TabForwardHandling = false;
      this.textbox.TabIndex = 2 ;
      this.textbox.TabStop = false;

      // bu2
      this.bu2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bu2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bu2.Enabled = false;
      this.bu2.Location = new System.Drawing.Point(276, 184);
      this.bu2.Name = "bu2";
      this.bu2.Size = new System.Drawing.Size(88, 23);
      this.bu2.TabIndex = 3 ;
      this.bu2.Text = "Abbrechen";
      this.bu2.Visible = false;

      // bu1
      this.bu1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bu1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bu1.Enabled = false;
      this.bu1.Location = new System.Drawing.Point(184, 184);
      this.bu1.Name = "bu1";
      this.bu1.Size = new System.Drawing.Size(88, 23);
      this.bu1.TabIndex = 2 ;
      this.bu1.Text = "Wiederholen";
      this.bu1.Visible = false;

      // EventLogWindow
      this.AcceptButton = this.bu3;
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.ClientSize = new System.Drawing.Size(459, 215);
      this.Controls.Add(this.bu1);
      this.Controls.Add(this.bu2);
      this.Controls.Add(this.textbox);
      this.Controls.Add(this.buKopieren);
      this.Controls.Add(this.bu3);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      this.MinimumSize = new System.Drawing.Size(467, 242);
      this.Name = "EventLogWindow";
      this.Text = "Aufgetretene Ereignisse";
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #region Ab hier von Fenvito eingefügt
    /// <summary>
    /// Keeps the caption set in InitializeComponent.
    /// </summary>
    public EventLogWindow(String text)
    {
      InitializeComponent();

      textbox.ContextMenuReadOnly = true;
      textbox.Text = text;
      ActiveControl = bu3;
    }

    /// <summary>
    /// Same as the one-argument constructor, except that the caption replaces the form title.
    /// </summary>
    public EventLogWindow(String text, String caption)
    {
      InitializeComponent();

      Text = caption;
      textbox.ContextMenuReadOnly = true;
      textbox.Text = text;
      ActiveControl = bu3;
    }

    public EventLogWindow(String text, String caption, MessageBoxButtons buttons)
    {
      InitializeComponent();

      this.Text = caption;
      textbox.ContextMenuReadOnly = true;
      textbox.Text = text;
      // bu1 is hidden when only two buttons are wanted, so the visible ones stay packed at the
      // right. For example, OKCancel puts Cancel in bu2 at x 276 and OK in bu3 at x 368.
      if (buttons == MessageBoxButtons.RetryCancel)
      {
        setButton(bu1, DialogResult.None);
        setButton(bu2, DialogResult.Retry);
        setButton(bu3, DialogResult.Cancel);
      }
      else if (buttons == MessageBoxButtons.OKCancel)
      {
        setButton(bu1, DialogResult.None);
        setButton(bu2, DialogResult.Cancel);
        setButton(bu3, DialogResult.OK);
      }
      else if (buttons == MessageBoxButtons.AbortRetryIgnore)
      {
        setButton(bu1, DialogResult.Abort);
        setButton(bu2, DialogResult.Retry);
        setButton(bu3, DialogResult.Ignore);
      }
      else if (buttons == MessageBoxButtons.YesNoCancel)
      {
        setButton(bu1, DialogResult.Yes);
        setButton(bu2, DialogResult.No);
        setButton(bu3, DialogResult.Cancel);
      }
      else if (buttons == MessageBoxButtons.YesNo)
      {
        setButton(bu1, DialogResult.None);
        setButton(bu2, DialogResult.Yes);
        setButton(bu3, DialogResult.No);
      }
      else
      {
        // Any other value, including MessageBoxButtons.OK, leaves only bu3 visible, with OK.
        setButton(bu1, DialogResult.None);
        setButton(bu2, DialogResult.None);
        setButton(bu3, DialogResult.OK);
      }
      // Focus goes to bu3, which is No for YesNo and Cancel for RetryCancel and YesNoCancel.
      ActiveControl = bu3;
    }

    /// <summary>
    /// None hides and disables the button and leaves its text as it was. Any other result shows and
    /// enables it and sets a translated label chosen by that result.
    /// </summary>
    private void setButton(Button bu, DialogResult res)
    {
      bu.DialogResult = res;
      if (res == DialogResult.None)
      {
        bu.Enabled = false;
        bu.Visible = false;
      }
      else
      {
        bu.Enabled = true;
        bu.Visible = true;
      }
      if (res == DialogResult.OK)
        bu.Text = Sprachtools.Translate("OK");
      else if (res == DialogResult.Cancel)
        bu.Text = Sprachtools.Translate("Abbrechen");
      else if (res == DialogResult.Abort)
        bu.Text = Sprachtools.Translate("Abbrechen");
      else if (res == DialogResult.Retry)
        bu.Text = Sprachtools.Translate("Wiederholen");
      else if (res == DialogResult.Ignore)
        bu.Text = Sprachtools.Translate("Ignorieren");
      else if (res == DialogResult.Yes)
        bu.Text = Sprachtools.Translate("Ja");
      else if (res == DialogResult.No)
        bu.Text = Sprachtools.Translate("Nein");
    }

    void buKopieren_Click(object sender, EventArgs e)
    {
      // Passing true keeps the text on the clipboard after the application exits.
      System.Windows.Forms.Clipboard.SetDataObject(textbox.Text, true);
    }


    /// <summary>
    /// Escape ends the dialog with Cancel whichever buttons are shown, because setting DialogResult
    /// on a modal form closes it. All other keys go to the base handling.
    /// </summary>
    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) 
    {
      if (keyData == System.Windows.Forms.Keys.Escape) 
      {
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released when called from Dispose(). The base class is called
      // in both cases.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
  }
}
