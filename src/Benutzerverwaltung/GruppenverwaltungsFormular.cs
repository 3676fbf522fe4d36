/*
 * Runs a Windows Forms editor for user groups: a search panel lists the groups, and selecting one
 * fills four tab pages with its name and description, member groups, hierarchy tree, assigned role
 * rights and effective role rights. The Gruppe object supplies the group table zdtGroup and the
 * reference table zdtGroupRef, and LoadGroups copies the references into gb1 as (group, member)
 * pairs. NextLeaf walks gb1 to build trees, and Depend uses it to sort the other groups into
 * members, available groups or groups that would close a loop. Membership edits change the
 * reference table and gb1 together, then mark the group modified. The base form drives New, Copy,
 * Edit, Save, Discard and Delete, SwitchButtons sets the toolbar per mode, and most actions call
 * QueryEditmode first and reload the tables when it returns true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DatabaseLibrary;
using System.ComponentModel;
using static WindowsControlLibrary.Globalization.Sprachtools;
using WindowsControlLibrary;
using CallaTia;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung
{
	/// <summary>
	/// Formular zum Verwalten der Benutzergruppen.
	/// </summary>
	public class GruppenverwaltungsFormular : FenvitoBaseForm
	{
		private WindowsControlLibrary.FenvitoTabControl tabControl1;
		private WindowsControlLibrary.FenvitoTreeView treeView1;
		private System.Windows.Forms.TabPage tpBaumansicht;
		private System.Windows.Forms.TabPage tpRechte;
		private GruppenSuchPanel ucSuchPanel;
		private System.Windows.Forms.TabPage tpMitglieder;
		private System.Windows.Forms.GroupBox groupBox1;
		private WindowsControlLibrary.FenvitoButton buKeineGruppen;
		private WindowsControlLibrary.FenvitoButton buAlleGruppen;
		private WindowsControlLibrary.FenvitoTextBox ztbBeschreibung;
		private WindowsControlLibrary.FenvitoLabel label1;
		private WindowsControlLibrary.FenvitoLabel laGruppenname;
		private WindowsControlLibrary.FenvitoTextBox ztbGruppenname;
		private WindowsControlLibrary.FenvitoButton fenvitoButton2;
		private WindowsControlLibrary.FenvitoButton fenvitoButton1;
		private WindowsControlLibrary.FenvitoLabel label20;
		private WindowsControlLibrary.FenvitoLabel label19;
		/// <summary>
		/// Groups that can still be added as members. Activating an item here, or clicking
		/// fenvitoButton1, runs fenvitoListView2_ItemActivate and moves the item to
		/// fenvitoListView1.
		/// </summary>
		private WindowsControlLibrary.FenvitoListView fenvitoListView2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Member groups of the selected group. Each item's Tag is that group's FenvitoDataRow in
		/// zdtGroup, and column 0 of that row is the group ID.
		/// </summary>
		private WindowsControlLibrary.FenvitoListView fenvitoListView1;
		private System.Windows.Forms.ColumnHeader chGruppe1;
		private System.Windows.Forms.ColumnHeader chBeschreibung1;
		private System.Windows.Forms.GroupBox groupBox2;
		private WindowsControlLibrary.FenvitoLabel label2;
		private WindowsControlLibrary.FenvitoLabel label3;
		private RollenRechte rollenRechte1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TabPage tpEffRechte;
		private System.Windows.Forms.GroupBox groupBox5;
		private WindowsControlLibrary.FenvitoLabel label27;
		private System.Windows.Forms.GroupBox groupBox6;
		private WindowsControlLibrary.FenvitoLabel label26;
		private WindowsControlLibrary.FenvitoLabel label25;
		private WindowsControlLibrary.FenvitoLabel label24;
		private WindowsControlLibrary.FenvitoLabel label23;
		/// <summary>
		/// Filled only by Update_EffRollenRechte_Tab, with one row per role that has a name in
		/// Roles.list.
		/// </summary>
		private WindowsControlLibrary.FenvitoListView zlvEffRollenRechte;
		private System.Windows.Forms.ColumnHeader chRollen;
		private System.Windows.Forms.ColumnHeader chRechte;

		/// <summary>Kann der Baum neu gezeichnet werden?</summary>
		/// <remarks>
		///   Nach dem Gruppenbaum im Formular gesucht wird, wird <c>refreshTree</c>
		///   auf <c>false</c> gesetzt. Beim <c>ItemActivate</c> - Event der beiden
		///   ListViews für die Gruppenzuordnung wird <c>refreshTree</c> auf
		///   <c>true</c> gesetzt.
		/// </remarks>
		private bool refreshTree = false;

		/// <summary>Datatable for group data</summary>
		private FenvitoDataTable zdtGroup;

		/// <summary>Row of the current group in <see cref="zdtGroup"/></summary>
		private FenvitoDataRow zdr;

		/// <summary>Datatable for group - references in der DB</summary>
		private FenvitoDataTable zdtGroupRef;

		/// <summary>column number: name</summary>
		private int iName;

		/// <summary>column number: Beschreibung</summary>
		private int iBeschreibung;

		/// <summary>column number: RollenRechte</summary>
		private int iRollenRechte;

		/// <summary>das Gruppenobjekt</summary>
		private Gruppe gruppe;

		/// <summary>
		/// Created in the constructor; the effective-rights tab reads the static Roles.list and
		/// Roles.Format instead of this instance.
		/// </summary>
		private Roles roles;

		/// <summary>
		///   zwischenspeichern der Gruppenzuordnungen
		///   (0 = gruppenid, 1 = Zielgruppenid)
		/// </summary>
		private int[,] gb1;

		private System.ComponentModel.IContainer components;

		/// <summary>Ist ein EffRoRe laden nur notwendig, wenn die Gruppe
		/// oder die Rollen/Rechte einer Gruppe geändert wurden.
		/// Ansonsten reicht die bereits geladene list view</summary>
		private bool bEffRoRe_Changed = true;


		/// <summary>Konstruktor.</summary>
		public GruppenverwaltungsFormular() : base(LizenzTyp.SecondUser, "42")
		{
			Trace.WriteLine("GroupForm1", ">>>");
			// Only the controls are built here. user, dbConn, gruppe and the tables stay unset,
			// although SwitchButtons and the data methods read them.
			InitializeComponent();
			buKopieren.Visible = true;
		}


		/// <summary>Konstruktor.</summary>
		/// <param name="user">Userobjekt - enthält u.a. die aktuelle Datenbankverbindung</param>
		public GruppenverwaltungsFormular(User user) : base(LizenzTyp.SecondUser, "42")
		{
			Trace.WriteLine("GroupForm2", ">>>");

			InitializeComponent();

			// user must be set before SwitchButtons runs further down, because SwitchButtons reads
			// user.Rechte for every button state.
			this.user = user;
			this.dbConn = user.Datenbankverbindung;
			InitFenvitoBaseClass(ucSuchPanel, tabControl1, false);

			buKopieren.Visible = true;

			// Übergeben des User-Objektes an das Suchpanel
			ucSuchPanel.User = user;
			// Selecting a group in the search list loads it into the mask; activating it (e.g. by
			// double click) starts editing.
			ucSuchPanel.lvGruppen.SelectedIndexChanged += new EventHandler(this.lvGruppen_SelectedIndexChanged);
			ucSuchPanel.lvGruppen.ItemActivate += new EventHandler(this.lvGruppen_ItemActivate);

			gruppe = new Gruppe();
			// LoadGroups has to run before the GetOrdinal calls, because it is what assigns
			// zdtGroup from the group object.
			LoadGroups();
			iName = zdtGroup.GetOrdinal("aName");
			iBeschreibung = zdtGroup.GetOrdinal("aBeschreibung");
			iRollenRechte = zdtGroup.GetOrdinal("blobRollenRechte");
			roles = new Roles();

			// Starts with edit mode off, an empty but enabled mask and button state 0 (nothing
			// selected).
			Editiermodus(false);
			LeereMaskeLaden(this.tabControl1);	// Maske leeren, nicht abschalten
			SwitchButtons(0);

			PrepareButtons(this.SuchDialogModus);
			ChangedHandlerInstallieren(this);
			// Handler für die Rechteänderung vorübergehend deaktivieren (der
			// Bearbeitungsmodus wird noch nicht gesetzt, da jede Änderung
			// die Nachfrage "Datensatz geändert, soll gesichert werden?"
			// nach sich ziehen würde)
			EventHandler IsModified = new EventHandler(DatensatzWurdeVerändert);
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method. Role changes still reach the form through the RoleChanged event and
			// rollenRechte1_RoleChanged.
			rollenRechte1.cbRoleRead_A.ContentChanged   -= IsModified;
			rollenRechte1.cbRoleWrite_A.ContentChanged  -= IsModified;
			rollenRechte1.cbRoleCreate_A.ContentChanged -= IsModified;
			rollenRechte1.cbRoleDelete_A.ContentChanged -= IsModified;
			rollenRechte1.cbRoleRead_D.ContentChanged   -= IsModified;
			rollenRechte1.cbRoleWrite_D.ContentChanged  -= IsModified;
			rollenRechte1.cbRoleCreate_D.ContentChanged -= IsModified;
			rollenRechte1.cbRoleDelete_D.ContentChanged -= IsModified;

			ucSuchPanel.SuchfeldFokussieren();
			// Puts "*" into the search field and starts the search right away, so the group list
			// is filled when the form opens.
			ucSuchPanel.tbSuche.Text = "*";
			ucSuchPanel.SucheBeginnen();	// Suche anwerfen
		}


		/// <summary>Eine andere Seite wird eingeblendet</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The tree tab is rebuilt only after a membership edit has set refreshTree.
			// MaskenLaden already builds the tree whenever the selection changes.
			if( tabControl1.SelectedTab.Equals( tpBaumansicht ) && refreshTree )
			{
				Refresh_Tree();
			}
			else if( tabControl1.SelectedTab.Equals( tpEffRechte ) )
			{
				// Update_EffRollenRechte_Tab reloads the list only when bEffRoRe_Changed is set;
				// otherwise it keeps the list it already has.
				Update_EffRollenRechte_Tab();
			}
		}


		/// <summary>Überschreibt Eigenschaft des FenvitoBaseForm</summary>
		/// <returns>ein IDatensatz-Objekt: ein Zugriff auf die
		///   <see cref="FenvitoBaseForm.Timestamp">Basisfunktionen</see> ist somit
		///   allgemeingültig möglich</returns>
		protected override DatabaseLibrary.Base.IDatensatz Datensatz
		{
			get
			{
				// The base form reaches the group through this property, e.g. UpdateButtons reads
				// Datensatz.Modified to enable Save and Discard.
				return gruppe;
			}
		}


		/// <summary>Bearbeiten des aktuellen Datensatzes</summary>
		protected override void Bearbeiten()
		{
			// neuer Datensatz wurde bereits selbst gelockt
			if( editiermodus || !PermSet.Edit )		// wenn schon im EM, nochmals abspringen
				return;
			// Any exception from the group object in this block is shown as "tables in use", and
			// the method returns without entering edit mode.
			try
			{
				// Prüfung auf evtl. neue Datensätze: Gruppenstruktur und Auswahl
				if( gruppe.QueryEditmode() ) 
				{
					// When QueryEditmode returns true, the tables are fetched again so zdtGroup,
					// zdtGroupRef and gb1 match the current state.
					LoadGroups();
				}  
				// Fehlerbehandung nicht notwendig, da dat nicht zu schreiben ist !
				if( gruppe.ID == -1 )	// Datensatz wurde in QueryEdimode gelöscht
				{
					MessageBox.Show(Translate("Die Gruppe wurde bereits gelöscht."),
						Translate(" Gruppen"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					ucSuchPanel.lvGruppen.SelectedItems[0].Selected = false;
					ucSuchPanel.SuchfeldFokussieren();					
					return;
				}
				// Locate moves the current row to this group. zdr keeps that row for the
				// Validating handlers, which write name and description into it.
				zdtGroup.Locate("GruppenID", gruppe.ID.ToString());
				zdr = zdtGroup.CurrentDataRow;	// wird für das Speichern benötigt
				gruppe.Select();
			}
			catch( Exception ex )
			{
				MessageBox.Show(Translate(
					"Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}", ex.Message),
					Translate(" Gruppen"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Enters state 3, where Save and Discard stay off until UpdateButtons sees that the
			// record is modified.
			Editiermodus(true);
			rollenRechte1.editiermodus = true;
			rollenRechte1.ProtectCheckBoxes();

			SwitchButtons(3);
		}


		/// <summary>Überschriebende Methode von FenvitoBaseForm</summary>
		/// <remarks>
		///	Setzt die <see cref="FenvitoBaseForm.toolBar">Toolbuttons</see> je nachdem,
		///	ob ein <see cref="FenvitoBaseForm.Datensatz">Datensatz</see> verändert wurde
		///	oder noch nicht gespeichert wurde.
		/// </remarks>
		protected override void UpdateButtons()
		{
			if ( editiermodus )
			{
				// Outside edit mode these two buttons are left as SwitchButtons set them.
				buSpeichern.Enabled = this.Datensatz.Modified;
				buVerwerfen.Enabled = this.Datensatz.Modified;
			}
			PrepareButtons( this.SuchDialogModus );			
		}


		/// <summary>Menü-Buttons zuweisen.</summary>
		private void SwitchButtons(int i)
		{
			// Button state codes: 0 nothing selected, 1 a group is shown but not edited, 2 a new
			// or copied group in edit mode, 3 an existing group being edited. Each enable flag
			// comes from the user's group permissions.
			Rechte rights = user.Rechte;

			switch(i)
			{
			case 0:					// wenn noch nix ausgewählt ist:
				buNeu.Enabled = rights.Permission(Access.GrpCreate);
				buBearbeiten.Enabled = false;
				buKopieren.Enabled = false;
				buSpeichern.Enabled = false;
				buVerwerfen.Enabled = false;
				buLöschen.Enabled = false;
				buDrucken.Enabled = false;
				editiermodus = false;
				break;
			case 1:				// und wenn was ausgewählt und nicht im bearbeitungsmodus
				buNeu.Enabled = rights.Permission(Access.GrpCreate);
				buBearbeiten.Enabled = rights.Permission(Access.GrpWrite);
				buKopieren.Enabled = rights.Permission(Access.GrpCreate);
				buSpeichern.Enabled = false;
				buVerwerfen.Enabled = false;
				buLöschen.Enabled = rights.Permission(Access.GrpDelete);
				buDrucken.Enabled = rights.Permission(Access.GrpRead);
				editiermodus = false;
				break;
			case 2:	// Koperieren (i von 0 auf 1) oder Neu - im Bearbeitungsmodus
				buNeu.Enabled = false;
				buBearbeiten.Enabled = false;
				buKopieren.Enabled = false;
				buSpeichern.Enabled = rights.Permission(Access.GrpWrite);
				buVerwerfen.Enabled = rights.Permission(Access.GrpWrite);
				buLöschen.Enabled = rights.Permission(Access.GrpDelete);
				buDrucken.Enabled = false;
				// In states 2 and 3, edit mode follows the permission. Without GrpCreate (state 2)
				// or GrpWrite (state 3), the form stays out of edit mode even though the buttons
				// switch.
				editiermodus = rights.Permission(Access.GrpCreate);
				break;
			case 3:				// Bearbeitungsmodus eines bestehenden Datensatzes
				buNeu.Enabled = false;
				buBearbeiten.Enabled = false;
				buKopieren.Enabled = false;
				buSpeichern.Enabled = false;
				buVerwerfen.Enabled = false;
				buLöschen.Enabled = rights.Permission(Access.GrpDelete);
				buDrucken.Enabled = rights.Permission(Access.GrpRead);
				editiermodus = rights.Permission(Access.GrpWrite);
				break;
			}
			// Keeps the rights control in the same edit state as the form, so its check boxes
			// follow the form's mode.
			rollenRechte1.editiermodus = editiermodus;
		}


		/// <summary>neue Gruppe zuweisen</summary>
		protected override void Neu()
		{
			if( editiermodus || !PermSet.New )
				return;
			// Clearing the old selection raises the search list's SelectedIndexChanged event
			// before the new group is added.
			ListView lvGruppen = ucSuchPanel.lvGruppen;
			// Gruppe wird gegebenenfalls deselektiert
			if(lvGruppen.SelectedItems != null && lvGruppen.SelectedItems.Count > 0)
				lvGruppen.SelectedItems[0].Selected = false;
			// mit neuer Gruppe weitermachen
			try
			{
				// Prüfung auf evtl. neue Datensätze: Gruppenstruktur und Auswahl 
				if( gruppe.QueryEditmode() )
					LoadGroups();
			}
			catch( Exception ex )
			{
				MessageBox.Show(Translate(
					"Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}", ex.Message),
					Translate(" Gruppen"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Passt bereits ? dann ist ein Eintrag fällig

			if( !user.Rechte.Permission(Access.GrpCreate) )
			{
				return;
			}
			string neueGruppe = "Neue Gruppe";
			// The placeholder name goes into the group object and into the list item below. The
			// description starts empty.
			gruppe.Add(neueGruppe, "", null);
			// Listbox mit erstem Eintrag besetzen und anwählen
			ListViewItem lvi = new ListViewItem();
			// Tag 0 marks the unsaved group: Verwerfen searches for it to remove the item, and
			// Speichern swaps it for the real ID after saving.
			lvi.Tag = 0;	// = Gruppenid
			lvi.Text = Translate("0");
			lvi.SubItems.Add(neueGruppe);
			lvi.SubItems.Add("");
			lvGruppen.Items.Add(lvi);
			lvi.Focused = true;
			lvi.Selected = true;
			// die neuen Tabs laden
			Editiermodus(true);
			MaskenLaden();
			SwitchButtons(2);
			// Marks the record modified so that the initial "Neue Gruppe" can be saved even if
			// nothing is typed.
			gruppe.SetModified();	// es gibt immer was zu speichern
			// Locate positions zdtGroup on the group's ID, and zdr takes that row for the
			// Validating handlers.
			zdtGroup.Locate("GruppenID", gruppe.ID.ToString());
			zdr = zdtGroup.CurrentDataRow;
		}


		/// <summary>Einen Datensatz kopieren</summary>
		protected override void Kopieren()
		{
			ListView lvGruppen = ucSuchPanel.lvGruppen;
			// Copying needs a selected group, because the copy is made from the group currently
			// held in gruppe.
			if( editiermodus || lvGruppen.SelectedItems == null ||
				lvGruppen.SelectedItems.Count == 0 || !PermSet.New )
			{   // ohne eine ausgewählte Gruppe keine Kopie möglich
				return;
			}
			// mit neuer Gruppe (Kopie!) weitermachen
			try
			{	
				// Prüfung auf evtl. neue Datensätze: Gruppenstruktur und Auswahl
				if( gruppe.QueryEditmode() )
					LoadGroups();
			}
			catch( Exception ex )
			{
				MessageBox.Show(Translate(
					"Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}", ex.Message),
					Translate(" Gruppen"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Passt bereits ? dann ist ein Eintrag fällig

			string strGroup= "Kopie von " + gruppe.Name;
			// Single quotes are doubled for the SQL literal. The LIKE prefix returns the copy name
			// itself and every name that starts with it, sorted by name.
			IList paramList = dbConn.getSingleColumn_Raw("SELECT aName FROM Benutzergruppen WHERE aName LIKE '" + strGroup.Replace("'", "''") + "%' ORDER BY aName");
			if (paramList.Count > 0)
			{
				// Numbering trace: for existing names "Kopie von X" and "Kopie von X (1)", the
				// first has an empty rest and is skipped. The second has rest " (1)", which
				// matches i = 1 and breaks at i = 2, so lastNum is 2 and the result is "Kopie von
				// X (2)". If only "Kopie von X" exists, the result is "Kopie von X (1)".
				int lastNum = 1;
				foreach (string groupname in paramList)
				{
					string rest = groupname.Remove(0, strGroup.Length);    
					if (rest != "")
					{
						int i = lastNum;
						for(; i <1000; i++ )
						{
							if (rest != " (" + i.ToString() + ')')
							{
								break;
							}
						}
						lastNum = i;                      
					}                    
				}
				strGroup = strGroup + " (" + lastNum.ToString() + ')';
			}
			string strBeschreibung = gruppe.Beschreibung;
		    int iID;
			try
			{
				// Duplicate returns the new group's ID. If it throws, the method returns without a
				// message and without adding a list item.
				iID = gruppe.Duplicate(gruppe.ID, strGroup);
			}
			catch (Exception)
			{
				return;
			}

			// Listbox mit erstem Eintrag besetzen und anwählen
			ListViewItem lvi = new ListViewItem();
			// Unlike Neu, the item gets the real ID at once, because the copy already exists in
			// the database.
			lvi.Tag = iID;
			lvi.Text = iID.ToString();
			lvi.SubItems.Add(strGroup);
			lvi.SubItems.Add(strBeschreibung);
			ucSuchPanel.lvGruppen.Items.Add(lvi);
			lvi.Focused = true;
			lvi.Selected = true;
			// die neuen Tabs laden
			MaskenLaden();
			// State 1, not edit mode: the copy is already stored, so there is nothing to save.
			SwitchButtons(1);
			zdtGroup.Locate("GruppenID", gruppe.ID.ToString());
			zdr = zdtGroup.CurrentDataRow;
		}


		/// <summary>Löscht die aktuell eingeblendete Gruppe</summary>
		protected override void Löschen()
		{
			if( !PermSet.Delete )
				return;
			if(MessageBox.Show(Translate("Wollen Sie diese Benutzergruppe wirklich löschen?"), 
				Translate(" Benutzergruppe löschen ..."), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The selected item is taken before Delete runs, so the right entry can be removed
				// once the delete succeeds.
				ListViewItem lvi = ucSuchPanel.lvGruppen.SelectedItems[0];
				try
				{
					gruppe.Delete();
				}
				catch( Exception ex )
				{
					MessageBox.Show(Translate(
						"Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}", ex.Message),
						Translate(" Gruppen"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// Edit mode on the group object is left on both the failure path and the
					// success path.
					gruppe.LeaveEditmode();
					return;
				}
				// The list item is only removed when Delete succeeds.
				ucSuchPanel.lvGruppen.DeleteItem(lvi);
				gruppe.LeaveEditmode();
			}
		}


		/// <summary>Bearbeitung wird verworfen</summary>
		protected override void Verwerfen()
		{
			if( !editiermodus )
				return;
			FenvitoListView lvGruppen = ucSuchPanel.lvGruppen;
			// neue Gruppe wird wieder gelöscht
			ListViewItem lviDel = null;
			// The placeholder item (Tag 0) is looked up before Reject, while gruppe.IsNew still
			// tells that a new group is being discarded.
			if( gruppe.IsNew && lvGruppen.SelectedItems != null )
			{
				foreach( ListViewItem lvi in lvGruppen.Items )
				{
					if( (int)lvi.Tag == 0 )	// =neu ?
					{
						lviDel = lvi;	// wird nachher gelöscht
						break;
					}
				}
			}
			gruppe.Reject();
			// Reloading throws away membership edits made in zdtGroupRef and gb1 since the last
			// load.
			LoadGroups();
			Editiermodus(false);
			SwitchButtons(0);
			// The placeholder item is removed only after the mask has been reset.
			if( lviDel != null )
				lvGruppen.DeleteItem( lviDel );
		}


		/// <summary>Bearbeitung wird gesichert</summary>
		/// <remarks>
		///	Bei einer neuen Benutzergruppe wird der Datenbankdatensatz angelegt
		///	und der HashTable hinzugefügt, löscht wird immer per DELETE
		///	und bei einer Änderung wird nur ein UPDATE ausgeführt.
		/// </remarks>
		protected override bool Speichern()
		{
			// Returning true when nothing can be saved lets the caller go on as if the save had
			// succeeded.
			if( !editiermodus || !user.Rechte.Permission(Access.GrpWrite) || !PermSet.Edit )
				return true;

			ValidateAllControls(this.tabControl1);

			ListViewItem lvi;
			try
			{
				// The item is found by the ID before Save. If its tag is 0, it is the placeholder
				// from Neu and gets the ID the group has after saving.
				lvi = ucSuchPanel.lvGruppen.FindByTag(gruppe.ID);
				// The rights array is copied from the control into the group before Save, so
				// changed role checkboxes are stored as well.
				gruppe.blobRollenRechte = rollenRechte1.arrayRollenRechte;
				gruppe.Save();
				if(lvi != null)
				{
					if( (int)lvi.Tag == 0 )	// neue Gruppe
					{
						lvi.Tag = gruppe.ID;
						lvi.Text = gruppe.ID.ToString();
					}
					// Subitems 1 and 2 hold name and description, in the order Neu and Kopieren
					// add them.
					lvi.SubItems[1].Text = ztbGruppenname.Text;
					lvi.SubItems[2].Text = ztbBeschreibung.Text;
				}
			}
			catch( DatabaseLibrary.Base.FenvitoDuplicateEntryException )
			{
				// A duplicate group name gets its own message. Both failures return false so the
				// caller knows the save did not complete.
				FenvitoEvents.Notification( Translate("Der Gruppenname existiert schon."), Translate("Fehler beim Speichern der Gruppe") );
				return false;
			}
			catch( Exception ex )
			{
				FenvitoEvents.Notification( ex, Translate("Fehler beim Speichern der Gruppe") );
				return false;
			}
			return true;
		}


		/// <summary>Lädt die notwendige Tables in die DataSet-Struktur.</summary>
		private void LoadGroups()
		{
			// Both tables are taken from the group object, so each reload also replaces what
			// zdtGroup and zdtGroupRef point to.
			zdtGroup = gruppe.zdtGroup;
			zdtGroupRef = gruppe.zdtGroupRef;
			int count = zdtGroupRef.RowCount;
			if(count != 0)
			{
				// Example: three reference rows give a 3×2 array, where column 0 is the group and
				// column 1 the member group. gb1 is rebuilt only when the table has rows.
				gb1 = new int[count, 2];
				count = 0;					// jetzt noch einen Index draus machen
				zdtGroupRef.First();
				while( !zdtGroupRef.EOF )
				{
					gb1[count, 0] = zdtGroupRef.GetInt32(0);
					gb1[count, 1] = zdtGroupRef.GetInt32(1);
					count++;
					zdtGroupRef.Next();
				}
			}
		}


		/// <summary>Baut TreeView auf.</summary>
		/// <param name="tn">Knoten, an den die Untergruppen gehängt werden</param>
		/// <param name="idx">Rootknoten</param>
		/// <param name="level">rekursive Zählung der Aufrufe</param>
		private void NextLeaf(TreeNode tn, int idx, ref int level)
		{
			// gb1 is scanned in full, so children of one parent may sit in any rows.
			// The level cap of 32 also ends the recursion if the references ever form a cycle.
			if(gb1 == null || level > 32) return;
			bool gef = false;
			for(int i = 0; i < gb1.GetLength(0); i++)
			{
				if(gb1[i, 0] != idx)
				{
					continue;		// Zeile gehört zu einer anderen Gruppe
				}
				else
				{
					gef = true;
					int j = gb1[i, 1];
					// Locate moves zdtGroup's current row to the child group. Callers therefore
					// read any fields of the shown group before calling NextLeaf.
					if(zdtGroup.Locate("GruppenID", j.ToString()))
					{
						tn.Nodes.Add(zdtGroup.GetString(1));
						// level counts the current depth. It is raised before each recursive call
						// and lowered afterwards.
						level++;
						NextLeaf(tn.Nodes[tn.Nodes.Count - 1], gb1[i, 1], ref level);
						level--;
					}
				}
			}
		}


		/// <summary>Event bei Itemklick: Gruppe löschen.</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fenvitoListView1_ItemActivate(object sender, EventArgs e)
		{
			// Also runs when fenvitoButton2 is clicked; sender and e are not used, so both entry
			// points act the same.
			if( fenvitoListView1.Protected )		// keine Berechtigung
				return;
			
			if(this.fenvitoListView1.SelectedItems.Count > 0)
			{
				refreshTree = true;

				// Listviews abgleichen
				ListViewItem lvi = this.fenvitoListView1.SelectedItems[0];
				// The same ListViewItem, with its Tag row, is moved to the available list instead
				// of being recreated.
				fenvitoListView1.DeleteItem(lvi);
				this.fenvitoListView2.Items.Add(lvi);

				// Datensatz löschen
				int gi = (int)ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
				int li = ((FenvitoDataRow)lvi.Tag).GetInt32(0);
				zdtGroupRef.First();
				while( !zdtGroupRef.EOF )
				{
					if( zdtGroupRef.GetInt32(0) == gi &&
						zdtGroupRef.GetInt32(1) == li )
					{   // Eintrag gefunden --> DS löschen
						// und Array-Element löschen
						for(int i = 0; i < gb1.GetLength(0); i++)
						{
							if(gb1[i, 0] == gi && gb1[i, 1] == li)
							{
								// Swap-with-last removal: with three rows and a match at row 0,
								// count is 2, row 2 is copied into row 0, and Array.Copy takes the
								// first 4 ints in row-major order, i.e. rows 0 and 1.
								int count = gb1.GetLength(0) - 1;
								if(count != 0)
								{
									int [,] newgb = new int[count, 2];
									if(count != i)	// Merker vom letzten auf den gelöschten Richten
									{
										gb1[i, 0] = gb1[count, 0];
										gb1[i, 1] = gb1[count, 1];
									}
									Array.Copy(gb1, newgb, count * 2);
									gb1 = newgb;
									break;
								}
								// When the only pair is removed, gb1 becomes null. NextLeaf and
								// Depend treat null as "no references".
								gb1 = null;	// anderenfalls aufs keine Ref.mehr
								break;
							}
						}
						zdtGroupRef.DeleteRow();
						break;
					}
					zdtGroupRef.Next();
				}
				// Marks the group modified, so UpdateButtons enables Save and Discard while in
				// edit mode.
				gruppe.SetModified();
				UpdateButtons();
			}
		}


		/// <summary>Event bei Itemklick: Gruppe hinzufügen.</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fenvitoListView2_ItemActivate(object sender, EventArgs e)
		{
			if( fenvitoListView2.Protected )		// keine Berechtigung
				return;
			
			if (this.fenvitoListView2.SelectedItems.Count > 0)
			{
				refreshTree = true;

				// Listviews abgleichen
				ListViewItem lvi = this.fenvitoListView2.SelectedItems[0];
				fenvitoListView2.DeleteItem(lvi);
				this.fenvitoListView1.Items.Add(lvi);

				// DS aufsetzen
				zdtGroupRef.AddRow();
				int gi = (int)ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
				zdtGroupRef[0] = gi;
				int li = ((FenvitoDataRow)lvi.Tag).GetInt32(0);
				zdtGroupRef[1] = li;
				int count = 0;
				if(gb1 == null)
				{	// wenn es noch nichts gibt-->1 Element
					gb1 = new int[1, 2];
				}
				else
				{	// sonst ein Element mehr; Verlängerung um ein Wert
					// Grows the array by one row. Array.Copy with count * 2 copies all existing
					// rows, because a 2D array is stored in row-major order.
					count = gb1.GetLength(0);
					int [,] newgb = new int[count + 1, 2];
					Array.Copy(gb1, newgb, count * 2);
					gb1 = newgb;
				}
				gb1[count, 0] = gi;
				gb1[count, 1] = li;
				gruppe.SetModified();
				UpdateButtons();
			}
		}


		/// <summary>Frage nach der Rückbeziehung zwischen aktueller Gruppe und Vater</summary>
		/// <param name="li">Untergruppe</param>
		/// <param name="gi">Obergruppe</param>
		/// <param name="lv">Aufrufloop</param>
		/// <returns>-1 wenn gi bereits direkt li zugeordnet ist, 0: gi ist schon
		/// (direkt oder indirekt) Obergruppe von li, 1: keine Beziehung</returns>
		private int Depend(int li, int gi, int lv)
		{
			// Example with pairs (A,B) and (B,C) and current group C: for A, row (B,C) has member
			// C, B is not A, so Depend(B, A, 2) runs. There row (A,B) has member B and parent A,
			// so the result is 0, and A appears in neither list.
			if(gb1 == null) return 1;
			for(int i = 0; i < gb1.GetLength(0); i++)
			{
				// -1 is possible only on the first level, i.e. only a direct assignment of gi
				// under li counts. The rows are checked in array order, so an earlier row can
				// return 0 first.
				if(gb1[i, 0] == li && gb1[i, 1] == gi && lv == 1)
					return -1;
				if(gb1[i, 1] == li)	// gabs was davor ?
				{
					if(gb1[i, 0] == gi)	// zuvor gleichei
						return 0;
					// Gibt es größere Rückbeziehungen
					else if(Depend(gb1[i, 0], gi, lv + 1) == 0)	
						return 0;
				}
			}
			return 1;
		}


		/// <summary>erzeugt den aktuellen Gruppenbaum. Im Label TreeGroup steht immer der
		/// Name der Gruppe, deren Hirarchie zu sehen ist.</summary>
		private void Refresh_Tree()
		{
			// The flag is cleared at the start, so a rebuild that exits early still counts as
			// done.
			this.refreshTree = false;
			if (ucSuchPanel.lvGruppen.SelectedItems == null ||
				ucSuchPanel.lvGruppen.SelectedItems.Count == 0)
			{
				return;
			}
			// kein Baum für unbestimmte Gruppen 
			int gi = (int)this.ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
			// No tree is built for a selected item whose tag is -1.
			if(gi == -1) 
			{
				return;
			}
			this.treeView1.BeginUpdate();
			this.treeView1.Nodes.Clear();
			this.treeView1.Sorted = false;
			// Locate gives the name of the root group. NextLeaf then moves the current row while
			// it adds the children.
			zdtGroup.Locate("GruppenID", gi.ToString());
			treeView1.Nodes.Add(zdtGroup.GetString(1));
			int level = 0;
			NextLeaf(this.treeView1.Nodes[0], gi, ref level);

			TreeNode tn = treeView1.Nodes.Add("Z@Z@Z@Z@Z@Z");	// jedes Blatt sortiert
			this.treeView1.Sorted = true;				// erst hinter dem Obersten anfangen zu sortieren
			treeView1.Nodes.Remove(tn);					// wieder entfernen
			this.treeView1.ExpandAll();
			this.treeView1.EndUpdate();
		}


		/// <summary>
		///	Initialisiert die Datenmaske bzw. leert den Inhalt
		/// </summary>
		protected override void MaskenLaden()
		{
			// With no current group, the mask is only emptied.
			if( gruppe.ID == -1 )
			{
				LeereMaskeLaden(this.tabControl1);
				return;
			}
			//unbedingt vorher anhalten, wenn alle Daten in der Tabelle angelegt sind,
			//Werte abarbeiten und dann neu anzeigen. Endupdate erneuert.
			this.treeView1.BeginUpdate();
			this.treeView1.Nodes.Clear();
			this.fenvitoListView1.BeginUpdate();
			this.fenvitoListView2.BeginUpdate();
			this.fenvitoListView1.Items.Clear();
			this.fenvitoListView2.Items.Clear();
			int level = 0;

			// ID, name and description are read from the current row first, because NextLeaf and
			// the later scan both move zdtGroup's cursor.
			int li = zdtGroup.GetInt32(0);		// da eine IS_UNIQUE verwendet wurde, gibt es nur eine getroffene Gruppe
			string lName = zdtGroup.GetString(1);
			this.ztbGruppenname.Text = lName;
			this.ztbBeschreibung.Text = zdtGroup.GetString(2);

			// Baum zusammenbauen; zuerst immer den Oberbegriff
			this.treeView1.Sorted = false;
			this.treeView1.Nodes.Add(zdtGroup.GetString(1));
			NextLeaf(this.treeView1.Nodes[0], li, ref level);

			// damit wird so total auch der root node sortiert. deswegen ein dummy eingefügt
			TreeNode tn = treeView1.Nodes.Add("Z@Z@Z@Z@Z@Z");	// jedes Blatt sortiert
			this.treeView1.Sorted = true;				// erst hinter dem Obersten anfangen zu sortieren
			treeView1.Nodes.Remove(tn);					// wieder entfernen
			this.treeView1.ExpandAll();

			// Baum analysieren, welche Gruppenzugehörigkeiten schon verhanden sind
			string s;
			int si;
			ListViewItem lvi;
			// Every other group is sorted by Depend into members (-1), available groups (1), or
			// left out (0) when adding it would make a loop.
			zdtGroup.First();
			while( !zdtGroup.EOF )
			{
				si = zdtGroup.GetInt32(0);	// da eine IS_UNIQUE verwendet wurde, gibt es nur eine getroffene Gruppe
				s = zdtGroup.GetString(1);
				// Comparing by name leaves out the current group itself. Any other group with the
				// same name is left out as well.
				if(s != lName)				// gleiche Gruppe ==> ist immer im Tree1
				{
					switch(Depend(li, si, 1))
					{
						case 0: // 0 -> Rückbeziehung vorhanden, Zuordnung nicht möglich
							break;					// es wird nichts getan
						case -1: // -1 -> bereits zugeordnet
							lvi = new ListViewItem(s);
							lvi.SubItems.Add( zdtGroup.GetString(2) );
							// The zdtGroup row is stored as Tag, so the membership handlers can
							// read the group ID from column 0.
							lvi.Tag = zdtGroup.CurrentDataRow;	// wegen des eindeutigen Zugriffs
							fenvitoListView1.Items.Add(lvi);
							break;
						default:	// keine Beziehung, Gruppe ist verfügbar
							lvi = new ListViewItem(s);
							lvi.SubItems.Add(zdtGroup.GetString(2));
							lvi.Tag = zdtGroup.CurrentDataRow;
							fenvitoListView2.Items.Add(lvi);
							break;
					}
				}
				zdtGroup.Next();
			}
			// Clears any selection carried over, so the arrow buttons do not act on a stale item.
			if(fenvitoListView1.SelectedItems.Count > 0)
				fenvitoListView1.SelectedItems[0].Selected = false;
			if(fenvitoListView2.SelectedItems.Count > 0)
				fenvitoListView2.SelectedItems[0].Selected = false;
			this.treeView1.EndUpdate();
			this.fenvitoListView1.EndUpdate();
			this.fenvitoListView2.EndUpdate();

			// RollenRechte (3. Reiter)
			rollenRechte1.editiermodus = editiermodus;
			// Loads the group's stored rights array into the role control and lets the control
			// fill itself from it.
			rollenRechte1.arrayRollenRechte = gruppe.blobRollenRechte;
			rollenRechte1.MaskenLaden();

			// Marks the effective rights as stale. They are reloaded now only if that tab is
			// showing, and otherwise when it is next opened.
			bEffRoRe_Changed = true;
			if (this.tabControl1.SelectedTab.Equals(this.tpEffRechte))
			{
				Update_EffRollenRechte_Tab();
			}
		}
		
		
		#region Events aus Lisenansicht Suchlistview


		/// <summary>Wird im SuchPanel aufgerufen, wenn ein Item aktiviert wurde</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void lvGruppen_ItemActivate(object sender, EventArgs e)
		{
			// Activating a group in the search list starts editing it; Bearbeiten itself checks
			// edit mode and permission.
			Bearbeiten();
		}


		/// <summary>Wird im SuchPanel aufgerufen, wenn ein anderes Item ausgewählt wurde</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void lvGruppen_SelectedIndexChanged(object sender, EventArgs e)
		{
			FenvitoListView lvGruppen = ucSuchPanel.lvGruppen;
			// wechseln in der Listview zur einer anderen Gruppe !
			if( editiermodus)
			{
				// While editing, a change with no focused item is ignored. A refused or cancelled
				// save query also stops here.
				if( lvGruppen.FocusedItem == null )
					return;
				else if( !Speicherabfrage() )
				{
					return;   // Bearbeitungsmodus wurde bei der Speicherabfrage deaktiviert
				}
			}
			if(lvGruppen.SelectedItems != null && lvGruppen.SelectedItems.Count > 0)
			{	// zuerst Bearbeitungsmodus zurücksetzen
				if( editiermodus )
				{
					Editiermodus(false);
					gruppe.LeaveEditmode();
				}

				SwitchButtons(1);
				// The tag is the group ID. Locate positions zdtGroup on it before the group object
				// and the mask read the row.
				zdtGroup.Locate("GruppenID", lvGruppen.SelectedItems[0].Tag.ToString());
				gruppe.Select();		// nach einer Aenderung wird der zuletzt 
				MaskenLaden();			// selektierte Datensatz in gruppe zwischengespeichert
			}
			else
			{	// ansonsten nix zum Anzeigen, deswegen veraendern der Datenmaske
				// wird auch nicht benötigt !!!
				if( editiermodus )
				{
					Editiermodus(false);
					gruppe.LeaveEditmode();
				}
				// With nothing selected, the mask is emptied only when an item has focus.
				if( lvGruppen.FocusedItem != null )	// wurde nur ausgewählt, aber keinen Eintrag angezeig
				{
					SwitchButtons(0);
					LeereMaskeLaden( this.tabControl1);	// Maske leeren, Maske bleibt aber eingeschaltet !
				}
			}
		}


		/// <summary>
		/// Handler für jeden Validating-Event der TextBoxen
		/// </summary>
		private void ztbBeschreibung_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Writes into zdr only when the text differs from the stored value. zdr is the row set
			// by Bearbeiten, Neu or Kopieren.
			if( zdr.GetString(iBeschreibung) != ztbBeschreibung.Text )
				zdr[iBeschreibung] = ztbBeschreibung.Text;
		}


		/// <summary>
		/// Handler für jeden Validating-Event der TextBoxen
		/// </summary>
		private void ztbGruppenname_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same rule for the group name: the text box value is written into the name column of
			// zdr only when it has changed.
			if( zdr.GetString(iName) != ztbGruppenname.Text )
				zdr[iName] = ztbGruppenname.Text;
		}
		#endregion


		/// <summary>Behandung des RoleChanged-Events der User-Control
		/// RollenRechte</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rollenRechte1_RoleChanged( object sender, EventArgs e)
		{
			// Role changes come through RoleChanged instead of the ContentChanged handlers the
			// constructor removed, and they mark the group modified here.
			gruppe.SetModified();
			UpdateButtons();
		}


		/// <summary>
		/// alle rechts stehenden Gruppen werden links hinzugefügt
		/// </summary>
		private void buAlleGruppen_Click(object sender, System.EventArgs e)
		{		
			if( fenvitoListView2.Protected )		// keine Berechtigung
				return;

			if(this.fenvitoListView2.Items.Count > 0)
			{
				refreshTree = true;
				// Unlike the single-item handlers, moving all groups also marks the effective
				// rights as stale.
				this.bEffRoRe_Changed = true;
				// Einen nach dem anderen (mehr fällt mir z.Z. nicht ein) 
				this.fenvitoListView1.BeginUpdate();
				this.fenvitoListView2.BeginUpdate();
				// Abgleich von ListView
				foreach( ListViewItem lvi in fenvitoListView2.Items)
				{
					fenvitoListView2.DeleteItem(lvi);
					this.fenvitoListView1.Items.Add(lvi);

					// Datensatz aufsetzen
					zdtGroupRef.AddRow();
					// The selected group's tag is read again for every item; all items become
					// members of that one group.
					int gi = (int)ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
					zdtGroupRef[0] = gi;
					int li = ((FenvitoDataRow)lvi.Tag).GetInt32(0);
					zdtGroupRef[1] = li;
					int count = 0;
					if(gb1 == null)
					{	// wenn es noch nichts gibt-->1 Element
						gb1 = new int[1, 2];
					}
					else
					{	// sonst ein Element mehr; Verlängerung um ein Wert
						count = gb1.GetLength(0);
						int [,] newgb = new int[count + 1, 2];
						Array.Copy(gb1, newgb, count * 2);
						gb1 = newgb;
					}
					// Each moved item adds one (group, member) pair, just as in
					// fenvitoListView2_ItemActivate.
					gb1[count, 0] = gi;
					gb1[count, 1] = li;
				}
				this.fenvitoListView1.EndUpdate();
				this.fenvitoListView2.EndUpdate();
				gruppe.SetModified();
				UpdateButtons();
			}
		}


		/// <summary>
		/// alle links stehenden Gruppen werden rechts hinzugefügt
		/// </summary>
		private void buKeineGruppen_Click(object sender, System.EventArgs e)
		{
			if( fenvitoListView1.Protected )		// keine Berechtigung
				return;

			if(this.fenvitoListView1.Items.Count > 0)
			{
				refreshTree = true;
				bEffRoRe_Changed = true;
				// siehe links: speziell das endUpdate scheint das Problem zu loesen
				this.fenvitoListView1.BeginUpdate();
				this.fenvitoListView2.BeginUpdate();
				foreach(ListViewItem lvi in fenvitoListView1.Items)
				{
					fenvitoListView1.DeleteItem(lvi);
					fenvitoListView2.Items.Add(lvi);

					// Datensatz löschen
					int gi = (int)ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
					int li = ((FenvitoDataRow)lvi.Tag).GetInt32(0);
					zdtGroupRef.First();
					while (!zdtGroupRef.EOF)
					{
						if (zdtGroupRef.GetInt32(0) == gi &&
							zdtGroupRef.GetInt32(1) == li)
						{   // Eintrag gefunden --> DS löschen
							// und Array-Element löschen
							for(int i = 0; i < gb1.GetLength(0); i++)
							{
								if(gb1[i, 0] == gi && gb1[i, 1] == li)
								{
									// Same swap-with-last removal as in
									// fenvitoListView1_ItemActivate: the last row fills the gap and
									// count * 2 ints are copied.
									int count = gb1.GetLength(0) - 1;
									if(count != 0)
									{
										int [,] newgb = new int[count, 2];
										if(count != i)	// Merker vom letzten auf den gelöschten Richten
										{
											gb1[i, 0] = gb1[count, 0];
											gb1[i, 1] = gb1[count, 1];
										}
										Array.Copy(gb1, newgb, count * 2);
										gb1 = newgb;
										break;
									}
									gb1 = null;		// anderenfalls aufs keine Ref.mehr
									break;
								}
							}
							zdtGroupRef.DeleteRow();
							break;
						}
						zdtGroupRef.Next();
					}
				}
				this.fenvitoListView1.EndUpdate();
				this.fenvitoListView2.EndUpdate();
				gruppe.SetModified();
				UpdateButtons();
			}
		}


		/// <summary>Behandlung des Eintretens in das Tabellenblatt
		/// "effektive Rollen/RECHTE"</summary>
		private void Update_EffRollenRechte_Tab()
		{
			// The list is rebuilt only when bEffRoRe_Changed is set. Otherwise the list from the
			// last load is kept.
			if( bEffRoRe_Changed )
			{
				zlvEffRollenRechte.BeginUpdate();
				zlvEffRollenRechte.Items.Clear();
				if( gruppe.ID != -1 )
				{
					// Read_Gruppen fills slRollenRechte for this group, which is then read as
					// pairs of role and rights byte.
					gruppe.Read_Gruppen( gruppe.ID );
					int	rollenWert;
					string rolle;
					ListViewItem lvi;
					foreach( KeyValuePair<Rolle, byte> de in gruppe.slRollenRechte )
					{
						// Roles.list is looked up by value to get the role's name. Roles with no
						// entry (index -1) are left out of the list.
						rollenWert = Roles.list.IndexOfValue((byte)de.Key.Value);
						if( rollenWert != -1 )
						{
							rolle = Roles.list.GetKey( rollenWert ).ToString();
							lvi = new ListViewItem( rolle );
							lvi.SubItems.Add( Roles.Format( (byte)de.Value ) );
							zlvEffRollenRechte.Items.Add( lvi );
						}
					}
					// Sorts the list by column 0, the role name, in the direction set by the
					// second argument.
					zlvEffRollenRechte.SortBy(0, true);
				}
				zlvEffRollenRechte.EndUpdate();
			}
			// The flag is cleared even when nothing was reloaded, so the next reload waits for
			// MaskenLaden or buAlleGruppen/buKeineGruppen.
			bEffRoRe_Changed = false;
		}


		protected override void Dispose( bool disposing )
		{
			Trace.WriteLine("GroupForm Dispose", ">>>");
			// The group object is disposed on both dispose paths, and the field is set to null
			// afterwards.
			if( gruppe != null ){
				gruppe.Dispose();
				gruppe = null;
			}

			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GruppenverwaltungsFormular));
            this.tabControl1 = new WindowsControlLibrary.FenvitoTabControl();
            this.tpMitglieder = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buKeineGruppen = new WindowsControlLibrary.FenvitoButton();
            this.buAlleGruppen = new WindowsControlLibrary.FenvitoButton();
            this.ztbBeschreibung = new WindowsControlLibrary.FenvitoTextBox();
            this.label1 = new WindowsControlLibrary.FenvitoLabel();
            this.laGruppenname = new WindowsControlLibrary.FenvitoLabel();
            this.ztbGruppenname = new WindowsControlLibrary.FenvitoTextBox();
            this.fenvitoButton2 = new WindowsControlLibrary.FenvitoButton();
            this.fenvitoButton1 = new WindowsControlLibrary.FenvitoButton();
            this.label20 = new WindowsControlLibrary.FenvitoLabel();
            this.label19 = new WindowsControlLibrary.FenvitoLabel();
            this.fenvitoListView2 = new WindowsControlLibrary.FenvitoListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.fenvitoListView1 = new WindowsControlLibrary.FenvitoListView();
            this.chGruppe1 = new System.Windows.Forms.ColumnHeader();
            this.chBeschreibung1 = new System.Windows.Forms.ColumnHeader();
            this.tpBaumansicht = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new WindowsControlLibrary.FenvitoTreeView();
            this.tpRechte = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rollenRechte1 = new RollenRechte();
            this.label3 = new WindowsControlLibrary.FenvitoLabel();
            this.label2 = new WindowsControlLibrary.FenvitoLabel();
            this.tpEffRechte = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label27 = new WindowsControlLibrary.FenvitoLabel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label26 = new WindowsControlLibrary.FenvitoLabel();
            this.label25 = new WindowsControlLibrary.FenvitoLabel();
            this.label24 = new WindowsControlLibrary.FenvitoLabel();
            this.label23 = new WindowsControlLibrary.FenvitoLabel();
            this.zlvEffRollenRechte = new WindowsControlLibrary.FenvitoListView();
            this.chRollen = new System.Windows.Forms.ColumnHeader();
            this.chRechte = new System.Windows.Forms.ColumnHeader();
            this.ucSuchPanel = new GruppenSuchPanel();
            this.tabControl1.SuspendLayout();
            this.tpMitglieder.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpBaumansicht.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tpRechte.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tpEffRechte.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();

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
            this.toolBar.ButtonSize = new System.Drawing.Size(70, 40);
            this.toolBar.Size = new System.Drawing.Size(1012, 50);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.ControlGuid = new System.Guid("2605d75b-e388-4ef4-ba57-6234cbf6e5dd");
            this.tabControl1.Controls.Add(this.tpMitglieder);
            this.tabControl1.Controls.Add(this.tpBaumansicht);
            this.tabControl1.Controls.Add(this.tpRechte);
            this.tabControl1.Controls.Add(this.tpEffRechte);
            this.tabControl1.Location = new System.Drawing.Point(400, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(613, 598);
            this.tabControl1.TabIndex = 46;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpMitglieder
            // 
            this.tpMitglieder.Controls.Add(this.groupBox1);
            this.tpMitglieder.Location = new System.Drawing.Point(4, 24);
            this.tpMitglieder.Name = "tpMitglieder";
            this.tpMitglieder.Size = new System.Drawing.Size(605, 570);
            this.tpMitglieder.TabIndex = 0;
            this.tpMitglieder.Text = "Mitglieder";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.buKeineGruppen);
            this.groupBox1.Controls.Add(this.buAlleGruppen);
            this.groupBox1.Controls.Add(this.ztbBeschreibung);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.laGruppenname);
            this.groupBox1.Controls.Add(this.ztbGruppenname);
            this.groupBox1.Controls.Add(this.fenvitoButton2);
            this.groupBox1.Controls.Add(this.fenvitoButton1);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.fenvitoListView2);
            this.groupBox1.Controls.Add(this.fenvitoListView1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 568);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            // 
            // buKeineGruppen
            // 
            this.buKeineGruppen.Image = ((System.Drawing.Image)(resources.GetObject("buKeineGruppen.Image")));
            this.buKeineGruppen.Location = new System.Drawing.Point(288, 372);
            this.buKeineGruppen.Name = "buKeineGruppen";
            this.buKeineGruppen.Size = new System.Drawing.Size(28, 64);
            this.buKeineGruppen.TabIndex = 57;
            this.buKeineGruppen.Click += new System.EventHandler(this.buKeineGruppen_Click);
            // 
            // buAlleGruppen
            // 
            this.buAlleGruppen.Image = ((System.Drawing.Image)(resources.GetObject("buAlleGruppen.Image")));
            this.buAlleGruppen.Location = new System.Drawing.Point(288, 164);
            this.buAlleGruppen.Name = "buAlleGruppen";
            this.buAlleGruppen.Size = new System.Drawing.Size(28, 64);
            this.buAlleGruppen.TabIndex = 56;
            this.buAlleGruppen.Click += new System.EventHandler(this.buAlleGruppen_Click);
            // 
            // ztbBeschreibung
            // 
            this.ztbBeschreibung.BackColor = System.Drawing.SystemColors.Window;
            this.ztbBeschreibung.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ztbBeschreibung.Location = new System.Drawing.Point(104, 48);
            this.ztbBeschreibung.Name = "ztbBeschreibung";
            this.ztbBeschreibung.Size = new System.Drawing.Size(488, 21);
            this.ztbBeschreibung.TabIndex = 55;
            this.ztbBeschreibung.Validating += new System.ComponentModel.CancelEventHandler(this.ztbBeschreibung_Validating);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 21);
            this.label1.TabIndex = 54;
            this.label1.Text = "Beschreibung:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // laGruppenname
            // 
            this.laGruppenname.Location = new System.Drawing.Point(8, 16);
            this.laGruppenname.Name = "laGruppenname";
            this.laGruppenname.Size = new System.Drawing.Size(88, 21);
            this.laGruppenname.TabIndex = 53;
            this.laGruppenname.Text = "Gruppenname:";
            this.laGruppenname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ztbGruppenname
            // 
            this.ztbGruppenname.BackColor = System.Drawing.SystemColors.Window;
            this.ztbGruppenname.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ztbGruppenname.Location = new System.Drawing.Point(104, 16);
            this.ztbGruppenname.Name = "ztbGruppenname";
            this.ztbGruppenname.Size = new System.Drawing.Size(216, 21);
            this.ztbGruppenname.TabIndex = 52;
            this.ztbGruppenname.Validating += new System.ComponentModel.CancelEventHandler(this.ztbGruppenname_Validating);
            // 
            // fenvitoButton2
            // 
            this.fenvitoButton2.Image = ((System.Drawing.Image)(resources.GetObject("fenvitoButton2.Image")));
            this.fenvitoButton2.Location = new System.Drawing.Point(288, 308);
            this.fenvitoButton2.Name = "fenvitoButton2";
            this.fenvitoButton2.Size = new System.Drawing.Size(28, 56);
            this.fenvitoButton2.TabIndex = 51;
            this.fenvitoButton2.Click += new System.EventHandler(this.fenvitoListView1_ItemActivate);
            // 
            // fenvitoButton1
            // 
            this.fenvitoButton1.Image = ((System.Drawing.Image)(resources.GetObject("fenvitoButton1.Image")));
            this.fenvitoButton1.Location = new System.Drawing.Point(288, 236);
            this.fenvitoButton1.Name = "fenvitoButton1";
            this.fenvitoButton1.Size = new System.Drawing.Size(28, 64);
            this.fenvitoButton1.TabIndex = 50;
            this.fenvitoButton1.Click += new System.EventHandler(this.fenvitoListView2_ItemActivate);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(320, 80);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(120, 20);
            this.label20.TabIndex = 49;
            this.label20.Text = "verfügbare Gruppen:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 80);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 20);
            this.label19.TabIndex = 48;
            this.label19.Text = "Gruppenmitglieder:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fenvitoListView2
            // 
            this.fenvitoListView2.AllowColumnReorder = true;
            this.fenvitoListView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fenvitoListView2.BackColor = System.Drawing.SystemColors.Window;
            this.fenvitoListView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.fenvitoListView2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fenvitoListView2.FullRowSelect = true;
            this.fenvitoListView2.GridLines = true;
            this.fenvitoListView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.fenvitoListView2.HideSelection = false;
            this.fenvitoListView2.Location = new System.Drawing.Point(320, 104);
            this.fenvitoListView2.Name = "fenvitoListView2";
            this.fenvitoListView2.Protected = false;
            this.fenvitoListView2.Size = new System.Drawing.Size(274, 456);
            this.fenvitoListView2.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.fenvitoListView2.TabIndex = 47;
            this.fenvitoListView2.UseCompatibleStateImageBehavior = false;
            this.fenvitoListView2.View = System.Windows.Forms.View.Details;
            this.fenvitoListView2.ItemActivate += new System.EventHandler(this.fenvitoListView2_ItemActivate);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Gruppe";
            this.columnHeader1.Width = 96;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Beschreibung";
            this.columnHeader2.Width = 158;
            // 
            // fenvitoListView1
            // 
            this.fenvitoListView1.AllowColumnReorder = true;
            this.fenvitoListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fenvitoListView1.BackColor = System.Drawing.SystemColors.Window;
            this.fenvitoListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chGruppe1,
            this.chBeschreibung1});
            this.fenvitoListView1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fenvitoListView1.FullRowSelect = true;
            this.fenvitoListView1.GridLines = true;
            this.fenvitoListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.fenvitoListView1.HideSelection = false;
            this.fenvitoListView1.Location = new System.Drawing.Point(8, 104);
            this.fenvitoListView1.Name = "fenvitoListView1";
            this.fenvitoListView1.Protected = false;
            this.fenvitoListView1.Size = new System.Drawing.Size(274, 456);
            this.fenvitoListView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.fenvitoListView1.TabIndex = 46;
            this.fenvitoListView1.UseCompatibleStateImageBehavior = false;
            this.fenvitoListView1.View = System.Windows.Forms.View.Details;
            this.fenvitoListView1.ItemActivate += new System.EventHandler(this.fenvitoListView1_ItemActivate);
            // 
            // chGruppe1
            // 
            this.chGruppe1.Text = "Gruppe";
            this.chGruppe1.Width = 96;
            // 
            // chBeschreibung1
            // 
            this.chBeschreibung1.Text = "Beschreibung";
            this.chBeschreibung1.Width = 155;
            // 
            // tpBaumansicht
            // 
            this.tpBaumansicht.Controls.Add(this.groupBox3);
            this.tpBaumansicht.Location = new System.Drawing.Point(4, 24);
            this.tpBaumansicht.Name = "tpBaumansicht";
            this.tpBaumansicht.Size = new System.Drawing.Size(605, 570);
            this.tpBaumansicht.TabIndex = 1;
            this.tpBaumansicht.Text = "Baumansicht";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.treeView1);
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(600, 568);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.BackColor = System.Drawing.SystemColors.Window;
            this.treeView1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.treeView1.Location = new System.Drawing.Point(8, 18);
            this.treeView1.Name = "treeView1";
            this.treeView1.Protected = false;
            this.treeView1.Size = new System.Drawing.Size(584, 542);
            this.treeView1.TabIndex = 0;
            // 
            // tpRechte
            // 
            this.tpRechte.Controls.Add(this.groupBox2);
            this.tpRechte.Location = new System.Drawing.Point(4, 24);
            this.tpRechte.Name = "tpRechte";
            this.tpRechte.Size = new System.Drawing.Size(605, 570);
            this.tpRechte.TabIndex = 2;
            this.tpRechte.Text = "Rollen/Rechte";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.rollenRechte1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(600, 568);
            this.groupBox2.TabIndex = 55;
            this.groupBox2.TabStop = false;
            // 
            // rollenRechte1
            // 
            this.rollenRechte1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rollenRechte1.arrayRollenRechte = new byte[0];
            this.rollenRechte1.editiermodus = false;
            this.rollenRechte1.Location = new System.Drawing.Point(8, 40);
            this.rollenRechte1.Name = "rollenRechte1";
            this.rollenRechte1.Size = new System.Drawing.Size(585, 528);
            this.rollenRechte1.TabIndex = 59;
            this.rollenRechte1.RoleChanged += new System.EventHandler( this.rollenRechte1_RoleChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 20);
            this.label3.TabIndex = 57;
            this.label3.Text = "Gruppenrollen:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(352, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 20);
            this.label2.TabIndex = 58;
            this.label2.Text = "verfügbare Rollen:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpEffRechte
            // 
            this.tpEffRechte.Controls.Add(this.groupBox5);
            this.tpEffRechte.Location = new System.Drawing.Point(4, 24);
            this.tpEffRechte.Name = "tpEffRechte";
            this.tpEffRechte.Size = new System.Drawing.Size(605, 570);
            this.tpEffRechte.TabIndex = 3;
            this.tpEffRechte.Text = "eff. Rollen/Rechte";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.groupBox6);
            this.groupBox5.Controls.Add(this.zlvEffRollenRechte);
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(604, 570);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 16);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(134, 20);
            this.label27.TabIndex = 60;
            this.label27.Text = "effektive Gruppenrollen";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Location = new System.Drawing.Point(328, 34);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(104, 120);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = " Rechte erteilt";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 96);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(88, 16);
            this.label26.TabIndex = 13;
            this.label26.Text = "Löschen (X)";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 72);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(88, 16);
            this.label25.TabIndex = 12;
            this.label25.Text = "Erstellen (N)";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 48);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 16);
            this.label24.TabIndex = 11;
            this.label24.Text = "Schreiben (S)";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 16);
            this.label23.TabIndex = 10;
            this.label23.Text = "Lesen (L)";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zlvEffRollenRechte
            // 
            this.zlvEffRollenRechte.AllowColumnReorder = true;
            this.zlvEffRollenRechte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.zlvEffRollenRechte.BackColor = System.Drawing.SystemColors.Window;
            this.zlvEffRollenRechte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRollen,
            this.chRechte});
            this.zlvEffRollenRechte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zlvEffRollenRechte.FullRowSelect = true;
            this.zlvEffRollenRechte.GridLines = true;
            this.zlvEffRollenRechte.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.zlvEffRollenRechte.HideSelection = false;
            this.zlvEffRollenRechte.Location = new System.Drawing.Point(8, 40);
            this.zlvEffRollenRechte.Name = "zlvEffRollenRechte";
            this.zlvEffRollenRechte.Protected = false;
            this.zlvEffRollenRechte.Size = new System.Drawing.Size(304, 520);
            this.zlvEffRollenRechte.TabIndex = 5;
            this.zlvEffRollenRechte.UseCompatibleStateImageBehavior = false;
            this.zlvEffRollenRechte.View = System.Windows.Forms.View.Details;
            // 
            // chRollen
            // 
            this.chRollen.Text = "Rollen";
            this.chRollen.Width = 233;
            // 
            // chRechte
            // 
            this.chRechte.Text = "Rechte";
            this.chRechte.Width = 51;
            // 
            // ucSuchPanel
            // 
            this.ucSuchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucSuchPanel.AutomatischeSuche = true;
            this.ucSuchPanel.Location = new System.Drawing.Point(0, 48);
            this.ucSuchPanel.Name = "ucSuchPanel";
            this.ucSuchPanel.ProtectedSperre = true;
            this.ucSuchPanel.Size = new System.Drawing.Size(392, 600);
            this.ucSuchPanel.SucheBeimStart = true;
            this.ucSuchPanel.TabIndex = 49;
            // 
            // GruppenverwaltungsFormular
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(1012, 649);
            this.Controls.Add(this.ucSuchPanel);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GruppenverwaltungsFormular";
            this.Text = "Gruppenverwaltung";
            this.Controls.SetChildIndex(this.tabControl1, 0); 
            this.Controls.SetChildIndex(this.ucSuchPanel, 0);
            this.Controls.SetChildIndex(this.buErweitern, 0);
            this.Controls.SetChildIndex(this.buOK, 0);
            this.Controls.SetChildIndex(this.buAbbrechen, 0);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.tabControl1.ResumeLayout(false);
            this.tpMitglieder.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpBaumansicht.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tpRechte.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tpEffRechte.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

	}
}
