/*
 * Shows the credit cards of one Kreditkarten collection and lets the user add, edit or delete
 * them. The toolbar and the list view's edit events both lead to Neu, Bearbeiten and Löschen.
 * Selecting a row in the panel's list view sets the current kreditkarte and KreditkartenID, and
 * UpdateButtons enables buttons from those. After each change the list is reloaded for the
 * collection's ID, and closing always reports OK.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Xsl;
using WindowsControlLibrary;
using Fenvito.ExceptionHandling;
using Fenvito.Data;
using Interfaces.Plugins;
using Fenvito.Globalization;
using DatabaseLibrary.Base;
using DatabaseLibrary.Xml;
using K_PersonenSuche;
using Fenvito.Mail;
using BankenModul.Forms;

namespace BankenModul
{
	public class KreditkartenSuchDialog : WindowsControlLibrary.FenvitoBaseForm
	{
		private System.ComponentModel.IContainer components;

		Kreditkarte kreditkarte;
		Kreditkarten kreditkarten;

		/// <summary>
		/// Set while Neu adds its placeholder row, so the selection handler ignores that row
		/// instead of building a Kreditkarte from it.
		/// </summary>
		bool inserting;

		private KreditkartenSuchPanel kreditkartenSuchPanel1;

		/// <summary>
		/// Holds the Tag of the last selected row, and is reset to 0 after a delete.
		/// </summary>
		public int KreditkartenID;
        private ToolBarButton buÜbernehmen;
		public Kreditkarten Kreditkarten { get { return kreditkarten; } }

		public KreditkartenSuchDialog(Kreditkarten kreditkarten): base(default(CallaTia.LizenzTyp), "00")
		{
			this.kreditkarten = kreditkarten;
			InitializeComponent();

			this.InitFenvitoBaseClass(null, null, false);
			LoadDefaultButtons();

            // The connection and handlers are set up before the first LadenListView, so the
            // initial load already raises selection events into this dialog.
            this.kreditkartenSuchPanel1.Datenbankverbindung = dbConn;
            this.kreditkartenSuchPanel1.KreditkartenListView.SelectedIndexChanged += new EventHandler(KreditkartenListView_SelectedIndexChanged);
            this.kreditkartenSuchPanel1.KreditkartenListView.ItemBearbeiten += new ListViewEditEventHandler(KreditkartenListView_ItemBearbeiten);
            this.kreditkartenSuchPanel1.KreditkartenListView.ItemLöschen += new ListViewEditEventHandler(KreditkartenListView_ItemLöschen);
            this.kreditkartenSuchPanel1.KreditkartenListView.ItemHinzufügen += new ListViewEditEventHandler(KreditkartenListView_ItemHinzufügen);

			this.kreditkartenSuchPanel1.LadenListView(kreditkarten.KreditkartenID);
		}

		void LoadDefaultButtons()
		{
			// Clearing first keeps buÜbernehmen, which InitializeComponent also adds, from
			// appearing twice, and fixes the order of the six buttons.
			this.toolBar.Buttons.Clear();
			this.toolBar.Buttons.AddRange(new ToolBarButton[]{this.buNeu,
																 this.buBearbeiten,
																 this.buLöschen,
                                                                 this.buÜbernehmen,
																 this.buHilfe,
																 this.buBeenden});
		}

		protected override IDatensatz Datensatz
		{
			// The dialog handles many cards and exposes no single record to the base form.
			get { return null; }
		}
		protected override void OnToolbarButtonClick(ToolBarButtonClickEventArgs e)
		{
			base.OnToolbarButtonClick(e);
            if (e.Button == buÜbernehmen)
            {
                // Closing sets DialogResult to OK in OnClosing, so the caller can read
                // KreditkartenID and Kreditkarten.
                this.Close();
            }
		}

		protected override void UpdateButtons()
		{
			// Editing needs a selected card and is blocked while the base form is in edit mode.
			this.buBearbeiten.Enabled = kreditkarte != null && !editiermodus;
			this.buLöschen.Enabled = (kreditkarte != null);
			this.buNeu.Enabled = true;
		}
		protected override void Löschen()
		{
			// These guards repeat the button state, so list view events cannot bypass
			// UpdateButtons.
			if (!buLöschen.Enabled) return;
			if (kreditkarte == null) return;

			if (MessageBox.Show(Sprachtools.Translate("Wollen Sie diese Kreditkartendaten wirklich löschen?"), "", MessageBoxButtons.OKCancel)
				 == DialogResult.OK)
			{
				kreditkarte.Delete();
				kreditkarte = null;
				// Cleared so the caller does not receive the ID of the deleted card.
				KreditkartenID = default(int);
				kreditkartenSuchPanel1.LadenListView(kreditkarten.KreditkartenID);
				UpdateButtons();
			}
		}
		protected override void Bearbeiten()
		{
			if (!buBearbeiten.Enabled) return;
			if (kreditkarte != null)
			{
				KreditkartenEintragFormular f = new KreditkartenEintragFormular(kreditkarte);
				f.ShowDialog();
				// On cancel the previous object is kept, but the list is reloaded either way.
				if (f.DialogResult == DialogResult.OK) kreditkarte = f.Kreditkarte;
				kreditkartenSuchPanel1.LadenListView(kreditkarten.KreditkartenID);
				UpdateButtons();
			}
		}
		protected override void Neu()
		{
			if (!buNeu.Enabled) return;

			kreditkarte = new Kreditkarte(kreditkarten);
			KreditkartenEintragFormular f = new KreditkartenEintragFormular(kreditkarte);
			// The placeholder row carries the new card's ID and is selected while inserting is
			// true, so the change in selection is ignored.
			ListViewItem item = new ListViewItem();
			item.Tag = kreditkarte.KreditkarteID;

			inserting = true;
			item.Selected = true;
            this.kreditkartenSuchPanel1.KreditkartenListView.Items.Add(item);
            
            this.kreditkartenSuchPanel1.UpdateListView(kreditkarte);

			if (f.ShowDialog() == DialogResult.OK)
			{
				kreditkarte = f.Kreditkarte;
				// Rebuilt from the database with the new card's collection ID, so later reloads
				// use that collection.
				kreditkarten = new Kreditkarten(user.Datenbankverbindung, kreditkarte.Kreditkarten.KreditkartenID);
				inserting = false;
                this.kreditkartenSuchPanel1.LadenListView(kreditkarte.Kreditkarten.KreditkartenID);
			}
			else
			{
                // On cancel the placeholder row is removed by the same ID that it was tagged with.
                this.kreditkartenSuchPanel1.KreditkartenListView.DeleteItem(kreditkarte.KreditkarteID);
				kreditkarte = null;
			}
            UpdateButtons();
			inserting = false;
		}

		void KreditkartenListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (inserting) return;
			// The list view's NeuItem counts as no selection, and other rows must carry an int
			// Tag.
			if (this.kreditkartenSuchPanel1.KreditkartenListView.SelectedIndices.Count > 0
				 && this.kreditkartenSuchPanel1.KreditkartenListView.SelectedItems[0] != this.kreditkartenSuchPanel1.KreditkartenListView.NeuItem)
			{
				KreditkartenID = (int)this.kreditkartenSuchPanel1.KreditkartenListView.SelectedItems[0].Tag;
				kreditkarte = new Kreditkarte(kreditkarten, KreditkartenID);
			}
			else kreditkarte = null;
			UpdateButtons();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// This is set after base.OnClosing, so every close, including Beenden, returns OK.
			DialogResult = DialogResult.OK;
		}

		void KreditkartenListView_ItemBearbeiten(object sender, ListViewEditEventArgs e)
		{
			Bearbeiten();
		}

		void KreditkartenListView_ItemLöschen(object sender, ListViewEditEventArgs e)
		{
			Löschen();
		}

		void KreditkartenListView_ItemHinzufügen(object sender, ListViewEditEventArgs e)
		{
			Neu();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KreditkartenSuchDialog));
            this.kreditkartenSuchPanel1 = new BankenModul.KreditkartenSuchPanel();
            this.buÜbernehmen = new ToolBarButton();
            this.SuspendLayout();
            // 
            // buAbbrechen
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
            // toolBar
            // 
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.buÜbernehmen});
            this.toolBar.Size = new System.Drawing.Size(656, 50);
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
            // buÜbernehmen
            // 
            this.buÜbernehmen.ImageIndex = 5;
            this.buÜbernehmen.Name = "buÜbernehmen";
            this.buÜbernehmen.Text = "Einfügen";
            // 
            // KreditkartenSuchDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(656, 469);
            this.Controls.Add(this.kreditkartenSuchPanel1);
            this.Name = "KreditkartenSuchDialog";
            this.Text = "Kreditkarten";
            this.Controls.SetChildIndex(this.kreditkartenSuchPanel1, 0);
            this.Controls.SetChildIndex(this.buErweitern, 0);
            this.Controls.SetChildIndex(this.buOK, 0);
            this.Controls.SetChildIndex(this.buAbbrechen, 0);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
