/*
 * Lets users browse, create, copy, edit, delete and save user groups. A search panel lists the
 * groups, and selecting one fills five tabs: name and description, assigned and available
 * subgroups, a subgroup tree, role rights, effective rights and members. All data flows through
 * one Gruppe object, whose group table and link table the form borrows; gb1 mirrors the link pairs
 * in memory for the cycle checks and tree building. Moving groups between the two lists updates
 * both link stores and marks gruppe modified. The tree and effective-rights tabs are rebuilt
 * lazily through flags, and SwitchButtons sets the toolbar state for each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Globalization;
using CallaTia;

namespace WindowsControlLibrary.Benutzerverwaltung
{
	/// <summary>
	/// A group is tracked through three things that must stay in step: the search list item (Tag =
	/// group ID, 0 for an unsaved new group), the current row of zdtGroup, and gruppe.
	/// </summary>
	public class GruppenverwaltungsFormular : FenvitoBaseForm2
	{
		#region Variablen

		/// <summary>
		/// Group-to-group link table taken from gruppe: column 0 holds a group ID, column 1 the ID
		/// of a group assigned to it.
		/// </summary>
		private FenvitoDataTable zdtGroupRef;
		/// <summary>
		/// Group table taken from gruppe; Locate, NextLeaf and the MaskenLaden loop all move its
		/// cursor, so a group must be located again before its row is read.
		/// </summary>
		private FenvitoDataTable zdtGroup;
		/// <summary>
		/// Row of the group being edited; the Validating handlers write into it, so Bearbeiten, Neu
		/// or Kopieren must have set it first.
		/// </summary>
		private FenvitoDataRow zdr = null;
		private Gruppe gruppe;
		private Roles roles;
		/// <summary>
		/// Set whenever assignments change; the tree tab is rebuilt on its next selection, and
		/// Refresh_Tree clears the flag.
		/// </summary>
		private bool refreshTree;
		/// <summary>
		/// In-memory copy of the zdtGroupRef pairs, row i = (group ID, assigned group ID); null
		/// while there are no links. Every add and remove in the form changes it together with
		/// zdtGroupRef.
		/// </summary>
		private int[,] gb1;
		/// <summary>
		/// Column ordinals of zdtGroup, looked up once in the constructor and used to write text
		/// box values into zdr.
		/// </summary>
		private int iName, iBeschreibung, iRollenRechte;
		private System.ComponentModel.IContainer components;
		private BaseControls.FenvitoTabControl tabControl1;
		private BaseControls.FenvitoTreeView treeView1;
		private TabPage tpBaumansicht;
		private TabPage tpRechte;
		private GruppenSuchPanel ucSuchPanel;
		private TabPage tpGruppe;
		private GroupBox groupBox1;
		private BaseControls.FenvitoButton buKeineGruppen;
		private BaseControls.FenvitoButton buAlleGruppen;
		private BaseControls.FenvitoTextBox ztbBeschreibung;
		private BaseControls.FenvitoLabel label1;
		private BaseControls.FenvitoLabel laGruppenname;
		private BaseControls.FenvitoTextBox ztbGruppenname;
		private BaseControls.FenvitoButton fenvitoButton2;
		private BaseControls.FenvitoButton fenvitoButton1;
		private BaseControls.FenvitoLabel label20;
		private BaseControls.FenvitoLabel label19;
		private FenvitoListView fenvitoListView2;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private FenvitoListView fenvitoListView1;
		private ColumnHeader chGruppe1;
		private ColumnHeader chBeschreibung1;
		private GroupBox groupBox2;
		private BaseControls.FenvitoLabel label2;
		private BaseControls.FenvitoLabel label3;
		private RollenRechte rollenRechte1;
		private GroupBox groupBox3;
		private TabPage tpEffRechte;
		private GroupBox groupBox5;
		private BaseControls.FenvitoLabel label27;
		private GroupBox groupBox6;
		private BaseControls.FenvitoLabel label26;
		private BaseControls.FenvitoLabel label25;
		private BaseControls.FenvitoLabel label24;
		private BaseControls.FenvitoLabel label23;
		private FenvitoListView zlvEffRollenRechte;
		private ColumnHeader chRollen;
		private ColumnHeader chRechte;
		private TabPage tpMitglieder;
		private GroupBox groupBox4;
		private FenvitoListView zlvBenutzer;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader4;

		/// <summary>
		/// True while the effective rights list is stale; it starts true so the first visit to that
		/// tab fills it.
		/// </summary>
		private bool bEffRoRe_Changed = true;

		#endregion

		/// <summary>
		/// Builds only the controls; it loads no data and attaches no list handlers.
		/// </summary>
		public GruppenverwaltungsFormular() : base(LizenzTyp.Demo, "42")
		{
			Trace.WriteLine("GroupForm1",">>>");
			InitializeComponent();
			if (User.Current != null)
			{
				this.tsKopieren.Visible=true;
			}	//if
		}	//constructor()

		public GruppenverwaltungsFormular(User User) : base(LizenzTyp.Demo, "42")
		{
			Trace.WriteLine("GroupForm2",">>>");
			InitializeComponent();

			if (User.Current != null)
			{
				ActiveControl=ucSuchPanel.tbSuche;

				base.user = User;
				base.dbConn = user.Datenbankverbindung;

				base.InitFenvitoBaseClass(ucSuchPanel,tabControl1,false);

				this.tsKopieren.Visible=true;

				ucSuchPanel.User = this.user;

				// Selecting a group loads it into the tabs; activating it starts editing.
				ucSuchPanel.lvGruppen.SelectedIndexChanged += new EventHandler(this.lvGruppen_SelectedIndexChanged);
				ucSuchPanel.lvGruppen.ItemActivate += new EventHandler(this.lvGruppen_ItemActivate);			
			
				gruppe = new Gruppe();
				// LoadGroups must run before the GetOrdinal calls because it is what assigns
				// zdtGroup.
				this.LoadGroups();
				iName = zdtGroup.GetOrdinal("aName");
				iBeschreibung = zdtGroup.GetOrdinal("aBeschreibung");
				iRollenRechte = zdtGroup.GetOrdinal("blobRollenRechte");
				roles = new Roles();

				// Start in view mode with an empty mask and toolbar state 0.
				Editiermodus(false);
				this.LeereMaskeLaden(tabControl1);
				this.SwitchButtons(0);
				this.PrepareButtons(this.SuchDialogModus);

				this.ChangedHandlerInstallieren(this);

				// This runs after ChangedHandlerInstallieren; the role check boxes are detached
				// from DatensatzWurdeVerändert, so role edits are reported through
				// rollenRechte1_RoleChanged instead.
				EventHandler ev = new EventHandler(this.DatensatzWurdeVerändert);
				rollenRechte1.cbRoleRead_A.ContentChanged  -= ev;
				rollenRechte1.cbRoleWrite_A.ContentChanged  -= ev;
				rollenRechte1.cbRoleCreate_A.ContentChanged  -= ev;
				rollenRechte1.cbRoleDelete_A.ContentChanged  -= ev;
				rollenRechte1.cbRoleRead_D.ContentChanged  -= ev;
				rollenRechte1.cbRoleWrite_D.ContentChanged  -= ev;
				rollenRechte1.cbRoleCreate_D.ContentChanged  -= ev;
				rollenRechte1.cbRoleDelete_D.ContentChanged  -= ev;

				// A search for '*' fills the group list at start-up.
				ucSuchPanel.SuchfeldFokussieren();
				ucSuchPanel.tbSuche.Text = "*";
				ucSuchPanel.SucheBeginnen();
			}
		}

		/// <summary>
		/// UpdateButtons reads Modified through this to enable Save and Discard.
		/// </summary>
		protected override IDatensatz Datensatz => gruppe;

		#region Überschriebene OnKlick-Methoden

		protected override void Bearbeiten()
		{
			if(!editiermodus && PermSet.Edit)
			{
				try
				{
					// If QueryEditmode returns true, LoadGroups re-reads the tables and rebuilds
					// gb1; any exception here shows a warning and leaves the form in view mode.
					if(gruppe.QueryEditmode())
						LoadGroups();

					// An ID of -1 means the group no longer exists; its item is deselected and no
					// editing starts.
					if(gruppe.ID == -1)
					{
						MessageBox.Show(this,Sprachtools.Translate("Die Gruppe wurde bereits gelöscht."),Sprachtools.Translate(" Gruppen"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						ucSuchPanel.lvGruppen.SelectedItems[0].Selected = false;
						ucSuchPanel.SuchfeldFokussieren();
						return;
					}	//if (Gruppe nicht mehr in Tabelle)

					// Taken from the table's current row, which is the group located when it was
					// selected.
					zdr = zdtGroup.CurrentDataRow;

					gruppe.Select();
				}	//try
				catch(Exception ex)
				{
					MessageBox.Show(this,Sprachtools.Translate("Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}",ex.Message),Sprachtools.Translate(" Gruppen"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}	//catch

				// State 3 leaves only Delete and Print enabled and sets editiermodus only with
				// GrpWrite.
				base.Editiermodus(true);
				rollenRechte1.Editiermodus = true;
				rollenRechte1.ProtectCheckBoxes();
				this.SwitchButtons(3);
			}	//if
		}	//Bearbeiten()

		/// <summary>
		/// Classifies group GI relative to group LI using gb1. It returns -1 if LI directly
		/// contains GI (checked only at the top level, LV 1), 0 if GI contains LI directly or
		/// through other groups, and 1 otherwise. With gb1 = {(1,2),(3,1)}: Depend(1,2,1) hits row
		/// 0 and returns -1. Depend(1,3,1) finds row 1 (3 contains 1) and returns 0. Depend(1,4,1)
		/// follows row 1 into Depend(3,4,2), finds no group containing 3 and returns 1. Rows are
		/// checked in order, so the first matching row decides.
		/// </summary>
		private int Depend(int LI,int GI,int LV)
		{
			// With no links at all, every group counts as available.
			if (gb1 == null)
				return 1;
			for (int i = 0;i < gb1.GetLength(0);i ++)
			{
				if (gb1[i,0] == LI && gb1[i,1] == GI && LV == 1)
					return -1;
				if (gb1[i,1] == LI)
				{
					if (gb1[i,0] == GI)
						return 0;
					if (Depend(gb1[i,0],GI,LV + 1) == 0)
						return 0;
				}	//if
			}	//for
			return 1;
		}	//Depend()

		/// <summary>
		/// Duplicates the selected group under a new name, adds it to the search list and shows it
		/// in view mode (state 1).
		/// </summary>
		protected override void Kopieren()
		{
			FenvitoListView listViewNav = this.ucSuchPanel.lvGruppen;

			if ((!editiermodus) && (listViewNav.SelectedItems != null && listViewNav.SelectedItems.Count > 0) && (PermSet.New))
			{
				try
				{
					if (gruppe.QueryEditmode())
						this.LoadGroups();
				}
				catch(Exception ex)
				{
					MessageBox.Show(this,Sprachtools.Translate("Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}",ex.Message),Sprachtools.Translate(" Gruppen"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}//catch

				//Name der neuen Gruppe sollte sich von der Ursprungsgruppe unterscheiden
				string gruppenname = "Kopie von " + gruppe.Name;

				// Fetches every existing name that starts with the copy name, sorted, so a
				// numbered suffix can be chosen.
				IList cpGrp = dbConn.getSingleColumn_Raw("SELECT aName FROM benutzergruppen WHERE aName LIKE " + DbTools.ValueToDBValue(gruppenname + "%") + " ORDER BY aName");
				// iCarrier rises by one each time a name's suffix equals ' (iCarrier)'. For 'Kopie
				// von A', 'Kopie von A (1)', 'Kopie von A (2)': the empty suffix is skipped, '
				// (1)' raises the carrier to 2 and ' (2)' raises it to 3, giving 'Kopie von A
				// (3)'. With only 'Kopie von A' present the result is 'Kopie von A (1)'. A suffix
				// that doesn't match leaves the carrier as it is.
				if (cpGrp.Count > 0)
				{
					// Den passenden Namen stellen
					int iCarrier = 1; // Versuchsträger
					string sPastPattern = " ({0})"; // Prüfmuster
					foreach (string actSubName in cpGrp)
					{
						string actSubPast = actSubName.Remove(0, gruppenname.Length); // Evt. Anhänge

						// Bisher vorhanden ?
						if (actSubPast != "")
						{
							int i = iCarrier;
							// Breaks at the first i whose pattern differs from the suffix, so this
							// loop runs at most two rounds per name.
							for (; i < 1000; i++)
							{
								if (actSubPast != string.Format(sPastPattern, i.ToString()))
									break;
							}
							//	Spitzenumfang ?
							iCarrier = i;
						}	// if
					}	// foreach
					// Endsumme: Carrierwert -> Verwendete Phantasiezahl
					gruppenname += string.Format(sPastPattern, iCarrier.ToString());
				}   // if

				string sDescription = gruppe.Beschreibung; // Die alte Beschreibung

				int id = 0;
				try
				{
					// Duplicate reports its own errors, so a failure just ends the copy.
					id = gruppe.Duplicate(gruppe.ID,gruppenname);		
				}
				catch(Exception)//Auftretende Exceptions wurden bereits in Klasse behandelbar gemacht
				{
					return;	
				}

				// Eine fiktive ListViewItem erstellen
				ListViewItem lvi = new ListViewItem();
				// Tag holds the new group's ID. Selecting the item raises the list's
				// SelectedIndexChanged, which locates and loads the group by that Tag.
				lvi.Tag = id;
				lvi.Text = id.ToString();
				lvi.SubItems.Add(gruppenname);
				lvi.SubItems.Add(sDescription);
				//In der ListView erscheinen lassen
				ucSuchPanel.lvGruppen.Items.Add(lvi);
				lvi.Focused = true;
				lvi.Selected = true;

				MaskenLaden();
				SwitchButtons(1);
				// MaskenLaden leaves the cursor of zdtGroup after its last row, so the group is
				// located again before zdr is taken.
				zdtGroup.Locate("GruppenID", gruppe.ID.ToString());
				zdr = zdtGroup.CurrentDataRow;
			}	//if
		}	//Kopieren()

		protected override void Löschen()
		{
			// Needs a selected item in the search list. gruppe leaves edit mode on both the
			// success and the failure path.
			if(PermSet.Delete && (MessageBox.Show(this,Sprachtools.Translate("Möchten Sie diese Benutzergruppe wirklich löschen?"),Sprachtools.Translate(" Benutzergruppe löschen ..."),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes))
			{
				ListViewItem aktLVI = ucSuchPanel.lvGruppen.SelectedItems[0];
				try
				{
					gruppe.Delete();
				}
				catch(Exception ex)
				{
					MessageBox.Show(this,Sprachtools.Translate("Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}",ex.Message),Sprachtools.Translate(" Gruppen"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					gruppe.LeaveEditmode();
					return;
				}
				// The list item is only removed when Delete succeeds.
				ucSuchPanel.lvGruppen.DeleteItem(aktLVI);
				gruppe.LeaveEditmode();
			}	//if
		}	//Löschen()

		/// <summary>
		/// Takes gruppe's current group and link tables and rebuilds gb1 from the first two columns
		/// of the link table, one row per link in table order; three link rows give a 3x2 array.
		/// Only a non-empty link table rebuilds gb1.
		/// </summary>
		private void LoadGroups()
		{
			this.zdtGroup = gruppe.zdtGroup;
			this.zdtGroupRef = gruppe.zdtGroupRef;
			int iRefCount = this.zdtGroupRef.RowCount;

			if (iRefCount != 0)
			{
				this.gb1 = new int[iRefCount,2];
				iRefCount = 0;
				this.zdtGroupRef.First();
				while (!this.zdtGroupRef.EOF)
				{
					this.gb1[iRefCount,0] = this.zdtGroupRef.GetInt32(0);
					this.gb1[iRefCount,1] = this.zdtGroupRef.GetInt32(1);
					iRefCount ++;
					this.zdtGroupRef.Next();
				}	//while
			}	//if
		}	//LoadGroups()

		protected override void MaskenLaden()
		{
			// Fills the tabs for the group at zdtGroup's current row, which the caller must have
			// located; ID -1 shows an empty mask instead.
			if(gruppe.ID == -1)
			{
				this.LeereMaskeLaden(this.tabControl1);
				return;
			}	//if

			//Tree Update Begin
			this.treeView1.BeginUpdate();
			this.treeView1.Nodes.Clear();
			//ListView Update Begin
			this.fenvitoListView1.BeginUpdate();
			this.fenvitoListView2.BeginUpdate();
			//ListView leeren
			this.fenvitoListView1.Items.Clear();
			this.fenvitoListView2.Items.Clear();

			int iLevel  = 0;
			// These are read before NextLeaf, which moves the cursor with Locate.
			int iRefID = zdtGroup.GetInt32(0);
			string sRefName = zdtGroup.GetString(1);

			ztbGruppenname.Text = sRefName;
			ztbBeschreibung.Text = zdtGroup.GetString(2);
			//Create Root Node on TreeView
			this.treeView1.Sorted = false;
			this.treeView1.Nodes.Add(zdtGroup.GetString(1));
			this.NextLeaf(this.treeView1.Nodes[0],iRefID,ref iLevel);
			TreeNode tnDummy = this.treeView1.Nodes.Add("Z@Z@Z@Z@Z@Z");
			this.treeView1.Sorted = true;
			this.treeView1.Nodes.Remove(tnDummy);
			this.treeView1.ExpandAll();
			
			// Each other group is placed by Depend. -1 (already assigned) goes to fenvitoListView1
			// and 1 to the available fenvitoListView2. 0 means the group contains this one, so it
			// goes into neither list and can't be assigned.
			this.zdtGroup.First();
			ListViewItem lvi;
			int i;
			string sUName;
			while (!this.zdtGroup.EOF)
			{
				i = this.zdtGroup.GetInt32(0);
				sUName = this.zdtGroup.GetString(1);
				// The group itself is skipped by name, not by ID.
				if (sUName != sRefName)
				{
					switch (Depend(iRefID,i,1))
					{
						case -1 :
							lvi = new ListViewItem(sUName);
							lvi.SubItems.Add(this.zdtGroup.GetString(2));
							// Tag keeps the data row so the move handlers can read the group ID
							// from its column 0.
							lvi.Tag = this.zdtGroup.CurrentDataRow;
							this.fenvitoListView1.Items.Add(lvi);
							break;
						case 0 :
						break;
						default :
							lvi = new ListViewItem(sUName);
							lvi.SubItems.Add(this.zdtGroup.GetString(2));
							lvi.Tag = this.zdtGroup.CurrentDataRow;
							this.fenvitoListView2.Items.Add(lvi);
							break;
					}	//switch
				}	//if
				this.zdtGroup.Next();
			}	//while

			//Falls ein Item gefocused ist ==> deselektieren
			if(this.fenvitoListView1.SelectedItems.Count > 0)
				this.fenvitoListView1.SelectedItems[0].Selected = false;
			if(this.fenvitoListView2.SelectedItems.Count > 0)
				this.fenvitoListView2.SelectedItems[0].Selected = false;

			this.treeView1.EndUpdate();
			this.fenvitoListView1.EndUpdate();
			this.fenvitoListView2.EndUpdate();

			// The rights editor gets the current edit state and the group's rights array.
			this.rollenRechte1.Editiermodus = this.editiermodus;
			this.rollenRechte1.ArrayRollenRechte = gruppe.blobRollenRechte;
			this.rollenRechte1.MaskenLaden();

			// Effective rights are rebuilt now only if their tab is showing; otherwise they are
			// rebuilt on the next visit.
			this.bEffRoRe_Changed = true;
			if (this.tabControl1.SelectedTab == this.tpEffRechte)
				this.Update_EffRollenRechte_Tab();

			this.zlvBenutzer.BeginUpdate();
			this.zlvBenutzer.Items.Clear();
			
			DB_Connection dbConn = this.dbConn;
			// Members are read from the database again on every load, through user_gruppen joined
			// to USER.
			string sql = "SELECT u.aUserName,CONCAT(u.aVName, ' ', u.aName) AS Vollname "
					+"FROM user_gruppen ug JOIN USER u ON ug.UserID=u.UserID "
					+"WHERE ug.GruppenID=" + this.gruppe.ID.ToString();
			FenvitoDataTable ztbBenutzer = new FenvitoDataTable(dbConn,sql);

			ztbBenutzer.First();
			while (!ztbBenutzer.EOF)
			{
				// A two-element array gives the item the second subitem that holds the full name.
				lvi = new ListViewItem(new string[2]);
				lvi.Text = ztbBenutzer.GetString("aUsername");
				lvi.SubItems[1].Text = ztbBenutzer.GetString("Vollname");
				this.zlvBenutzer.Items.Add(lvi);

				ztbBenutzer.Next();
			}

			this.zlvBenutzer.EndUpdate();
		}	//MaskenLaden()

		protected override void Neu()
		{
			// Starts a new group by adding a row with a translated default name and a placeholder
			// list item tagged 0, then opens it in state 2. Speichern and Verwerfen find the
			// placeholder again by that Tag 0.
			if(!editiermodus && PermSet.New)
			{
				//Die Selektion von "ucSuchPanel.lvGruppen" beibehalten bis Verwerfen bzw. Speichern
				FenvitoListView listViewNav = this.ucSuchPanel.lvGruppen;
				if (listViewNav.SelectedItems != null && listViewNav.SelectedItems.Count > 0)
					listViewNav.SelectedItems[0].Selected = false;

				try
				{
					if (gruppe.QueryEditmode())
						this.LoadGroups();
				}
				catch(Exception ex)
				{
					MessageBox.Show(this,Sprachtools.Translate("Die Gruppentabellen sind z.Z. in Bearbeitung.\n{0}",ex.Message),Sprachtools.Translate(" Gruppen"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}//catch

				// Creating also requires GrpCreate in the user's rights, besides PermSet.New.
				if (!user.Rechte.Permission(Access.GrpCreate))
					return;

				//Diesen default Name brauchen wir für den Update später
				string defaultGroup = Sprachtools.Translate("Neue Gruppe");

				//Datarow anfügen
				gruppe.Add(defaultGroup,"",null);				

				//Eine fiktive ListViewItem erstellen
				ListViewItem lvi = new ListViewItem();
				lvi.Tag = 0;
				lvi.Text = Sprachtools.Translate("0");
				lvi.SubItems.Add(defaultGroup);
				lvi.SubItems.Add("");
				//In der ListView erscheinen lassen
				ucSuchPanel.lvGruppen.Items.Add(lvi);
				//und direkt fokussieren impliziert automatisch die SelectedIndexChanged Event von alleSuchPanel.lvGruppen, weil
				lvi.Focused = true;
				lvi.Selected = true;			

				Editiermodus(true);			
								
				MaskenLaden();
				SwitchButtons(2);
				// Marking gruppe modified lets UpdateButtons enable Save and Discard before
				// anything has been typed.
				gruppe.SetModified();

				zdtGroup.Locate("GruppenID", gruppe.ID.ToString());
				zdr = zdtGroup.CurrentDataRow;
			}	//if
		}	//Neu()

		private void NextLeaf(TreeNode TN, int IDX, ref int Level)
		{
			// Adds one child node for each gb1 row whose first column is IDX, then recurses into
			// that child. Linked groups missing from zdtGroup are skipped together with their
			// subtrees. Level counts the depth, and nothing is added beyond 32, which also ends a
			// loop in the links. Links (1,2),(2,3) under root 1 give 1 > 2 > 3.
			if (this.gb1 == null || Level > 32)
				return;
			bool blFound = false;
			for (int i = 0;i < this.gb1.GetLength(0);i ++)
			{
				if (this.gb1[i,0] != IDX)
				{
					// Rows for IDX need not be contiguous, so the scan goes on over all rows.
					if (blFound)
						continue;
				}
				else
				{
					blFound = true;
					int zwIDX = this.gb1[i,1];
					if (this.zdtGroup.Locate("GruppenID",zwIDX.ToString()))
					{
						TN.Nodes.Add(this.zdtGroup.GetString(1));
						Level ++;
						this.NextLeaf(TN.Nodes[TN.Nodes.Count - 1],this.gb1[i,1],ref Level);
						Level --;
					}	//if
				}	//if
			}	//for
		}	//NextLeaf()

		private void Refresh_Tree()
		{	
			// Rebuilds only the tree, the same way MaskenLaden does, for the group selected in the
			// search list. The flag is cleared first, so even an early return counts as refreshed.
			this.refreshTree = false;

			FenvitoListView listViewNav = this.ucSuchPanel.lvGruppen;

			if (listViewNav.SelectedItems == null || listViewNav.SelectedItems.Count == 0)
				return;

			int lID = (int)listViewNav.SelectedItems[0].Tag;
			if (lID == -1)
				return;

			//Tree Update Begin
			this.treeView1.BeginUpdate();
			this.treeView1.Nodes.Clear();

			this.treeView1.Sorted = false;
			this.zdtGroup.Locate("GruppenID",lID.ToString());
			//Create Root Node on TreeView
			this.treeView1.Nodes.Add(this.zdtGroup.GetString(1));
			int iLevel  = 0;
			this.NextLeaf(this.treeView1.Nodes[0],lID,ref iLevel);
			TreeNode tnDummy = this.treeView1.Nodes.Add("Z@Z@Z@Z@Z@Z");
			this.treeView1.Sorted = true;
			this.treeView1.Nodes.Remove(tnDummy);
			
			this.treeView1.ExpandAll();
			this.treeView1.EndUpdate();
		}	//Refresh_Tree()

		protected override bool Speichern()
		{
			// Validation writes the text boxes into zdr; the role rights are copied into gruppe,
			// and then the group is saved. Returns false only after a failed save; without edit
			// mode or rights it returns true without saving.
			if(this.editiermodus && user.Rechte.Permission(Access.GrpWrite) && PermSet.Edit)
			{
				//Validate any changes to the dataset
				ValidateAllControls(tabControl1);
				try
				{

					// The item is found before Save. For a new group it still carries Tag 0, which
					// is replaced by the ID gruppe holds after Save.
					ListViewItem lvi = ucSuchPanel.lvGruppen.FindByTag(gruppe.ID);
					gruppe.blobRollenRechte = rollenRechte1.ArrayRollenRechte;

					gruppe.Save();

					if(lvi != null)
					{
						if((int)lvi.Tag == 0)
						{
							lvi.Tag = gruppe.ID;
							lvi.Text = gruppe.ID.ToString();
						}
						lvi.SubItems[1].Text = ztbGruppenname.Text;
						lvi.SubItems[2].Text = ztbBeschreibung.Text;
					}

				}
				catch(DatabaseLibrary.Base.FenvitoDuplicateEntryException)
				{
					FenvitoEvents.Notification(Sprachtools.Translate("Der Gruppenname existiert schon."),Sprachtools.Translate("Fehler beim Speichern der Gruppe"));
					return false;
				}
				catch(Exception ex)
				{
					FenvitoEvents.Notification(ex,Sprachtools.Translate("Fehler beim Speichern der Gruppe"));
					return false;
				}
			}	//if
			return true;
		}	//Speichern()
		
		/// <summary>
		/// Toolbar states: 0 nothing selected, 1 a group shown, 2 a new group being edited, 3 an
		/// existing group being edited. Each action is enabled only with its matching Grp
		/// permission; editiermodus is set and passed on to the rights editor.
		/// </summary>
		private void SwitchButtons(int I)
		{
			Rechte RP = user.Rechte;

			switch (I)
			{
				case 0:
					this.tsNeu.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpCreate);
					this.tsBearbeiten.Enabled = false;
					this.tsKopieren.Enabled = false;
					this.tsSpeichern.Enabled = false;
					this.tsVerwerfen.Enabled = false;
					this.tsLöschen.Enabled = false;
					this.tsDrucken.Enabled = false;
					this.editiermodus = false;
					break;
				case 1:
					this.tsNeu.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpCreate);
					this.tsBearbeiten.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpWrite);
					this.tsKopieren.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpCreate);
					this.tsSpeichern.Enabled = false;
					this.tsVerwerfen.Enabled = false;
					this.tsLöschen.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpDelete);
					this.tsDrucken.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpRead);
					this.editiermodus = false;
					break;
				case 2:
					this.tsNeu.Enabled = false;
					this.tsBearbeiten.Enabled = false;
					this.tsKopieren.Enabled = false;
					this.tsSpeichern.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpWrite);
					this.tsVerwerfen.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpWrite);
					this.tsLöschen.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpDelete);
					this.tsDrucken.Enabled = false;
					// In state 2 editing depends on GrpCreate; state 3 uses GrpWrite.
					this.editiermodus = RP.Permission(DatabaseLibrary.Base.Access.GrpCreate);
					break;
				case 3:
					this.tsNeu.Enabled = false;
					this.tsBearbeiten.Enabled = false;
					this.tsKopieren.Enabled = false;
					this.tsSpeichern.Enabled = false;
					this.tsVerwerfen.Enabled = false;
					this.tsLöschen.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpDelete);
					this.tsDrucken.Enabled = RP.Permission(DatabaseLibrary.Base.Access.GrpRead);
					this.editiermodus = RP.Permission(DatabaseLibrary.Base.Access.GrpWrite);
					break;
			}	//switch
			this.rollenRechte1.Editiermodus = this.editiermodus;
		}	//SwitchButtons()

		protected override void UpdateButtons()
		{
			// In edit mode, Save and Discard follow gruppe's Modified flag.
			if(this.editiermodus == true)
			{
				this.tsSpeichern.Enabled = (this.Datensatz.Modified);
				this.tsVerwerfen.Enabled = (this.Datensatz.Modified);
			}
			PrepareButtons(this.SuchDialogModus);
		}	//UpdateButtons()

		private void Update_EffRollenRechte_Tab()
		{
			// Refills the list only while the flag is set. It uses Read_Gruppen for the current
			// group, skips Rolle.Null and sorts by role name; for ID -1 the list is just cleared.
			if (this.bEffRoRe_Changed)
			{
				this.zlvEffRollenRechte.BeginUpdate();
				this.zlvEffRollenRechte.Items.Clear();

				if (this.gruppe.ID != -1)
				{

					this.gruppe.Read_Gruppen(this.gruppe.ID);
					
					foreach (KeyValuePair<Rolle,byte> kvp in this.gruppe.slRollenRechte)
					{
						Rolle aktRolle = (Rolle)kvp.Key;
						if (aktRolle != Rolle.Null)
						{
							ListViewItem lvi = new ListViewItem(aktRolle.Name);
							lvi.SubItems.Add(Roles.Format(kvp.Value));
							this.zlvEffRollenRechte.Items.Add(lvi);
						}	//if
					}	//foreach

					this.zlvEffRollenRechte.SortBy(0,true);
				}	//if				
				this.zlvEffRollenRechte.EndUpdate();

				this.bEffRoRe_Changed = false;
			}	//if
		}	//Update_EffRollenRechte_Tab()

		protected override void Verwerfen()
		{
			// Finds the placeholder item (Tag 0) of an unsaved new group and rejects gruppe's
			// changes. It then re-reads the tables through LoadGroups and returns to state 0
			// before the placeholder is removed.
			if(editiermodus)
			{
				// Gibt es einen neuen Gruppen-Datensatz, der verworfen werden muss ???
				FenvitoListView listViewNav = this.ucSuchPanel.lvGruppen;
				ListViewItem lvi = null;

				if ((this.gruppe.IsNew == true) && (listViewNav.SelectedItems != null))
				{
					foreach (ListViewItem vLvi in listViewNav.Items)
					{
						if ((int)vLvi.Tag == 0)
						{
							lvi = vLvi;
							break;
						}	// if
					}	// foreach
				}   // if

 
				gruppe.Reject();
				
				LoadGroups();
				
				Editiermodus(false);
				SwitchButtons(0);

				if (lvi != null)
				{
					listViewNav.DeleteItem(lvi);
				}
			}	//if
		}	//Verwerfen()

		#endregion

		#region Events


		private void buAlleGruppen_Click(object sender, System.EventArgs e)
		{
			// Moves every available group into the assigned list, adding a zdtGroupRef row and a
			// gb1 pair for each. The current group's ID comes from the Tag of the selected search
			// list item, so a group must be selected.
			if(fenvitoListView2.Protected==false && fenvitoListView2.Items.Count > 0)
			{
				this.refreshTree = true;
				this.bEffRoRe_Changed = true;
				
				fenvitoListView1.BeginUpdate();
				fenvitoListView2.BeginUpdate();

				foreach(ListViewItem item in fenvitoListView2.Items)
				{
					fenvitoListView2.DeleteItem(item);
					fenvitoListView1.Items.Add(item);
					this.zdtGroupRef.AddRow();
					int iRefID = (int)this.ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
					this.zdtGroupRef[0] = iRefID;
					int iLimitID = ((FenvitoDataRow)item.Tag).GetInt32(0);
					this.zdtGroupRef[1] = iLimitID;
					int iRefCount = 0;
					if (this.gb1 == null)
					{
						this.gb1 = new int[1,2];
					}
					else
					{
						// Array.Copy treats the 2-D array as one flat row-major run, so copying
						// iRefCount * 2 elements copies all existing rows; 3 rows become a 4x2
						// array whose row 3 receives the new pair.
						iRefCount = this.gb1.GetLength(0);
						int[,] gb2 = new int[iRefCount + 1,2];
						System.Array.Copy(this.gb1,gb2,iRefCount * 2);
						this.gb1 = gb2;
					}
					this.gb1[iRefCount,0] = iRefID;
					this.gb1[iRefCount,1] = iLimitID;
				}	//foreach
				fenvitoListView1.EndUpdate();
				fenvitoListView2.EndUpdate();
				//Um diesen Gruppen-Objekt-Bearbeitung zu markieren und somit UpdateButtons() method aufzurufen.
				this.gruppe.SetModified();
				UpdateButtons();
			}	//if
		}	//buAlleGruppen_Click()

		private void buKeineGruppen_Click(object sender, System.EventArgs e)
		{
			// Moves every assigned group back to available. For each one, the first matching
			// zdtGroupRef row is deleted and the same pair is removed from gb1.
			if(fenvitoListView1.Protected==false && fenvitoListView1.Items.Count > 0)
			{
				this.refreshTree = true;
				this.bEffRoRe_Changed = true;
				fenvitoListView1.BeginUpdate();
				fenvitoListView2.BeginUpdate();

				foreach(ListViewItem item in fenvitoListView1.Items)
				{
					fenvitoListView1.DeleteItem(item);
					fenvitoListView2.Items.Add(item);
					int iRefID = (int)this.ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
					int iLimitID = ((FenvitoDataRow)item.Tag).GetInt32(0);
					this.zdtGroupRef.First();
					while (!this.zdtGroupRef.EOF)
					{
						if (this.zdtGroupRef.GetInt32(0) == iRefID && this.zdtGroupRef.GetInt32(1) == iLimitID)
						{
							for (int j = 0;j < this.gb1.GetLength(0);j ++)
							{
								if (this.gb1[j,0] == iRefID && this.gb1[j,1] == iLimitID)
								{
									// The last row is moved into slot j and the array shortened by
									// one, so row order isn't kept: removing row 0 of [a,b,c]
									// gives [c,b]. Removing the only row sets gb1 to null.
									int iRefCount = this.gb1.GetLength(0) - 1;
									if (iRefCount != 0)
									{
										int[,] gb2 = new int[iRefCount,2];
										if (iRefCount != j)
										{
											this.gb1[j,0] = this.gb1[iRefCount,0];
											this.gb1[j,1] = this.gb1[iRefCount,1];
										}
										System.Array.Copy(this.gb1,gb2,iRefCount * 2);
										this.gb1 = gb2;
									}
									else
									{
										this.gb1 = null;
									}
									break;
								}	//if
							}	//for
							this.zdtGroupRef.DeleteRow();
							break;
						}	//if
						this.zdtGroupRef.Next();
					}	//while
				}	//foreach
				fenvitoListView1.EndUpdate();
				fenvitoListView2.EndUpdate();
				//Um diesen Gruppen-Objekt-Bearbeitung zu markieren und somit UpdateButtons() method aufzurufen.
				this.gruppe.SetModified();
				UpdateButtons();
			}	//if
		}	//buKeineGruppen_Click

		public void lvGruppen_ItemActivate(object sender, EventArgs e)
		{
			// Activating a group in the search list starts editing it.
			this.Bearbeiten();
		}

		public void lvGruppen_SelectedIndexChanged(object sender, EventArgs e)
		{
			FenvitoListView listViewNav = this.ucSuchPanel.lvGruppen;
			// In edit mode, a change of selection first asks about saving; with no focused item or
			// a false Speicherabfrage, the form stays as it is.
			if(editiermodus)
			{
				if(listViewNav.FocusedItem==null || !Speicherabfrage())
					return;
			}	//if

			// A selected item leaves edit mode, goes to state 1, locates its row by Tag and loads
			// it. Without a selection, the mask is emptied only while an item still has focus.
			if(listViewNav.SelectedItems != null && listViewNav.SelectedItems.Count > 0)
			{
				if(editiermodus)
				{
					Editiermodus(false);
					gruppe.LeaveEditmode();
				}
										
				SwitchButtons(1);

				zdtGroup.Locate("GruppenID",listViewNav.SelectedItems[0].Tag.ToString());
				gruppe.Select();
		
				MaskenLaden();
			}
			else
			{
				if(editiermodus)
				{
					Editiermodus(false);
					gruppe.LeaveEditmode();
				}

				if(listViewNav.FocusedItem != null)
				{
					SwitchButtons(0);
					this.LeereMaskeLaden(this.tabControl1);
				}
			}	//if else
		}	//lvGruppen_SelectedIndexChanged

		private void rollenRechte1_RoleChanged(object sender, System.EventArgs e)
		{
			// A role change makes the effective rights stale and marks gruppe modified so Save can
			// be enabled.
			this.bEffRoRe_Changed = true;
			this.gruppe.SetModified();
			UpdateButtons();
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The tree and effective rights are rebuilt only when their tab is selected and their
			// flag is set; afterwards, any of the five tabs hands focus back to the search panel's
			// list.
			if (this.tabControl1.SelectedTab == this.tpBaumansicht)
			{
				if(refreshTree)
					Refresh_Tree();
			}
			else
			if (this.tabControl1.SelectedTab == this.tpEffRechte)
				this.Update_EffRollenRechte_Tab();
			//Bugfix Case "2004062101000657"
			if (this.tabControl1.SelectedTab == this.tpMitglieder || this.tabControl1.SelectedTab == this.tpGruppe || this.tabControl1.SelectedTab == this.tpBaumansicht || this.tabControl1.SelectedTab == this.tpEffRechte || this.tabControl1.SelectedTab == this.tpRechte)
			{
				this.ucSuchPanel.ActiveListView.Focus();
			}
		}	//tabControl1_SelectedIndexChanged()

		/// <summary>
		/// Moves the selected group from the assigned groups to the available groups
		/// </summary>
		private void fenvitoListView1_ItemActivate(object sender, EventArgs e)
		{
			if(this.fenvitoListView1.Protected==false && fenvitoListView1.SelectedItems.Count > 0)
			{
				this.refreshTree = true;
				this.bEffRoRe_Changed = true;
				
				ListViewItem item = fenvitoListView1.SelectedItems[0];
				fenvitoListView1.DeleteItem(item);
				fenvitoListView2.Items.Add(item);
				// Same removal as buKeineGruppen_Click, for the one selected item.
				int iRefID = (int)this.ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
				int iLimitID = ((FenvitoDataRow)item.Tag).GetInt32(0);
				this.zdtGroupRef.First();
				while (!this.zdtGroupRef.EOF)
				{
					if (this.zdtGroupRef.GetInt32(0) == iRefID && this.zdtGroupRef.GetInt32(1) == iLimitID)
					{
						for (int i = 0;i < this.gb1.GetLength(0);i ++)
						{
							if (this.gb1[i,0] == iRefID && this.gb1[i,1] == iLimitID)
							{
								int iRefCount = this.gb1.GetLength(0) - 1;
								if (iRefCount != 0)
								{
									int[,] gb2 = new int[iRefCount,2];
									if (iRefCount != i)
									{
										this.gb1[i,0] = this.gb1[iRefCount,0];
										this.gb1[i,1] = this.gb1[iRefCount,1];
									}
									System.Array.Copy(this.gb1,gb2,iRefCount * 2);
									this.gb1 = gb2;
								}
								else
								{
									this.gb1 = null;
								}
								break;
							}	//if
						}	//for
						this.zdtGroupRef.DeleteRow();
						break;
					}	//if
					this.zdtGroupRef.Next();
				}	//while
				//Um diese Benutzer-Objekt-Bearbeitung zu markieren und somit UpdateButtons() method aufzurufen.
				this.gruppe.SetModified();
				UpdateButtons();
			}	//if
		}	//fenvitoListView1_ItemActivate()

		/// <summary>
		/// Moves the selected group from the available groups to the assigned groups
		/// </summary>
		private void fenvitoListView2_ItemActivate(object sender, EventArgs e)
		{
			if(this.fenvitoListView2.Protected==false && fenvitoListView2.SelectedItems.Count > 0)
			{
				this.refreshTree = true;
				this.bEffRoRe_Changed = true;
				ListViewItem item = fenvitoListView2.SelectedItems[0];
				fenvitoListView2.DeleteItem(item);
				fenvitoListView1.Items.Add(item);
				// Same add as buAlleGruppen_Click for the one selected item: a new zdtGroupRef row
				// and a pair appended to gb1.
				this.zdtGroupRef.AddRow();
				int iRefID = (int)this.ucSuchPanel.lvGruppen.SelectedItems[0].Tag;
				this.zdtGroupRef[0] = iRefID;
				int iLimitID = ((FenvitoDataRow)item.Tag).GetInt32(0);
				this.zdtGroupRef[1] = iLimitID;
				int iRefCount = 0;
				if (this.gb1 == null)
				{
					this.gb1 = new int[1,2];
				}
				else
				{
					iRefCount = this.gb1.GetLength(0);
					int[,] gb2 = new int[iRefCount + 1,2];
					System.Array.Copy(this.gb1,gb2,iRefCount * 2);
					this.gb1 = gb2;
				}
				this.gb1[iRefCount,0] = iRefID;
				this.gb1[iRefCount,1] = iLimitID;
				//Um diese Benutzer-Objekt-Bearbeitung zu markieren und somit UpdateButtons() method aufzurufen.
				this.gruppe.SetModified();
				UpdateButtons();
			}	//if
		}	//fenvitoListView2_ItemActivate()

		#endregion

		#region Validating Controls

		private void ztbBeschreibung_Validating(object sender, CancelEventArgs e)
		{
			//Validating Changes for ztbBeschreibung
			if (this.zdr.GetString(this.iBeschreibung) != ztbBeschreibung.Text)
			{
				this.zdr[this.iBeschreibung] = ztbBeschreibung.Text;				
			}
		}	//ztbBeschreibung_Validating()

		private void ztbGruppenname_Validating(object sender, CancelEventArgs e)
		{
			//Validating Changes for ztbGruppenname
			if (this.zdr.GetString(this.iName) != ztbGruppenname.Text)
			{
				this.zdr[this.iName] = ztbGruppenname.Text;				
			}
		}	//ztbGruppenname_Validating()

		#endregion

		#region Von 'Component Designer' generierter Code

		protected override void Dispose( bool disposing )
		{
			Trace.WriteLine("GroupForm Dispose",">>>");
			// gruppe is disposed whether or not disposing is true; components are disposed only
			// when it is.
			if(gruppe!= null)
			{
				gruppe.Dispose();
				gruppe = null;
			}
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GruppenverwaltungsFormular));
			this.tabControl1 = new WindowsControlLibrary.BaseControls.FenvitoTabControl();
			this.tpGruppe = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buKeineGruppen = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.buAlleGruppen = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.ztbBeschreibung = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.laGruppenname = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.ztbGruppenname = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.fenvitoButton2 = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.fenvitoButton1 = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.label20 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label19 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.fenvitoListView2 = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.fenvitoListView1 = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.chGruppe1 = new System.Windows.Forms.ColumnHeader();
			this.chBeschreibung1 = new System.Windows.Forms.ColumnHeader();
			this.tpMitglieder = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.zlvBenutzer = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tpBaumansicht = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.treeView1 = new WindowsControlLibrary.BaseControls.FenvitoTreeView();
			this.tpRechte = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rollenRechte1 = new RollenRechte();
			this.label3 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tpEffRechte = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label27 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label26 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label25 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label24 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label23 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.zlvEffRollenRechte = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.chRollen = new System.Windows.Forms.ColumnHeader();
			this.chRechte = new System.Windows.Forms.ColumnHeader();
			this.ucSuchPanel = new WindowsControlLibrary.Benutzerverwaltung.GruppenSuchPanel();
			this.tabControl1.SuspendLayout();
			this.tpGruppe.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tpMitglieder.SuspendLayout();
			this.groupBox4.SuspendLayout();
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
			// tabControl1
			// 
			this.tabControl1.ControlGuid = new System.Guid("2605d75b-e388-4ef4-ba57-6234cbf6e5dd");
			this.tabControl1.Controls.Add(this.tpGruppe);
			this.tabControl1.Controls.Add(this.tpMitglieder);
			this.tabControl1.Controls.Add(this.tpBaumansicht);
			this.tabControl1.Controls.Add(this.tpRechte);
			this.tabControl1.Controls.Add(this.tpEffRechte);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(392, 45);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(620, 604);
			this.tabControl1.TabIndex = 46;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tpGruppe
			// 
			this.tpGruppe.Controls.Add(this.groupBox1);
			this.tpGruppe.Location = new System.Drawing.Point(4, 24);
			this.tpGruppe.Name = "tpGruppe";
			this.tpGruppe.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.tpGruppe.Size = new System.Drawing.Size(612, 576);
			this.tpGruppe.TabIndex = 0;
			this.tpGruppe.Text = "Gruppe";
			// 
			// groupBox1
			// 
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
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(4, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(604, 572);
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
			this.ztbBeschreibung.Location = new System.Drawing.Point(129, 48);
			this.ztbBeschreibung.MaxLength = 32767;
			this.ztbBeschreibung.Name = "ztbBeschreibung";
			this.ztbBeschreibung.Size = new System.Drawing.Size(463, 21);
			this.ztbBeschreibung.TabIndex = 55;
			this.ztbBeschreibung.Validating += new System.ComponentModel.CancelEventHandler(this.ztbBeschreibung_Validating);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 21);
			this.label1.TabIndex = 54;
			this.label1.Text = "Beschreibung";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// laGruppenname
			// 
			this.laGruppenname.Location = new System.Drawing.Point(8, 16);
			this.laGruppenname.Name = "laGruppenname";
			this.laGruppenname.Size = new System.Drawing.Size(115, 21);
			this.laGruppenname.TabIndex = 53;
			this.laGruppenname.Text = "Gruppenname";
			this.laGruppenname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ztbGruppenname
			// 
			this.ztbGruppenname.BackColor = System.Drawing.SystemColors.Window;
			this.ztbGruppenname.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ztbGruppenname.Location = new System.Drawing.Point(129, 16);
			this.ztbGruppenname.MaxLength = 32767;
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
			this.fenvitoButton2.Click+=new EventHandler(this.fenvitoListView1_ItemActivate);
			// 
			// fenvitoButton1
			// 
			this.fenvitoButton1.Image = ((System.Drawing.Image)(resources.GetObject("fenvitoButton1.Image")));
			this.fenvitoButton1.Location = new System.Drawing.Point(288, 236);
			this.fenvitoButton1.Name = "fenvitoButton1";
			this.fenvitoButton1.Size = new System.Drawing.Size(28, 64);
			this.fenvitoButton1.TabIndex = 50;
			this.fenvitoButton1.Click+=new EventHandler(this.fenvitoListView2_ItemActivate);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(320, 80);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(272, 20);
			this.label20.TabIndex = 49;
			this.label20.Text = "verfügbare Gruppen";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 80);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(274, 20);
			this.label19.TabIndex = 48;
			this.label19.Text = "Zugehörige Gruppen";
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
			this.fenvitoListView2.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.fenvitoListView2.RecoverConditions = new bool[] {
        false,
        false,
        false,
        false,
        false};
			this.fenvitoListView2.RecoverIndexes = new int[] {
        -1,
        -1};
			this.fenvitoListView2.RecoverText = "";
			this.fenvitoListView2.Size = new System.Drawing.Size(274, 460);
			this.fenvitoListView2.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.fenvitoListView2.SpalteAnpassen = true;
			this.fenvitoListView2.SpaltenGeschützt = new int[] {
        0,
        0};
			this.fenvitoListView2.TabIndex = 47;
			this.fenvitoListView2.UseCompatibleStateImageBehavior = false;
			this.fenvitoListView2.View = System.Windows.Forms.View.Details;
			this.fenvitoListView2.ItemActivate+=new EventHandler(this.fenvitoListView2_ItemActivate);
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
			this.fenvitoListView1.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.fenvitoListView1.RecoverConditions = new bool[] {
        false,
        false,
        false,
        false,
        false};
			this.fenvitoListView1.RecoverIndexes = new int[] {
        -1,
        -1};
			this.fenvitoListView1.RecoverText = "";
			this.fenvitoListView1.Size = new System.Drawing.Size(274, 460);
			this.fenvitoListView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.fenvitoListView1.SpalteAnpassen = true;
			this.fenvitoListView1.SpaltenGeschützt = new int[] {
        0,
        0};
			this.fenvitoListView1.TabIndex = 46;
			this.fenvitoListView1.UseCompatibleStateImageBehavior = false;
			this.fenvitoListView1.View = System.Windows.Forms.View.Details;
			this.fenvitoListView1.ItemActivate+=new EventHandler(this.fenvitoListView1_ItemActivate);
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
			// tpMitglieder
			// 
			this.tpMitglieder.Controls.Add(this.groupBox4);
			this.tpMitglieder.Location = new System.Drawing.Point(4, 24);
			this.tpMitglieder.Name = "tpMitglieder";
			this.tpMitglieder.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.tpMitglieder.Size = new System.Drawing.Size(612, 576);
			this.tpMitglieder.TabIndex = 4;
			this.tpMitglieder.Text = "Mitglieder";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.zlvBenutzer);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.Location = new System.Drawing.Point(4, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(604, 572);
			this.groupBox4.TabIndex = 46;
			this.groupBox4.TabStop = false;
			// 
			// zlvBenutzer
			// 
			this.zlvBenutzer.AllowColumnReorder = true;
			this.zlvBenutzer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.zlvBenutzer.BackColor = System.Drawing.SystemColors.Window;
			this.zlvBenutzer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader4});
			this.zlvBenutzer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.zlvBenutzer.FullRowSelect = true;
			this.zlvBenutzer.GridLines = true;
			this.zlvBenutzer.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.zlvBenutzer.HideSelection = false;
			this.zlvBenutzer.Location = new System.Drawing.Point(8, 20);
			this.zlvBenutzer.Name = "zlvBenutzer";
			this.zlvBenutzer.Protected = false;
			this.zlvBenutzer.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.zlvBenutzer.RecoverConditions = new bool[] {
        false,
        false,
        false,
        false,
        false};
			this.zlvBenutzer.RecoverIndexes = new int[] {
        -1,
        -1};
			this.zlvBenutzer.RecoverText = "";
			this.zlvBenutzer.Size = new System.Drawing.Size(586, 544);
			this.zlvBenutzer.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.zlvBenutzer.SpalteAnpassen = true;
			this.zlvBenutzer.SpaltenGeschützt = new int[] {
        0,
        0};
			this.zlvBenutzer.TabIndex = 46;
			this.zlvBenutzer.UseCompatibleStateImageBehavior = false;
			this.zlvBenutzer.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Benutzer";
			this.columnHeader5.Width = 200;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Name";
			this.columnHeader4.Width = 250;
			// 
			// tpBaumansicht
			// 
			this.tpBaumansicht.Controls.Add(this.groupBox3);
			this.tpBaumansicht.Location = new System.Drawing.Point(4, 24);
			this.tpBaumansicht.Name = "tpBaumansicht";
			this.tpBaumansicht.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.tpBaumansicht.Size = new System.Drawing.Size(612, 576);
			this.tpBaumansicht.TabIndex = 1;
			this.tpBaumansicht.Text = "Baumansicht";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.treeView1);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Location = new System.Drawing.Point(4, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(604, 572);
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
			this.treeView1.Size = new System.Drawing.Size(588, 546);
			this.treeView1.TabIndex = 0;
			// 
			// tpRechte
			// 
			this.tpRechte.Controls.Add(this.groupBox2);
			this.tpRechte.Location = new System.Drawing.Point(4, 24);
			this.tpRechte.Name = "tpRechte";
			this.tpRechte.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.tpRechte.Size = new System.Drawing.Size(612, 576);
			this.tpRechte.TabIndex = 2;
			this.tpRechte.Text = "Rollen/Rechte";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rollenRechte1);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(4, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(604, 572);
			this.groupBox2.TabIndex = 55;
			this.groupBox2.TabStop = false;
			// 
			// rollenRechte1
			// 
			this.rollenRechte1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.rollenRechte1.Location = new System.Drawing.Point(8, 40);
			this.rollenRechte1.Name = "rollenRechte1";
			this.rollenRechte1.Size = new System.Drawing.Size(585, 532);
			this.rollenRechte1.TabIndex = 59;
			this.rollenRechte1.RoleChanged += new System.EventHandler(this.rollenRechte1_RoleChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.TabIndex = 57;
			this.label3.Text = "Gruppenrollen";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(352, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(106, 20);
			this.label2.TabIndex = 58;
			this.label2.Text = "verfügbare Rollen";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tpEffRechte
			// 
			this.tpEffRechte.Controls.Add(this.groupBox5);
			this.tpEffRechte.Location = new System.Drawing.Point(4, 24);
			this.tpEffRechte.Name = "tpEffRechte";
			this.tpEffRechte.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.tpEffRechte.Size = new System.Drawing.Size(612, 576);
			this.tpEffRechte.TabIndex = 3;
			this.tpEffRechte.Text = "eff. Rollen/Rechte";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label27);
			this.groupBox5.Controls.Add(this.groupBox6);
			this.groupBox5.Controls.Add(this.zlvEffRollenRechte);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox5.Location = new System.Drawing.Point(4, 0);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(604, 572);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 16);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(135, 20);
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
			this.groupBox6.Location = new System.Drawing.Point(434, 34);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(164, 120);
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
			this.label25.Text = "Erstellen (E)";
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
			this.zlvEffRollenRechte.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.zlvEffRollenRechte.RecoverConditions = new bool[] {
        false,
        false,
        false,
        false,
        false};
			this.zlvEffRollenRechte.RecoverIndexes = new int[] {
        -1,
        -1};
			this.zlvEffRollenRechte.RecoverText = "";
			this.zlvEffRollenRechte.Size = new System.Drawing.Size(420, 522);
			this.zlvEffRollenRechte.SpalteAnpassen = true;
			this.zlvEffRollenRechte.SpaltenGeschützt = new int[] {
        0,
        0};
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
			this.ucSuchPanel.AutomatischeSuche = true;
			this.ucSuchPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ucSuchPanel.Location = new System.Drawing.Point(0, 45);
			this.ucSuchPanel.Name = "ucSuchPanel";
			this.ucSuchPanel.ProtectedSperre = true;
			this.ucSuchPanel.Size = new System.Drawing.Size(392, 604);
			this.ucSuchPanel.SucheBeimStart = true;
			this.ucSuchPanel.TabIndex = 49;
			// 
			// GruppenverwaltungsFormular
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1012, 649);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.ucSuchPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GruppenverwaltungsFormular";
			this.Text = "Gruppenverwaltung";
			this.Controls.SetChildIndex(this.ucSuchPanel, 0);
			this.Controls.SetChildIndex(this.buErweitern, 0);
			this.Controls.SetChildIndex(this.buOK, 0);
			this.Controls.SetChildIndex(this.buAbbrechen, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.tabControl1.ResumeLayout(false);
			this.tpGruppe.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tpMitglieder.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tpBaumansicht.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tpRechte.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tpEffRechte.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}	//GruppenverwaltungsFormular
}
