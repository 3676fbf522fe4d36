/*
 * Windows Forms dialog for maintaining application users. A search panel on the left lists users,
 * and a tab control on the right shows the selected user's general data, password and global
 * rights, group memberships, group tree and role rights. Selecting a list row runs
 * lvBenutzer_SelectedIndexChanged, which loads the user through UserLaden into selUser and fills
 * every tab through MaskenLaden. SwitchButtons and Editiermodus decide which buttons and fields
 * are usable, based on the logged-in user's rights, the selected user's name and the chosen user
 * type. Group changes are staged in a flag column of the all-groups table and picture changes in
 * selUser.BildTag. Speichern writes both only after the user record itself has been saved.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Benutzerverwaltung;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary;
using Fenvito.Personen;
using WindowsControlLibrary.AnschriftControls;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Interfaces.Personen;
using WindowsControlLibrary.SpecialControls;
using Fenvito.Globalization;
using CallaTia;
using System.Collections;
using System.Security;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung
{
	public class BenutzerverwaltungsFormular : FenvitoBaseForm, IBenutzerauswahl
	{
		/// <summary>
		/// Type chosen in the user-type combo. It can differ from selUser.Benutzertyp until
		/// Speichern copies it over, and it decides which picker, if any, supplies the master and
		/// contact data.
		/// </summary>
		Benutzertyp		aktBenutzertyp;
		int				benutzerID;				// available users id, including -1 for exceptional use
		/// <summary>
		/// User shown in the mask, or null when none is selected; it is also the record the base
		/// class works on through Datensatz.
		/// </summary>
		User			selUser;
		string			userNummer;				// arbitrary number assigned to the user

		/// <summary>
		/// True once the menu tree has been built for the current user. MaskenLaden resets it so
		/// that the tree is rebuilt on the next visit to the menu tab.
		/// </summary>
		bool			bMenüsInit = false;

		/// <summary>
		/// True while tbPW shows the sixteen-star placeholder instead of typed text. tbPW_Enter
		/// clears the box and this flag on first entry, and Speichern treats the password as
		/// changed only while the flag is false, or when the user is new.
		/// </summary>
		bool			bPWneu = true;
		/// <summary>
		/// Same role as bPWneu, for the confirmation box tbPW2.
		/// </summary>
		bool			bPW2neu = true;
		
		/// <summary>
		/// True while the SMTP password box shows a placeholder; Speichern writes the SMTP password
		/// only after tbSMTP_Password_Enter has cleared it.
		/// </summary>
		bool			bSMTP_PWneu = true;



		/// <summary>
		/// Dirty flag for the effective role rights list. Selection, group and role changes set it,
		/// and Update_EffRollenRechte_Tab clears it after a rebuild.
		/// </summary>
		bool			effRoRe_Changed = true;
		/// <summary>
		/// Dirty flag for the group tree; Refresh_GrpTree clears it, and the tab handler rebuilds
		/// the tree only while it is set.
		/// </summary>
		bool			refreshGrpTree	= true;

		                               
		/// <summary>
		/// Ordinal of the extra int column "Flag" in zdt_grp. Per group it holds 1 for a saved
		/// membership, 0 for none, 2 for a pending add, -1 for a pending removal, and -2 for a
		/// group added and then removed again before saving.
		/// </summary>
		int				iFlag;

		/// <summary>
		/// All groups, loaded once in the constructor and reused for every user. Column 0 is the
		/// group id; columns 1 and 2 are shown as name and description.
		/// </summary>
		FenvitoDataTable zdt_grp;
		/// <summary>
		/// Membership rows of the selected user, rebuilt by GruppenLaden; Speichern adds and
		/// deletes rows here according to the flags and then calls Update once.
		/// </summary>
		FenvitoDataTable zdt_member;

		/// <summary>
		/// Created per loaded user in UserLaden. The menu tab builds its tree from it, and
		/// treeView1_AfterCheck writes checkbox states into its ba array.
		/// </summary>
		MenuVerwaltung	menuVerwaltung;
		// hierdrin: Masken-UserControls
		BasePicker		ucBenutzer = null;

		/// <summary>
		/// Loaded at runtime from the personnel module and put in the place of tbAbteilung;
		/// MaskenLaden sets its BereichsID and Speichern reads it back.
		/// </summary>
		IBereichsPicker bereichsPicker;

		/// <summary>
		/// Group hierarchy taken from selUser.gb1; each row is a pair of parent group id and child
		/// group id, read by NextLeaf.
		/// </summary>
		int[,]			gb1;


		/// <summary>
		/// Parameterless constructor for the forms designer; it skips all of the runtime setup
		/// below.
		/// </summary>
		public BenutzerverwaltungsFormular() : base(0, "00") { InitializeComponent();}	// Konstruktor für den Designer

		public BenutzerverwaltungsFormular(User eingeloggterUser) : this(eingeloggterUser,false) {}

		/// <summary>
		/// Runtime constructor; the steps after InitializeComponent rely on the inherited user and
		/// dbConn set up from the logged-in user passed to the base class.
		/// </summary>
		public BenutzerverwaltungsFormular(User eingeloggterUser, bool suche) : base(eingeloggterUser, 0, "41")
		{
			InitializeComponent();
			// The menu tab is taken out, so the "Menüs" branch of tcBenutzer_SelectedIndexChanged
			// only runs if the page is added back. Before the base class reads the stored tab order,
			// which it drops when its page count differs.
			tcBenutzer.Controls.Remove(tpMenüs);
			InitFenvitoBaseClass(ucSuchPanel, tcBenutzer, suche);

			buKopieren.Visible = true;
			// Opens on the general tab, whatever tab order the base class restored.
			tcBenutzer.SelectedIndex = tcBenutzer.TabPages.IndexOf(tpAllgemein);

			ucSuchPanel.User = user;

			// Both list events route to this form: a selection change loads the user into the
			// mask, and activating a row starts editing through Bearbeiten.
			ucSuchPanel.UserListView.SelectedIndexChanged += new EventHandler(lvBenutzer_SelectedIndexChanged);
			ucSuchPanel.UserListView.ItemActivate += new EventHandler(lvBenutzer_ItemActivate);

			// Only users with full user rights get the extra search mode that lists locked users.
			if (user.Rechte.Permission(Access.UsrFull))
			{
				ucSuchPanel.cobSuchArt.Items.Add("Gesperrte Benutzer");
			}

			// Fills the type combo from all Benutzertyp values; a later selection runs
			// cobBenutzertyp_SelectedIndexChanged, which swaps the picker control.
			cobBenutzertyp.Items.AddRange(Benutzertyp.GetValues());
			cobBenutzertyp.SelectedIndexChanged += new EventHandler(cobBenutzertyp_SelectedIndexChanged);

			cobVorwHandy.SetContent("Handyvorwahlen", dbConn, "Handy", "HandyID", "aVorwahl");

			ucBenutzerDummy.Visible = false;
			// Mono validates hidden children too when a form closes; the placeholder has nothing to check.
			ucBenutzerDummy.CausesValidation = false;

			SwitchButtons(0);
			// The group table gets an extra int column "Flag" that the query does not return;
			// iFlag caches its ordinal for every loop that stages membership changes.
			zdt_grp = new FenvitoDataTable(dbConn, "benutzergruppen", "SELECT * FROM benutzergruppen", new ColumnDescriptor[]{ new ColumnDescriptor("Flag", "int") }, "GruppenID");
			iFlag = zdt_grp.GetOrdinal("Flag");

			// button1_Click casts Tag to bool, while the designer leaves an empty string there, so
			// a bool must be stored before the first click.
			button1.Tag = true;

			tbUsernummer.Text = "";
			dtpAngelegt.Text = "";
			dtpÄnderung.Text = "";

			// Starts with no user selected: selUser null, type Manuell, an empty mask and edit
			// mode off.
			KeinUserAusgewählt();
			pictureHolder1.BackColor = SystemColors.ControlDark;

			anschriftsFeld1.User = eingeloggterUser;

			// Both group lists allow multi-selection, so the plus and minus buttons move every
			// selected group at once.
			fenvitoListView1.MultiSelect = true;
			fenvitoListView2.MultiSelect = true;
	
			ucSuchPanel.SuchfeldFokussieren();

			// The area picker is created by type name from the personnel module and cast to
			// IBereichsPicker. It takes the position of tbAbteilung and is then made one pixel
			// taller.
			bereichsPicker = (IBereichsPicker) WindowsControlLibrary.Interfaces.ObjectSupport.ObjectLoader(WindowsControlLibrary.Interfaces.Dlls.PersonalModul, "Unternehmensstruktur.BereichePicker");

			WindowsControlLibrary.Interfaces.ObjectSupport.SwapControls(tbAbteilung, bereichsPicker as Control);
			Size s = (bereichsPicker as Control).Size;
			s.Height ++;
			(bereichsPicker as Control).Size = s;

			ChangedHandlerInstallieren(this);
			
			// Single selection by default; callers that need SelectedUserIds must call
			// SucheBeginnen(true) first.
			SucheBeginnen(false);

			rollenRechte1.setGbRollenrechte_AText = "Individuelle Rechte erteilt";
			rollenRechte1.setGbRollenrechte_DText = "Gruppenrechte entzogen";
		}

		public User AusgewählterUser
		{
			get {return selUser;}
			set {selUser = value;}
		}
		
		public Benutzertyp Benutzertyp
		{
			get {return aktBenutzertyp;}
			set {aktBenutzertyp = value;}
		}

		public void SucheBeginnen(bool allowMultiSelect)
		{
			ucSuchPanel.AllowMultiSelect = allowMultiSelect;
		}

		/// <summary>
		/// Returns the Tag of each selected row in list order, each Tag being a user id, and throws
		/// when multi-selection was not switched on. For example, selected rows tagged 12 and 40
		/// give {12, 40}.
		/// </summary>
		public int[] SelectedUserIds
		{
			get
			{
				if (!ucSuchPanel.AllowMultiSelect)
					throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(Sprachtools.Translate("Bitte erst SucheBeginnen(true) aufrufen"));

				int[] selectedIds = new int[ucSuchPanel.lvBenutzer.SelectedIndices.Count];
				for (int i = 0; i < ucSuchPanel.lvBenutzer.SelectedIndices.Count; i++)
				{
					selectedIds[i] = (int) ucSuchPanel.lvBenutzer.SelectedItems[i].Tag;
				}
				return selectedIds;
			}
		}

		/// <summary>
		/// Explicit implementation of the selection interface, forwarding to the modal ShowDialog
		/// with the given owner.
		/// </summary>
		DialogResult IBenutzerauswahl.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		#region DatenSatzPflege

		/// <summary>
		/// Applies the base edit mode, then narrows it field by field from the logged-in user's
		/// rights and the selected user. editable becomes false first when Usr1Write is missing.
		/// Passing true needs a selected user, because selUser is read throughout the editable
		/// branch.
		/// </summary>
		protected override void Editiermodus(bool editable)
		{
			// Edit-Recht?
			if (editable)
				editable = user.Rechte.Permission(Access.Usr1Write);

			base.Editiermodus(editable);

			// The role rights editor and the menu buttons need both edit mode and the delete right
			// on role "41". The negated value protects the group lists and the all/none buttons.
			bool f = (editable & user.RolePermission("41",RoleAccess.DeleteX));
			rollenRechte1.editiermodus = f;
			button1.Enabled = f;
			button2.Enabled = f;

			f=!f;
			fenvitoListView1.Protected = f;
			fenvitoListView2.Protected = f;
			buAlleGruppen.Protected = f;
			buKeineGruppen.Protected = f;



			if (editable)
			{
				// Who may change the password: the "boss" account only by "boss" itself, one's own
				// account with Usr1ChgPass, and any other account with UsrChgPass; pro true means
				// protected.
				bool pro;
				if (selUser.Username == "boss") 
				{
					pro = user.Username != "boss";
				}
				else if (selUser.Username == user.Username)
				{
					pro = !user.Rechte.Permission(Access.Usr1ChgPass);
				}
				else  
				{
					pro = !user.Rechte.Permission(Access.UsrChgPass);
				}
				tbPW.Protected = pro;
				tbPW2.Protected = pro;

				// SMTP credentials also stay protected when the selected user's Mandant uses no
				// SMTP authentication.
				bool sm = (selUser.Mandant.SMTP_Auth == WindowsControlLibrary.Smtp.AuthenticationType.None);
				tbSMTP_User.Protected = (pro || sm);
				tbSMTP_Password.Protected = (pro || sm);

				tbUser.Protected = !user.Rechte.Permission(Access.UsrRename);

				if (!user.Rechte.Permission(Access.UsrFull))
				{
					// Wenn Benutzer kein Admin ist, sind einige Maskeneinträge ohnehin gesperrt
					dtpAngelegt.Protected = true;
					dtpÄnderung.Protected = true;
					cbGesperrt.Protected = true;
					SetEditable(gbGlobaleRechte, false);
				}
				else 
				{
					// For "admin" and "boss" the name, lock state and global rights are frozen,
					// and cbMndRead is protected only for "boss". For any other account, each
					// rights group needs the matching Full right of the logged-in user.
					if (selUser.Username == "admin" || selUser.Username == "boss")
					{
						// Admin darf nicht umbenannt und Boss nicht gesperrt werden
						tbUser.Protected = true;
						cbGesperrt.Protected = true;
						SetEditable(gbGlobaleRechte, false);

						cbMndRead.Protected = (selUser.Username == "boss");
					}
					else
					{
						if (!user.Rechte.Permission(Access.GrpFull))
							SetEditable(gbGrp, false);
						if (!user.Rechte.Permission(Access.Mnd1Full))
							SetEditable(gbMnd1, false);
						if (!user.Rechte.Permission(Access.MndFull))
							SetEditable(gbMnd, false);
					}
				}

				// Nobody may rename the account they are logged in with. Without UsrWrite, every
				// data group of another user is protected.
				if (user.Username == selUser.Username)
					tbUser.Protected = true;
				else if (!user.Rechte.Permission(Access.UsrWrite))
				{
					tbUsernummer.Protected = true;
					SetEditable(gbBenutzer, false);
					SetEditable(gbStammdaten, false);
					SetEditable(gbKontaktdaten, false);
					SetEditable(gbGruppen, false);
					SetEditable(gbGrpBaum, false);
					SetEditable(gbRoRe, false);
					SetEditable(gbEffRoRe, false);
				}

				// For picker-based types, or when no type is chosen, master and contact data come
				// from the picker and stay protected, while the user number is reopened for
				// editing.
				if (aktBenutzertyp == Benutzertyp.Personal || aktBenutzertyp == Benutzertyp.Fremdarbeiter || aktBenutzertyp == Benutzertyp.Lieferant || cobBenutzertyp.Text == "")
				{
					tbUsernummer.Protected = false;
					SetEditable (gbStammdaten, false);
					SetEditable (gbKontaktdaten, false);
				}
			}
		}

		/// <summary>
		/// Record the base class works on, so Modified, SetModified and Reject all act on selUser.
		/// </summary>
		protected override IDatensatz Datensatz
		{
			get {return selUser;}
		}
		
		/// <summary>
		/// In edit mode, save and discard follow the record's Modified flag; otherwise the button
		/// set depends on whether a list row is selected. PrepareButtons then adjusts it for
		/// search-dialog mode.
		/// </summary>
		protected override void UpdateButtons()
		{
			if (editiermodus)
			{
				buSpeichern.Enabled = Datensatz.Modified;
				buVerwerfen.Enabled = Datensatz.Modified;
			}
			else
				if (ucSuchPanel.UserListView.SelectedItems.Count > 0)
					SwitchButtons(1);
				else
					SwitchButtons(0);
			this.PrepareButtons(this.SuchDialogModus);
		}

		/// <summary>
		/// Button states by mode: 0 means no user selected, 1 a user selected and viewed, 2 a new
		/// user being entered, 3 an existing user being edited. Each case also sets editiermodus;
		/// state 2 follows UsrCreate and state 3 follows Usr1Write.
		/// </summary>
		private void SwitchButtons(int i)
		{
			Rechte rechte = user.Rechte;

			switch(i)
			{
				case 0:
					buNeu.Enabled = rechte.Permission(Access.UsrCreate);
					buBearbeiten.Enabled = false;
					buKopieren.Enabled = false;
					buSpeichern.Enabled = false;
					buVerwerfen.Enabled = false;
					buLöschen.Enabled = false;
					buDrucken.Enabled = false;
					editiermodus = false;
					break;
				case 1:
					buNeu.Enabled = rechte.Permission(Access.UsrCreate);
					buBearbeiten.Enabled = rechte.Permission(Access.Usr1Write);
					buKopieren.Enabled = rechte.Permission(Access.UsrCreate);
					buSpeichern.Enabled = false;
					buVerwerfen.Enabled = false;
					buLöschen.Enabled = rechte.Permission(Access.UsrDelete);
					buDrucken.Enabled = rechte.Permission(Access.Usr1Read);
					editiermodus = false;
					break;
				case 2:
					buNeu.Enabled = false;
					buBearbeiten.Enabled = false;
					buKopieren.Enabled = false;
					buSpeichern.Enabled = rechte.Permission(Access.UsrWrite);
					buVerwerfen.Enabled = rechte.Permission(Access.UsrDelete);
					buLöschen.Enabled = rechte.Permission(Access.UsrDelete);
					buDrucken.Enabled = false;
					editiermodus = user.Rechte.Permission(Access.UsrCreate);
					break;
				case 3:
					buNeu.Enabled = rechte.Permission(Access.UsrCreate);
					buBearbeiten.Enabled = false;
					buKopieren.Enabled = rechte.Permission(Access.UsrCreate);
					buSpeichern.Enabled = false;
					buVerwerfen.Enabled = false;
					buLöschen.Enabled = rechte.Permission(Access.UsrDelete);
					buDrucken.Enabled = rechte.Permission(Access.Usr1Read);
					editiermodus = rechte.Permission(Access.Usr1Write);
					break;
			}
			this.PrepareButtons(this.SuchDialogModus);
		}

#endregion DatenSatzPflege

		#region Copy/Save/Delete

		/// <summary>
		/// Creates a new user in memory and adds a placeholder row for it to the list. Nothing
		/// happens without UsrCreate and PermSet.New, or while unsaved edits are pending.
		/// </summary>
		protected override void Neu()
		{
			User.Current.RolePermissionEx("41",RoleAccess.CreateX);
			
			if (!user.Rechte.Permission(Access.UsrCreate) || !PermSet.New)
				return;
			if (editiermodus && Datensatz.Modified)
				return;

			ListView lv = ucSuchPanel.lvBenutzer;

			// die selektierte Zeile in der Liste weg-deselektieren
			if (lv.SelectedItems != null && lv.SelectedItems.Count > 0)
				lv.SelectedItems[0].Selected = false;
			
			// The new User supplies the UserID and a proposed user number. The number is kept in
			// userNummer so the general tab can show it again after a type change or when no user
			// is set.
			selUser = new User(user);
			userNummer = selUser.UserNummer;	//speichern
			tbUsernummer.Text = selUser.UserNummer;
			DateTime d = DateTime.Now;
			FenvitoDate zd = new FenvitoDate(d);
			dtpAngelegt.FenvitoValue = zd;
			dtpÄnderung.FenvitoValue = zd;
			selUser.AngelegtAm = zd;
			selUser.GeändertAm = zd;
			bPWneu = false;
			bPW2neu = false;

			// Default rights for a new account: read and write on its own user, and read on its
			// own Mandant.
			cbUsr1Read.Checked 	= true;
			cbUsr1Write.Checked	= true;
			cbMnd1Read.Checked	= true;

			tcBenutzer.SelectedIndex = tcBenutzer.TabPages.IndexOf(tpAllgemein);
			cobBenutzertyp.Focus();		// Focus auf 1. Eingabefeld setzen

			// Placeholder row: text "0", empty name columns, the username in column 3, and the new
			// UserID as Tag. Selecting it runs lvBenutzer_SelectedIndexChanged, which, because
			// selUser.IsNew, fills the mask from selUser instead of loading from the database.
			ListViewItem item = new ListViewItem();
			item.Tag = selUser.UserID;
			item.Text = "0";
			item.SubItems.Add("");
			item.SubItems.Add("");
			item.SubItems.Add(selUser.Username);
			ucSuchPanel.lvBenutzer.Items.Add(item);
			item.Focused = true;
			item.Selected = true;
			Editiermodus(true);
			Datensatz.SetModified();
			SwitchButtons(2);
		}

		/// <summary>
		/// Proceeds only when the edit button is enabled, the role allows writing and a row is
		/// selected; it then switches to state 3.
		/// </summary>
		protected override void Bearbeiten()
		{
			if (!buBearbeiten.Enabled || !PermSet.Edit)
				return;

			User.Current.RolePermissionEx("41",RoleAccess.WriteX);

			if (!user.Rechte.Permission(Access.Usr1Write))
			{
				MessageBox.Show(Sprachtools.Translate("Sie haben nicht die erforderlichen Benutzerrechte!"), Sprachtools.Translate("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (ucSuchPanel.UserListView.SelectedItems.Count == 0)
				return;
			Editiermodus(true);
			SwitchButtons(3);
		}

		/// <summary>
		/// Discards pending changes. A new, unsaved user is deleted and its placeholder row removed
		/// from the list, while an existing user is reloaded from the database and shown again.
		/// </summary>
		protected override void Verwerfen()
		{
			if (!user.Rechte.Permission(Access.Usr1Read) || !PermSet.Edit)
				return;

			if (selUser!=null)
			{
				Editiermodus(false);
				Datensatz.Reject();
				if (selUser.IsNew)
				{
					selUser.Delete();
					benutzerID = 0;
					ucSuchPanel.UserListView.DeleteItem(selUser.UserID);
				}
				else
				{
					selUser.Refresh();
					MaskenLaden();
				}
			}
		}

		/// <summary>
		/// Copies the selected user through CopyUser under the name "Kopie von &lt;name&gt;". The
		/// name is passed by ref, and whatever value it holds afterwards is shown in the new list
		/// row. An id of 0 leaves the list unchanged. "boss" cannot be copied, and exactly one row
		/// must be selected.
		/// </summary>
		protected override void Kopieren()
		{
			if (!user.Rechte.Permission(Access.UsrCreate) || !PermSet.New)
				return;
			
			User.Current.RolePermissionEx("41",RoleAccess.CreateX);

			if (selUser.Username == "boss")
			{
				MessageBox.Show(Sprachtools.Translate("Der Benutzer 'boss' darf nicht kopiert werden."), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			FenvitoListView zlv = ucSuchPanel.lvBenutzer;
			
			if (zlv.SelectedItems != null && zlv.SelectedItems.Count == 1)
			{
				string s = "Kopie von " + selUser.Username;
				int id = selUser.CopyUser(ref s, selUser);
				if (id != 0)
				{
					ListViewItem item = new ListViewItem(id.ToString());
					item.SubItems.Add(selUser.Nachname);
					item.SubItems.Add(selUser.Vorname);
					item.SubItems.Add(s);
					item.Tag = id;
					ucSuchPanel.lvBenutzer.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Falscher Bediener-Input, setzen wir die Maske zurück.
		/// </summary>
		private void ResetPassword()
		{
			// Switches to the confidential tab, empties both password boxes and sets both
			// placeholder flags back to true. Entering tbPW again then clears the boxes and marks
			// the record modified, as on a fresh entry.
			tcBenutzer.SelectedIndex = tcBenutzer.TabPages.IndexOf(tpVertraulich);
			lbIndicator.Text = "";
			tbPW.Text = "";
			tbPW2.Text = "";
			bPWneu = true;
			bPW2neu = true;
			tbPW.Focus();
		}

		/// <summary>
		/// For the three picker-based types a picker entry must be chosen; an id of 0 throws
		/// ApplicationException with a type-specific message, which Speichern catches and reports.
		/// The casts rely on cobBenutzertyp_SelectedIndexChanged having loaded the matching picker.
		/// </summary>
		private bool ValidateUCBenutzer()
		{
			if (aktBenutzertyp == Benutzertyp.Personal)
			{
				IPersonalPicker pp = (IPersonalPicker) ucBenutzer;
				if (pp.PersID != 0)
				{
					return true;
				}
				else
				{
					throw new System.ApplicationException(Sprachtools.Translate("Es wurde kein Personal ausgewählt!"));
				}
			}
			else if (aktBenutzertyp == Benutzertyp.Lieferant)
			{
				ILieferantenPicker lp = (ILieferantenPicker) ucBenutzer;
				if (lp.LieferantID != 0)
				{
					return true;
				}
				else
				{
					throw new System.ApplicationException(Sprachtools.Translate("Es wurde kein Lieferant ausgewählt!"));
				}
			}
			else if (aktBenutzertyp == Benutzertyp.Fremdarbeiter)
			{
				ILeiharbeiterPicker lp = (ILeiharbeiterPicker) ucBenutzer;
				if (lp.LeihArbID != 0)
				{
					return true;
				}
				else
				{
					throw new System.ApplicationException(Sprachtools.Translate("Es wurde kein Fremdpersonal ausgewählt!"));
				}
			}
			else
				return true;
		}

		/// <summary>
		/// Saves the mask into selUser and the database. It returns true when done, and also
		/// without saving when Usr1Write or PermSet.Edit is missing. It returns false when
		/// validation or Save stops it. The order is: picker check, name, passwords, rename, field
		/// copy, Save, global rights, group memberships, picture, list reselection.
		/// </summary>
		protected override bool Speichern()
		{
			if (!user.Rechte.Permission(Access.Usr1Write) || !PermSet.Edit)
				return true;

			User.Current.RolePermissionEx("41",RoleAccess.WriteX);

			try
			{
				ValidateUCBenutzer();
			}
			catch(System.ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
				return false;
			}
			
			string sDummy = User.Unicode2Ansi_String(tbUser.Text);
			if (tbUser.Text != sDummy)
			{
				// eingegeben Zeichen wurden in User durch '?' ersetzt.
				bool bPWneuVorher = bPWneu;
				// bPWneu is false while the name is rewritten, so tbUser_TextChanged, which
				// empties the password boxes only while both placeholder flags are true, leaves
				// them alone.
				bPWneu = false;
				tbUser.Text = sDummy;
				bPWneu = bPWneuVorher;
				MessageBox.Show(
					Sprachtools.Translate("Der Benutzername enthielt unzulässige Zeichen die durch '?' ersetzt wurden.\nBitte überprüfen Sie die Änderungen."),
					Sprachtools.Translate("Fehler"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return false;
			}
			
			// Checks run in this order. An empty name stops the save. A mismatch counts only once
			// the boxes have been entered. An empty password needs a Yes, and one under 5
			// characters must not get a No. While the placeholder shows, tbPW holds sixteen stars
			// and passes both length checks; typing "abc" twice triggers the short-password
			// question.
			if (tbUser.Text == "")
			{
				MessageBox.Show(
					Sprachtools.Translate("Bitte geben Sie einen Benutzername ein."),
					Sprachtools.Translate("Fehler"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				ResetPassword();
				return false;
			}
			else if(!bPWneu && tbPW.Text != tbPW2.Text)
			{
				MessageBox.Show(
					Sprachtools.Translate("Die eingegebenen Kennwörter stimmen nicht überein."),
					Sprachtools.Translate("Fehler"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				ResetPassword();
				return false;
			}
			else if(tbPW.Text == "")
			{
				DialogResult r = MessageBox.Show(
					Sprachtools.Translate("Das eingegebene Kennwort ist leer.\nMöchten Sie das Kennwort trotzdem speichern?"),
					Sprachtools.Translate("Achtung: Leeres Kennwort!"),
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				if (r != DialogResult.Yes)
				{
					ResetPassword();
					return false;
				}
			}
			else if(tbPW.Text.Length < 5)
			{
				DialogResult r = MessageBox.Show(
					Sprachtools.Translate("Das eingegebene Kennwort ist zu kurz (weniger als 5 Zeichen).\nMöchten Sie das Kennwort trotzdem speichern?"),
					Sprachtools.Translate("Achtung: Unsicheres Kennwort!"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				if (r == DialogResult.No)
				{
					ResetPassword();
					return false;
				}
			}
			// A new user, or one whose name is unchanged, gets EncryptedLogin from the typed name
			// instead of going through RenameUser.
			if (!selUser.IsNew && (selUser.Username != tbUser.Text)) // beim rename nicht mit selUser.Save() versuchen
			{
				if (user.Rechte.Permission(Access.UsrRename))
				{
					if (!selUser.RenameUser(tbUser.Text, tbPW.Text))
						return false;
					tbUser.Text=selUser.Username;
				}
			}
			else selUser.EncryptedLogin = tbUser.Text;
			selUser.Username = tbUser.Text;
			selUser.UserNummer = tbUsernummer.Text;
			selUser.Vorname = tbVorname.Text;
			selUser.Nachname = tbNachname.Text;
			selUser.Funktion = tbFunktion.Text;
			selUser.BereichsID = bereichsPicker.BereichsID;
			selUser.VorwahlFestnetz = tbVorwTelefon.Text;
			selUser.Telefon = tbTelefonNr.Text;
			selUser.Fax = tbFaxNr.Text;
			selUser.VorwahlMobil = cobVorwHandy.Text;
			selUser.Mobil = tbHandyNr.Text;
			selUser.Mail = tbEMail.Text;
			selUser.Username = tbUser.Text;		// für rename
			selUser.GeändertAm = new FenvitoDate(DateTime.Now);
			selUser.Benutzertyp = aktBenutzertyp;
			// benutzerID is the id chosen in the picker, or 0, as set by
			// ucBenutzer_AuswahlGeändert.
			selUser.BenutzerID	= benutzerID;

			selUser.SMTP_Username = tbSMTP_User.Text;
			if (!bSMTP_PWneu)
				selUser.SMTP_Password = tbSMTP_Password.Text;

			// Editing one's own account also updates the name and mail of the session's current
			// user object.
			if (selUser.UserID == User.Current.UserID)
			{
				User.Current.Vorname = tbVorname.Text;
				User.Current.Nachname = tbNachname.Text;
				User.Current.Mail = tbEMail.Text;
			}

			anschriftsFeld1.ValidateAndAcceptChanges();
			
			try
			{
				// savepw records whether a password was typed, before the flags are reset below.
				// The password is taken over when typed or when the user is new, and it also goes
				// to the session user when that is the same account.
				bool savepw = !bPWneu;
				if (!bPWneu || selUser.IsNew) 
				{
					selUser.EncryptedPassword = tbPW.Text;
					if (selUser.Username == user.Username)
						user.EncryptedPassword = tbPW.Text;
				}
	
				// Sterne statt Passwort in der Maske
				sDummy = "****************";
				tbPW.Text = sDummy;
				tbPW2.Text = sDummy;
				sDummy = "";
				lbIndicator.Text = sDummy;
	
				bPWneu = true;			// wieder zurücksetzen, dieser Wert lebt über viele
				bPW2neu = true;			// Switches durch die Maske, damit das paßwort nicht jedesmal "neu" ist
				bSMTP_PWneu = true;

				// complete the user's definition
				selUser.blobRollenRechte = rollenRechte1.arrayRollenRechte;
				// If Save leaves selUser modified, the save counts as failed: focus returns to the
				// name box and false is returned.
				selUser.Save();

				if (selUser.Modified)
				{
					tbUser.Focus();
					return false;
				}

				// After a typed password, the encrypted login pair is updated on the user's
				// database connection, and on the session user's connection when it is the same
				// account.
				if(savepw)
				{
					if(selUser.Datenbankverbindung != null)
						selUser.Datenbankverbindung.SetEncryptedData(selUser.EncryptedLogin, selUser.EncryptedPassword);
					if(selUser.Username == user.Username)
						user.Datenbankverbindung.SetEncryptedData(user.EncryptedLogin, user.EncryptedPassword);
				}

				buSpeichern.Enabled = false;
				buVerwerfen.Enabled = false;
				dtpÄnderung.Focus();		//verliert TextEdit-Focus um sicherzustellen, daß alle Felder validiert werden
			}
			catch (System.ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
				return false;
			}

			// Global rights are rebuilt as a bitmask from the checkboxes and saved only for
			// accounts other than "boss", and only by a logged-in user with UsrFull; "admin"
			// always gets SuperUsr added. With only Usr1Read and Mnd1Read checked, access is
			// Usr1Read|Mnd1Read.
			if (selUser.Username != "boss")
				if (user.Rechte.Permission(Access.UsrFull))
				{
					Access access = Access.None;
					if (cbUsr1Read.Checked) access = access|Access.Usr1Read;
					if (cbUsr1Write.Checked) access = access|Access.Usr1Write;
					if (cbUsr1ChgPass.Checked) access = access|Access.Usr1ChgPass;
					if (cbUsrRead.Checked) access = access|Access.UsrRead;
					if (cbUsrWrite.Checked) access = access|Access.UsrWrite;
					if (cbUsrCreate.Checked) access = access|Access.UsrCreate;
					if (cbUsrDelete.Checked) access = access|Access.UsrDelete;
					if (cbUsrRename.Checked) access = access|Access.UsrRename;
					if (cbUsrChgPass.Checked) access = access|Access.UsrChgPass;
					if (cbUsrLock.Checked) access = access|Access.UsrLock;
					if (cbGrpRead.Checked) access = access|Access.GrpRead;
					if (cbGrpWrite.Checked) access = access|Access.GrpWrite;
					if (cbGrpCreate.Checked) access = access|Access.GrpCreate;
					if (cbGrpDelete.Checked) access = access|Access.GrpDelete;
					if (cbGrpRename.Checked) access = access|Access.GrpRename;
					if (cbGrpLock.Checked) access = access|Access.GrpLock;
					if (cbMnd1Read.Checked) access = access|Access.Mnd1Read;
					if (cbMnd1Write.Checked) access = access|Access.Mnd1Write;
					if (cbMndRead.Checked) access = access|Access.MndRead;
					if (cbMndWrite.Checked) access = access|Access.MndWrite;
					if (cbMndCreate.Checked) access = access|Access.MndCreate;
					if (cbMndDelete.Checked) access = access|Access.MndDelete;
					if (cbMndLock.Checked) access = access|Access.MndLock;
					if (selUser.Username == "admin") 
						access =access|Access.SuperUsr;	// # admin permanent superuser !!#

					selUser.Rechte.SavePermission(user, selUser, access);
				}

			//Gruppen-Zuteilung speichern
			zdt_grp.First();
			while (!zdt_grp.EOF)
			{
				int flag = zdt_grp.GetInt32(iFlag);
				if (flag == -1)
				{
					if (zdt_member.Locate("GruppenID", zdt_grp.GetString(0)))
					{
						zdt_member.DeleteRow();
						zdt_grp[iFlag] = 0;
					}
				}
				else if (flag == 2)
				{
					zdt_member.AddRow();
					zdt_member[0] = selUser.UserID;
					zdt_member[1] = zdt_grp.GetString(0);
					zdt_grp[iFlag] = 1;
				}
				zdt_grp.Next();
			}
			zdt_member.Update();

			// update image
			switch(selUser.BildTag)
			{
				case 0:
					break;
				case 1:
					dbConn.InsertValues("UserBild",
						new Parameter("UserID", selUser.UserID), 
						new Parameter("blobBild", pictureHolder1.ImageData, System.Data.Odbc.OdbcType.Image));
					selUser.BildTag = 4;
					break;
				case 2:
					dbConn.UpdateValues("UserBild", "UserID="+selUser.UserID,
						new Parameter("blobBild", pictureHolder1.ImageData, System.Data.Odbc.OdbcType.Image));
					selUser.BildTag = 4;
					break;
				case 3:
					dbConn.nonquery("DELETE FROM UserBild WHERE UserID=" + selUser.UserID);
					selUser.BildTag = 0;
					break;
			}
			// Refreshes the effective rights if they are flagged dirty, then reselects every list
			// row whose username column matches the saved name.
			Update_EffRollenRechte_Tab();
			ucSuchPanel.SuchfeldFokussieren();

			foreach (ListViewItem i in ucSuchPanel.UserListView.Items)
			{
				if(i.SubItems[3].Text == tbUser.Text)
					ucSuchPanel.UserListView.FindByTag(i.Tag).Selected = true;
			}

			// Reloads the session user when the saved record is the logged-in account.
			if (selUser.ID == User.Current.ID)
				User.Current.Refresh();
			
			return true;
		}

		/// <summary>
		/// Deletes the selected user after these checks: UsrDelete is required, only a superuser
		/// may delete a superuser, and "admin", "boss" and the logged-in account are refused.
		/// Deletion is offered only when a user number is shown and the question gets Yes; No is
		/// the default button.
		/// </summary>
		protected override void Löschen()
		{
			User.Current.RolePermissionEx("41",RoleAccess.DeleteX);

			if (!user.Rechte.Permission(Access.UsrDelete) || (selUser.Rechte.Permission(Access.SuperUsr) && (!user.Rechte.Permission(Access.SuperUsr))))
			{
				MessageBox.Show(Sprachtools.Translate("Sie haben nicht die erforderlichen Benutzerrechte!"), Sprachtools.Translate("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (selUser.Username == "admin" || selUser.Username == "boss")
			{
				MessageBox.Show(Sprachtools.Translate("Der Benutzer '{0}' darf nicht gelöscht werden.", selUser.Username), Sprachtools.Translate("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (selUser.Username == user.Username)
			{
				MessageBox.Show(Sprachtools.Translate("Sie können diesen Benutzer nicht löschen\nda Sie unter diesem Namen eingeloggt sind!"), Sprachtools.Translate("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (tbUsernummer.Text != "")
			{
				if (MessageBox.Show(Sprachtools.Translate("Wollen Sie den Benutzer {0} wirklich löschen?", selUser.Username), Sprachtools.Translate("Benutzer löschen..."), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					FenvitoListView view = ucSuchPanel.lvBenutzer;
					int idx = 0;
					// The selected row's index is remembered so a neighbour can be selected
					// afterwards; with no selection it falls back to 0.
					try {idx = view.SelectedIndices[0];} catch {idx = 0;}
					try {selUser.Delete();}
					catch (Exception ex)
					{
						string msg;
						if (ex is SecurityException) 
							throw ex;
						msg = "Sie können diesen Benutzer nicht löschen, da noch Datensätze (Kontakte, Briefe, etc.) für ihn existieren.";
						if (!selUser.Gesperrt)
							msg += "\r\rDer Benutzerstatus wird stattdessen auf 'Gesperrt' gesetzt.";
						MessageBox.Show(msg, Sprachtools.Translate("Benutzer löschen..."), MessageBoxButtons.OK, MessageBoxIcon.Information);
						if (!selUser.Gesperrt)
						{
							Editiermodus(true);
							selUser.Gesperrt = true;
							cbGesperrt.Checked = true;
							Speichern();
							Editiermodus(false);
						}
						return;
					}
					benutzerID = 0;
					ucSuchPanel.SuchfeldFokussieren();
					// hat der benutzer list view noch einträge
					if (ucSuchPanel.lvBenutzer.Items.Count == 0)
						LeereMaskeLaden(this);
					else
					{
						// If the deleted row was the last one, its index now equals the count and
						// the previous row is selected. For example, with 5 rows and index 4
						// deleted, the count becomes 4 and row 3 is selected.
						if (ucSuchPanel.lvBenutzer.Items.Count  == idx) idx--;
						view.Items[idx].Selected = true;
						view.Items[idx].Focused = true;
					}
					Editiermodus(false);
				}
			}
		}

		private void Beenden() { Close(); }

		#endregion Copy/Save/Delete

		#region Initialization

		public void lvBenutzer_ItemActivate(Object sender, EventArgs e) { Bearbeiten(); }

		/// <summary>
		/// Variant with an extra sbyte; the constructor wires the two-argument handler below. A new
		/// user is only reshown. Otherwise edits are queried, UserSchließen offers to save, and
		/// then the selected row is loaded or the empty mask is shown.
		/// </summary>
		public void lvBenutzer_SelectedIndexChanged(Object sender, EventArgs e, sbyte sb)
		{
			if (selUser != null)
			{
				if (selUser.IsNew)
				{
					aktBenutzertyp = selUser.Benutzertyp;
					benutzerID = selUser.BenutzerID;
					MaskenLaden();
					return;
				}
				else
					if (editiermodus)
				{
					Speicherabfrage();
					Editiermodus(false);
				}
			}
			if (ucSuchPanel.UserListView.SelectedItems.Count >0)
				SwitchButtons(1);
			else
				SwitchButtons(0);
			if (UserSchließen())
			{
				effRoRe_Changed = true;
				refreshGrpTree	= true;
				if (ucSuchPanel.UserListView.SelectedItems!=null && ucSuchPanel.UserListView.SelectedItems.Count >0)
					UserLaden((int)ucSuchPanel.UserListView.SelectedItems[0].Tag);
				else
					KeinUserAusgewählt();
			}
			// else -> nichts weil eine der Mehtoden zum Schließen den Benutzer auswählt.
		}

		/// <summary>
		/// Handler wired to the user list. In edit mode a selection change is followed only after
		/// Speicherabfrage agrees, and multi-selection is ignored. Reselecting the row already
		/// shown keeps edit mode. Otherwise both dirty flags are set and the user is loaded; a new
		/// unsaved user is reshown from memory so its chosen type is kept.
		/// </summary>
		public void lvBenutzer_SelectedIndexChanged(Object sender, EventArgs e)
		{
			FenvitoListView view = ucSuchPanel.lvBenutzer;
			if (editiermodus && (view.FocusedItem == null || !Speicherabfrage()))
				return;

			if (view.SelectedIndices.Count > 1) // (statt 1 +SelectedItems.Count==0) für >1 Item per Tastatur
				return;


			if (view.SelectedItems != null && view.SelectedItems.Count > 0)
			{
				if (editiermodus)
				{
					if(view.SelectedItems[0].SubItems[3].Text == tbUser.Text) 
						return;
					else
					{
						Editiermodus(false);
						user.LeaveEditmode();
					}
				}
				SwitchButtons(1);
				effRoRe_Changed = true;
				refreshGrpTree	= true;

				if (ucSuchPanel.UserListView.SelectedItems != null && ucSuchPanel.UserListView.SelectedItems.Count > 0)
				{
					if (selUser != null && selUser.IsNew) // sonst bug bei benutzertyp aenderung bspw. manuell --> personal
					{
						aktBenutzertyp = selUser.Benutzertyp;
						benutzerID = selUser.BenutzerID;
						MaskenLaden();
					}
					else
						UserLaden((int)ucSuchPanel.UserListView.SelectedItems[0].Tag);
				}
				if (selUser != null)
					userNummer = selUser.UserNummer;
			}
			else
			{		// wird bei Löschen immer angesteuert, weil danach keine Selection mehr im Control ist
				if (editiermodus)
				{
					Editiermodus(false);
					user.LeaveEditmode();
				}
				if (view.FocusedItem != null)
				{
					SwitchButtons(0);
					KeinUserAusgewählt();
				}
			}
		}

		/// <summary>
		/// Loads the user with this id from the database, records its type and picker id, creates
		/// its menu manager and fills the mask.
		/// </summary>
		private void UserLaden(int userID)
		{
			selUser = new User(user, userID, true);
			aktBenutzertyp = selUser.Benutzertyp;		//Um später abzufragen, ob in der Maske gewisse Sachen geändert wurden
			benutzerID = selUser.BenutzerID;
			menuVerwaltung = new MenuVerwaltung(selUser);
			MaskenLaden();
		}

		/// <summary>
		/// Resets to no selection; MaskenLaden then shows the empty mask and clears every group
		/// flag.
		/// </summary>
		private void KeinUserAusgewählt()
		{
			selUser = null;
			aktBenutzertyp = Benutzertyp.Manuell;
			benutzerID = 0;
			buLöschen.Enabled = false;
			buVerwerfen.Enabled = false;
			Editiermodus(false);
			pictureHolder1.BackColor = SystemColors.ControlDark;
			MaskenLaden();
		}

		// benutzer schließen: wird bei selectedindexchanged aufgerufen
		private bool UserSchließen()
		{
			if (selUser != null)
			{
				if (Datensatz.Modified)
				{
					if (MessageBox.Show(
						Sprachtools.Translate("Wollen Sie die vorgenommenen Änderungen speichern?"),
						Sprachtools.Translate("Speichern"),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.Yes)
					{
						if (!Speichern())
						{
							selUser = null;
							return false;
						}
					}
				}
				selUser = null;
			}
			return true;
		}

		/// <summary>
		/// Fills every tab from selUser. Without a user or read permission, the mask is emptied and
		/// every group flag is reset to 0, so no staged change survives. Picker types hand their id
		/// to the picker, while Manuell and terminal types fill the text fields directly.
		/// </summary>
		protected override void MaskenLaden()
		{ 
			if (selUser == null || !PermSet.Read)
			{
				LeereMaskeLaden(this);
				zdt_grp.First();
				while (!zdt_grp.EOF)
				{
					zdt_grp[iFlag] = 0;
					zdt_grp.Next();
				}
				return;
			}

			isLoading = true;
			tcBenutzer.Enabled = true;

			if (aktBenutzertyp != null)
				cobBenutzertyp.Text = aktBenutzertyp.Bezeichnung;

			if (aktBenutzertyp == Benutzertyp.Personal)
			{
				if (selUser.PersID != 0)
				{
					IPersonalPicker pp = (IPersonalPicker) ucBenutzer;
					pp.PersID = selUser.PersID;
				}
				else
				{
					IPersonalPicker pp = (IPersonalPicker) ucBenutzer;
					pp.PersID = 0;
				}
			}
			else if (aktBenutzertyp == Benutzertyp.Fremdarbeiter)
			{
				if (selUser.PersID != 0)
				{
					ILeiharbeiterPicker la = (ILeiharbeiterPicker) ucBenutzer;
					la.LeihArbID = selUser.PersID;
				}
				else
				{
					ILeiharbeiterPicker la = (ILeiharbeiterPicker) ucBenutzer;
					la.LeihArbID = 0;
				}
			}
			else if (aktBenutzertyp == Benutzertyp.Lieferant)
			{
				// Suppliers are identified through BenutzerID; staff and external workers are
				// identified through PersID.
				if (selUser.BenutzerID != 0)
				{
					ILieferantenPicker lp = (ILieferantenPicker) ucBenutzer;
					lp.LieferantID = selUser.BenutzerID;
				}
				else
				{
					ILieferantenPicker lp = (ILieferantenPicker) ucBenutzer;
					lp.LieferantID = 0;
				}
			}
			else if (aktBenutzertyp == Benutzertyp.Manuell || User.IsTerminalUser(aktBenutzertyp))
			{
				if (selUser != null)
				{
					tbNachname.Text = selUser.Nachname;
					tbVorname.Text = selUser.Vorname;
					tbFunktion.Text = selUser.Funktion;
					tbAbteilung.Text = selUser.Abteilung;
					anschriftsFeld1.Anschrift =  selUser.Anschrift;
					tbVorwTelefon.Text = selUser.VorwahlFestnetz;
					tbTelefonNr.Text = selUser.Telefon;
					tbFaxNr.Text = selUser.Fax;
					cobVorwHandy.Text = selUser.VorwahlMobil;
					tbHandyNr.Text = selUser.Mobil;
					tbEMail.Text = selUser.Mail;

					bereichsPicker.BereichsID = selUser.BereichsID;
				}
				else
				{
					LeereMaskeLaden(gbStammdaten);
					LeereMaskeLaden(gbKontaktdaten);
				}
			}
			else
			{
				LeereMaskeLaden(gbStammdaten);
				LeereMaskeLaden(gbKontaktdaten);
			}
			tbUsernummer.Text = selUser.UserNummer;
			tbUser.Text = selUser.Username;
			string sDummy = "****************";
			// An existing user always shows the placeholder; a new user's boxes are masked only
			// when something is already in them. The name is set before this, because
			// tbUser_TextChanged can empty the boxes.
			if (!selUser.IsNew || tbPW.Text != "" || tbPW2.Text != "")
			{
				tbPW.Text = sDummy;
				tbPW2.Text = sDummy;
			}
			bPWneu = true;
			bPW2neu = true;

			// For the logged-in user's own record with ExternerEMailClient 3, the SMTP group is
			// relabelled as an e-mail profile and the name field as its profile name.
			if(selUser.ID == user.ID && selUser.ExternerEMailClient == 3) //Express E-Mail-Profil?
			{
				gbSMTP.Text="E-Mail-Profil";
				fenvitoLabel1.Text="Profilname";

			}
			else
			{
				gbSMTP.Text="Postausgangsserver (SMTP)";
				fenvitoLabel1.Text="Benutzername";
			}

			tbSMTP_User.Text = selUser.SMTP_Username;
			// The SMTP password box shows stars only when a password is stored.
			tbSMTP_Password.Text = (selUser.SMTP_Password=="" ? "" : sDummy);
			bSMTP_PWneu = true;



			lbIndicator.Text = "";
			dtpAngelegt.FenvitoValue = selUser.AngelegtAm;
			dtpÄnderung.FenvitoValue = selUser.GeändertAm;
			cbGesperrt.Checked = selUser.Gesperrt;
			// Each checkbox mirrors one Access bit of the selected user; Speichern turns them back
			// into a bitmask.
			cbUsr1Read.Checked = selUser.Rechte.Permission(Access.Usr1Read);
			cbUsr1Write.Checked = selUser.Rechte.Permission(Access.Usr1Write);
			cbUsr1ChgPass.Checked = selUser.Rechte.Permission(Access.Usr1ChgPass);
			cbUsrRead.Checked = selUser.Rechte.Permission(Access.UsrRead);
			cbUsrWrite.Checked = selUser.Rechte.Permission(Access.UsrWrite);
			cbUsrCreate.Checked = selUser.Rechte.Permission(Access.UsrCreate);
			cbUsrDelete.Checked = selUser.Rechte.Permission(Access.UsrDelete);
			cbUsrRename.Checked = selUser.Rechte.Permission(Access.UsrRename);
			cbUsrChgPass.Checked = selUser.Rechte.Permission(Access.UsrChgPass);
			cbUsrLock.Checked = selUser.Rechte.Permission(Access.UsrLock);
			cbGrpRead.Checked = selUser.Rechte.Permission(Access.GrpRead);
			cbGrpWrite.Checked = selUser.Rechte.Permission(Access.GrpWrite);
			cbGrpCreate.Checked = selUser.Rechte.Permission(Access.GrpCreate);
			cbGrpDelete.Checked = selUser.Rechte.Permission(Access.GrpDelete);
			cbGrpRename.Checked = selUser.Rechte.Permission(Access.GrpRename);
			cbGrpLock.Checked = selUser.Rechte.Permission(Access.GrpLock);
			cbMnd1Read.Checked = selUser.Rechte.Permission(Access.Mnd1Read);
			cbMnd1Write.Checked = selUser.Rechte.Permission(Access.Mnd1Write);
			cbMndRead.Checked = selUser.Rechte.Permission(Access.MndRead);
			cbMndWrite.Checked = selUser.Rechte.Permission(Access.MndWrite);
			cbMndCreate.Checked = selUser.Rechte.Permission(Access.MndCreate);
			cbMndDelete.Checked = selUser.Rechte.Permission(Access.MndDelete);
			cbMndLock.Checked = selUser.Rechte.Permission(Access.MndLock);

			// The menu tree must be rebuilt for this user, and if the menu tab is open it is
			// rebuilt at once.
			bMenüsInit = false; 
			if(tcBenutzer.SelectedTab.Text == "Menüs")
				tcBenutzer_SelectedIndexChanged(null, null);

			GruppenLaden();

			// The role rights editor is editable under the same condition as in Editiermodus: edit
			// mode plus the delete right on role "41".
			rollenRechte1.editiermodus = (editiermodus & user.RolePermission("41",RoleAccess.DeleteX));
			rollenRechte1.arrayRollenRechte = selUser.blobRollenRechte;	
			rollenRechte1.MaskenLaden();
			Update_EffRollenRechte_Tab();

			// The picture is read from UserBild only for Manuell and terminal users. BildTag 4
			// marks a stored row and 0 marks none, which pictureHolder1_ContentChanged and
			// Speichern use to pick insert, update or delete.
			if (aktBenutzertyp == Benutzertyp.Manuell || User.IsTerminalUser(aktBenutzertyp))
			{
				IList al = dbConn.getSingleRow_Raw("SELECT blobBild FROM UserBild WHERE UserID="+selUser.UserID);
				if (al != null)
				{
					pictureHolder1.ImageData = (byte[])al[0];
					selUser.BildTag = 4;	// kein Datensatzfehler
				}
				else
				{
					pictureHolder1.ImageData = null;
					selUser.BildTag = 0;
				}
			}
			isLoading = false;
		}

		/// <summary>
		/// Rebuilds the effective role rights list after Read_User_Gruppen has refreshed the user's
		/// group data. Roles.list maps role names to keys, and IndexOfValue finds the name for each
		/// key; entries without a known name are skipped. Rows show the name and the rights byte
		/// formatted by Roles.Format, sorted by name. Nothing happens unless a change is flagged.
		/// </summary>
		private void Update_EffRollenRechte_Tab()
		{
			if (effRoRe_Changed)
			{
				zlvEffRollenRechte.BeginUpdate();
				zlvEffRollenRechte.Items.Clear();
				selUser.Read_User_Gruppen(selUser);

				foreach (System.Collections.DictionaryEntry de in selUser.slRollenRechte)
				{
					int i = Roles.list.IndexOfValue(de.Key);
					if (i != -1)					// Rolle ist im Br.-Kontext bekannt
					{
						string s = Roles.list.GetKey(i).ToString();
						ListViewItem lvItem = new ListViewItem(s);
						lvItem.SubItems.Add(Roles.Format((byte) de.Value));

						zlvEffRollenRechte.Items.Add(lvItem);
					}
				}
				zlvEffRollenRechte.SortBy(0,true);
				zlvEffRollenRechte.EndUpdate();
			}
			effRoRe_Changed = false;
		}

		#endregion Initialization

		#region Eventhandling

		/// <summary>
		/// Quality counts down from 6, losing one point each for a digit, a letter, a punctuation
		/// or symbol character, a length of at least 5, and a length of at least 10, so 1 is best.
		/// "abc12" scores 3 and "Abc-12345x" scores 1. Both password boxes share this handler, and
		/// lbValid shows whether they match.
		/// </summary>
		private void tbPW_TextChanged(object sender, EventArgs e)
		{
			string txt = tbPW.Text;
			int quali = 6;
			bool bDigit = false, bLetter = false, bSpec = false;
			foreach (char c in txt)
			{
				bDigit |= char.IsDigit(c);
				bLetter |= char.IsLetter(c);
				bSpec |= char.IsPunctuation(c) | char.IsSymbol(c);
			}
			if (bDigit)
				quali--;
			if (bLetter)
				quali--;
			if (bSpec)
				quali--;
			if (txt.Length >= 5)
				quali--;
			if (txt.Length >= 10)
				quali--;
			lbIndicator.Text = quali.ToString();
			if (tbPW.Text == tbPW2.Text)
				lbValid.Text = "=";
			else
				lbValid.Text = "<>";
		}

		/// <summary>
		/// Shared by both password boxes: the first entry after loading clears the placeholder
		/// stars from both and marks the record modified. Protected boxes are left as they are.
		/// </summary>
		private void tbPW_Enter(object sender, EventArgs e)
		{
			if (!tbPW.Protected)
			{
				if (bPWneu)
				{
					bPWneu = false;
					tbPW.Text = "";
				}

				if (bPW2neu)
				{
					bPW2neu = false;
					tbPW2.Text = "";
				}
				Datensatz.SetModified();
			}
		}

		/// <summary>
		/// Same for the SMTP password box, which also refreshes the buttons.
		/// </summary>
		private void tbSMTP_Password_Enter(object sender, EventArgs e)
		{
			if (!tbSMTP_Password.Protected)
			{
				if(bSMTP_PWneu)
				{
					bSMTP_PWneu = false;
					tbSMTP_Password.Text = "";
				}
				Datensatz.SetModified();
				UpdateButtons();
			}
		}

		/// <summary>
		/// Stronger user rights switch on weaker ones in one top-down pass. Delete sets Create,
		/// Rename and Lock; Create or Rename set both password rights; a password or Lock right
		/// sets Write; Write sets Read and own Write; Read or own Write set own Read. Checking
		/// Delete ends with every user right checked, and unchecking never clears others.
		/// </summary>
		private void cbUsr_Click(object sender, EventArgs e)
		{
			if (cbUsrDelete.Checked)
			{
				cbUsrCreate.Checked = true;
				cbUsrRename.Checked = true;
				cbUsrLock.Checked = true;
			}
			if (cbUsrCreate.Checked | cbUsrRename.Checked)
			{
				cbUsrChgPass.Checked = true;
				cbUsr1ChgPass.Checked= true;
			}
			if ((cbUsrChgPass.Checked | cbUsrLock.Checked))
				cbUsrWrite.Checked = true;
			if (cbUsrWrite.Checked)
			{
				cbUsrRead.Checked = true;
				cbUsr1Write.Checked = true;
			}
			if (cbUsrRead.Checked)
				cbUsr1Read.Checked = true;
			if (cbUsr1Write.Checked)
				cbUsr1Read.Checked = true;
			if (cbUsr1ChgPass.Checked)
				cbUsr1ChgPass.Checked= true;
		}

		/// <summary>
		/// Group rights: Delete implies Create, Rename and Lock; any of these implies Write, and
		/// Write implies Read.
		/// </summary>
		private void cbGrp_Click(object sender, EventArgs e)
		{
			if (cbGrpDelete.Checked)
			{
				cbGrpCreate.Checked = true;
				cbGrpRename.Checked = true;
				cbGrpLock.Checked = true;
			}
			if (cbGrpCreate.Checked | cbGrpRename.Checked | cbGrpLock.Checked)
				cbGrpWrite.Checked = true;
			if (cbGrpWrite.Checked)
				cbGrpRead.Checked = true;
		}

		/// <summary>
		/// Mandant rights: Delete implies Create and Lock, either of these implies Write, Write
		/// implies Read and own-Mandant Write, and Read or own Write imply own Read.
		/// </summary>
		private void cbMnd_Click(object sender, EventArgs e)
		{
			if (cbMndDelete.Checked)
			{
				cbMndCreate.Checked = true;
				cbMndLock.Checked = true;
			}
			if (cbMndCreate.Checked | cbMndLock.Checked) 
				cbMndWrite.Checked = true;
			if (cbMndWrite.Checked)
			{
				cbMndRead.Checked = true;
				cbMnd1Write.Checked = true;
			}
			if (cbMndRead.Checked)
				cbMnd1Read.Checked = true;
			if (cbMnd1Write.Checked)
				cbMnd1Read.Checked = true;
		}

		/// <summary>
		/// While both boxes still hold the placeholder, a change of name empties them; typed
		/// passwords are kept.
		/// </summary>
		private void tbUser_TextChanged(object sender, EventArgs e)
		{
			if (bPWneu && bPW2neu)
			{
				tbPW.Text = "";
				tbPW2.Text = "";
			}
		}

		/// <summary>
		/// "admin" and "boss" stay unlocked whatever is clicked; the checkbox state goes straight
		/// into selUser.Gesperrt.
		/// </summary>
		private void cbGesperrt_Click(object sender, EventArgs e)
		{
			// Admin soll nie gesperrt werden
			if (selUser.Username == "admin" || selUser.Username == "boss")
				cbGesperrt.Checked = false;
			
			selUser.Gesperrt = cbGesperrt.Checked;
		}

		/// <summary>
		/// Dispatches on the Tag of the selected tab. "Eff_RoRe" rebuilds the effective rights,
		/// "GrpTree" rebuilds the group tree when it is flagged, and "Menüs" builds the menu tree
		/// once per loaded user. A tab without a Tag, or no user, only refreshes the user number
		/// from selUser or userNummer.
		/// </summary>
		private void tcBenutzer_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			if (	tcBenutzer.SelectedTab.Tag != null
				&&	selUser != null
				)
			{
				switch (tcBenutzer.SelectedTab.Tag.ToString())
				{
					case "Eff_RoRe":
						if (selUser.slRollenRechte != null) 
							Update_EffRollenRechte_Tab();
						break;
					case "GrpTree":
						if (refreshGrpTree)
							Refresh_GrpTree();
						break;
					case "Menüs":
					{
						if(menuVerwaltung!=null && !bMenüsInit)
						{
							treeView1.BeginUpdate();
							treeView1.Nodes.Clear();
							// The menu list is initialised from the parent form's main menu on
							// first use; the flag passed in is true for "admin" and "boss".
							if (menuVerwaltung.menu_list == null) 
								menuVerwaltung.InitMenuList(this.ParentForm.Menu.MenuItems, (selUser.Username == "admin" || selUser.Username == "boss"));

							menuVerwaltung.BuildTree(this.ParentForm.Menu.MenuItems, treeView1);
							treeView1.EndUpdate();
							bMenüsInit = true;
						}
						break;
					}
				}
			}
			else 
				tbUsernummer.Text = (selUser != null ? selUser.UserNummer : userNummer);
		}

		/// <summary>
		/// Node Tags index menuVerwaltung.ba, and a negative Tag has no entry there; any check
		/// change still marks the user modified.
		/// </summary>
		private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if ((int) e.Node.Tag > -1)
				menuVerwaltung.ba[(int) e.Node.Tag] = e.Node.Checked;
			selUser.SetModified();
			UpdateButtons();
		}

		/// <summary>
		/// Tag holds the next action: true checks all menu nodes and relabels the button for
		/// deactivation, false unchecks them. The Tag is then flipped.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			bool bChecked = (bool) button1.Tag;
			menuVerwaltung.SetTree(treeView1, bChecked);
			if (bChecked)
				button1.Text = Sprachtools.Translate("Alles deaktivieren");
			else 
				button1.Text = Sprachtools.Translate("Alles aktivieren");
			button1.Tag = !bChecked;
		}

		/// <summary>
		/// Sorts every group into the member list (fenvitoListView1, flag 1) or the available list
		/// (fenvitoListView2, flag 0) according to the user's User_Gruppen rows. Each item's Tag is
		/// the group's data row, so the move buttons can change its flag in place. The method ends
		/// by rebuilding the group tree.
		/// </summary>
		private void GruppenLaden()
		{
			zdt_member = new FenvitoDataTable(dbConn, "User_Gruppen", "SELECT * FROM User_Gruppen WHERE UserID=" + selUser.UserID, null, "UserID", "GruppenID");
			fenvitoListView1.BeginUpdate();
			fenvitoListView2.BeginUpdate();
			fenvitoListView1.Items.Clear();
			fenvitoListView2.Items.Clear();
			zdt_grp.First();
			while (!zdt_grp.EOF)
			{
				ListViewItem item = new ListViewItem(zdt_grp.GetString(1));
				item.SubItems.Add(zdt_grp.GetString(2));
				item.Tag = zdt_grp.CurrentDataRow;
				if (zdt_member.Locate("GruppenID", zdt_grp.GetString(0)))
				{
					fenvitoListView1.Items.Add(item);
					zdt_grp[iFlag] = 1;
				}
				else 
				{
					fenvitoListView2.Items.Add(item);
					zdt_grp[iFlag] = 0;
				}
				zdt_grp.Next();
			}
			fenvitoListView1.EndUpdate();
			fenvitoListView2.EndUpdate();
 
			Refresh_GrpTree();
		}

		/// <summary>
		/// Builds treeView2 with the user name as root and one child for each group in
		/// selUser.zdtUsrGrpRef that exists in zdt_grp. The subgroups from gb1 are added below each
		/// child through NextLeaf.
		/// </summary>
		private void Refresh_GrpTree()
		{
			refreshGrpTree = false;
			gb1 = selUser.gb1;

			treeView2.BeginUpdate();
			treeView2.Nodes.Clear();
			treeView2.Sorted = false;
			treeView2.Nodes.Add (selUser.Username);

			int idx;

			FenvitoDataTable zdt1 = selUser.zdtUsrGrpRef;
			zdt1.First();
			while (!zdt1.EOF)
			{
				if (zdt_grp.Locate("GruppenID", zdt1.GetString(1)))
				{
					idx = zdt1.GetInt32(1);
					int dummy = zdt_grp.GetInt32(0);
					TreeNode tn = treeView2.Nodes[0];
					tn.Nodes.Add(zdt_grp.GetString(1));
					int dm = 0;
					NextLeaf (tn.Nodes[tn.Nodes.Count - 1], idx, ref dm);
				}
				zdt1.Next();
			}
			TreeNode tnDummy = treeView2.Nodes.Add("Z@Z@Z@Z@Z@Z");	// hack: dummy node to force a sorting

			treeView2.Sorted = true;
			treeView2.Nodes.Remove(tnDummy);
			foreach (TreeNode dummy in treeView2.Nodes)
				dummy.Expand();
			treeView2.EndUpdate();
		}

		/// <summary>
		/// Adds the child groups of idx from gb1 under tn and recurses into each. Rows for one
		/// parent must lie together, because the first non-matching row after a match ends the
		/// scan. level tracks depth and stops past 32, so cyclic links end. For gb1 =
		/// {{5,7},{5,9},{7,3}} and idx 5, it adds 7 with 3 beneath it, then adds 9.
		/// </summary>
		private void NextLeaf(TreeNode tn, int idx, ref int level)
		{
			if (gb1 == null || level > 32)
				return;

			bool breakpoint = false; 

			for (int i = 0; i < gb1.GetLength(0); i++)
			{
				if (gb1[i, 0] != idx)
					if (breakpoint)
						return;
					else 
						continue;
				else 
					breakpoint = true;
				int j = gb1[i, 1];
				if (zdt_grp.Locate("GruppenID", j.ToString()))
				{
					tn.Nodes.Add(zdt_grp.GetString(1));
					level ++;
					NextLeaf(tn.Nodes[tn.Nodes.Count - 1], gb1[i, 1], ref level);
					level--;
				}
			}
			return;
		}

		/// <summary>
		/// Moves the selected member groups to the available list and negates each flag: 1 becomes
		/// -1, which deletes on save, and 2 becomes -2, which writes nothing. The matching row in
		/// selUser.zdtUsrGrpRef is removed so the tree and effective rights show the change before
		/// saving.
		/// </summary>
		private void buMinusGruppen_Click(object sender, EventArgs e)
		{
			if (!fenvitoListView1.Protected && fenvitoListView1.SelectedItems.Count > 0)
			{
				foreach (ListViewItem item in fenvitoListView1.SelectedItems)
				{
					fenvitoListView1.DeleteItem(item);
					fenvitoListView2.Items.Add(item);
					FenvitoDataRow zdr = (FenvitoDataRow) item.Tag;
					int flag = zdr.GetInt32(iFlag);
					zdr[iFlag] = flag * -1;

					if (selUser.zdtUsrGrpRef.Locate("GruppenID",zdr.GetString(0)))
						selUser.zdtUsrGrpRef.DeleteRow();
				}
				if (fenvitoListView1.SelectedItems.Count > 0)
					fenvitoListView1.SelectedItems[0].Selected = false;
				Datensatz.SetModified();
				UpdateButtons();
				refreshGrpTree	= true;
				effRoRe_Changed = true;
			}
		}

		/// <summary>
		/// Moves the selected groups to the member list: flag 0 becomes 2, -1 goes back to 1 and -2
		/// goes back to 2, and a reference row is added for the previews. Removing and re-adding a
		/// saved group gives 1, -1, 1, so Speichern writes nothing.
		/// </summary>
		private void buPlusGruppen_Click(object sender, EventArgs e)
		{
			if (!fenvitoListView2.Protected && fenvitoListView2.SelectedItems.Count > 0)
			{
				foreach (ListViewItem item in fenvitoListView2.SelectedItems)
				{
					fenvitoListView2.DeleteItem(item);
					fenvitoListView1.Items.Add(item);
					int flag = ((FenvitoDataRow) item.Tag).GetInt32(iFlag);
					if (flag == 0)
						flag= -2;
					FenvitoDataRow zdr = (FenvitoDataRow) item.Tag;
					zdr[iFlag] = flag * -1;
					selUser.zdtUsrGrpRef.AddRow();
					selUser.zdtUsrGrpRef[0] = selUser.UserID;
					selUser.zdtUsrGrpRef[1] = zdr.GetInt32(0);
				}
				if (fenvitoListView2.SelectedItems.Count > 0)
					fenvitoListView2.SelectedItems[0].Selected = false;
				Datensatz.SetModified();
				UpdateButtons();
				refreshGrpTree = true;
				effRoRe_Changed = true;
			}
		}

		/// <summary>
		/// Same as the plus button, applied to every available group.
		/// </summary>
		private void buAlleGruppen_Click(object sender, EventArgs e)
		{
			if (!fenvitoListView2.Protected && fenvitoListView2.Items.Count > 0)
			{
				fenvitoListView1.BeginUpdate();
				// The list the items leave is not frozen: Mono keeps the item indexes of before BeginUpdate, and DeleteItem then focuses past the end.
				// Multi-select is switched off while items are moved, so the added items do not
				// pile up in a selection.
				fenvitoListView1.MultiSelect = false;
				foreach (ListViewItem item in fenvitoListView2.Items)
				{
					fenvitoListView2.DeleteItem(item);
					fenvitoListView1.Items.Add(item);
					int flag = ((FenvitoDataRow) item.Tag).GetInt32(iFlag);
					if (flag == 0)
						flag= -2;
					FenvitoDataRow zdr = (FenvitoDataRow) item.Tag;
					zdr[iFlag] = flag * -1;
					selUser.zdtUsrGrpRef.AddRow();
					selUser.zdtUsrGrpRef[0] = selUser.UserID;
					selUser.zdtUsrGrpRef[1] = zdr.GetInt32(0);
				}
				if (fenvitoListView1.SelectedItems.Count > 0)
					fenvitoListView1.SelectedItems[0].Selected = false;
				fenvitoListView1.MultiSelect = true;
				fenvitoListView1.EndUpdate();
				Datensatz.SetModified();
				UpdateButtons();
				refreshGrpTree = true;
				effRoRe_Changed = true;
			}
		}

		/// <summary>
		/// Same as the minus button, applied to every member group.
		/// </summary>
		private void buKeineGruppen_Click(object sender, EventArgs e)
		{
			if (!fenvitoListView1.Protected && fenvitoListView1.Items.Count > 0)
			{
				// The list the items leave is not frozen: Mono keeps the item indexes of before BeginUpdate, and DeleteItem then focuses past the end.
				fenvitoListView2.BeginUpdate();
				fenvitoListView2.MultiSelect = false;
				foreach (ListViewItem item in fenvitoListView1.Items)
				{
					fenvitoListView1.DeleteItem(item);
					fenvitoListView2.Items.Add(item);
					FenvitoDataRow zdr = (FenvitoDataRow) item.Tag;
					int flag = zdr.GetInt32(iFlag);
					zdr[iFlag] = flag * -1;
					if (selUser.zdtUsrGrpRef.Locate("GruppenID",zdr.GetString(0)))
						selUser.zdtUsrGrpRef.DeleteRow();
				}
				if (fenvitoListView2.SelectedItems.Count > 0)
					fenvitoListView2.SelectedItems[0].Selected = false;
				fenvitoListView2.MultiSelect = true;
				fenvitoListView2.EndUpdate();
				Datensatz.SetModified();
				UpdateButtons();
				refreshGrpTree = true;
				effRoRe_Changed = true;
			}
		}

		/// <summary>
		/// Role changes are copied into selUser at once, marking it modified and the effective
		/// rights dirty.
		/// </summary>
		private void rollenRechte1_RoleChanged(object sender, System.EventArgs e)
		{
			effRoRe_Changed = true;

			selUser.blobRollenRechte = rollenRechte1.arrayRollenRechte;

			selUser.SetModified();
			UpdateButtons();
		}
		
		/// <summary>
		/// A user loaded with a picture (4) whose image is replaced gets 2 and is updated on save,
		/// and clearing the image gives 3 and a delete. A user without one (0) who gets an image
		/// gets 1 and an insert. After a clear (3), a new image gives 2, because the stored row
		/// remains until saving.
		/// </summary>
		private void pictureHolder1_ContentChanged(object sender, EventArgs e)
		{
			selUser.SetModified();

			UpdateButtons();
			if (pictureHolder1.ImageData == null)
				selUser.BildTag = 3;		// 3: del, 2: upd, 1: ins, 0:keep for 'Speichern()'
			else if (selUser.BildTag == 0)
				selUser.BildTag = 1;
			else if (selUser.BildTag >= 3)
				selUser.BildTag = 2;
		}

		// menüs neu bauen, ausblenden
		private void button2_Click(object sender, EventArgs e)
		{
			// Rebuilds the logged-in user's menu list from the parent form's menu; the selected
			// user's list is not touched.
			user.MenuVerwaltung.BuildMenuList(this.ParentForm.Menu.MenuItems, true);
		}

		private void bpPersonal_ContentChanged(object sender, EventArgs e)
		{
		}

		private void button3_Click(object sender, EventArgs e)
		{

		}

		private void bpPersonal_Validated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Restores the placeholder control, removes the previous picker and switches to the chosen
		/// type. Staff, external worker and supplier types load their picker by type name and put
		/// it in the placeholder's place, while other types hide the picker. Data is cleared when
		/// the old or the new type uses a picker. The finally block runs even after a failed load.
		/// </summary>
		private void cobBenutzertyp_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (gbBenutzer.Controls.GetChildIndex(ucBenutzerDummy, false) == -1)
					gbBenutzer.Controls.Add(ucBenutzerDummy);
				if (gbBenutzer.Controls.GetChildIndex(ucBenutzer, false) != -1)
					gbBenutzer.Controls.Remove(ucBenutzer);
				laBenutzer.Visible = true;
				if ((aktBenutzertyp != Benutzertyp.Manuell && !User.IsTerminalUser(aktBenutzertyp)) || (cobBenutzertyp.Text != Benutzertyp.Manuell.Bezeichnung && !User.IsTerminalUser(cobBenutzertyp.SelectedItem as Benutzertyp)))
				{
					LeereMaskeLaden(gbStammdaten);
					LeereMaskeLaden(gbKontaktdaten);
				}
				if (cobBenutzertyp.Text == Benutzertyp.Personal.Bezeichnung)
				{
					aktBenutzertyp = Benutzertyp.Personal;
					ucBenutzer = (BasePicker) WindowsControlLibrary.Interfaces.ObjectSupport.ObjectLoader(WindowsControlLibrary.Interfaces.Dlls.PersonalModul, "PersonalModul.PersonalPicker");
					if (ucBenutzer == null)
					{
						throw new System.ApplicationException(Sprachtools.Translate("Der Personalpicker konnte nicht geladen werden."));
					}
					WindowsControlLibrary.Interfaces.ObjectSupport.SwapControls(ucBenutzerDummy, ucBenutzer);
				}
				else if (cobBenutzertyp.Text == Benutzertyp.Fremdarbeiter.Bezeichnung)
				{
					aktBenutzertyp = Benutzertyp.Fremdarbeiter;
					ucBenutzer = (BasePicker) WindowsControlLibrary.Interfaces.ObjectSupport.ObjectLoader(WindowsControlLibrary.Interfaces.Dlls.PersonalModul, "PersonalModul.LeiharbeiterPicker");
					if (ucBenutzer == null)
					{
						throw new System.ApplicationException(Sprachtools.Translate("Der Fremdpersonalpicker konnte nicht geladen werden."));
					}
					WindowsControlLibrary.Interfaces.ObjectSupport.SwapControls(ucBenutzerDummy, ucBenutzer);
				}
				else if (cobBenutzertyp.Text == Benutzertyp.Lieferant.Bezeichnung)
				{
					aktBenutzertyp = Benutzertyp.Lieferant;
					ucBenutzer = (BasePicker) WindowsControlLibrary.Interfaces.ObjectSupport.ObjectLoader(WindowsControlLibrary.Interfaces.Dlls.WaWi, "LieferantenModul.LieferantenPicker");
					if (ucBenutzer == null)
					{
						throw new System.ApplicationException(Sprachtools.Translate("Der Lieferantenpicker konnte nicht geladen werden."));
					}
					 WindowsControlLibrary.Interfaces.ObjectSupport.SwapControls(ucBenutzerDummy, ucBenutzer);
				}
				else
				{
					// Terminal types and Kasse_POS keep the chosen value; any other type is
					// treated as Manuell.
					if (User.IsTerminalUser(cobBenutzertyp.SelectedItem as Benutzertyp) || cobBenutzertyp.SelectedItem == Benutzertyp.Kasse_POS)
						aktBenutzertyp = (Benutzertyp)cobBenutzertyp.SelectedItem;
					else 
						aktBenutzertyp = Benutzertyp.Manuell;
					if (ucBenutzer != null)
						ucBenutzer.Visible = false;
					laBenutzer.Visible = false;
				}
				tbUsernummer.Text = userNummer; 
			}
			catch(System.Exception ex)
			{
				FenvitoEvents.Notification(ex, Sprachtools.Translate("Achtung"));
			}
			finally
			{
				if (ucBenutzer != null) 
					ucBenutzer.AuswahlGeändert += new EventHandler(ucBenutzer_AuswahlGeändert);
				if (aktBenutzertyp != null) 
					laBenutzer.Text = aktBenutzertyp.Bezeichnung;
				Editiermodus(editiermodus);
				benutzerID = 0;
			}
		}

		/// <summary>
		/// Takes the id from the picker that matches the type, or 0 for other types, and copies the
		/// picked person's data into the mask. On any exception the id becomes 0 and the error is
		/// reported; in every case a -1 ends up as 0.
		/// </summary>
		private void ucBenutzer_AuswahlGeändert(object sender, EventArgs e)
		{
			try
			{
				if (aktBenutzertyp == Benutzertyp.Personal)
				{
					benutzerID = ((IPersonalPicker) ucBenutzer).PersID;
				}
				else if (aktBenutzertyp == Benutzertyp.Fremdarbeiter)
				{
					benutzerID = ((ILeiharbeiterPicker) ucBenutzer).LeihArbID;
				}
				else if (aktBenutzertyp == Benutzertyp.Lieferant)
				{
					benutzerID = ((ILieferantenPicker) ucBenutzer).LieferantID;
				}
				else benutzerID = 0;
				BenutzerdatenLaden();
			}
			catch(System.Exception ex)
			{
				benutzerID = 0;
				FenvitoEvents.Notification(ex, Sprachtools.Translate("Achtung"));
			}
			finally
			{
				if (benutzerID == -1)
					benutzerID = 0;
			}
		}

		/// <summary>
		/// With numeric user numbers, an editable field must parse as an int, and empty or
		/// alphanumeric text cancels validation with a notice. "A12" is refused and "12" is
		/// accepted.
		/// </summary>
		private void tbUsernummer_Validating(object sender, CancelEventArgs e)
		{
			LaufnummerAlpha nr = new LaufnummerAlpha("User", user.table, "aUsernummer");
			if (!tbUsernummer.Protected && !nr.IsAlpha)
				try
				{
					int.Parse(tbUsernummer.Text);
				}
				catch(System.FormatException) 
				{
					FenvitoEvents.Notification(Sprachtools.Translate("Alphanumerische Eingaben der Benutzernummern sind nicht möglich.\nÄndern Sie dafür die Einstellung in Nummernkreise."));
					e.Cancel = true;
				}
		}

		/// <summary>
		/// Fills master and contact data from the current picker selection. Staff and external
		/// workers bring their own data and picture; a supplier brings its contact person's, with
		/// the user id shown as the number. Manuell and terminal users get selUser's stored values.
		/// In edit mode the record is then marked modified.
		/// </summary>
		private void BenutzerdatenLaden()
		{	
			if (aktBenutzertyp== Benutzertyp.Personal && ((IPersonalPicker) ucBenutzer).PersID != 0)
			{
				IPersonalPicker pp = (IPersonalPicker) ucBenutzer;

				tbNachname.Text = pp.Nachname;
				tbVorname.Text = pp.Vorname;
				tbFunktion.Text = pp.Funktion;
				anschriftsFeld1.Anschrift = pp.Anschrift;
				tbVorwTelefon.Text = pp.Vorw;
				tbTelefonNr.Text = pp.Tel;
				tbFaxNr.Text = pp.Fax;
				cobVorwHandy.Text = pp.HandyVorw;
				tbHandyNr.Text = pp.Handy;
				tbEMail.Text = pp.Email;
				pictureHolder1.ImageData = pp.Image;
			}
			else if (aktBenutzertyp== Benutzertyp.Fremdarbeiter && ((ILeiharbeiterPicker) ucBenutzer).LeihArbID != 0)
			{
				ILeiharbeiterPicker la = (ILeiharbeiterPicker) ucBenutzer;

				tbNachname.Text = la.Nachname;
				tbVorname.Text = la.Vorname;
				tbFunktion.Text = la.Funktion;
				tbAbteilung.Text = la.Abteilung;
				anschriftsFeld1.Anschrift = la.Anschrift;
				tbVorwTelefon.Text = la.Vorw;
				tbTelefonNr.Text = la.Tel;
				tbFaxNr.Text = la.Fax;
				cobVorwHandy.Text = la.HandyVorw;
				tbHandyNr.Text = la.Handy;
				tbEMail.Text = la.Email;
				pictureHolder1.ImageData = la.Image;
			}
			else if (aktBenutzertyp == Benutzertyp.Lieferant && ((ILieferantenPicker) ucBenutzer).LieferantID != -1)
			{
				ILieferantenPicker l = (ILieferantenPicker) ucBenutzer;
				IPerson ppPerson = l.GetAnsprechpartner();
				if (ppPerson != null)
				{
					tbUsernummer.Text = selUser.UserID.ToString();
					tbNachname.Text = ppPerson.Kontaktdaten.Nachname;
					tbVorname.Text = ppPerson.Kontaktdaten.Vorname;
					tbFunktion.Text = ppPerson.Kontaktdaten.Funktion;
					tbAbteilung.Text = "";
					anschriftsFeld1.Anschrift = ppPerson.Kontaktdaten.Anschrift;
					tbVorwTelefon.Text = ppPerson.Kontaktdaten.TelefonVorw;
					tbTelefonNr.Text = ppPerson.Kontaktdaten.Telefon;
					// The fax field shows area code and number joined by a slash.
					tbFaxNr.Text = Sprachtools.Translate("{0}/{1}", ppPerson.Kontaktdaten.FaxVorw, ppPerson.Kontaktdaten.Fax);
					cobVorwHandy.Text = ppPerson.Kontaktdaten.MobilVorw;
					tbHandyNr.Text = ppPerson.Kontaktdaten.Mobil;
					tbEMail.Text = ppPerson.Kontaktdaten.Email;
					pictureHolder1.ImageData = l.Image;
				}
				else
				{
					// Without a contact person, a changed supplier selection empties the data, and
					// an unchanged one restores the values stored in selUser.
					if (ppPerson == null)
					{
						if (l.auswahlGeändert().Equals(true))
						{
							LeereMaskeLaden(gbStammdaten);
							LeereMaskeLaden(gbKontaktdaten);
							tbUsernummer.Text = selUser.UserID.ToString();
						}
						else
						{
							tbUsernummer.Text = selUser.UserID.ToString();
							tbNachname.Text = selUser.Nachname;
							tbVorname.Text = selUser.Vorname;
							tbFunktion.Text = selUser.Funktion;
							tbAbteilung.Text = selUser.Abteilung;
							anschriftsFeld1.Anschrift = selUser.Anschrift;
							tbVorwTelefon.Text = selUser.VorwahlFestnetz;
							tbTelefonNr.Text = selUser.Telefon;
							tbFaxNr.Text = selUser.Fax;
							cobVorwHandy.Text = selUser.VorwahlMobil;
							tbHandyNr.Text = selUser.Mobil;
							tbEMail.Text = selUser.Mail;

							bereichsPicker.BereichsID = selUser.BereichsID;
							pictureHolder1.ImageData = null;
						}
					}
				}
			}
			else if (aktBenutzertyp == Benutzertyp.Manuell || User.IsTerminalUser(aktBenutzertyp))
			{
				if (selUser != null)
				{
					tbNachname.Text = selUser.Nachname;
					tbVorname.Text = selUser.Vorname;
					tbFunktion.Text = selUser.Funktion;
					tbAbteilung.Text = selUser.Abteilung;
					anschriftsFeld1.Anschrift =  selUser.Anschrift;
					tbVorwTelefon.Text = selUser.VorwahlFestnetz;
					tbTelefonNr.Text = selUser.Telefon;
					tbFaxNr.Text = selUser.Fax;
					cobVorwHandy.Text = selUser.VorwahlMobil;
					tbHandyNr.Text = selUser.Mobil;
					tbEMail.Text = selUser.Mail;

					bereichsPicker.BereichsID = selUser.BereichsID;
					pictureHolder1.ImageData = null;
				}
				else
				{
					LeereMaskeLaden(gbStammdaten);
					LeereMaskeLaden(gbKontaktdaten);
				}
			}
			else
			{
				LeereMaskeLaden(gbStammdaten);
				LeereMaskeLaden(gbKontaktdaten);
			}
			if (Datensatz!= null)
				if (editiermodus)
					Datensatz.SetModified();

			UpdateButtons();
		}
		#endregion Eventhandling

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer container; Dispose releases it together with the form.
		/// </summary>
		private IContainer components = null;

		private System.Windows.Forms.TabPage tpAllgemein;
		private FenvitoTabControl tcBenutzer;
		private System.Windows.Forms.TabPage tpVertraulich;
		private UserSuchPanel ucSuchPanel;
		private System.Windows.Forms.GroupBox groupBox2;
		private FenvitoCheckBox cbGesperrt;
		private System.Windows.Forms.Label lbIndicator;
		private FenvitoLabel label16;
		private FenvitoLabel label13;
		private FenvitoLabel label2;
		private FenvitoDatePicker dtpÄnderung;
		private FenvitoDatePicker dtpAngelegt;
		private FenvitoTextBox tbPW2;
		private FenvitoTextBox tbUser;
		private System.Windows.Forms.Label lbValid;
		private FenvitoLabel label12;
		private FenvitoLabel label9;
		private FenvitoLabel label1;
		private FenvitoTextBox tbPW;
		private FenvitoLabel laUser;
		private FenvitoLabel laPW;
		private System.Windows.Forms.TabPage tpMenüs;
		private System.Windows.Forms.TabPage tpGruppen;
		private System.Windows.Forms.TabPage tpBaumansicht;
		private RollenRechte rollenRechte1;
		private FenvitoLabel label21;
		private FenvitoLabel label22;
		private System.Windows.Forms.TabPage tpRollenRechte;
		private System.Windows.Forms.TabPage tpEffRollenRechte;
		private System.Windows.Forms.ColumnHeader chRollen;
		private System.Windows.Forms.ColumnHeader chRechte;
		private System.Windows.Forms.GroupBox groupBox6;
		private FenvitoLabel label26;
		private FenvitoLabel label25;
		private FenvitoLabel label24;
		private FenvitoLabel label23;
		private FenvitoLabel label27;
		private FenvitoListView zlvEffRollenRechte;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private FenvitoTreeView treeView1;
		private FenvitoLabel label18;
		private FenvitoCheckBox cbGrpDelete;
		private FenvitoCheckBox cbGrpLock;
		private FenvitoCheckBox cbGrpRename;
		private FenvitoCheckBox cbGrpCreate;
		private FenvitoCheckBox cbGrpWrite;
		private FenvitoCheckBox cbGrpRead;
		private System.Windows.Forms.GroupBox gbMnd;
		private FenvitoCheckBox cbMndDelete;
		private FenvitoCheckBox cbMndLock;
		private FenvitoCheckBox cbMndCreate;
		private FenvitoCheckBox cbMndWrite;
		private FenvitoCheckBox cbMndRead;
		private System.Windows.Forms.GroupBox gbMnd1;
		private FenvitoCheckBox cbMnd1Write;
		private FenvitoCheckBox cbMnd1Read;
		private System.Windows.Forms.GroupBox gbUsr;
		private FenvitoCheckBox cbUsrDelete;
		private FenvitoCheckBox cbUsrLock;
		private FenvitoCheckBox cbUsrRename;
		private FenvitoCheckBox cbUsrCreate;
		private FenvitoCheckBox cbUsrChgPass;
		private FenvitoCheckBox cbUsrWrite;
		private FenvitoCheckBox cbUsrRead;
		private System.Windows.Forms.GroupBox gbUsr1;
		private FenvitoCheckBox cbUsr1Write;
		private FenvitoCheckBox cbUsr1Read;
		private System.Windows.Forms.GroupBox gbGlobaleRechte;
		private FenvitoButton buKeineGruppen;
		private FenvitoButton buAlleGruppen;
		private FenvitoButton fenvitoButton2;
		private FenvitoButton fenvitoButton1;
		private FenvitoLabel label20;
		private FenvitoLabel label19;
		private FenvitoListView fenvitoListView2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private FenvitoListView fenvitoListView1;
		private System.Windows.Forms.ColumnHeader chGruppe1;
		private System.Windows.Forms.ColumnHeader chBeschreibung1;
		private FenvitoTextBox tbAbteilung;
		private PictureHolder pictureHolder1;
		private FenvitoTextBox tbFunktion;
		private FenvitoLabel label4;
		private FenvitoLabel label3;
		private FenvitoTextBox tbNachname;
		private FenvitoTextBox tbVorname;
		private FenvitoLabel laNachname;
		private FenvitoLabel laVorname;
		private FenvitoLabel labelNr;
		private FenvitoTreeView treeView2;
		private FenvitoLabel label14;
		private FenvitoLabel label29;
		private System.Windows.Forms.GroupBox gbGrp;
		private FenvitoTextBox tbUsernummer;
		private AnschriftsFeld anschriftsFeld1;
		private System.Windows.Forms.GroupBox gbStammdaten;
		private System.Windows.Forms.GroupBox gbKontaktdaten;
		private FenvitoLabel label10;
		private FenvitoLabel label11;
		private FenvitoLabel label15;
		private FenvitoTextBox tbVorwTelefon;
		private FenvitoTextBox tbTelefonNr;
		private FenvitoLabel label5;
		private FenvitoTextBox tbFaxNr;
		private FenvitoTextBox tbHandyNr;
		private System.Windows.Forms.GroupBox gbBenutzer;
		private FenvitoLabel laBenutzertyp;
		private FenvitoLabel laBenutzer;
		private EditableComboBox cobVorwHandy;
		private FenvitoComboBox cobBenutzertyp;
		private BasePicker ucBenutzerDummy;
		private System.Windows.Forms.GroupBox gbGruppen;
		private System.Windows.Forms.GroupBox gbGrpBaum;
		private System.Windows.Forms.GroupBox gbRoRe;
		private System.Windows.Forms.GroupBox gbEffRoRe;
		private System.Windows.Forms.GroupBox gbSMTP;
		private FenvitoTextBox tbSMTP_User;
		private FenvitoTextBox tbSMTP_Password;
		private FenvitoLabel fenvitoLabel1;
		private FenvitoLabel fenvitoLabel2;
		private FenvitoCheckBox cbUsr1ChgPass;
		private EMailTextBox tbEMail;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The tab pages tagged "Menüs", "GrpTree" and "Eff_RoRe" are the ones
		/// tcBenutzer_SelectedIndexChanged acts on. The three password boxes start with the
		/// sixteen-star placeholder, and tbPW2 shares tbPW's TextChanged and Enter handlers.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BenutzerverwaltungsFormular));
			this.tcBenutzer = new FenvitoTabControl();
			this.tpAllgemein = new System.Windows.Forms.TabPage();
			this.gbBenutzer = new System.Windows.Forms.GroupBox();
			this.ucBenutzerDummy = new BasePicker();
			this.cobBenutzertyp = new FenvitoComboBox();
			this.laBenutzer = new FenvitoLabel();
			this.laBenutzertyp = new FenvitoLabel();
			this.gbKontaktdaten = new System.Windows.Forms.GroupBox();
			this.tbEMail = new EMailTextBox();
			this.cobVorwHandy = new EditableComboBox();
			this.tbHandyNr = new FenvitoTextBox();
			this.tbFaxNr = new FenvitoTextBox();
			this.label5 = new FenvitoLabel();
			this.tbTelefonNr = new FenvitoTextBox();
			this.tbVorwTelefon = new FenvitoTextBox();
			this.label15 = new FenvitoLabel();
			this.label11 = new FenvitoLabel();
			this.label10 = new FenvitoLabel();
			this.gbStammdaten = new System.Windows.Forms.GroupBox();
			this.anschriftsFeld1 = new AnschriftsFeld();
			this.tbAbteilung = new FenvitoTextBox();
			this.pictureHolder1 = new PictureHolder();
			this.tbFunktion = new FenvitoTextBox();
			this.label4 = new FenvitoLabel();
			this.label3 = new FenvitoLabel();
			this.tbNachname = new FenvitoTextBox();
			this.tbVorname = new FenvitoTextBox();
			this.laNachname = new FenvitoLabel();
			this.laVorname = new FenvitoLabel();
			this.labelNr = new FenvitoLabel();
			this.tbUsernummer = new FenvitoTextBox();
			this.tpVertraulich = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbIndicator = new System.Windows.Forms.Label();
			this.lbValid = new System.Windows.Forms.Label();
			this.gbSMTP = new System.Windows.Forms.GroupBox();
			this.tbSMTP_User = new FenvitoTextBox();
			this.tbSMTP_Password = new FenvitoTextBox();
			this.fenvitoLabel1 = new FenvitoLabel();
			this.fenvitoLabel2 = new FenvitoLabel();
			this.dtpÄnderung = new FenvitoDatePicker();
			this.tbPW2 = new FenvitoTextBox();
			this.gbGlobaleRechte = new System.Windows.Forms.GroupBox();
			this.gbGrp = new System.Windows.Forms.GroupBox();
			this.cbGrpDelete = new FenvitoCheckBox();
			this.cbGrpLock = new FenvitoCheckBox();
			this.cbGrpRename = new FenvitoCheckBox();
			this.cbGrpCreate = new FenvitoCheckBox();
			this.cbGrpWrite = new FenvitoCheckBox();
			this.cbGrpRead = new FenvitoCheckBox();
			this.gbMnd = new System.Windows.Forms.GroupBox();
			this.cbMndDelete = new FenvitoCheckBox();
			this.cbMndLock = new FenvitoCheckBox();
			this.cbMndCreate = new FenvitoCheckBox();
			this.cbMndWrite = new FenvitoCheckBox();
			this.cbMndRead = new FenvitoCheckBox();
			this.gbMnd1 = new System.Windows.Forms.GroupBox();
			this.cbMnd1Write = new FenvitoCheckBox();
			this.cbMnd1Read = new FenvitoCheckBox();
			this.gbUsr = new System.Windows.Forms.GroupBox();
			this.cbUsrDelete = new FenvitoCheckBox();
			this.cbUsrLock = new FenvitoCheckBox();
			this.cbUsrRename = new FenvitoCheckBox();
			this.cbUsrCreate = new FenvitoCheckBox();
			this.cbUsrChgPass = new FenvitoCheckBox();
			this.cbUsrWrite = new FenvitoCheckBox();
			this.cbUsrRead = new FenvitoCheckBox();
			this.gbUsr1 = new System.Windows.Forms.GroupBox();
			this.cbUsr1ChgPass = new FenvitoCheckBox();
			this.cbUsr1Write = new FenvitoCheckBox();
			this.cbUsr1Read = new FenvitoCheckBox();
			this.label18 = new FenvitoLabel();
			this.cbGesperrt = new FenvitoCheckBox();
			this.label16 = new FenvitoLabel();
			this.label13 = new FenvitoLabel();
			this.dtpAngelegt = new FenvitoDatePicker();
			this.tbUser = new FenvitoTextBox();
			this.label12 = new FenvitoLabel();
			this.label9 = new FenvitoLabel();
			this.label1 = new FenvitoLabel();
			this.tbPW = new FenvitoTextBox();
			this.laUser = new FenvitoLabel();
			this.laPW = new FenvitoLabel();
			this.label2 = new FenvitoLabel();
			this.tpMenüs = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label29 = new FenvitoLabel();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.treeView1 = new FenvitoTreeView();
			this.tpGruppen = new System.Windows.Forms.TabPage();
			this.gbGruppen = new System.Windows.Forms.GroupBox();
			this.buKeineGruppen = new FenvitoButton();
			this.buAlleGruppen = new FenvitoButton();
			this.fenvitoButton2 = new FenvitoButton();
			this.fenvitoButton1 = new FenvitoButton();
			this.label20 = new FenvitoLabel();
			this.label19 = new FenvitoLabel();
			this.fenvitoListView2 = new FenvitoListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.fenvitoListView1 = new FenvitoListView();
			this.chGruppe1 = new System.Windows.Forms.ColumnHeader();
			this.chBeschreibung1 = new System.Windows.Forms.ColumnHeader();
			this.tpBaumansicht = new System.Windows.Forms.TabPage();
			this.gbGrpBaum = new System.Windows.Forms.GroupBox();
			this.label14 = new FenvitoLabel();
			this.treeView2 = new FenvitoTreeView();
			this.tpRollenRechte = new System.Windows.Forms.TabPage();
			this.gbRoRe = new System.Windows.Forms.GroupBox();
			this.label21 = new FenvitoLabel();
			this.label22 = new FenvitoLabel();
			this.rollenRechte1 = new RollenRechte();
			this.tpEffRollenRechte = new System.Windows.Forms.TabPage();
			this.gbEffRoRe = new System.Windows.Forms.GroupBox();
			this.label27 = new FenvitoLabel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label26 = new FenvitoLabel();
			this.label25 = new FenvitoLabel();
			this.label24 = new FenvitoLabel();
			this.label23 = new FenvitoLabel();
			this.zlvEffRollenRechte = new FenvitoListView();
			this.chRollen = new System.Windows.Forms.ColumnHeader();
			this.chRechte = new System.Windows.Forms.ColumnHeader();
			this.ucSuchPanel = new UserSuchPanel();
			this.tcBenutzer.SuspendLayout();
			this.tpAllgemein.SuspendLayout();
			this.gbBenutzer.SuspendLayout();
			this.gbKontaktdaten.SuspendLayout();
			this.gbStammdaten.SuspendLayout();
			this.tpVertraulich.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.gbSMTP.SuspendLayout();
			this.gbGlobaleRechte.SuspendLayout();
			this.gbGrp.SuspendLayout();
			this.gbMnd.SuspendLayout();
			this.gbMnd1.SuspendLayout();
			this.gbUsr.SuspendLayout();
			this.gbUsr1.SuspendLayout();
			this.tpMenüs.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tpGruppen.SuspendLayout();
			this.gbGruppen.SuspendLayout();
			this.tpBaumansicht.SuspendLayout();
			this.gbGrpBaum.SuspendLayout();
			this.tpRollenRechte.SuspendLayout();
			this.gbRoRe.SuspendLayout();
			this.tpEffRollenRechte.SuspendLayout();
			this.gbEffRoRe.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// inherited controls
			// 
			this.buAbbrechen.Location = new Point(280, 616);
			this.imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
			for (int i = 0; i <= 20; i++)
				this.imageList.Images.SetKeyName(i, "");
			this.toolBar.ButtonSize = new Size(70, 40);
			this.toolBar.Size = new Size(1012, 50);
			this.buErweitern.Location = new Point(360, 616);
			this.buOK.Location = new Point(200, 616);
			// 
			// tcBenutzer
			// 
			this.tcBenutzer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tcBenutzer.ControlGuid = new Guid("387bac56-aec0-4c0c-bfe6-6db3180aa01b");
			this.tcBenutzer.Controls.Add(this.tpAllgemein);
			this.tcBenutzer.Controls.Add(this.tpVertraulich);
			this.tcBenutzer.Controls.Add(this.tpMenüs);
			this.tcBenutzer.Controls.Add(this.tpGruppen);
			this.tcBenutzer.Controls.Add(this.tpBaumansicht);
			this.tcBenutzer.Controls.Add(this.tpRollenRechte);
			this.tcBenutzer.Controls.Add(this.tpEffRollenRechte);
			this.tcBenutzer.Location = new Point(400, 48);
			this.tcBenutzer.Name = "tcBenutzer";
			this.tcBenutzer.SelectedIndex = 0;
			this.tcBenutzer.Size = new Size(613, 596);
			this.tcBenutzer.TabIndex = 3;
			this.tcBenutzer.SelectedIndexChanged += new EventHandler(this.tcBenutzer_SelectedIndexChanged);
			// 
			// tpAllgemein
			// 
			this.tpAllgemein.Controls.Add(this.gbBenutzer);
			this.tpAllgemein.Controls.Add(this.gbKontaktdaten);
			this.tpAllgemein.Controls.Add(this.gbStammdaten);
			this.tpAllgemein.Location = new Point(4, 24);
			this.tpAllgemein.Name = "tpAllgemein";
			this.tpAllgemein.Size = new Size(605, 568);
			this.tpAllgemein.TabIndex = 0;
			this.tpAllgemein.Text = "Allgemein";
			// 
			// gbBenutzer
			// 
			this.gbBenutzer.Controls.Add(this.ucBenutzerDummy);
			this.gbBenutzer.Controls.Add(this.cobBenutzertyp);
			this.gbBenutzer.Controls.Add(this.laBenutzer);
			this.gbBenutzer.Controls.Add(this.laBenutzertyp);
			this.gbBenutzer.Location = new Point(0, 0);
			this.gbBenutzer.Name = "gbBenutzer";
			this.gbBenutzer.Size = new Size(600, 88);
			this.gbBenutzer.TabIndex = 51;
			this.gbBenutzer.TabStop = false;
			// 
			// ucBenutzerDummy
			// 
			this.ucBenutzerDummy.Location = new Point(104, 56);
			this.ucBenutzerDummy.Name = "ucBenutzerDummy";
			this.ucBenutzerDummy.Size = new Size(240, 21);
			this.ucBenutzerDummy.TabIndex = 3;
			// 
			// cobBenutzertyp
			// 
			this.cobBenutzertyp.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cobBenutzertyp.Location = new Point(104, 24);
			this.cobBenutzertyp.Name = "cobBenutzertyp";
			this.cobBenutzertyp.Size = new Size(240, 23);
			this.cobBenutzertyp.Sorted = true;
			this.cobBenutzertyp.TabIndex = 2;
			// 
			// laBenutzer
			// 
			this.laBenutzer.Location = new Point(16, 56);
			this.laBenutzer.Name = "laBenutzer";
			this.laBenutzer.Size = new Size(55, 21);
			this.laBenutzer.TabIndex = 1;
			this.laBenutzer.Text = "Benutzer";
			this.laBenutzer.TextAlign = ContentAlignment.MiddleLeft;
			this.laBenutzer.Visible = false;
			// 
			// laBenutzertyp
			// 
			this.laBenutzertyp.Location = new Point(16, 24);
			this.laBenutzertyp.Name = "laBenutzertyp";
			this.laBenutzertyp.Size = new Size(71, 21);
			this.laBenutzertyp.TabIndex = 0;
			this.laBenutzertyp.Text = "Benutzertyp";
			this.laBenutzertyp.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gbKontaktdaten
			// 
			this.gbKontaktdaten.Controls.Add(this.tbEMail);
			this.gbKontaktdaten.Controls.Add(this.cobVorwHandy);
			this.gbKontaktdaten.Controls.Add(this.tbHandyNr);
			this.gbKontaktdaten.Controls.Add(this.tbFaxNr);
			this.gbKontaktdaten.Controls.Add(this.label5);
			this.gbKontaktdaten.Controls.Add(this.tbTelefonNr);
			this.gbKontaktdaten.Controls.Add(this.tbVorwTelefon);
			this.gbKontaktdaten.Controls.Add(this.label15);
			this.gbKontaktdaten.Controls.Add(this.label11);
			this.gbKontaktdaten.Controls.Add(this.label10);
			this.gbKontaktdaten.Location = new Point(0, 368);
			this.gbKontaktdaten.Name = "gbKontaktdaten";
			this.gbKontaktdaten.Size = new Size(600, 88);
			this.gbKontaktdaten.TabIndex = 50;
			this.gbKontaktdaten.TabStop = false;
			this.gbKontaktdaten.Text = " Kontaktdaten";
			// 
			// tbEMail
			// 
			this.tbEMail.Location = new Point(360, 56);
			this.tbEMail.MaxLength = 60;
			this.tbEMail.Name = "tbEMail";
			this.tbEMail.Size = new Size(184, 21);
			this.tbEMail.TabIndex = 78;
			// 
			// cobVorwHandy
			// 
			this.cobVorwHandy.IsReadOnly = false;
			this.cobVorwHandy.Location = new Point(104, 56);
			this.cobVorwHandy.Name = "cobVorwHandy";
			this.cobVorwHandy.Size = new Size(56, 23);
			this.cobVorwHandy.Sorted = true;
			this.cobVorwHandy.TabIndex = 76;
			// 
			// tbHandyNr
			// 
			this.tbHandyNr.BackColor = SystemColors.Window;
			this.tbHandyNr.ForeColor = SystemColors.ControlText;
			this.tbHandyNr.Location = new Point(160, 56);
			this.tbHandyNr.Name = "tbHandyNr";
			this.tbHandyNr.Size = new Size(144, 21);
			this.tbHandyNr.TabIndex = 77;
			// 
			// tbFaxNr
			// 
			this.tbFaxNr.BackColor = SystemColors.Window;
			this.tbFaxNr.ForeColor = SystemColors.ControlText;
			this.tbFaxNr.Location = new Point(360, 24);
			this.tbFaxNr.Name = "tbFaxNr";
			this.tbFaxNr.Size = new Size(200, 21);
			this.tbFaxNr.TabIndex = 75;
			// 
			// label5
			// 
			this.label5.Location = new Point(318, 24);
			this.label5.Name = "label5";
			this.label5.Size = new Size(34, 21);
			this.label5.TabIndex = 74;
			this.label5.Text = "Fax";
			this.label5.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbTelefonNr
			// 
			this.tbTelefonNr.BackColor = SystemColors.Window;
			this.tbTelefonNr.ForeColor = SystemColors.ControlText;
			this.tbTelefonNr.Location = new Point(160, 24);
			this.tbTelefonNr.Name = "tbTelefonNr";
			this.tbTelefonNr.Size = new Size(144, 21);
			this.tbTelefonNr.TabIndex = 73;
			// 
			// tbVorwTelefon
			// 
			this.tbVorwTelefon.BackColor = SystemColors.Window;
			this.tbVorwTelefon.ForeColor = SystemColors.ControlText;
			this.tbVorwTelefon.Location = new Point(104, 24);
			this.tbVorwTelefon.Name = "tbVorwTelefon";
			this.tbVorwTelefon.Size = new Size(56, 21);
			this.tbVorwTelefon.TabIndex = 72;
			this.tbVorwTelefon.Tag = "";
			// 
			// label15
			// 
			this.label15.Location = new Point(318, 56);
			this.label15.Name = "label15";
			this.label15.Size = new Size(45, 21);
			this.label15.TabIndex = 71;
			this.label15.Text = "E-Mail";
			this.label15.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.Location = new Point(16, 56);
			this.label11.Name = "label11";
			this.label11.Size = new Size(55, 21);
			this.label11.TabIndex = 69;
			this.label11.Text = "Mobil";
			this.label11.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new Point(16, 24);
			this.label10.Name = "label10";
			this.label10.Size = new Size(55, 21);
			this.label10.TabIndex = 68;
			this.label10.Text = "Telefon";
			this.label10.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gbStammdaten
			// 
			this.gbStammdaten.Controls.Add(this.anschriftsFeld1);
			this.gbStammdaten.Controls.Add(this.tbAbteilung);
			this.gbStammdaten.Controls.Add(this.pictureHolder1);
			this.gbStammdaten.Controls.Add(this.tbFunktion);
			this.gbStammdaten.Controls.Add(this.label4);
			this.gbStammdaten.Controls.Add(this.label3);
			this.gbStammdaten.Controls.Add(this.tbNachname);
			this.gbStammdaten.Controls.Add(this.tbVorname);
			this.gbStammdaten.Controls.Add(this.laNachname);
			this.gbStammdaten.Controls.Add(this.laVorname);
			this.gbStammdaten.Controls.Add(this.labelNr);
			this.gbStammdaten.Controls.Add(this.tbUsernummer);
			this.gbStammdaten.Location = new Point(0, 88);
			this.gbStammdaten.Name = "gbStammdaten";
			this.gbStammdaten.Size = new Size(600, 280);
			this.gbStammdaten.TabIndex = 49;
			this.gbStammdaten.TabStop = false;
			this.gbStammdaten.Text = " Stammdaten";
			// 
			// anschriftsFeld1
			// 
			this.anschriftsFeld1.Location = new Point(16, 184);
			this.anschriftsFeld1.Name = "anschriftsFeld1";
			this.anschriftsFeld1.Size = new Size(544, 88);
			this.anschriftsFeld1.TabIndex = 83;
			// 
			// tbAbteilung
			// 
			this.tbAbteilung.BackColor = SystemColors.Window;
			this.tbAbteilung.ForeColor = SystemColors.ControlText;
			this.tbAbteilung.Location = new Point(104, 152);
			this.tbAbteilung.Name = "tbAbteilung";
			this.tbAbteilung.Size = new Size(312, 21);
			this.tbAbteilung.TabIndex = 55;
			// 
			// pictureHolder1
			// 
			this.pictureHolder1.BackColor = SystemColors.Window;
			this.pictureHolder1.Cursor = Cursors.Hand;
			this.pictureHolder1.ForeColor = SystemColors.ControlText;
			this.pictureHolder1.ImageData = null;
			this.pictureHolder1.Location = new Point(432, 24);
			this.pictureHolder1.Name = "pictureHolder1";
			this.pictureHolder1.Protected = false;
			this.pictureHolder1.Size = new Size(128, 152);
			this.pictureHolder1.TabIndex = 73;
			this.pictureHolder1.TabStop = false;
			this.pictureHolder1.Title = "Bild";
			this.pictureHolder1.ContentChanged += new EventHandler(this.pictureHolder1_ContentChanged);
			// 
			// tbFunktion
			// 
			this.tbFunktion.BackColor = SystemColors.Window;
			this.tbFunktion.ForeColor = SystemColors.ControlText;
			this.tbFunktion.Location = new Point(104, 120);
			this.tbFunktion.Name = "tbFunktion";
			this.tbFunktion.Size = new Size(312, 21);
			this.tbFunktion.TabIndex = 54;
			// 
			// label4
			// 
			this.label4.Location = new Point(16, 152);
			this.label4.Name = "label4";
			this.label4.Size = new Size(71, 21);
			this.label4.TabIndex = 66;
			this.label4.Text = "Abteilung";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new Point(16, 120);
			this.label3.Name = "label3";
			this.label3.Size = new Size(57, 21);
			this.label3.TabIndex = 65;
			this.label3.Text = "Funktion";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbNachname
			// 
			this.tbNachname.BackColor = SystemColors.Window;
			this.tbNachname.ForeColor = SystemColors.ControlText;
			this.tbNachname.Location = new Point(104, 88);
			this.tbNachname.Name = "tbNachname";
			this.tbNachname.Size = new Size(312, 21);
			this.tbNachname.TabIndex = 52;
			// 
			// tbVorname
			// 
			this.tbVorname.BackColor = SystemColors.Window;
			this.tbVorname.ForeColor = SystemColors.ControlText;
			this.tbVorname.Location = new Point(104, 56);
			this.tbVorname.Name = "tbVorname";
			this.tbVorname.Size = new Size(312, 21);
			this.tbVorname.TabIndex = 51;
			// 
			// laNachname
			// 
			this.laNachname.Location = new Point(16, 88);
			this.laNachname.Name = "laNachname";
			this.laNachname.Size = new Size(71, 21);
			this.laNachname.TabIndex = 53;
			this.laNachname.Text = "Nachname";
			this.laNachname.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// laVorname
			// 
			this.laVorname.Location = new Point(16, 56);
			this.laVorname.Name = "laVorname";
			this.laVorname.Size = new Size(65, 21);
			this.laVorname.TabIndex = 51;
			this.laVorname.Text = "Vorname";
			this.laVorname.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelNr
			// 
			this.labelNr.Location = new Point(16, 24);
			this.labelNr.Name = "labelNr";
			this.labelNr.Size = new Size(65, 21);
			this.labelNr.TabIndex = 49;
			this.labelNr.Text = "Nummer";
			this.labelNr.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbUsernummer
			// 
			this.tbUsernummer.BackColor = SystemColors.Window;
			this.tbUsernummer.ForeColor = SystemColors.ControlText;
			this.tbUsernummer.Location = new Point(104, 24);
			this.tbUsernummer.Name = "tbUsernummer";
			this.tbUsernummer.Size = new Size(88, 21);
			this.tbUsernummer.TabIndex = 50;
			this.tbUsernummer.Validating += new CancelEventHandler(this.tbUsernummer_Validating);
			// 
			// tpVertraulich
			// 
			this.tpVertraulich.Controls.Add(this.groupBox2);
			this.tpVertraulich.Location = new Point(4, 24);
			this.tpVertraulich.Name = "tpVertraulich";
			this.tpVertraulich.Size = new Size(605, 568);
			this.tpVertraulich.TabIndex = 1;
			this.tpVertraulich.Text = "Vertraulich";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupBox2.Controls.Add(this.lbIndicator);
			this.groupBox2.Controls.Add(this.lbValid);
			this.groupBox2.Controls.Add(this.gbSMTP);
			this.groupBox2.Controls.Add(this.dtpÄnderung);
			this.groupBox2.Controls.Add(this.tbPW2);
			this.groupBox2.Controls.Add(this.gbGlobaleRechte);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.cbGesperrt);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.dtpAngelegt);
			this.groupBox2.Controls.Add(this.tbUser);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.tbPW);
			this.groupBox2.Controls.Add(this.laUser);
			this.groupBox2.Controls.Add(this.laPW);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Location = new Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(604, 568);
			this.groupBox2.TabIndex = 34;
			this.groupBox2.TabStop = false;
			// 
			// lbIndicator
			// 
			this.lbIndicator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbIndicator.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lbIndicator.Location = new Point(376, 96);
			this.lbIndicator.Name = "lbIndicator";
			this.lbIndicator.Size = new Size(20, 20);
			this.lbIndicator.TabIndex = 45;
			this.lbIndicator.Text = "5";
			this.lbIndicator.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lbValid
			// 
			this.lbValid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbValid.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lbValid.Location = new Point(208, 96);
			this.lbValid.Name = "lbValid";
			this.lbValid.Size = new Size(24, 20);
			this.lbValid.TabIndex = 44;
			this.lbValid.Text = "=";
			this.lbValid.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// gbSMTP
			// 
			this.gbSMTP.Controls.Add(this.tbSMTP_User);
			this.gbSMTP.Controls.Add(this.tbSMTP_Password);
			this.gbSMTP.Controls.Add(this.fenvitoLabel1);
			this.gbSMTP.Controls.Add(this.fenvitoLabel2);
			this.gbSMTP.Location = new Point(6, 232);
			this.gbSMTP.Name = "gbSMTP";
			this.gbSMTP.Size = new Size(592, 85);
			this.gbSMTP.TabIndex = 52;
			this.gbSMTP.TabStop = false;
			this.gbSMTP.Text = "Postausgangsserver (SMTP)";
			// 
			// tbSMTP_User
			// 
			this.tbSMTP_User.BackColor = SystemColors.Window;
			this.tbSMTP_User.ForeColor = SystemColors.ControlText;
			this.tbSMTP_User.Location = new Point(130, 20);
			this.tbSMTP_User.Name = "tbSMTP_User";
			this.tbSMTP_User.Size = new Size(304, 21);
			this.tbSMTP_User.TabIndex = 39;
			// 
			// tbSMTP_Password
			// 
			this.tbSMTP_Password.BackColor = SystemColors.Window;
			this.tbSMTP_Password.ForeColor = SystemColors.ControlText;
			this.tbSMTP_Password.Location = new Point(130, 47);
			this.tbSMTP_Password.Name = "tbSMTP_Password";
			this.tbSMTP_Password.PasswordChar = '*';
			this.tbSMTP_Password.Size = new Size(304, 21);
			this.tbSMTP_Password.TabIndex = 41;
			this.tbSMTP_Password.Text = "****************";
			this.tbSMTP_Password.Enter += new EventHandler(this.tbSMTP_Password_Enter);
			// 
			// fenvitoLabel1
			// 
			this.fenvitoLabel1.Location = new Point(10, 20);
			this.fenvitoLabel1.Name = "fenvitoLabel1";
			this.fenvitoLabel1.Size = new Size(94, 21);
			this.fenvitoLabel1.TabIndex = 40;
			this.fenvitoLabel1.Text = "Benutzername";
			this.fenvitoLabel1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// fenvitoLabel2
			// 
			this.fenvitoLabel2.Location = new Point(10, 47);
			this.fenvitoLabel2.Name = "fenvitoLabel2";
			this.fenvitoLabel2.Size = new Size(64, 21);
			this.fenvitoLabel2.TabIndex = 38;
			this.fenvitoLabel2.Text = "Kennwort";
			this.fenvitoLabel2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dtpÄnderung
			// 
			this.dtpÄnderung.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.dtpÄnderung.ForeColor = SystemColors.ControlText;
			this.dtpÄnderung.Location = new Point(354, 160);
			this.dtpÄnderung.MaxDate = new DateTime(9999, 1, 1, 0, 0, 0, 0);
			this.dtpÄnderung.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dtpÄnderung.Name = "dtpÄnderung";
			this.dtpÄnderung.Size = new Size(87, 21);
			this.dtpÄnderung.TabIndex = 43;
			// 
			// tbPW2
			// 
			this.tbPW2.BackColor = SystemColors.Window;
			this.tbPW2.ForeColor = SystemColors.ControlText;
			this.tbPW2.Location = new Point(136, 120);
			this.tbPW2.Name = "tbPW2";
			this.tbPW2.PasswordChar = '*';
			this.tbPW2.Size = new Size(304, 21);
			this.tbPW2.TabIndex = 38;
			this.tbPW2.Text = "****************";
			this.tbPW2.TextChanged += new EventHandler(this.tbPW_TextChanged);
			this.tbPW2.Enter += new EventHandler(this.tbPW_Enter);
			// 
			// gbGlobaleRechte
			// 
			this.gbGlobaleRechte.Controls.Add(this.gbGrp);
			this.gbGlobaleRechte.Controls.Add(this.gbMnd);
			this.gbGlobaleRechte.Controls.Add(this.gbMnd1);
			this.gbGlobaleRechte.Controls.Add(this.gbUsr);
			this.gbGlobaleRechte.Controls.Add(this.gbUsr1);
			this.gbGlobaleRechte.Location = new Point(6, 323);
			this.gbGlobaleRechte.Name = "gbGlobaleRechte";
			this.gbGlobaleRechte.Size = new Size(592, 164);
			this.gbGlobaleRechte.TabIndex = 51;
			this.gbGlobaleRechte.TabStop = false;
			this.gbGlobaleRechte.Text = " Globale Rechte";
			// 
			// gbGrp
			// 
			this.gbGrp.Controls.Add(this.cbGrpDelete);
			this.gbGrp.Controls.Add(this.cbGrpLock);
			this.gbGrp.Controls.Add(this.cbGrpRename);
			this.gbGrp.Controls.Add(this.cbGrpCreate);
			this.gbGrp.Controls.Add(this.cbGrpWrite);
			this.gbGrp.Controls.Add(this.cbGrpRead);
			this.gbGrp.Location = new Point(256, 16);
			this.gbGrp.Name = "gbGrp";
			this.gbGrp.Size = new Size(113, 140);
			this.gbGrp.TabIndex = 12;
			this.gbGrp.TabStop = false;
			this.gbGrp.Text = " Gruppen";
			// 
			// cbGrpDelete
			// 
			this.cbGrpDelete.Location = new Point(8, 112);
			this.cbGrpDelete.Name = "cbGrpDelete";
			this.cbGrpDelete.Size = new Size(83, 21);
			this.cbGrpDelete.TabIndex = 4;
			this.cbGrpDelete.Text = "Löschen";
			this.cbGrpDelete.Click += new EventHandler(this.cbGrp_Click);
			// 
			// cbGrpLock
			// 
			this.cbGrpLock.Location = new Point(8, 96);
			this.cbGrpLock.Name = "cbGrpLock";
			this.cbGrpLock.Size = new Size(71, 21);
			this.cbGrpLock.TabIndex = 7;
			this.cbGrpLock.Text = "Sperren";
			this.cbGrpLock.Click += new EventHandler(this.cbGrp_Click);
			// 
			// cbGrpRename
			// 
			this.cbGrpRename.Location = new Point(8, 80);
			this.cbGrpRename.Name = "cbGrpRename";
			this.cbGrpRename.Size = new Size(104, 21);
			this.cbGrpRename.TabIndex = 5;
			this.cbGrpRename.Text = "Umbenennen";
			this.cbGrpRename.Click += new EventHandler(this.cbGrp_Click);
			// 
			// cbGrpCreate
			// 
			this.cbGrpCreate.Location = new Point(8, 64);
			this.cbGrpCreate.Name = "cbGrpCreate";
			this.cbGrpCreate.Size = new Size(83, 21);
			this.cbGrpCreate.TabIndex = 3;
			this.cbGrpCreate.Text = "Erstellen";
			this.cbGrpCreate.Click += new EventHandler(this.cbGrp_Click);
			// 
			// cbGrpWrite
			// 
			this.cbGrpWrite.Location = new Point(8, 32);
			this.cbGrpWrite.Name = "cbGrpWrite";
			this.cbGrpWrite.Size = new Size(83, 21);
			this.cbGrpWrite.TabIndex = 2;
			this.cbGrpWrite.Text = "Schreiben";
			this.cbGrpWrite.Click += new EventHandler(this.cbGrp_Click);
			// 
			// cbGrpRead
			// 
			this.cbGrpRead.Location = new Point(8, 16);
			this.cbGrpRead.Name = "cbGrpRead";
			this.cbGrpRead.Size = new Size(68, 21);
			this.cbGrpRead.TabIndex = 1;
			this.cbGrpRead.Text = "Lesen";
			this.cbGrpRead.Click += new EventHandler(this.cbGrp_Click);
			// 
			// gbMnd
			// 
			this.gbMnd.Controls.Add(this.cbMndDelete);
			this.gbMnd.Controls.Add(this.cbMndLock);
			this.gbMnd.Controls.Add(this.cbMndCreate);
			this.gbMnd.Controls.Add(this.cbMndWrite);
			this.gbMnd.Controls.Add(this.cbMndRead);
			this.gbMnd.Location = new Point(474, 16);
			this.gbMnd.Name = "gbMnd";
			this.gbMnd.Size = new Size(111, 140);
			this.gbMnd.TabIndex = 11;
			this.gbMnd.TabStop = false;
			this.gbMnd.Text = " Alle Mandanten";
			// 
			// cbMndDelete
			// 
			this.cbMndDelete.Enabled = false;
			this.cbMndDelete.Location = new Point(8, 112);
			this.cbMndDelete.Name = "cbMndDelete";
			this.cbMndDelete.Size = new Size(87, 21);
			this.cbMndDelete.TabIndex = 4;
			this.cbMndDelete.Text = "Löschen";
			this.cbMndDelete.Click += new EventHandler(this.cbMnd_Click);
			// 
			// cbMndLock
			// 
			this.cbMndLock.Enabled = false;
			this.cbMndLock.Location = new Point(8, 96);
			this.cbMndLock.Name = "cbMndLock";
			this.cbMndLock.Size = new Size(71, 21);
			this.cbMndLock.TabIndex = 8;
			this.cbMndLock.Text = "Sperren";
			this.cbMndLock.Click += new EventHandler(this.cbMnd_Click);
			// 
			// cbMndCreate
			// 
			this.cbMndCreate.Enabled = false;
			this.cbMndCreate.Location = new Point(8, 64);
			this.cbMndCreate.Name = "cbMndCreate";
			this.cbMndCreate.Size = new Size(87, 21);
			this.cbMndCreate.TabIndex = 3;
			this.cbMndCreate.Text = "Erstellen";
			this.cbMndCreate.Click += new EventHandler(this.cbMnd_Click);
			// 
			// cbMndWrite
			// 
			this.cbMndWrite.Enabled = false;
			this.cbMndWrite.Location = new Point(8, 32);
			this.cbMndWrite.Name = "cbMndWrite";
			this.cbMndWrite.Size = new Size(87, 21);
			this.cbMndWrite.TabIndex = 2;
			this.cbMndWrite.Text = "Schreiben";
			this.cbMndWrite.Click += new EventHandler(this.cbMnd_Click);
			// 
			// cbMndRead
			// 
			this.cbMndRead.Location = new Point(8, 16);
			this.cbMndRead.Name = "cbMndRead";
			this.cbMndRead.Size = new Size(68, 21);
			this.cbMndRead.TabIndex = 1;
			this.cbMndRead.Text = "Lesen";
			this.cbMndRead.Click += new EventHandler(this.cbMnd_Click);
			// 
			// gbMnd1
			// 
			this.gbMnd1.Controls.Add(this.cbMnd1Write);
			this.gbMnd1.Controls.Add(this.cbMnd1Read);
			this.gbMnd1.Location = new Point(375, 16);
			this.gbMnd1.Name = "gbMnd1";
			this.gbMnd1.Size = new Size(93, 140);
			this.gbMnd1.TabIndex = 10;
			this.gbMnd1.TabStop = false;
			this.gbMnd1.Text = " Mandant";
			// 
			// cbMnd1Write
			// 
			this.cbMnd1Write.Location = new Point(8, 32);
			this.cbMnd1Write.Name = "cbMnd1Write";
			this.cbMnd1Write.Size = new Size(83, 21);
			this.cbMnd1Write.TabIndex = 2;
			this.cbMnd1Write.Text = "Schreiben";
			this.cbMnd1Write.Click += new EventHandler(this.cbMnd_Click);
			// 
			// cbMnd1Read
			// 
			this.cbMnd1Read.Location = new Point(8, 16);
			this.cbMnd1Read.Name = "cbMnd1Read";
			this.cbMnd1Read.Size = new Size(70, 21);
			this.cbMnd1Read.TabIndex = 1;
			this.cbMnd1Read.Text = "Lesen";
			this.cbMnd1Read.Click += new EventHandler(this.cbMnd_Click);
			// 
			// gbUsr
			// 
			this.gbUsr.Controls.Add(this.cbUsrDelete);
			this.gbUsr.Controls.Add(this.cbUsrLock);
			this.gbUsr.Controls.Add(this.cbUsrRename);
			this.gbUsr.Controls.Add(this.cbUsrCreate);
			this.gbUsr.Controls.Add(this.cbUsrChgPass);
			this.gbUsr.Controls.Add(this.cbUsrWrite);
			this.gbUsr.Controls.Add(this.cbUsrRead);
			this.gbUsr.Location = new Point(131, 16);
			this.gbUsr.Name = "gbUsr";
			this.gbUsr.Size = new Size(119, 140);
			this.gbUsr.TabIndex = 9;
			this.gbUsr.TabStop = false;
			this.gbUsr.Text = " Alle Benutzer";
			// 
			// cbUsrDelete
			// 
			this.cbUsrDelete.Location = new Point(8, 112);
			this.cbUsrDelete.Name = "cbUsrDelete";
			this.cbUsrDelete.Size = new Size(82, 21);
			this.cbUsrDelete.TabIndex = 4;
			this.cbUsrDelete.Text = "Löschen";
			this.cbUsrDelete.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsrLock
			// 
			this.cbUsrLock.Location = new Point(8, 96);
			this.cbUsrLock.Name = "cbUsrLock";
			this.cbUsrLock.Size = new Size(82, 21);
			this.cbUsrLock.TabIndex = 7;
			this.cbUsrLock.Text = "Sperren";
			this.cbUsrLock.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsrRename
			// 
			this.cbUsrRename.Location = new Point(8, 80);
			this.cbUsrRename.Name = "cbUsrRename";
			this.cbUsrRename.Size = new Size(106, 21);
			this.cbUsrRename.TabIndex = 5;
			this.cbUsrRename.Text = "Umbenennen";
			this.cbUsrRename.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsrCreate
			// 
			this.cbUsrCreate.Location = new Point(8, 64);
			this.cbUsrCreate.Name = "cbUsrCreate";
			this.cbUsrCreate.Size = new Size(82, 21);
			this.cbUsrCreate.TabIndex = 3;
			this.cbUsrCreate.Text = "Erstellen";
			this.cbUsrCreate.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsrChgPass
			// 
			this.cbUsrChgPass.Location = new Point(8, 48);
			this.cbUsrChgPass.Name = "cbUsrChgPass";
			this.cbUsrChgPass.Size = new Size(107, 21);
			this.cbUsrChgPass.TabIndex = 6;
			this.cbUsrChgPass.Text = "Kennwort änd.";
			this.cbUsrChgPass.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsrWrite
			// 
			this.cbUsrWrite.Location = new Point(8, 32);
			this.cbUsrWrite.Name = "cbUsrWrite";
			this.cbUsrWrite.Size = new Size(82, 21);
			this.cbUsrWrite.TabIndex = 2;
			this.cbUsrWrite.Text = "Schreiben";
			this.cbUsrWrite.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsrRead
			// 
			this.cbUsrRead.Location = new Point(8, 16);
			this.cbUsrRead.Name = "cbUsrRead";
			this.cbUsrRead.Size = new Size(68, 21);
			this.cbUsrRead.TabIndex = 1;
			this.cbUsrRead.Text = "Lesen";
			this.cbUsrRead.Click += new EventHandler(this.cbUsr_Click);
			// 
			// gbUsr1
			// 
			this.gbUsr1.Controls.Add(this.cbUsr1ChgPass);
			this.gbUsr1.Controls.Add(this.cbUsr1Write);
			this.gbUsr1.Controls.Add(this.cbUsr1Read);
			this.gbUsr1.Location = new Point(7, 16);
			this.gbUsr1.Name = "gbUsr1";
			this.gbUsr1.Size = new Size(118, 140);
			this.gbUsr1.TabIndex = 8;
			this.gbUsr1.TabStop = false;
			this.gbUsr1.Text = " Benutzer";
			// 
			// cbUsr1ChgPass
			// 
			this.cbUsr1ChgPass.Location = new Point(8, 48);
			this.cbUsr1ChgPass.Name = "cbUsr1ChgPass";
			this.cbUsr1ChgPass.Size = new Size(107, 21);
			this.cbUsr1ChgPass.TabIndex = 7;
			this.cbUsr1ChgPass.Text = "Kennwort änd.";
			this.cbUsr1ChgPass.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsr1Write
			// 
			this.cbUsr1Write.Location = new Point(8, 32);
			this.cbUsr1Write.Name = "cbUsr1Write";
			this.cbUsr1Write.Size = new Size(82, 21);
			this.cbUsr1Write.TabIndex = 2;
			this.cbUsr1Write.Text = "Schreiben";
			this.cbUsr1Write.Click += new EventHandler(this.cbUsr_Click);
			// 
			// cbUsr1Read
			// 
			this.cbUsr1Read.Location = new Point(8, 16);
			this.cbUsr1Read.Name = "cbUsr1Read";
			this.cbUsr1Read.Size = new Size(65, 21);
			this.cbUsr1Read.TabIndex = 1;
			this.cbUsr1Read.Text = "Lesen";
			this.cbUsr1Read.Click += new EventHandler(this.cbUsr_Click);
			// 
			// label18
			// 
			this.label18.Location = new Point(19, 192);
			this.label18.Name = "label18";
			this.label18.Size = new Size(64, 21);
			this.label18.TabIndex = 50;
			this.label18.Text = "Gesperrt";
			this.label18.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// cbGesperrt
			// 
			this.cbGesperrt.Location = new Point(136, 192);
			this.cbGesperrt.Name = "cbGesperrt";
			this.cbGesperrt.Size = new Size(21, 21);
			this.cbGesperrt.TabIndex = 49;
			this.cbGesperrt.Click += new EventHandler(this.cbGesperrt_Click);
			// 
			// label16
			// 
			this.label16.Location = new Point(234, 96);
			this.label16.Name = "label16";
			this.label16.Size = new Size(34, 21);
			this.label16.TabIndex = 48;
			this.label16.Text = "PW2";
			this.label16.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Location = new Point(174, 96);
			this.label13.Name = "label13";
			this.label13.Size = new Size(34, 21);
			this.label13.TabIndex = 47;
			this.label13.Text = "PW1";
			this.label13.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dtpAngelegt
			// 
			this.dtpAngelegt.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.dtpAngelegt.ForeColor = SystemColors.ControlText;
			this.dtpAngelegt.Location = new Point(136, 160);
			this.dtpAngelegt.MaxDate = new DateTime(9999, 1, 1, 0, 0, 0, 0);
			this.dtpAngelegt.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dtpAngelegt.Name = "dtpAngelegt";
			this.dtpAngelegt.Size = new Size(87, 21);
			this.dtpAngelegt.TabIndex = 42;
			// 
			// tbUser
			// 
			this.tbUser.BackColor = SystemColors.Window;
			this.tbUser.ForeColor = SystemColors.ControlText;
			this.tbUser.Location = new Point(136, 32);
			this.tbUser.Name = "tbUser";
			this.tbUser.Size = new Size(304, 21);
			this.tbUser.TabIndex = 35;
			this.tbUser.TextChanged += new EventHandler(this.tbUser_TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new Point(261, 160);
			this.label12.Name = "label12";
			this.label12.Size = new Size(99, 21);
			this.label12.TabIndex = 41;
			this.label12.Text = "letzte Änderung";
			this.label12.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new Point(16, 160);
			this.label9.Name = "label9";
			this.label9.Size = new Size(86, 21);
			this.label9.TabIndex = 40;
			this.label9.Text = "angelegt am";
			this.label9.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new Point(16, 120);
			this.label1.Name = "label1";
			this.label1.Size = new Size(121, 21);
			this.label1.TabIndex = 39;
			this.label1.Text = "Kennwort bestätigen";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbPW
			// 
			this.tbPW.BackColor = SystemColors.Window;
			this.tbPW.ForeColor = SystemColors.ControlText;
			this.tbPW.Location = new Point(136, 72);
			this.tbPW.Name = "tbPW";
			this.tbPW.PasswordChar = '*';
			this.tbPW.Size = new Size(304, 21);
			this.tbPW.TabIndex = 37;
			this.tbPW.Text = "****************";
			this.tbPW.TextChanged += new EventHandler(this.tbPW_TextChanged);
			this.tbPW.Enter += new EventHandler(this.tbPW_Enter);
			// 
			// laUser
			// 
			this.laUser.Location = new Point(16, 32);
			this.laUser.Name = "laUser";
			this.laUser.Size = new Size(94, 21);
			this.laUser.TabIndex = 36;
			this.laUser.Text = "Benutzername";
			this.laUser.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// laPW
			// 
			this.laPW.Location = new Point(16, 72);
			this.laPW.Name = "laPW";
			this.laPW.Size = new Size(64, 21);
			this.laPW.TabIndex = 34;
			this.laPW.Text = "Kennwort";
			this.laPW.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new Point(325, 96);
			this.label2.Name = "label2";
			this.label2.Size = new Size(53, 21);
			this.label2.TabIndex = 46;
			this.label2.Text = "Qualität";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tpMenüs
			// 
			this.tpMenüs.Controls.Add(this.groupBox7);
			this.tpMenüs.Location = new Point(4, 24);
			this.tpMenüs.Name = "tpMenüs";
			this.tpMenüs.Size = new Size(605, 568);
			this.tpMenüs.TabIndex = 3;
			this.tpMenüs.Tag = "Menüs";
			this.tpMenüs.Text = "Menüs";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label29);
			this.groupBox7.Controls.Add(this.button2);
			this.groupBox7.Controls.Add(this.button1);
			this.groupBox7.Controls.Add(this.treeView1);
			this.groupBox7.Location = new Point(0, 0);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new Size(604, 568);
			this.groupBox7.TabIndex = 5;
			this.groupBox7.TabStop = false;
			// 
			// label29
			// 
			this.label29.Location = new Point(8, 16);
			this.label29.Name = "label29";
			this.label29.Size = new Size(88, 21);
			this.label29.TabIndex = 61;
			this.label29.Text = "Menü-Struktur";
			this.label29.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// button2
			// 
			this.button2.Location = new Point(408, 72);
			this.button2.Name = "button2";
			this.button2.Size = new Size(104, 40);
			this.button2.TabIndex = 7;
			this.button2.Tag = "";
			this.button2.Text = "Menüliste neu bauen";
			this.button2.Visible = false;
			// 
			// button1
			// 
			this.button1.Location = new Point(408, 40);
			this.button1.Name = "button1";
			this.button1.Size = new Size(104, 23);
			this.button1.TabIndex = 6;
			this.button1.Tag = "";
			this.button1.Text = "Alles aktivieren";
			// 
			// treeView1
			// 
			this.treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.treeView1.BackColor = SystemColors.Window;
			this.treeView1.CheckBoxes = true;
			this.treeView1.Enabled = false;
			this.treeView1.ForeColor = SystemColors.ControlText;
			this.treeView1.Location = new Point(8, 40);
			this.treeView1.Name = "treeView1";
			this.treeView1.Protected = false;
			this.treeView1.Size = new Size(388, 520);
			this.treeView1.TabIndex = 5;
			// 
			// tpGruppen
			// 
			this.tpGruppen.Controls.Add(this.gbGruppen);
			this.tpGruppen.Location = new Point(4, 24);
			this.tpGruppen.Name = "tpGruppen";
			this.tpGruppen.Size = new Size(605, 568);
			this.tpGruppen.TabIndex = 4;
			this.tpGruppen.Text = "Gruppen";
			// 
			// gbGruppen
			// 
			this.gbGruppen.Controls.Add(this.buKeineGruppen);
			this.gbGruppen.Controls.Add(this.buAlleGruppen);
			this.gbGruppen.Controls.Add(this.fenvitoButton2);
			this.gbGruppen.Controls.Add(this.fenvitoButton1);
			this.gbGruppen.Controls.Add(this.label20);
			this.gbGruppen.Controls.Add(this.label19);
			this.gbGruppen.Controls.Add(this.fenvitoListView2);
			this.gbGruppen.Controls.Add(this.fenvitoListView1);
			this.gbGruppen.Location = new Point(0, 0);
			this.gbGruppen.Name = "gbGruppen";
			this.gbGruppen.Size = new Size(604, 568);
			this.gbGruppen.TabIndex = 8;
			this.gbGruppen.TabStop = false;
			// 
			// buKeineGruppen
			// 
			this.buKeineGruppen.Image = (Image) resources.GetObject("buKeineGruppen.Image");
			this.buKeineGruppen.Location = new Point(288, 304);
			this.buKeineGruppen.Name = "buKeineGruppen";
			this.buKeineGruppen.Size = new Size(28, 56);
			this.buKeineGruppen.TabIndex = 15;
			this.buKeineGruppen.Click += new EventHandler(this.buKeineGruppen_Click);
			// 
			// buAlleGruppen
			// 
			this.buAlleGruppen.Image = (Image) resources.GetObject("buAlleGruppen.Image");
			this.buAlleGruppen.Location = new Point(288, 96);
			this.buAlleGruppen.Name = "buAlleGruppen";
			this.buAlleGruppen.Size = new Size(28, 64);
			this.buAlleGruppen.TabIndex = 14;
			this.buAlleGruppen.Click += new EventHandler(this.buAlleGruppen_Click);
			// 
			// fenvitoButton2
			// 
			this.fenvitoButton2.Image = (Image) resources.GetObject("fenvitoButton2.Image");
			this.fenvitoButton2.Location = new Point(288, 240);
			this.fenvitoButton2.Name = "fenvitoButton2";
			this.fenvitoButton2.Size = new Size(28, 56);
			this.fenvitoButton2.TabIndex = 13;
			this.fenvitoButton2.Click += new EventHandler(this.buMinusGruppen_Click);
			// 
			// fenvitoButton1
			// 
			this.fenvitoButton1.Image = (Image) resources.GetObject("fenvitoButton1.Image");
			this.fenvitoButton1.Location = new Point(288, 168);
			this.fenvitoButton1.Name = "fenvitoButton1";
			this.fenvitoButton1.Size = new Size(28, 64);
			this.fenvitoButton1.TabIndex = 12;
			this.fenvitoButton1.Click += new EventHandler(this.buPlusGruppen_Click);
			// 
			// label20
			// 
			this.label20.Location = new Point(320, 16);
			this.label20.Name = "label20";
			this.label20.Size = new Size(119, 21);
			this.label20.TabIndex = 11;
			this.label20.Text = "verfügbare Gruppen";
			this.label20.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Location = new Point(8, 16);
			this.label19.Name = "label19";
			this.label19.Size = new Size(109, 21);
			this.label19.TabIndex = 10;
			this.label19.Text = "Mitglied in Gruppe";
			this.label19.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// fenvitoListView2
			// 
			this.fenvitoListView2.AllowColumnReorder = true;
			this.fenvitoListView2.BackColor = SystemColors.Window;
			this.fenvitoListView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
			this.fenvitoListView2.ForeColor = SystemColors.ControlText;
			this.fenvitoListView2.FullRowSelect = true;
			this.fenvitoListView2.GridLines = true;
			this.fenvitoListView2.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.fenvitoListView2.HideSelection = false;
			this.fenvitoListView2.Location = new Point(320, 40);
			this.fenvitoListView2.Name = "fenvitoListView2";
			this.fenvitoListView2.Protected = false;
			this.fenvitoListView2.Size = new Size(276, 520);
			this.fenvitoListView2.TabIndex = 9;
			this.fenvitoListView2.UseCompatibleStateImageBehavior = false;
			this.fenvitoListView2.View = System.Windows.Forms.View.Details;
			this.fenvitoListView2.ItemActivate += new EventHandler(this.buPlusGruppen_Click);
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
			this.fenvitoListView1.BackColor = SystemColors.Window;
			this.fenvitoListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chGruppe1, this.chBeschreibung1 });
			this.fenvitoListView1.ForeColor = SystemColors.ControlText;
			this.fenvitoListView1.FullRowSelect = true;
			this.fenvitoListView1.GridLines = true;
			this.fenvitoListView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.fenvitoListView1.HideSelection = false;
			this.fenvitoListView1.Location = new Point(8, 40);
			this.fenvitoListView1.Name = "fenvitoListView1";
			this.fenvitoListView1.Protected = false;
			this.fenvitoListView1.Size = new Size(276, 520);
			this.fenvitoListView1.TabIndex = 8;
			this.fenvitoListView1.UseCompatibleStateImageBehavior = false;
			this.fenvitoListView1.View = System.Windows.Forms.View.Details;
			this.fenvitoListView1.ItemActivate += new EventHandler(this.buMinusGruppen_Click);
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
			this.tpBaumansicht.Controls.Add(this.gbGrpBaum);
			this.tpBaumansicht.Location = new Point(4, 24);
			this.tpBaumansicht.Name = "tpBaumansicht";
			this.tpBaumansicht.Size = new Size(605, 568);
			this.tpBaumansicht.TabIndex = 5;
			this.tpBaumansicht.Tag = "GrpTree";
			this.tpBaumansicht.Text = "Grp.Baumansicht";
			// 
			// gbGrpBaum
			// 
			this.gbGrpBaum.Controls.Add(this.label14);
			this.gbGrpBaum.Controls.Add(this.treeView2);
			this.gbGrpBaum.Location = new Point(0, 0);
			this.gbGrpBaum.Name = "gbGrpBaum";
			this.gbGrpBaum.Size = new Size(604, 568);
			this.gbGrpBaum.TabIndex = 2;
			this.gbGrpBaum.TabStop = false;
			// 
			// label14
			// 
			this.label14.Location = new Point(8, 16);
			this.label14.Name = "label14";
			this.label14.Size = new Size(105, 21);
			this.label14.TabIndex = 60;
			this.label14.Text = "Gruppenstruktur";
			this.label14.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// treeView2
			// 
			this.treeView2.BackColor = SystemColors.Window;
			this.treeView2.ForeColor = SystemColors.ControlText;
			this.treeView2.Location = new Point(8, 40);
			this.treeView2.Name = "treeView2";
			this.treeView2.Protected = false;
			this.treeView2.Size = new Size(440, 520);
			this.treeView2.TabIndex = 2;
			// 
			// tpRollenRechte
			// 
			this.tpRollenRechte.Controls.Add(this.gbRoRe);
			this.tpRollenRechte.Location = new Point(4, 24);
			this.tpRollenRechte.Name = "tpRollenRechte";
			this.tpRollenRechte.Size = new Size(605, 568);
			this.tpRollenRechte.TabIndex = 6;
			this.tpRollenRechte.Text = "Rollen/Rechte";
			// 
			// gbRoRe
			// 
			this.gbRoRe.Controls.Add(this.label21);
			this.gbRoRe.Controls.Add(this.label22);
			this.gbRoRe.Controls.Add(this.rollenRechte1);
			this.gbRoRe.Location = new Point(0, 0);
			this.gbRoRe.Name = "gbRoRe";
			this.gbRoRe.Size = new Size(604, 568);
			this.gbRoRe.TabIndex = 0;
			this.gbRoRe.TabStop = false;
			// 
			// label21
			// 
			this.label21.Location = new Point(8, 16);
			this.label21.Name = "label21";
			this.label21.Size = new Size(90, 21);
			this.label21.TabIndex = 59;
			this.label21.Text = "Benutzerrollen";
			this.label21.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label22
			// 
			this.label22.Location = new Point(352, 16);
			this.label22.Name = "label22";
			this.label22.Size = new Size(106, 21);
			this.label22.TabIndex = 60;
			this.label22.Text = "verfügbare Rollen";
			this.label22.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// rollenRechte1
			// 
			this.rollenRechte1.arrayRollenRechte = new byte[0];
			this.rollenRechte1.editiermodus = false;
			this.rollenRechte1.Location = new Point(8, 40);
			this.rollenRechte1.Name = "rollenRechte1";
			this.rollenRechte1.Size = new Size(586, 520);
			this.rollenRechte1.TabIndex = 0;
			this.rollenRechte1.RoleChanged += new EventHandler(this.rollenRechte1_RoleChanged);
			// 
			// tpEffRollenRechte
			// 
			this.tpEffRollenRechte.Controls.Add(this.gbEffRoRe);
			this.tpEffRollenRechte.Location = new Point(4, 24);
			this.tpEffRollenRechte.Name = "tpEffRollenRechte";
			this.tpEffRollenRechte.Size = new Size(605, 568);
			this.tpEffRollenRechte.TabIndex = 7;
			this.tpEffRollenRechte.Tag = "Eff_RoRe";
			this.tpEffRollenRechte.Text = "eff. Rollen/Rechte";
			// 
			// gbEffRoRe
			// 
			this.gbEffRoRe.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gbEffRoRe.Controls.Add(this.label27);
			this.gbEffRoRe.Controls.Add(this.groupBox6);
			this.gbEffRoRe.Controls.Add(this.zlvEffRollenRechte);
			this.gbEffRoRe.Location = new Point(0, 0);
			this.gbEffRoRe.Name = "gbEffRoRe";
			this.gbEffRoRe.Size = new Size(604, 568);
			this.gbEffRoRe.TabIndex = 5;
			this.gbEffRoRe.TabStop = false;
			// 
			// label27
			// 
			this.label27.Location = new Point(8, 16);
			this.label27.Name = "label27";
			this.label27.Size = new Size(135, 21);
			this.label27.TabIndex = 60;
			this.label27.Text = "effektive Benutzerrollen";
			this.label27.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label26);
			this.groupBox6.Controls.Add(this.label25);
			this.groupBox6.Controls.Add(this.label24);
			this.groupBox6.Controls.Add(this.label23);
			this.groupBox6.Location = new Point(328, 34);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(104, 126);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = " Rechte erteilt";
			// 
			// label26
			// 
			this.label26.Location = new Point(8, 96);
			this.label26.Name = "label26";
			this.label26.Size = new Size(81, 21);
			this.label26.TabIndex = 13;
			this.label26.Text = "Löschen (X)";
			this.label26.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label25
			// 
			this.label25.Location = new Point(8, 72);
			this.label25.Name = "label25";
			this.label25.Size = new Size(81, 21);
			this.label25.TabIndex = 12;
			this.label25.Text = "Erstellen (N)";
			this.label25.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label24
			// 
			this.label24.Location = new Point(8, 48);
			this.label24.Name = "label24";
			this.label24.Size = new Size(90, 21);
			this.label24.TabIndex = 11;
			this.label24.Text = "Schreiben (S)";
			this.label24.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label23
			// 
			this.label23.Location = new Point(8, 24);
			this.label23.Name = "label23";
			this.label23.Size = new Size(63, 21);
			this.label23.TabIndex = 10;
			this.label23.Text = "Lesen (L)";
			this.label23.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// zlvEffRollenRechte
			// 
			this.zlvEffRollenRechte.AllowColumnReorder = true;
			this.zlvEffRollenRechte.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.zlvEffRollenRechte.BackColor = SystemColors.Window;
			this.zlvEffRollenRechte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chRollen, this.chRechte });
			this.zlvEffRollenRechte.ForeColor = SystemColors.ControlText;
			this.zlvEffRollenRechte.FullRowSelect = true;
			this.zlvEffRollenRechte.GridLines = true;
			this.zlvEffRollenRechte.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.zlvEffRollenRechte.HideSelection = false;
			this.zlvEffRollenRechte.Location = new Point(8, 40);
			this.zlvEffRollenRechte.Name = "zlvEffRollenRechte";
			this.zlvEffRollenRechte.Protected = false;
			this.zlvEffRollenRechte.Size = new Size(304, 520);
			this.zlvEffRollenRechte.TabIndex = 5;
			this.zlvEffRollenRechte.UseCompatibleStateImageBehavior = false;
			this.zlvEffRollenRechte.View = System.Windows.Forms.View.Details;
			// 
			// chRollen
			// 
			this.chRollen.Text = "Rollen";
			this.chRollen.Width = 215;
			// 
			// chRechte
			// 
			this.chRechte.Text = "Rechte";
			this.chRechte.Width = 51;
			// 
			// ucSuchPanel
			// 
			this.ucSuchPanel.AllowMultiSelect = false;
			this.ucSuchPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.ucSuchPanel.AutomatischeSuche = true;
			this.ucSuchPanel.Location = new Point(0, 46);
			this.ucSuchPanel.Name = "ucSuchPanel";
			this.ucSuchPanel.ProtectedSperre = true;
			this.ucSuchPanel.Size = new Size(394, 568);
			this.ucSuchPanel.SucheBeimStart = true;
			this.ucSuchPanel.TabIndex = 0;
			// 
			// BenutzerverwaltungsFormular
			// 
			this.AutoScaleBaseSize = new Size(6, 14);
			this.ClientSize = new Size(1012, 645);
			this.Controls.Add(this.ucSuchPanel);
			this.Controls.Add(this.tcBenutzer);
			this.Name = "BenutzerverwaltungsFormular";
			this.Text = "Benutzerverwaltung";
			this.Controls.SetChildIndex(this.tcBenutzer, 0);
			this.Controls.SetChildIndex(this.ucSuchPanel, 0);
			this.Controls.SetChildIndex(this.buErweitern, 0);
			this.Controls.SetChildIndex(this.buOK, 0);
			this.Controls.SetChildIndex(this.buAbbrechen, 0);
			this.Controls.SetChildIndex(this.toolBar, 0);
			this.tcBenutzer.ResumeLayout(false);
			this.tpAllgemein.ResumeLayout(false);
			this.gbBenutzer.ResumeLayout(false);
			this.gbKontaktdaten.ResumeLayout(false);
			this.gbKontaktdaten.PerformLayout();
			this.gbStammdaten.ResumeLayout(false);
			this.gbStammdaten.PerformLayout();
			this.tpVertraulich.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.gbSMTP.ResumeLayout(false);
			this.gbSMTP.PerformLayout();
			this.gbGlobaleRechte.ResumeLayout(false);
			this.gbGrp.ResumeLayout(false);
			this.gbMnd.ResumeLayout(false);
			this.gbMnd1.ResumeLayout(false);
			this.gbUsr.ResumeLayout(false);
			this.gbUsr1.ResumeLayout(false);
			this.tpMenüs.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.tpGruppen.ResumeLayout(false);
			this.gbGruppen.ResumeLayout(false);
			this.tpBaumansicht.ResumeLayout(false);
			this.gbGrpBaum.ResumeLayout(false);
			this.tpRollenRechte.ResumeLayout(false);
			this.gbRoRe.ResumeLayout(false);
			this.tpEffRollenRechte.ResumeLayout(false);
			this.gbEffRoRe.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
