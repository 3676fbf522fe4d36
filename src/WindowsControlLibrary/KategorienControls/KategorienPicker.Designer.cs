using System.ComponentModel;
using System.Resources;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.KategorienControls
{
   partial class KategorienPicker 
   {
      private IContainer components;
      private System.Windows.Forms.Button buSuchen;
      public WindowsControlLibrary.BaseControls.FenvitoTextBox tbPath;

      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
          global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(KategorienPicker));
          this.buSuchen = new WindowsControlLibrary.SpecialControls.FenvitoSuchButton();
          this.tbPath = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
          this.SuspendLayout();
          // 
          // buSuchen
          // 
          this.buSuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.buSuchen.CausesValidation = false;
          this.buSuchen.Location = new System.Drawing.Point(271, 0);
          this.buSuchen.Name = "buSuchen";
          this.buSuchen.Size = new System.Drawing.Size(19, 21);
          this.buSuchen.TabIndex = 0;
          this.buSuchen.TabStop = false;
          this.buSuchen.Click += new System.EventHandler(this.buSuchen_Click);
          // 
          // tbPath
          // 
          this.tbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
          this.tbPath.BackColor = System.Drawing.SystemColors.Window;
          this.tbPath.ForeColor = System.Drawing.SystemColors.ControlText;
          this.tbPath.Location = new System.Drawing.Point(0, 0);
          this.tbPath.Name = "tbPath";
          this.tbPath.Size = new System.Drawing.Size(271, 20);
          this.tbPath.TabIndex = 1;
          this.tbPath.TextChanged += new System.EventHandler(this.tbPath_TextChanged);
          // 
          // KategorienPicker
          // 
          this.Controls.Add(this.tbPath);
          this.Controls.Add(this.buSuchen);
          this.Name = "KategorienPicker";
          this.Size = new System.Drawing.Size(290, 21);
          this.Validating += new System.ComponentModel.CancelEventHandler(this.KategorienPicker_Validating);
          this.ResumeLayout(false);
          this.PerformLayout();
      }
      #endregion
   }
}
