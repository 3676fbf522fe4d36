/*
 * TabControl whose page order and custom pages can be changed per user profile and stored in the
 * tabcontrolorder table under ControlGuid and the profile ID. Setup runs from the hiding
 * ResumeLayout, and only when a current user exists and Customizable is true. It caches the form,
 * profile ID and connection, loads custom pages through KarteiManagement, applies any stored order
 * and attaches the context menu. A mouse-up rebuilds that menu for the tab under the pointer.
 * Arranging runs through TabControlEditor, SetTabPageOrder and SaveTabControlOrder, while delete
 * and new-page keep stored rows in step once customTcOrder is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;


namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// TabControl zur Realisierung der Karteikartensteuerung.
	/// </summary>
	public class FenvitoTabControl : TabControl
	{
		/// <summary>
		/// A fresh random value per instance. The getter throws while a user is logged in unless
		/// the setter has run, so the designer must assign the GUID. KarteikartenLaden and the
		/// KarteiManagement calls read this field directly and skip that check.
		/// </summary>
		private Guid controlGuid = Guid.NewGuid();

		[Browsable(false)]
		public Guid ControlGuid
		{
			get
			{
                if (User.Current != null && !guidGenerated) throw new Exception(Sprachtools.Translate("Die FenvitoTabControl-ControlGuid wurde noch nicht über den Designer zugewiesen!"));
				return controlGuid;
			}
			set
			{
				guidGenerated = true;
				controlGuid = value;
			}
		}

		/// <summary>
		/// Created in ContextMenuHinzufügen, which also attaches TabControl_MouseUp, so the menu
		/// exists whenever that handler runs.
		/// </summary>
		private System.Windows.Forms.ContextMenu TabPageContextMenu;
		/// <summary>
		/// dbConn, baseForm and profileID are set in ResumeLayout and stay null or 0 until its
		/// customizable path has run.
		/// </summary>
		private DB_Connection dbConn;

		private Customizing.IBaseForm baseForm;
		/// <summary>
		/// The tab hit by the last mouse-up that found one; the rename and delete handlers act on
		/// it.
		/// </summary>
		private TabPage helppage;
		private bool customizable=false;
		/// <summary>
		/// True once a stored order was applied or saved; only then do delete and new-page update
		/// the tabcontrolorder rows.
		/// </summary>
		private bool customTcOrder=false;

		private bool guidGenerated=false;
		private bool tcOrderWasChanged=false;
		private int profileID;
		private System.ComponentModel.IContainer components = null;

        public event EventHandler OnTabChangedWhenTabHaveAnError;

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public FenvitoTabControl()
		{
			InitializeComponent();
            var user = User.Current;
		}

		#region Event und Methoden zur Contextmenuebehandlung


		[DefaultValue(false)]
		[Description("Aktiviert das Customizing für dieses TabControl.")]
		public bool Customizable
		{
			get { return this.customizable; }
			set { this.customizable = value; }
		}

		protected virtual void ContextMenuHinzufügen()
		{
			if (this != null)
			{
				this.TabPageContextMenu = new System.Windows.Forms.ContextMenu();
				this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabControl_MouseUp);
				this.TabPageContextMenu.MenuItems.Add(Sprachtools.Translate("Karteikarten anordnen"), new System.EventHandler(this.TabControl_Anpassen));
			}
		}

		/// <summary>
		/// Removes every stored row for this profile and control; a failure is reported and the
		/// connection rolled back.
		/// </summary>
		protected virtual void DeleteTabControlOrder()
		{
			try
			{
				this.dbConn.DeleteMultipleRows("tabcontrolorder", "ProfileID=" + this.profileID.ToString() + " AND aTabControlGuid='" + ControlGuid.ToString() + "'");
			}
			catch (Exception ex)
			{
				FenvitoEvents.Notification(ex);
				this.dbConn.Rollback();
			}
		}

		protected virtual void LoadTabControlOrder()
		{
			IList TabOrder;

			// Reads the stored page names for this control and profile, ordered by their saved
			// TabIndex.
			TabOrder =
				Benutzerverwaltung.User.Current.Datenbankverbindung.getSingleColumn_Raw("SELECT DISTINCT aTabPage FROM tabcontrolorder WHERE aTabControlGuid='" + this.ControlGuid + "' AND ProfileID=" + this.profileID.ToString() + " ORDER BY TabIndex");

			if (TabOrder.Count == 0) return; // Array enthält keine Einträge darum kein eigenes Review
			// A different count means pages were added or removed since the order was saved, so
			// the stored rows are discarded instead of applied.
			if (TabOrder.Count != this.TabCount)
			{
				// Tabcontrol wurde geändert nach profilsicherung daher gespeicherten Datensatz löschen.
				this.DeleteTabControlOrder();
				return;
			}

			// Review ob sich die Tabtags geändert haben.
			this.customTcOrder = true;
			int count = 0;
			int ii = 0;
			// For each page, counts the stored names equal to its Name; fewer matches than stored
			// names means a stored page no longer exists. Example: pages A, B, C with stored C, A,
			// D give 2 matches for 3 names, so the rows are deleted.
			for (int i = 0; i < TabOrder.Count; i++)
			{
				foreach (string Orderstr in TabOrder)
				{
					if (this.TabPages[i].Name == Orderstr) count++;
				}
			}
			if (count < TabOrder.Count)
			{
				this.DeleteTabControlOrder();
				return;
			}

			string[] Orderarray = new string[this.TabCount];
			foreach (string Orderstr in TabOrder)
			{
				Orderarray[ii] = Orderstr;
				ii++;
			}
			this.SetTabPageOrder(Orderarray);
		}

		/// <summary>
		/// Hides the base ResumeLayout (it does not override it). Only calls made through a
		/// FenvitoTabControl reference run the loading below.
		/// </summary>
		public new void ResumeLayout(bool PerformLayout)
		{
			base.ResumeLayout(PerformLayout);
			if (User.Current == null || !this.customizable)
			{
				return;
			}

			// The containing form must implement IBaseForm, otherwise the cast throws;
			// KarteikartenLaden reads its Customizing data.
			this.baseForm = (IBaseForm)this.FindForm();
			this.profileID = Benutzerverwaltung.User.Current.Profile.ID;
			this.dbConn = Benutzerverwaltung.User.Current.Datenbankverbindung;

			//  Wurden Karteikarten bereits vertauscht?
			this.KarteikartenLaden();
			// The stored order is checked after KarteikartenLaden has added the custom pages, so
			// TabCount includes them when compared with the stored rows, which TabControl_newTab
			// also fills for custom pages.
			this.LoadTabControlOrder();
			this.ContextMenuHinzufügen();
		}

		/***	Diese Funktion speichert die Reihenfolge der Karteikarten in der DB.		***/
		protected virtual void SaveTabControlOrder()
		{
			// Only a confirmed editor change is written; the COUNT decides between inserting one
			// row per page with its index and Name, or updating existing rows.
			if (!this.tcOrderWasChanged) return;
			this.customTcOrder = true;
			// Änderung im Profil gesichert? und in DB sichern.
			if (Convert.ToInt32(this.dbConn.getScalar("SELECT COUNT(*) FROM tabcontrolorder t, user u WHERE t.aTabControlGuid='" + this.ControlGuid.ToString() + "' AND t.ProfileID=" + this.profileID.ToString())) == 0)
			{
				for (int i = 0; i < this.TabCount; i++)
				{
					this.dbConn.InsertValues("tabcontrolorder",
					   new DatabaseLibrary.Parameter("aTabControlGuid", this.ControlGuid.ToString()),
					   new DatabaseLibrary.Parameter("ProfileID", this.profileID),
					   new DatabaseLibrary.Parameter("Tabindex", i),
					   new DatabaseLibrary.Parameter("aTabPage", this.TabPages[i].Name));
				}
				return;
			}

			// Later saves rewrite each index's page name, which needs a row for every index from 0
			// to TabCount-1. Example: after reordering A, B to B, A, row 0 gets B and row 1 gets
			// A.
			for (int i = 0; i < this.TabCount; i++)
			{
				this.dbConn.UpdateValues("tabcontrolorder",
					"ProfileID=" + this.profileID.ToString() + " AND aTabControlGuid='" + this.ControlGuid.ToString() + "' AND TabIndex=" + i.ToString(),
					new DatabaseLibrary.Parameter("aTabPage", this.TabPages[i].Name));
			}

		}

		/// <summary>
		/// Slots start as new pages titled with the stored names and are replaced by the existing
		/// page of matching Name. A name with no match leaves that new page in its slot. Writing
		/// the slots back can move the selection, so the previous tab is reselected.
		/// </summary>
		protected virtual void SetTabPageOrder(string[] Orderarray)
		{
			TabPage selectedtab = this.SelectedTab;
			TabPage[] SortTabCollection = new TabPage[this.TabCount];
			for (int j = 0; j < Orderarray.Length; j++)
			{
				SortTabCollection[j] = new TabPage(Orderarray[j]);
			}

			for (int i = 0; i < this.TabCount; i++)
			{
				foreach (TabPage tp in this.TabPages)
				{
					if (tp.Name == Orderarray[i])
					{
						SortTabCollection[i] = tp;
					}
				}
			}

			for (int p = 0; p < this.TabCount; p++)
			{
				this.TabPages[p] = SortTabCollection[p];
			}
			this.SelectedTab = selectedtab;  // Problem am Anfang, wenn SelectedTab <0 ist !!!
		}

		/// <summary>
		/// Lädt die Karteikarten aus der Datenbank
		/// </summary>
		protected virtual void KarteikartenLaden()
		{
			KarteiManagement km = new KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);
			km.KarteikartenLaden();
		}

		protected virtual void Karteikarte_delete(object sender, EventArgs e)
		{
			if (System.Windows.Forms.MessageBox.Show(this, Sprachtools.Translate("Möchten Sie die Karteikarte \"{0}\" wirklich löschen?", this.helppage.Text), Sprachtools.Translate("Karteikarte löschen"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;

			if (this.customTcOrder)
			{
				// Removes the page's row and shifts later indexes down by one, keeping them
				// contiguous for SaveTabControlOrder's per-index updates. IndexOf runs while the
				// page is still in TabPages. Example: deleting index 1 of 4 turns rows 2 and 3
				// into 1 and 2.
				Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("DELETE FROM tabcontrolorder WHERE aTabControlGuid='" + this.ControlGuid.ToString() + "' AND ProfileID=" + this.profileID.ToString() + " AND aTabPage='" + EscapeSqlString(this.helppage.Name) + "'");
				Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("UPDATE tabcontrolorder SET Tabindex=Tabindex-1 WHERE aTabControlGuid='" + this.ControlGuid.ToString() + "' AND ProfileID=" + this.profileID.ToString() + " AND Tabindex>" + this.TabPages.IndexOf(this.helppage));
			}

			KarteiManagement km = new KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);
			km.Karteikarte_delete(this.helppage);
		}

		/// <summary>
		/// Doubles backslashes and single quotes so the value fits in a quoted SQL literal, e.g.
		/// Kunde's becomes Kunde''s; null gives an empty string.
		/// </summary>
		private static string EscapeSqlString(string value)
		{
			if (value == null) return string.Empty;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		protected virtual void Karteikarte_Umbenennen(object sender, EventArgs e)
		{
			try
			{
				// The loaded dialog must implement IControlDialog; any exception in this block,
				// from loading the dialog to the rename, ends in the same notification.
				KarteiManagement km = new KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);

				/// Der Dialog wird über ObjectSupport geladen, da die Fenvito.Modul.Customizing-assembly hier nicht
				/// referenziert werden kann (zirkulaere referenz, da Customizing.dll bereits Fenvito.Modul.Customizing referenziert)
				/// 
				/// Öffnen eines Custom-Dialogs
				using (System.Windows.Forms.Form Dialog = (System.Windows.Forms.Form)ObjectSupport.ObjectLoader(Dlls.CustomizingModul, "CustomizingModul.Controls.ControlDialog", new string[] { km.Karteikarte_GetText(this.helppage) }))
				{
					if (Dialog.ShowDialog(this) == DialogResult.OK)
					{
						/// Zugriff auf die getTextBox-Funktion.
						km.Karteikarte_Umbenennen(this.helppage, ((IControlDialog)Dialog).getTextBox());
					}
				}
			}
			catch
			{
				Misc.FenvitoEvents.Notification(Globalization.Sprachtools.Translate("Kartei konnte nicht umbenannt werden. Bitte prüfen sie auf bereits existierende Karteinamen."));
			}
		}

		//  Diese Methoden dienen zur Anpassung der Karteikartenreihenfolge!
		protected virtual void TabControl_Anpassen(object sender, EventArgs e)
		{
			using (TabControlEditor editor = new TabControlEditor(this))
			{
				if (editor.ShowDialog(this) == DialogResult.OK)
				{
					this.SetTabPageOrder(editor.PageOrderArray);
					this.tcOrderWasChanged = true;
					this.SaveTabControlOrder();
				}
			}
		}


		protected virtual void TabControl_MouseUp(object sender, MouseEventArgs e)
		{
			if ((User.Current == null)) return;

			KarteiManagement km = new KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);
			// When no tab is under the pointer, the menu keeps its previous items but is still
			// shown on a right click.
			TabPage tp = km.LadeTabPage(new System.Drawing.Point(e.X, e.Y));
			if (tp != null)
			{
				this.helppage = tp;

				this.TabPageContextMenu.MenuItems.Clear();
				if (this.TabPages.Count > 1)
				{
					TabPageContextMenu.MenuItems.Add(Sprachtools.Translate("Karteikarten anordnen"), new System.EventHandler(this.TabControl_Anpassen));
				}
				else
				{
					MenuItem newMenu = new MenuItem(Sprachtools.Translate("Karteikarten anordnen"));
					newMenu.Enabled = false;
					TabPageContextMenu.MenuItems.Add(newMenu);
				}

				if (this.customizable)
				{
					this.TabPageContextMenu.MenuItems.Add(new MenuItem("-"));
					// Only pages tagged kundenspezifisch can be renamed or deleted; for other
					// pages the items appear disabled.
					if ("kundenspezifisch".Equals(tp.Tag))
					{
						TabPageContextMenu.MenuItems.Add(Sprachtools.Translate("Karteikarte umbenennen"), new System.EventHandler(this.Karteikarte_Umbenennen));
						TabPageContextMenu.MenuItems.Add(Sprachtools.Translate("Karteikarte löschen"), new System.EventHandler(this.Karteikarte_delete));
					}
					else
					{
						var menuTabRename = new MenuItem(Sprachtools.Translate("Karteikarte umbenennen"));
						var menuTabDelete = new MenuItem(Sprachtools.Translate("Karteikarte löschen"));
						menuTabRename.Enabled = false;
						menuTabDelete.Enabled = false;
						TabPageContextMenu.MenuItems.Add(menuTabRename);
						TabPageContextMenu.MenuItems.Add(menuTabDelete);
					}
					this.TabPageContextMenu.MenuItems.Add(new MenuItem("-"));
					TabPageContextMenu.MenuItems.Add(Sprachtools.Translate("Neue Karteikarte anlegen"), new System.EventHandler(this.TabControl_newTab));
				}
			}
			if (e.Button == System.Windows.Forms.MouseButtons.Right) this.TabPageContextMenu.Show(this, new Point(e.X, e.Y));
		}

		protected virtual void TabControl_newTab(object sender, EventArgs e)
		{
			if (User.Current == null) return;
			KarteiManagement km = new KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);

			var newpage = km.neueKartei();
			// The new page gets a row at its current index only when a stored order exists, so the
			// stored set stays complete for LoadTabControlOrder's count check.
			if (this.customTcOrder)
			{
				if (newpage == null) return;
				this.dbConn.InsertValues("tabcontrolorder",
				  new DatabaseLibrary.Parameter("aTabControlGuid", this.ControlGuid.ToString()),
				  new DatabaseLibrary.Parameter("ProfileID", this.profileID),
				  new DatabaseLibrary.Parameter("Tabindex", this.TabPages.IndexOf(newpage)),
				  new DatabaseLibrary.Parameter("aTabPage", newpage.Name));
			}
		}
		#endregion

        public void CallOnTabChangedWhenTabHaveAnError()
        {
            if (OnTabChangedWhenTabHaveAnError != null)
                OnTabChangedWhenTabHaveAnError(this, EventArgs.Empty);
        }

	    #region Vom Komponenten-Designer generierte Methoden

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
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
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
		}
        #endregion
    }
}
