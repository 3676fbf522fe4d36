/*
 * A TabControl that, for a logged-in user with Customizable set, loads extra tab pages, restores a
 * per-user tab order from the TabControlOrder table and offers a context menu to reorder, rename,
 * delete and add pages. Everything starts in ResumeLayout. It captures the form, user and
 * connection, then calls KarteikartenLaden, LoadTabControlOrder and ContextMenuHinzufügen in that
 * order, so the stored order is applied after the loaded pages exist. Stored rows are keyed by
 * ControlGuid and user ID. customTcOrder records that such an order is in use; only then do the
 * delete and new-page handlers update those rows. Page creation, renaming and removal go through a
 * KarteiManagement built fresh for each action.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using Fenvito.Globalization;

using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using WindowsControlLibrary.Customizing;

namespace WindowsControlLibrary
{	
	/// <summary>
	/// Fenvito-konformes TabControl.
	/// </summary>
	public class FenvitoTabControl : System.Windows.Forms.TabControl
	{
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Random per instance; replaced by the value assigned through the property.
        /// </summary>
        private System.Guid controlGuid = System.Guid.NewGuid();
        /// <summary>
        /// Set once the ControlGuid setter runs; the getter checks it.
        /// </summary>
        private bool guidGenerated = false;
		/// <summary>
		/// True once a stored order is applied or saved; it gates row maintenance on delete and on
		/// new pages.
		/// </summary>
		private							bool									customTcOrder						= false;
		/// <summary>
		/// Set after the reorder dialog confirms, and required by SaveTabControlOrder.
		/// </summary>
		private							bool									tcOrderWasChanged					= false;
		private							ContextMenu								tabPageContextMenu;
		/// <summary>
		/// The page under the last mouse-up, used later by the rename and delete handlers.
		/// </summary>
		private							TabPage									helppage;
        private                         User                             user;
        private                         DB_Connection                    dbConn;
        private                         IBaseForm                        baseForm;
        private bool customizable = false;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		private void InitializeComponent()
		{
		}
		#endregion

		public FenvitoTabControl()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Gets or sets the GUID of the control. The GUID is used to identify the control within the Fenvito Customizing System.
        /// </summary>
        [Browsable(false)]
        public System.Guid ControlGuid
        {
            get
            {
                // With a user logged in, reading the GUID before it has been assigned throws.
                // Without a user, the random value is returned.
                if (User.Current != null && !this.guidGenerated)
                    throw new Exception(Sprachtools.Translate("Die FenvitoTabControl-ControlGuid wurde noch nicht über den Designer zugewiesen!"));
                else
                    return this.controlGuid;
            }
            set
            {	
                this.guidGenerated = true;
                this.controlGuid = value;
            }
        }

        /// <summary>
        /// Switches the possibility on or off, to create new tabpages within a tabcontrol at runtime.
        /// </summary>
        [DefaultValue(false)]
        [Description("Aktiviert das Customizing für dieses TabControl.")]
        public bool Customizable
        {
            get
            {
                return this.customizable;
            }
            set
            {
                this.customizable = value;
            }
        }

        /// <summary>
        /// This hides the base ResumeLayout, so it only runs when called through a FenvitoTabControl
        /// reference, as the designer code does, and not through a Control reference.
        /// </summary>
        public new void ResumeLayout(bool performLayout)
        {
            base.ResumeLayout(performLayout);
            // With no user or Customizable off, nothing beyond the base layout happens.
            if (User.Current == null || !this.customizable)
                return;

            // The form found must implement IBaseForm; its customizing data feeds every
            // KarteiManagement.
            this.baseForm = (IBaseForm)this.FindForm();
            this.user = User.Current;
            this.dbConn = User.Current.Datenbankverbindung;
            this.KarteikartenLaden();
            this.LoadTabControlOrder();
            this.ContextMenuHinzufügen();
        }

        protected virtual void KarteikartenLaden()
        {
            Base.Helper.KarteiManagement km = new Base.Helper.KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);
            km.KarteikartenLaden();
        }

        protected virtual void ContextMenuHinzufügen()
        {
            if (this != null)
            {
                this.tabPageContextMenu = new ContextMenu();
                // The menu starts with the reorder entry only and is rebuilt on each mouse-up over
                // a page.
                this.MouseUp += new MouseEventHandler(TabControl_MouseUp);
                this.tabPageContextMenu.MenuItems.Add("Karteikarten anordnen", new System.EventHandler(TabControl_Anpassen));
            }
        }

        protected virtual void TabControl_MouseUp(object sender, MouseEventArgs e)
        {
            Base.Helper.KarteiManagement km = new Base.Helper.KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);

            // Only when a page lies under the click is the menu rebuilt and helppage updated. The
            // menu shows on any right click, so a click beside the tabs shows the last menu built.
            TabPage helppage = km.LadeTabPage(new Point(e.X, e.Y));
            if (helppage != null)
            {
                this.helppage = helppage;
                this.tabPageContextMenu.MenuItems.Clear();

                // Reordering is offered only with at least two pages; otherwise a disabled entry
                // is shown.
                if (this.TabPages.Count > 1)
                    this.tabPageContextMenu.MenuItems.Add("Karteikarten anordnen", new System.EventHandler(TabControl_Anpassen));
                else
                {
                    MenuItem mi = new MenuItem(Sprachtools.Translate("Karteikarten anordnen"));
                    mi.Enabled = false;
                    this.tabPageContextMenu.MenuItems.Add(mi);
                }

                if (this.customizable)
                {
                    this.tabPageContextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("-")));

                    // Only pages tagged "kundenspezifisch" can be renamed or deleted; others get
                    // disabled entries.
                    if ("kundenspezifisch".Equals(helppage.Tag))
                    {
                        this.tabPageContextMenu.MenuItems.Add("Karteikarte umbenennen", new System.EventHandler(this.Karteikarte_Umbenennen));
                        this.tabPageContextMenu.MenuItems.Add("Karteikarte löschen", new System.EventHandler(this.Karteikarte_delete));
                    }
                    else
                    {
                        MenuItem mi1 = new MenuItem(Sprachtools.Translate("Karteikarte umbenennen"));
                        MenuItem mi2 = new MenuItem(Sprachtools.Translate("Karteikarte löschen"));
                        mi1.Enabled = false;
                        mi2.Enabled = false;
                        this.tabPageContextMenu.MenuItems.Add(mi1);
                        this.tabPageContextMenu.MenuItems.Add(mi2);
                    }

                    this.tabPageContextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("-")));
                    this.tabPageContextMenu.MenuItems.Add("neue Karteikarte anlegen", new System.EventHandler(this.TabControl_newTab));
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                this.tabPageContextMenu.Show(this, new Point(e.X, e.Y));
            }
        }

        protected virtual void Karteikarte_Umbenennen(object sender, EventArgs e)
		{
            try
            {
                Base.Helper.KarteiManagement km = new Base.Helper.KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);

                // Opens the customizing module's dialog with the page's current text; cancelling
                // leaves the page unchanged.
                Form cd = (Form)Interfaces.ObjectSupport.ObjectLoader(Interfaces.Dlls.CustomizingModul, "Fenvito.Customizing.Controls.ControlDialog", new string[] { km.Karteikarte_GetText(helppage) });
                if (cd.ShowDialog() == DialogResult.Cancel)
                    return;
                Interfaces.IControlDialog icd = (Interfaces.IControlDialog)cd;

                km.Karteikarte_Umbenennen(helppage, icd.getTextBox());
            }
            catch (Exception)
            {
                // Any exception, including a duplicate name, ends in this notice instead of
                // propagating.
                FenvitoEvents.Notification(Sprachtools.Translate("Kartei konnte nicht umbenannt werden. Bitte prüfen sie auf bereits existierende Karteinamen."));
            }
		}

		protected virtual void Karteikarte_delete(object sender, EventArgs e)
		{
			string message = "Möchten Sie die Karteikarte \"{0}\" wirklich löschen?";
            // Stops unless the user confirms with Yes.
            if (MessageBox.Show(Sprachtools.Translate(message, new object[1] { helppage.Text}), Sprachtools.Translate("Karteikarte löschen"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Runs before the page is removed, because IndexOf still needs the page in the
            // collection. Deleting index 2 of 5 removes its row and shifts stored indices 3 and 4
            // to 2 and 3.
            if (this.customTcOrder)
            {
                // Doubles single quotes so the name fits inside the quoted SQL literal.
                string pageName = this.helppage.Name == null ? null : this.helppage.Name.Replace("'", "''");
                User.Current.Datenbankverbindung.nonquery("DELETE FROM TabControlOrder WHERE aTabControlGuid='" 
                    + this.ControlGuid.ToString() + "' AND UserID=" + User.Current.ID + " AND aTabPage='" + pageName + "'");
                User.Current.Datenbankverbindung.nonquery("UPDATE TabControlOrder SET Tabindex = Tabindex - 1 WHERE aTabControlGuid='" 
                    + this.ControlGuid.ToString() + "' AND UserID=" + User.Current.ID + " AND Tabindex>" + this.TabPages.IndexOf(this.helppage));
            }

            Base.Helper.KarteiManagement km = new Base.Helper.KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);
            km.Karteikarte_delete(this.helppage);
		}

		protected virtual void TabControl_Anpassen(object sender, EventArgs e)
		{
			TabControlEditor zt = new TabControlEditor(this);
			
			// The order is applied and saved only when the editor closes with OK.
			if (zt.ShowDialog() == DialogResult.OK)
			{
				this.SetTabPageOrder(zt.PageOrderArray);
                this.tcOrderWasChanged = true;
                this.SaveTabControlOrder();
			}
		}

        protected virtual void TabControl_newTab(object sender, EventArgs e)
        {
            Base.Helper.KarteiManagement km = new Base.Helper.KarteiManagement(this, this.controlGuid.ToString(), this.baseForm.Customizing.DynamicFields);
            TabPage tp = km.neueKartei();

            //das Anlegen der Karteikarten in db erfolgt hier
            if (this.customTcOrder)
            {
                // A null page means nothing was created, so no row is written.
                if (tp == null)
                    return;

                // Stores the new page at the index it has just after creation.
                this.dbConn.InsertValues("TabControlOrder", new Parameter("aTabControlGuid", this.ControlGuid.ToString()),
                    new Parameter("UserID", this.user.ID), new Parameter("Tabindex", this.TabPages.IndexOf(tp)),
                    new Parameter("aTabPage", tp.Name));
            }
        }
		
		protected virtual void SetTabPageOrder(string[] orderarray)
		{
			TabPage seltp = this.SelectedTab;
            // Sized to the current tab count, and filled by position from orderarray.
            TabPage[] tpArray = new TabPage[this.TabCount];
            
            for (int i = 0; i < orderarray.Length; i++)
                tpArray[i] = new TabPage(orderarray[i]);
            
            for (int i = 0; i < this.TabCount; i++)
            {
                foreach (TabPage tp in this.TabPages)
                {
                    if (tp.Name == orderarray[i])
                        tpArray[i] = tp;
                }
            }

            Anordnen(this.TabPages, tpArray);

			// Restores the selection that the moves may have changed.
			this.SelectedTab = seltp;
		}

		/// <summary>
		/// Puts the pages into the given order; pages beyond it go. Each page is moved to its place:
		/// Mono's TabPages[i] = page takes out the page that stood at i instead of only setting the slot.
		/// </summary>
		internal static void Anordnen(TabControl.TabPageCollection pages, TabPage[] order)
		{
			// Moves only pages that are out of place. Pages A,B,C with order C,A,B: C moves from 2
			// to 0, giving C,A,B, and A and B are already in place.
			for (int i = 0; i < order.Length; i++)
				if (pages.IndexOf(order[i]) != i)
				{
					pages.Remove(order[i]);
					pages.Insert(i, order[i]);
				}
			while (pages.Count > order.Length)
				pages.RemoveAt(order.Length);
		}

		protected virtual void SaveTabControlOrder()
		{
            // Does nothing unless the reorder dialog was confirmed.
            if (!this.tcOrderWasChanged) return;

			this.customTcOrder = true;

            string count = this.dbConn.gettext("SELECT COUNT(*) from tabcontrolorder t, User u WHERE t.aTabControlGuid='" + this.ControlGuid.ToString() + "' AND t.UserID=" + user.ID);
            // Without rows for this control and user, one row per page is inserted with its index.
            // Otherwise the page name at each index 0 to TabCount-1 is updated, which expects a
            // stored row for every index.
            if (int.Parse(count) == 0)
            {
                for (int i = 0; i < this.TabCount; i++)
                    this.dbConn.InsertValues("TabControlOrder", new Parameter("aTabControlGuid", this.ControlGuid.ToString()), 
                        new Parameter("UserID", this.user.ID), new Parameter("Tabindex", i), new Parameter("aTabPage", this.TabPages[i].Name));
            }
            else
            {
                for (int i = 0; i < this.TabCount; i++)
                    this.dbConn.UpdateValues("TabControlOrder", 
                        "userID=" + this.user.ID + " AND aTabControlGuid='" + this.ControlGuid + "' AND TabIndex=" + i, 
                        new Parameter("aTabPage", this.TabPages[i].Name));
            }
		}

		protected virtual void LoadTabControlOrder()
		{
            // Distinct page names for this control and user, ordered by stored index.
            IList pageOrder = User.Current.Datenbankverbindung.getSingleColumn_Raw("SELECT DISTINCT aTabPage FROM TabControlOrder t WHERE t.aTabControlGuid='" 
                + this.ControlGuid.ToString() + "' AND t.UserID=" + User.Current.ID + " ORDER BY TabIndex");
            // With no stored rows, the designer order stays.
            if (pageOrder.Count == 0) return;

			// A stored order with a different page count is dropped and the designer order kept.
			if (pageOrder.Count != this.TabCount)
            {
                this.DeleteTabControlOrder();
                return;
            }

			this.customTcOrder = true;
			int i = 0;
			int equal = 0;

            // For each current page, counts how many stored names equal its Name. Pages A,B,C with
            // stored A,C,B give 3 and the order is applied; stored A,C,D give 2 and the order is
            // deleted.
            for(i=0;i<pageOrder.Count;i++)
            {
                foreach (string s in pageOrder)
                {
                    if(this.TabPages[i].Name == s)
                        equal++;
                }
            }

            if(equal < pageOrder.Count)
                this.DeleteTabControlOrder();
            else
            {
                int f = 0;
                string[] newpageOrder = new string[this.TabCount];

                foreach (string name in pageOrder)
                {
                    newpageOrder[f] = name;
                    f++;
                }

                this.SetTabPageOrder(newpageOrder);
            }
        }

		protected virtual void DeleteTabControlOrder()
		{
            try
            {
                // Removes every stored row for this user and control. On failure it notifies and
                // rolls back the connection.
                this.dbConn.DeleteMultipleRows("TabControlOrder", "userID=" + User.Current.ID + " and aTabControlGuid='" 
                    + this.ControlGuid.ToString() + "'");
            }
            catch (Exception e1)
            {
                FenvitoEvents.Notification(e1);
                this.dbConn.Rollback();
            }
		}
	}
}
