/*
 * A DataGrid that binds to a DataTable it creates itself, recolours itself when protected, draws
 * extra grid lines and raises one ContentChanged event from several edit sources. FillGrid has to
 * run first. It creates the DataSet and table, sets up the table style and wires cell, enter,
 * parent-resize and column events. FillWidth then binds the grid if no source is set, stretches
 * the last column and swaps plain bool columns for BooleanColumn. Edits from bool columns and
 * combo columns pass through OnContentChanged, and command keys raise the event directly.
 * ValidateAndAcceptChanges commits a pending cell edit, runs Validating and then decides whether
 * to accept.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Fenvito-konforme Tabelle.
	/// </summary>
	public class FenvitoDataGrid : System.Windows.Forms.DataGrid, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Backing delegate for ContentChanged; raised with null EventArgs.
		/// </summary>
		private EventHandler inhaltsänderung;
		private DataSet dataSet;
		/// <summary>
		/// Null until FillGrid runs, so Table and the checks in ValidateAndAcceptChanges see null
		/// before that.
		/// </summary>
		private DataTable dataTable;
		/// <summary>
		/// Used as the data member when FillWidth binds, and as the style key when several table
		/// styles exist.
		/// </summary>
		private string tablename;

		/// <summary>
		/// Tritt ein, wenn der Inhalt der Tabelle geändert wird.
		/// </summary>
		public virtual event EventHandler ContentChanged
		{
			add{this.inhaltsänderung += value;}
			remove{this.inhaltsänderung -= value;}
		}

		/// <summary>
		/// Erstellt ein neues Fenvito-Control.
		/// </summary>
		public FenvitoDataGrid()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Prüft die Eingabe auf Gültigkeit. Liefert bei Fehlern false.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			// Only a grid holding focus can have a cell edit open that needs committing.
			if(this.ContainsFocus)
			{
				// DataGridCell is a value type, so changing dgc does nothing until it is assigned
				// back to CurrentCell.
				DataGridCell curCell = this.CurrentCell;
				int colnow = curCell.ColumnNumber, rownow = this.CurrentCell.RowNumber;
				DataGridCell dgc = this.CurrentCell;
				// Moves to a different cell and back to force the open cell edit to end. A cell at
				// column 2, row 3 goes to (0,0) and back; a cell at column 0, row 5 goes to (1,0)
				// and back.
				if (dgc.ColumnNumber != 0)
					dgc.ColumnNumber = 0;
				else
					dgc.ColumnNumber = 1;

				if (dgc.RowNumber != 0)
					dgc.RowNumber = 0;
				else
					dgc.RowNumber = 1;

				this.CurrentCell = dgc;
				dgc.ColumnNumber = colnow;
				dgc.RowNumber = rownow;
				this.CurrentCell = dgc;
			
				// Lets queued window messages from the cell moves be handled before the bound row
				// edit is ended.
				Application.DoEvents();
				// Ends the row edit in the currency manager so that the value reaches the
				// DataTable, where HasErrors and AcceptChanges see it.
				this.BindingContext[this.DataSource,this.DataMember].EndCurrentEdit();
			}
			
			// Calls OnValidating directly so that Validating handlers can set Cancel, and that
			// flag decides the result.
			CancelEventArgs cargs = new CancelEventArgs();
			this.OnValidating(cargs);

			// Row errors win: the method returns false without accepting anything, even if no
			// handler cancelled.
			if (this.Table != null)
				if (this.Table.HasErrors)
					return false;

			// AcceptChanges runs only after validation succeeds, so rejected edits stay pending.
			if (!cargs.Cancel && this.Table != null)
				this.Table.AcceptChanges();

			return !cargs.Cancel;
		}

		/// <summary>
		/// Zeigt an, ob die Tabelle editiert werden kann.
		/// </summary>
		public bool Protected
		{
			get{return this.ReadOnly;}
			set
			{
				// ReadOnly also mutes OnContentChanged, so a protected grid raises no
				// ContentChanged from column events.
				this.ReadOnly = value;
				if (value)
				{
					// Style colours are set only when a style exists, because GetCurrentTableStyle
					// returns an empty key when there are none.
					if (this.TableStyles.Count > 0)
					{
						this.TableStyles[this.GetCurrentTableStyle()].BackColor = FenvitoColors.ProtectedBackColor;
						this.TableStyles[this.GetCurrentTableStyle()].AlternatingBackColor = FenvitoColors.ProtectedBackColor;
						this.TableStyles[this.GetCurrentTableStyle()].ForeColor = FenvitoColors.ProtectedFontColor;
					}

					this.BackgroundColor = FenvitoColors.ProtectedBackColor;
					this.AlternatingBackColor = FenvitoColors.ProtectedBackColor;
					this.BackColor = FenvitoColors.ProtectedBackColor;
					this.ForeColor = FenvitoColors.ProtectedFontColor;
				}
				else
				{
					if (this.TableStyles.Count > 0)
					{
						this.TableStyles[this.GetCurrentTableStyle()].BackColor = FenvitoColors.DefaultBackColor;
						this.TableStyles[this.GetCurrentTableStyle()].AlternatingBackColor = FenvitoColors.DefaultBackColor;
						this.TableStyles[this.GetCurrentTableStyle()].ForeColor = FenvitoColors.DefaultFontColor;
					}

					this.BackgroundColor = FenvitoColors.DefaultBackColor;
					this.AlternatingBackColor = FenvitoColors.DefaultBackColor;
					this.BackColor = FenvitoColors.DefaultBackColor;
					this.ForeColor = FenvitoColors.DefaultFontColor;
				}
			}
		}

		/// <summary>
		/// Liefert die zuständigen CurrencyManager.
		/// </summary>
		[Browsable(false)]
		public CurrencyManager DefaultCurrencyManager
		{get{return this.ListManager;}}

		/// <summary>
		/// Liefert die aktuell ausgewählte Zeile.
		/// </summary>
		[Browsable(false)]
		public DataRow CurrentRow
		{
			get
			{
				// A position of -1 means the bound list has no current row, so null is returned.
				int pos = ((CurrencyManager)this.BindingContext[DataSource, DataMember]).Position;
				if (pos == -1)
					return null;
				
				// The cast assumes the bound list yields DataRowView items, as a DataTable or
				// DataView source does.
				DataRowView rowView = ((DataRowView)(((CurrencyManager)this.BindingContext[DataSource, DataMember]).Current));
				return rowView.Row;
			}
		}

		/// <summary>
		/// Liefert die Tabelle.
		/// </summary>
		[Browsable(false)]
		public DataTable Table
		{get{return this.dataTable;}}

		/// <summary>
		/// Wird beim Zeichnen des Controls aufgerufen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			// Draws lines over the whole client area, so they continue below the last data row.
			// Nothing is drawn when lines are off or nothing is bound.
			if (this.GridLineStyle == DataGridLineStyle.None)
				return;

			if (this.DataSource == null)
				return;

			Color gridLineColor;
			int mark;
			int colmaxnum;
			int firsthalf;

			gridLineColor = this.TableStyles[this.GetCurrentTableStyle()].GridLineColor;
			// Top edge for the lines: below the header (PreferredRowHeight + 6) when headers show,
			// otherwise 1.
			mark = this.ColumnHeadersVisible ? this.TableStyles[this.GetCurrentTableStyle()].PreferredRowHeight + 6 : 1;
			colmaxnum = (this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.Count);
			// Starting at the negative scroll offset makes the vertical lines move with scrolled
			// columns.
			firsthalf = (-1 * this.HorizScrollBar.Value);

			if (this.TableStyles[this.GetCurrentTableStyle()].RowHeadersVisible)
				firsthalf  =  firsthalf  +  this.TableStyles[this.GetCurrentTableStyle()].RowHeaderWidth;

			// Draws one vertical line after each column's right edge. With no scroll, a row header
			// width of 10 and columns of 80 and 120, lines fall at x = 91 and x = 211.
			for (int fe = 0; fe <  colmaxnum; fe++)
			{
				firsthalf = firsthalf  +  Convert.ToInt32((this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles[fe].DataGridTableStyle.GridColumnStyles[fe].Width));
				pe.Graphics.DrawLine(new Pen(gridLineColor, 1), firsthalf + 1, mark, firsthalf + 1, this.ClientSize.Height);
			}

			int Rhe = Convert.ToInt32(this.BindingContext[this.DataSource].Count);
			// The row pitch is PreferredRowHeight + 2. A height of 200 with a preferred height of
			// 16 gives a pitch of 18 and 11 horizontal lines, starting one pitch below mark.
			int rhmehalf  =  Convert.ToInt32(this.TableStyles[this.GetCurrentTableStyle()].PreferredRowHeight + 2);
			int spfrhmf  =  (mark + rhmehalf);

			for (int fe = 0; fe < (System.Int32)(this.ClientSize.Height) / (System.Int32)(rhmehalf); fe++)
			{
				pe.Graphics.DrawLine(new Pen(gridLineColor, 1), 3, spfrhmf, this.ClientSize.Width, spfrhmf);
				spfrhmf = spfrhmf + rhmehalf;
			}
		}

		/// <summary>
		/// Eine Methode, die die Tabelle mit Daten versorgt. Muss überschrieben werden.
		/// </summary>
		/// <param name="tablename">Name der Tabelle.</param>
		public virtual void FillGrid(string tablename)
		{
			// Builds a new table and DataSet but does not bind them; binding happens in FillWidth
			// while DataSource is null.
			this.tablename = tablename;
			
			this.dataTable = new DataTable(tablename);
			this.dataSet = new DataSet("MyDataSet");
			this.dataSet.Tables.Add(this.dataTable);
			
			// Turns off the style's own lines and row headers. The extra lines come from OnPaint,
			// which checks the grid's GridLineStyle.
			this.TableStyles[this.GetCurrentTableStyle()].GridLineStyle = DataGridLineStyle.None;
			this.TableStyles[this.GetCurrentTableStyle()].RowHeadersVisible = false;
			this.TableStyles[this.GetCurrentTableStyle()].RowHeaderWidth = 10;

			this.CurrentCellChanged += new EventHandler(this.Grid_CurCellChange);
			this.Enter += new EventHandler(this.GridEntered);
			// Requires the grid to already sit in a parent. Each parent resize reruns FillWidth.
			this.Parent.Resize += new EventHandler(this.ParentWasResized);

			// Only columns already present in the style at this point get their change events
			// wired to ContentChanged.
			foreach(DataGridColumnStyle co in this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles)
			{
				if (co is BooleanColumn)
					((BooleanColumn) co).BoolValueChanged += new BoolValueChangedEventHandler(this.BoolValueWasChanged);
				if (co is DataGridComboBoxColumn)
					((DataGridComboBoxColumn) co).Combo.SelectedIndexChanged += new EventHandler(this.TextWasChanged);
			}
		}

		/// <summary>
		/// Returns the key for the TableStyles indexer. No styles gives an empty string, one style
		/// gives its mapping name whatever tablename is, and several styles give the one mapped to
		/// tablename.
		/// </summary>
		private string GetCurrentTableStyle()
		{
			if(this.TableStyles.Count == 0)
			{
				return string.Empty;
			}

			if(this.TableStyles.Count == 1)
			{
				return this.TableStyles[0].MappingName;
			}

			return this.TableStyles[this.tablename].MappingName;
		}

		private void BoolValueWasChanged(object sender, BoolValueChangedEventArgs e)
		{
			this.OnContentChanged();
		}

		private void TextWasChanged(object sender, EventArgs e)
		{
			this.OnContentChanged();
		}

		private void ColumnWasChanged(object sender, DataColumnChangeEventArgs e)
		{
			this.OnContentChanged();
		}

		private void RowWasChanged(object sender, DataRowChangeEventArgs e)
		{
			this.OnContentChanged();
		}

		/// <summary>
		/// Raises ContentChanged only while the grid is editable and something has subscribed.
		/// </summary>
		private void OnContentChanged()
		{
			if (!this.ReadOnly)
				if (this.inhaltsänderung != null)
					this.inhaltsänderung(this, null);
		}

		/// <summary>
		/// Passt die Spaltenbreite so an, dass die Tabelle das Control ausfüllt.
		/// </summary>
		public void FillWidth()
		{
			// Falls back to the DataSet and table from FillGrid, so FillGrid must have run first.
			if (this.DataSource == null)
				this.SetDataBinding(this.dataSet, this.tablename);
			
			int spaltenanzahl = this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.Count;
			int gridblunterste = this.ClientSize.Width - 4;
			// Adds the row header width, if headers show, to the widths of every column except the
			// last.
			int gridblwerte = (this.TableStyles[this.GetCurrentTableStyle()].RowHeadersVisible? this.TableStyles[this.GetCurrentTableStyle()].RowHeaderWidth: 0);

			for (int ct = 0; ct < spaltenanzahl-1; ct++)
			{
				gridblwerte = gridblwerte + this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles[ct].Width;
			}

			// Stretches the last column to the remaining width. With a client width of 404 the
			// target is 400; columns of 100 and 150 sum to 250, so the last column becomes 150. If
			// the other columns already reach the target, the last keeps its width.
			if(gridblwerte < gridblunterste)
			{
				this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles[spaltenanzahl -1].Width = Convert.ToInt32(gridblunterste - gridblwerte);
			}

			// Replaces each DataGridBoolColumn with a BooleanColumn that keeps the header, mapping
			// and width, disallows null and raises ContentChanged. This runs again on every parent
			// resize.
			for (int ct = 0; ct < this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.Count; ct++)
			{
				DataGridColumnStyle temp = this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles[ct];
				if (temp is DataGridBoolColumn)
				{
					BooleanColumn tr = new BooleanColumn(ct);
					tr.HeaderText = temp.HeaderText;
					tr.MappingName = temp.MappingName;
					tr.AllowNull = false;
					tr.Width = temp.Width;
					tr.BoolValueChanged += new BoolValueChangedEventHandler(this.mdgbc_BoolValueChanged);

					this.ReplaceColumnStyle(ct, tr);
				}
			}
		}

		/// <summary>
		/// Steuert die Anzeige der Tabelle.
		/// </summary>
		/// <param name="pos">Position der zu ersetzenden Spalte.</param>
		/// <param name="newStyle">Neuer Spaltenstil.</param>
		public void ReplaceColumnStyle(int pos, DataGridColumnStyle newStyle)
		{
			// Copies, swaps one slot, clears and re-adds the styles so column order stays the
			// same. pos must lie within the existing columns.
			DataGridColumnStyle[] cols = new DataGridColumnStyle[this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.Count];
			this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.CopyTo(cols, 0);
			cols[pos] = newStyle;
			this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.Clear();
			this.TableStyles[this.GetCurrentTableStyle()].GridColumnStyles.AddRange(cols);
		}

		private void GridEntered(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Wird bei Bewegung des Controlls aufgerufen.
		/// </summary>
		protected virtual void Grid_CurCellChange(object sender, EventArgs e)
		{
		}

		private void ParentWasResized(object sender, EventArgs e)
		{
			this.FillWidth();
		}

		/// <summary>
		/// Methode  zum Überprüfen der Eingabe.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Return, Escape and the arrow keys only navigate. Any other command key raises
			// ContentChanged directly, without the ReadOnly check in OnContentChanged.
			switch(keyData)
							{
					case Keys.Return :
					case Keys.Escape :
					case Keys.Left :
					case Keys.Up :
					case Keys.Right :
					case Keys.Down :
						break;

					default :
						if (this.inhaltsänderung != null)
							this.inhaltsänderung(this, null);

						break;
							}

			// Always hands the key on, so normal grid handling still takes place.
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Handler for the BooleanColumn instances created in FillWidth.
		/// </summary>
		private void mdgbc_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
		{
			this.OnContentChanged();
		}

		#region Vom Komponenten-Designer generierter Code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// FenvitoDataGrid
			// 
			this.BackgroundColor = System.Drawing.SystemColors.Window;
			this.CaptionVisible = false;
			this.ParentRowsVisible = false;
			this.RowHeadersVisible = false;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
