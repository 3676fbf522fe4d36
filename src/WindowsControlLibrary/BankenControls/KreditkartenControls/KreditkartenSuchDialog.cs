/*
 * Dialog that lists the credit cards of one Kreditkarten set in a KreditkartenSuchPanel and lets
 * the user add, edit and delete them. Toolbar clicks and the list view's edit, delete and add
 * events both lead to Neu, Bearbeiten and Löschen. Selection changes load the chosen card into
 * kreditkarte and store its list tag in KreditkartenID, and UpdateButtons derives the enabled
 * toolbar state from that selection. The inserting flag stops selection changes from loading a
 * card while a placeholder row for a new card is in the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DatabaseLibrary.Base;
using DatabaseLibrary.User;

using WindowsControlLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Base.Interfaces;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Properties;
using WindowsControlLibrary.UserControls;

namespace WindowsControlLibrary.BankenControls.KreditkartenControls
{
	public class KreditkartenSuchDialog : FenvitoBaseForm2
	{
		private Kreditkarte kreditkarte;
		private Kreditkarten kreditkarten;
		/// <summary>
		/// True while Neu shows its entry form; KreditkartenListView_SelectedIndexChanged returns
		/// early while it is set.
		/// </summary>
		private bool inserting = false;

		/// <summary>
		/// Holds the Tag of the selected list row, which LadenListView fills from KredID; it is
		/// reset to 0 after a delete.
		/// </summary>
		public int KreditkartenID;
		private System.ComponentModel.IContainer components;
		private KreditkartenSuchPanel kreditkartenSuchPanel1;
		private ToolStripButton tsÜbernehmen;

		public Kreditkarten Kreditkarten
		{
			get { return kreditkarten; }
		}

		public KreditkartenSuchDialog(Kreditkarten kreditkarten)
			: base(CallaTia.LizenzTyp.SPG, "00")
		{
			this.kreditkarten = kreditkarten;

			InitializeComponent();
			InitFenvitoBaseClass(null, null, false);
			LoadDefaultButtons();

			// Must be set before LadenListView, which returns without loading anything when it has
			// no connection.
			kreditkartenSuchPanel1.Datenbankverbindung = dbConn;

			kreditkartenSuchPanel1.KreditkartenListView.SelectedIndexChanged += new System.EventHandler(KreditkartenListView_SelectedIndexChanged);
			kreditkartenSuchPanel1.KreditkartenListView.ItemBearbeiten += new WindowsControlLibrary.ListViewEditEventHandler(KreditkartenListView_ItemBearbeiten);
			kreditkartenSuchPanel1.KreditkartenListView.ItemLöschen += new WindowsControlLibrary.ListViewEditEventHandler(KreditkartenListView_ItemLöschen);
			kreditkartenSuchPanel1.KreditkartenListView.ItemHinzufügen += new WindowsControlLibrary.ListViewEditEventHandler(KreditkartenListView_ItemHinzufügen);

			kreditkartenSuchPanel1.LadenListView(kreditkarten.KreditkartenID);
		}

		private void LoadDefaultButtons()
		{
			toolStripBase.Items.Clear();
			// Replaces the base toolbar with a fixed set that adds tsÜbernehmen; clicking that
			// button just closes the form.
			toolStripBase.Items.AddRange(new ToolStripItem[] { tsNeu, tsBearbeiten, tsLöschen, tsÜbernehmen, tsHilfe, tsBeenden });
		}

		protected override IDatensatz Datensatz
		{
			get { return null; }
		}

		protected override void OnToolstripItemClick(ToolStripItemClickedEventArgs e)
		{
			base.OnToolstripItemClick(e);
			if (e.ClickedItem == tsÜbernehmen)
			{
				Close();
			}
		}

		protected override void UpdateButtons()
		{
			// Edit needs a selected card and no edit mode in progress; delete only needs a
			// selection.
			tsBearbeiten.Enabled = kreditkarte != null && !editiermodus;
			tsLöschen.Enabled = kreditkarte != null;
			tsNeu.Enabled = true;
		}

		protected override void Löschen()
		{
			if (!tsLöschen.Enabled || kreditkarte == null)
				return;
			if (MessageBox.Show(this, Sprachtools.Translate("Wollen Sie diese Kreditkartendaten wirklich löschen?"), "", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				kreditkarte.Delete();
				kreditkarte = null;
				// Clears the selection state before reloading, since the deleted card no longer
				// exists.
				KreditkartenID = default(int);
				kreditkartenSuchPanel1.LadenListView(kreditkarten.KreditkartenID);
				UpdateButtons();
			}
		}

		protected override void Bearbeiten()
		{
			if (!tsBearbeiten.Enabled)
				return;
			if (kreditkarte != null)
			{
				using (KreditkartenEintragFormular frm = new KreditkartenEintragFormular(kreditkarte))
				{
					frm.ShowDialog(this);
					if (frm.DialogResult == DialogResult.OK)
					{
						kreditkarte = frm.Kreditkarte;
					}
				}
				// The list is reloaded whether or not the form returned OK.
				kreditkartenSuchPanel1.LadenListView(kreditkarten.KreditkartenID);

				UpdateButtons();
			}
		}

		protected override void Neu()
		{
			if (!tsNeu.Enabled)
				return;
			// The card object exists before the form opens, so its ID can tag a placeholder row
			// that UpdateListView fills.
			kreditkarte = new Kreditkarte(kreditkarten);
			using (KreditkartenEintragFormular frm = new KreditkartenEintragFormular(kreditkarte))
			{
				ListViewItem item = new ListViewItem();
				item.Tag = kreditkarte.KreditkarteID;
				inserting = true;
				item.Selected = true;
				kreditkartenSuchPanel1.KreditkartenListView.Items.Add(item);
				kreditkartenSuchPanel1.UpdateListView(kreditkarte);

				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					kreditkarte = frm.Kreditkarte;
					// Rebuilds the set from the database, using the set ID of the saved card,
					// before reloading the list.
					kreditkarten = new Kreditkarten(user.Datenbankverbindung, kreditkarte.Kreditkarten.KreditkartenID);
					inserting = false;
					kreditkartenSuchPanel1.LadenListView(kreditkarte.Kreditkarten.KreditkartenID);
				}
				else
				{
					// On cancel the placeholder row is removed by the card's ID.
					kreditkartenSuchPanel1.KreditkartenListView.DeleteItem(kreditkarte.KreditkarteID);
					kreditkarte = null;
				}
			}
			UpdateButtons();
			// Reset after the dialog closes, so selection events while it is open stay ignored.
			inserting = false;
		}

		private void KreditkartenListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (inserting)
				return;
			// The list's NeuItem row counts as no selection.
			if (kreditkartenSuchPanel1.KreditkartenListView.SelectedIndices.Count > 0
				&& kreditkartenSuchPanel1.KreditkartenListView.SelectedItems[0] != kreditkartenSuchPanel1.KreditkartenListView.NeuItem)
			{
				KreditkartenID = (int)kreditkartenSuchPanel1.KreditkartenListView.SelectedItems[0].Tag;
				kreditkarte = new Kreditkarte(kreditkarten, KreditkartenID);
			}
			else
			{
				kreditkarte = null;
			}
			UpdateButtons();
		}
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// Set after the base handler, so the caller sees OK whenever the dialog closes.
			DialogResult = DialogResult.OK;
		}

		#region Component Designer generated code
		private void KreditkartenListView_ItemBearbeiten(object sender, WindowsControlLibrary.ListViewEditEventArgs e)
		{
			Bearbeiten();
		}

		private void KreditkartenListView_ItemLöschen(object sender, WindowsControlLibrary.ListViewEditEventArgs e)
		{
			Löschen();
		}

		private void KreditkartenListView_ItemHinzufügen(object sender, WindowsControlLibrary.ListViewEditEventArgs e)
		{
			Neu();
		}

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


		#endregion

		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KreditkartenSuchDialog));
            this.kreditkartenSuchPanel1 = new WindowsControlLibrary.BankenControls.KreditkartenControls.KreditkartenSuchPanel();
            this.tsÜbernehmen = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.Location = new System.Drawing.Point(221, 379);
            this.buAbbrechen.Size = new System.Drawing.Size(86, 25);
            // 
            // buErweitern
            // 
            this.buErweitern.Location = new System.Drawing.Point(317, 379);
            this.buErweitern.Size = new System.Drawing.Size(38, 25);
            // 
            // buOK
            // 
            this.buOK.Location = new System.Drawing.Point(125, 379);
            this.buOK.Size = new System.Drawing.Size(86, 25);
            // 
            // kreditkartenSuchPanel1
            // 
            this.kreditkartenSuchPanel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.kreditkartenSuchPanel1.Location = new System.Drawing.Point(0, 48);
            this.kreditkartenSuchPanel1.Name = "kreditkartenSuchPanel1";
            this.kreditkartenSuchPanel1.Size = new System.Drawing.Size(656, 416);
            this.kreditkartenSuchPanel1.TabIndex = 0;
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
            // 
            // KreditkartenSuchDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(656, 469);
            this.Controls.Add(this.kreditkartenSuchPanel1);
            this.Name = "KreditkartenSuchDialog";
            this.Text = "Kreditkarten";
            this.Controls.SetChildIndex(this.toolStripBase, 0);
            this.Controls.SetChildIndex(this.kreditkartenSuchPanel1, 0);
            this.Controls.SetChildIndex(this.buErweitern, 0);
            this.Controls.SetChildIndex(this.buOK, 0);
            this.Controls.SetChildIndex(this.buAbbrechen, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
