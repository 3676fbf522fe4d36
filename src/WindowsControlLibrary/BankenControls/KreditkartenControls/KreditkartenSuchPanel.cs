/*
 * User control that shows the credit cards of one Kreditkarten set in an editable list view.
 * LadenListView fills it by querying the database for the set's cards together with their company
 * name, and UpdateListView refreshes one row from a Kreditkarte object. Each row's Tag holds the
 * card ID used to find it again. The connection must be given through Datenbankverbindung before
 * loading.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.User;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Base.Interfaces;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.BankenControls.KreditkartenControls
{
	/// <summary>
	/// Summary description for KreditkartenSuchPanel.
	/// </summary>
	public class KreditkartenSuchPanel : System.Windows.Forms.UserControl
	{
		private DB_Connection dbConn;
		private string customFormat;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ColumnHeader chStandard;
		private EditableListView lvKreditkarten;
		private System.Windows.Forms.ColumnHeader chIName;
		private System.Windows.Forms.ColumnHeader chOrg;
		private System.Windows.Forms.ColumnHeader chBis;
		private System.Windows.Forms.ColumnHeader chNummer;

		public KreditkartenSuchPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Without a current user, the column types and date format are not set up, but the
			// control can still be created.
			if (User.Current == null)
				return;

			// Only the expiry column gets a type; the other entries keep their default value.
			FenvitoColumnTypes[] cols = new FenvitoColumnTypes[lvKreditkarten.Columns.Count];
			cols[chBis.Index] = FenvitoColumnTypes.DATE;
			lvKreditkarten.SetColumnTypes(cols);
			// Drops the day from the short date pattern, so the expiry date shows month and year:
			// dd.MM.yyyy becomes MM.yyyy and dd/MM/yyyy becomes MM/yyyy, while a pattern without
			// dd, such as M/d/yyyy, stays unchanged.
			customFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("dd/", "").Replace("/dd", "").Replace("dd-", "").Replace("dd.", "");
		}

		public EditableListView KreditkartenListView
		{
			get { return lvKreditkarten; }
		}

		public DB_Connection Datenbankverbindung
		{
			set { dbConn = value; }
		}

		/// <summary>
		/// Listview wird mit den Kreditkarten der angegebenen Kreditkartenliste geladen.
		/// </summary>
		public void LadenListView(int kreditkartenID)
		{
			
			if (dbConn == null)
				return;

			// The list is cleared first, so a reload replaces the rows instead of adding to them.
			lvKreditkarten.Empty();
			using (DataReaderEx reader = dbConn.getResultReaderEx("select kk.KredID, kk.aNummer, kkf.aKredName, kk.aInhaberName, kk.dateGueltigBis, kk.bStandard from kreditkarte kk, kreditkartenfirma kkf where kkf.KredFirmID=kk.KredFirmID and KreditkartenID=" + kreditkartenID.ToString()))
			{
				while (reader.Read())
				{
					// Creating the item with one string per column gives every column a subitem,
					// so the index assignments below stay in range.
					ListViewItem item = new ListViewItem(new string[lvKreditkarten.Columns.Count]);
					item.SubItems[chBis.Index].Text = reader.GetDateTime("dateGueltigBis").Date.ToString(customFormat);
					item.SubItems[chIName.Index].Text = reader.GetString("aInhaberName");
					item.SubItems[chNummer.Index].Text = reader.GetString("aNummer");
					item.SubItems[chOrg.Index].Text = reader.GetString("aKredName");
					item.SubItems[chStandard.Index].Text = reader.GetBoolean("bStandard") ? Sprachtools.S_Ja : "";
					item.Tag = reader.GetInt32("KredID");
					lvKreditkarten.Items.Add(item);
					// Standard rows are selected and focused, which raises the list's selection
					// change and, in KreditkartenSuchDialog, loads that card.
					if (item.SubItems[chStandard.Index].Text == Sprachtools.S_Ja)
					{
						lvKreditkarten.Focus();
						item.Focused = true;
						item.Selected = true;
					}
				} // end while
			} // end using (IDataReader reader
		}
		public void UpdateListView(Kreditkarte kreditkarte)
		{
			ListViewItem item = this.KreditkartenListView.FindByTag(kreditkarte.KreditkarteID);
			if (item != null)
			{
				// Pads the subitems up to the column count, since a row added without texts has
				// only one subitem.
				while (item.SubItems.Count < this.KreditkartenListView.Columns.Count)
				{
					item.SubItems.Add("");
				}
				item.SubItems[chBis.Index].Text = kreditkarte.GültigBis.Date.ToShortDateString();
				item.SubItems[chIName.Index].Text = kreditkarte.InhaberName;
				item.SubItems[chOrg.Index].Text = kreditkarte.Kartenname;
				item.SubItems[chStandard.Index].Text = kreditkarte.Standard ? "X" : "";
			}
		}
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lvKreditkarten = new WindowsControlLibrary.EditableListView();
			this.chOrg = new System.Windows.Forms.ColumnHeader();
			this.chIName = new System.Windows.Forms.ColumnHeader();
			this.chNummer = new System.Windows.Forms.ColumnHeader();
			this.chBis = new System.Windows.Forms.ColumnHeader();
			this.chStandard = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lvKreditkarten);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(587, 488);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Kreditkarten";
			// 
			// lvKreditkarten
			// 
			this.lvKreditkarten.AllowColumnReorder = true;
			this.lvKreditkarten.BackColor = System.Drawing.SystemColors.Window;
			this.lvKreditkarten.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chOrg,
            this.chIName,
            this.chNummer,
            this.chBis,
            this.chStandard});
			this.lvKreditkarten.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvKreditkarten.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvKreditkarten.FullRowSelect = true;
			this.lvKreditkarten.GridLines = true;
			this.lvKreditkarten.HideSelection = false;
			this.lvKreditkarten.ItemActivateAktion = WindowsControlLibrary.ItemActivateAktion.Beabeiten;
			this.lvKreditkarten.Location = new System.Drawing.Point(3, 17);
			this.lvKreditkarten.Name = "lvKreditkarten";
			this.lvKreditkarten.Protected = false;
			this.lvKreditkarten.Size = new System.Drawing.Size(581, 468);
			this.lvKreditkarten.TabIndex = 0;
			this.lvKreditkarten.UseCompatibleStateImageBehavior = false;
			this.lvKreditkarten.View = System.Windows.Forms.View.Details;
			// 
			// chOrg
			// 
			this.chOrg.Text = "Kreditkartenname";
			this.chOrg.Width = 112;
			// 
			// chIName
			// 
			this.chIName.Text = "Inhaber Name";
			this.chIName.Width = 200;
			// 
			// chNummer
			// 
			this.chNummer.Text = "Nummer";
			this.chNummer.Width = 120;
			// 
			// chBis
			// 
			this.chBis.Text = "Gültig bis";
			this.chBis.Width = 70;
			// 
			// chStandard
			// 
			this.chStandard.Text = "Standard";
			this.chStandard.Width = 62;
			// 
			// KreditkartenSuchPanel
			// 
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Name = "KreditkartenSuchPanel";
			this.Size = new System.Drawing.Size(587, 488);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
