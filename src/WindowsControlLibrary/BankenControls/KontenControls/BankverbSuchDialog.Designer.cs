using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.BankenControls.KontenControls
{
    partial class BankverbSuchDialog : FenvitoBaseForm2
    {
        private BankverbSuchPanel bankverbSuchPanel1;
        private System.Windows.Forms.ToolStripButton tsÜbernehmen;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankverbSuchDialog));
            this.bankverbSuchPanel1 = new WindowsControlLibrary.BankenControls.KontenControls.BankverbSuchPanel();
            this.tsÜbernehmen = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // BaseButton_Abbrechen
            // 
            this.buAbbrechen.Location = new System.Drawing.Point(221, 379);
            this.buAbbrechen.Size = new System.Drawing.Size(86, 25);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
            // 
            // BaseButton_Erweitern
            // 
            this.buErweitern.Location = new System.Drawing.Point(317, 379);
            this.buErweitern.Size = new System.Drawing.Size(38, 25);
            // 
            // BaseButton_OK
            // 
            this.buOK.Location = new System.Drawing.Point(125, 379);
            this.buOK.Size = new System.Drawing.Size(86, 25);
            // 
            // bankverbSuchPanel1
            // 
            this.bankverbSuchPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bankverbSuchPanel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.bankverbSuchPanel1.Location = new System.Drawing.Point(0, 45);
            this.bankverbSuchPanel1.Name = "bankverbSuchPanel1";
            this.bankverbSuchPanel1.Size = new System.Drawing.Size(684, 381);
            this.bankverbSuchPanel1.TabIndex = 47;
            // 
            // tsÜbernehmen
            // 
            this.tsÜbernehmen.AutoSize = false;
            this.tsÜbernehmen.Image = global::WindowsControlLibrary.Properties.Resources.Haken;
            this.tsÜbernehmen.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsÜbernehmen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsÜbernehmen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsÜbernehmen.Name = "tsÜbernehmen";
            this.tsÜbernehmen.Size = new System.Drawing.Size(70, 36);
            this.tsÜbernehmen.Text = "Einfügen";
            this.tsÜbernehmen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsÜbernehmen.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsÜbernehmen.ToolTipText = "Den ausgewählten Datensatz übernehmen";
            // 
            // BankverbSuchDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(684, 426);
            this.Controls.Add(this.bankverbSuchPanel1);
            this.MaximumSize = new System.Drawing.Size(700, 464);
            this.MinimumSize = new System.Drawing.Size(700, 464);
            this.Name = "BankverbSuchDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bankverbindungen";
            this.Controls.SetChildIndex(this.buErweitern, 0);
            this.Controls.SetChildIndex(this.buOK, 0);
            this.Controls.SetChildIndex(this.buAbbrechen, 0);
            this.Controls.SetChildIndex(this.bankverbSuchPanel1, 0);
            this.ResumeLayout(false);

        }
    }
}
