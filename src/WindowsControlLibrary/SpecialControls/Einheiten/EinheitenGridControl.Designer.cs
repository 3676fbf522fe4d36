namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    partial class EinheitenGridControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle mzStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle faktorStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stdEinheitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.clmKategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmKurzzeichen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBezeichnung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBezeichnungMZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFaktor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStdEinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            alternatingStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.AlternatingRowsDefaultCellStyle = alternatingStyle;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.clmKategorie,
                this.clmKurzzeichen,
                this.clmBezeichnung,
                this.clmBezeichnungMZ,
                this.clmFaktor,
                this.clmStdEinheit});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidth = 20;
            this.dataGridView.RowTemplate.Height = 20;
            this.dataGridView.RowTemplate.ReadOnly = true;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.Size = new System.Drawing.Size(652, 173);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // clmKategorie
            // 
            this.clmKategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmKategorie.HeaderText = "Kategorie";
            this.clmKategorie.Name = "clmKategorie";
            this.clmKategorie.ReadOnly = true;
            this.clmKategorie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmKategorie.Width = 66;
            // 
            // clmKurzzeichen
            // 
            this.clmKurzzeichen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmKurzzeichen.HeaderText = "Kurzzeichen";
            this.clmKurzzeichen.Name = "clmKurzzeichen";
            this.clmKurzzeichen.ReadOnly = true;
            this.clmKurzzeichen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmKurzzeichen.Width = 79;
            // 
            // clmBezeichnung
            // 
            this.clmBezeichnung.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmBezeichnung.HeaderText = "Bezeichnung";
            this.clmBezeichnung.Name = "clmBezeichnung";
            this.clmBezeichnung.ReadOnly = true;
            this.clmBezeichnung.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmBezeichnung.Width = 84;
            // 
            // clmBezeichnungMZ
            // 
            this.clmBezeichnungMZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            mzStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.clmBezeichnungMZ.DefaultCellStyle = mzStyle;
            this.clmBezeichnungMZ.HeaderText = "Bezeichnung MZ";
            this.clmBezeichnungMZ.Name = "clmBezeichnungMZ";
            this.clmBezeichnungMZ.ReadOnly = true;
            this.clmBezeichnungMZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmBezeichnungMZ.Width = 103;
            // 
            // clmFaktor
            // 
            this.clmFaktor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            faktorStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmFaktor.DefaultCellStyle = faktorStyle;
            this.clmFaktor.HeaderText = "Faktor";
            this.clmFaktor.Name = "clmFaktor";
            this.clmFaktor.ReadOnly = true;
            this.clmFaktor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmFaktor.Width = 47;
            // 
            // clmStdEinheit
            // 
            this.clmStdEinheit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            stdEinheitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmStdEinheit.DefaultCellStyle = stdEinheitStyle;
            this.clmStdEinheit.HeaderText = "Std.Einheit";
            this.clmStdEinheit.Name = "clmStdEinheit";
            this.clmStdEinheit.ReadOnly = true;
            this.clmStdEinheit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmStdEinheit.Width = 72;
            // 
            // EinheitenGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.dataGridView);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "EinheitenGridControl";
            this.Size = new System.Drawing.Size(652, 173);
            this.Load += new System.EventHandler(this.EinheitenGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKurzzeichen;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBezeichnung;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBezeichnungMZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFaktor;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStdEinheit;
    }
}
