using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


using WindowsControlLibrary.AnschriftControls;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Interfaces.Personen;
using WindowsControlLibrary.LaufendeNummern;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;
using WindowsControlLibrary.USysData;
using WindowsControlLibrary.FenvitoEinrichtung;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using CallaTia;
using System.Security;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    public class BenutzerverwaltungsFormular : FenvitoBaseForm3, IBenutzerauswahl, IDisposable
    {
        /// <summary>
        /// Type chosen for the loaded user; it decides which picker is shown and whether name and
        /// contact fields come from that picker or are typed.
        /// </summary>
        private Benutzertyp aktBenutzertyp;
        /// <summary>
        /// User being shown or edited; null when nothing is selected. Datensatz returns it, so
        /// Modified, SetModified and Reject all act on this object.
        /// </summary>
        private User selUser;
        /// <summary>
        /// All groups, read once in the constructor with an extra in-memory Flag column that stages
        /// membership for the loaded user: 1 member, 0 not member, 2 to be added, -1 to be removed,
        /// -2 an add that was undone. Speichern turns 2 and -1 into row changes.
        /// </summary>
        private FenvitoDataTable zdt_grp;
        /// <summary>
        /// Membership rows of the loaded user, keyed by UserID and GruppenID; rebuilt by
        /// GruppenLaden and changed only when Speichern replays the flags of zdt_grp.
        /// </summary>
        private FenvitoDataTable zdt_member;
        /// <summary>
        /// Menu rights object created for each loaded user in UserLaden; check changes in treeView1
        /// write into its ba array.
        /// </summary>
        private MenuVerwaltung menuVerwaltung;
        /// <summary>
        /// Department picker loaded at runtime and placed where tbAbteilung sat; Speichern takes
        /// the department from its BereichsID.
        /// </summary>
        private IBereichsPicker bereichsPicker;
        /// <summary>
        /// Picker for the current user type (personnel, agency worker or supplier), swapped into
        /// the position of ucBenutzerDummy; null until a type with a picker has been chosen.
        /// </summary>
        private BasePicker ucBenutzer;
        /// <summary>
        /// False until the menu tree has been built for the loaded user; MaskenLaden resets it so
        /// the tree is rebuilt when the menu tab is next shown.
        /// </summary>
        private bool bMenüsInit;
        /// <summary>
        /// True while the password box still holds the star placeholder instead of typed text;
        /// Speichern compares and stores the password only when this is false, or when the user is
        /// new.
        /// </summary>
        private bool bPWneu = true;
        /// <summary>
        /// Same meaning as bPWneu, for the confirmation box.
        /// </summary>
        private bool bPW2neu = true;
        /// <summary>
        /// True while the SMTP password box shows its placeholder; Speichern writes the SMTP
        /// password only after the box was entered and this became false.
        /// </summary>
        private bool bSMTP_PWneu = true;
        /// <summary>
        /// Copied from selUser in Refresh_GrpTree: each row pairs a parent group ID (column 0) with
        /// a child group ID (column 1), which NextLeaf walks.
        /// </summary>
        private int[,] gb1;
        /// <summary>
        /// ID of the record picked in ucBenutzer (personnel, agency worker or supplier), copied
        /// into selUser.BenutzerID on save; 0 means none.
        /// </summary>
        private int benutzerID;
        /// <summary>
        /// Ordinal of the Flag column in zdt_grp, looked up once so rows and list-item tags can be
        /// indexed with it.
        /// </summary>
        private int iFlag;
        /// <summary>
        /// Set whenever memberships or roles change; Update_EffRollenRechte_Tab rebuilds its list
        /// only while this is true.
        /// </summary>
        private bool effRoRe_Changed = true;
        /// <summary>
        /// Set when memberships change; the group tree tab is rebuilt only while this is true.
        /// </summary>
        private bool refreshGrpTree = true;
        /// <summary>
        /// User number remembered across type and tab changes so tbUsernummer can be restored after
        /// a picker swap overwrites it.
        /// </summary>
        private string userNummer;

        private IContainer components;
        private TabPage tpAllgemein;
        private FenvitoTabControl tcBenutzer;
        private TabPage tpVertraulich;
        private UserSuchPanel ucSuchPanel;
        private GroupBox groupBox2;
        private FenvitoCheckBox cbGesperrt;
        private Label lbIndicator;
        private FenvitoLabel label2;
        private FenvitoDatePicker dtpÄnderung;
        private FenvitoDatePicker dtpAngelegt;
        private FenvitoTextBox tbPW2;
        private FenvitoTextBox tbUser;
        private Label lbValid;
        private FenvitoLabel label12;
        private FenvitoLabel label9;
        private FenvitoLabel label1;
        private FenvitoTextBox tbPW;
        private FenvitoLabel laUser;
        private FenvitoLabel laPW;
        private TabPage tpMenüs;
        private TabPage tpGruppen;
        private TabPage tpBaumansicht;
        private RollenRechte rollenRechte1;
        private FenvitoLabel label21;
        private FenvitoLabel label22;
        private TabPage tpRollenRechte;
        private TabPage tpEffRollenRechte;
        private ColumnHeader chRollen;
        private ColumnHeader chRechte;
        private GroupBox groupBox6;
        private FenvitoLabel label26;
        private FenvitoLabel label25;
        private FenvitoLabel label24;
        private FenvitoLabel label23;
        private FenvitoLabel label27;
        private FenvitoListView zlvEffRollenRechte;
        private GroupBox groupBox7;
        private Button button2;
        private Button button1;
        private FenvitoTreeView treeView1;
        private FenvitoLabel label18;
        private FenvitoCheckBox cbGrpDelete;
        private FenvitoCheckBox cbGrpLock;
        private FenvitoCheckBox cbGrpRename;
        private FenvitoCheckBox cbGrpCreate;
        private FenvitoCheckBox cbGrpWrite;
        private FenvitoCheckBox cbGrpRead;
        private GroupBox gbMnd;
        private FenvitoCheckBox cbMndDelete;
        private FenvitoCheckBox cbMndLock;
        private FenvitoCheckBox cbMndCreate;
        private FenvitoCheckBox cbMndWrite;
        private FenvitoCheckBox cbMndRead;
        private GroupBox gbMnd1;
        private FenvitoCheckBox cbMnd1Write;
        private FenvitoCheckBox cbMnd1Read;
        private GroupBox gbUsr;
        private FenvitoCheckBox cbUsrDelete;
        private FenvitoCheckBox cbUsrLock;
        private FenvitoCheckBox cbUsrRename;
        private FenvitoCheckBox cbUsrCreate;
        private FenvitoCheckBox cbUsrChgPass;
        private FenvitoCheckBox cbUsrWrite;
        private FenvitoCheckBox cbUsrRead;
        private GroupBox gbUsr1;
        private FenvitoCheckBox cbUsr1Write;
        private FenvitoCheckBox cbUsr1Read;
        private GroupBox gbGlobaleRechte;
        private FenvitoButton buKeineGruppen;
        private FenvitoButton buAlleGruppen;
        private FenvitoButton fenvitoButton2;
        private FenvitoButton fenvitoButton1;
        private FenvitoLabel label20;
        private FenvitoLabel label19;
        private FenvitoListView fenvitoListView2;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private FenvitoListView fenvitoListView1;
        private ColumnHeader chGruppe1;
        private ColumnHeader chBeschreibung1;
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
        private GroupBox gbGrp;
        private FenvitoTextBox tbUsernummer;
        private AnschriftsFeld anschriftsFeld1;
        private GroupBox gbStammdaten;
        private GroupBox gbKontaktdaten;
        private FenvitoLabel label10;
        private FenvitoLabel label11;
        private FenvitoLabel label15;
        private FenvitoTextBox tbVorwTelefon;
        private FenvitoTextBox tbTelefonNr;
        private FenvitoLabel label5;
        private FenvitoTextBox tbFaxNr;
        private FenvitoTextBox tbHandyNr;
        private GroupBox gbBenutzer;
        private FenvitoLabel laBenutzertyp;
        private FenvitoLabel laBenutzer;
        private EditableComboBox cobVorwHandy;
        private FenvitoComboBox cobBenutzertyp;
        /// <summary>
        /// Placeholder marking where the type-specific picker goes;
        /// cobBenutzertyp_SelectedIndexChanged puts it back before swapping a new picker into its
        /// place.
        /// </summary>
        private BasePicker ucBenutzerDummy;
        private GroupBox gbGruppen;
        private GroupBox gbGrpBaum;
        private GroupBox gbRoRe;
        private GroupBox gbEffRoRe;
        private GroupBox gbSMTP;
        private FenvitoTextBox tbSMTP_User;
        private FenvitoTextBox tbSMTP_Password;
        private FenvitoLabel fenvitoLabel1;
        private FenvitoLabel fenvitoLabel2;
        private FenvitoCheckBox cbUsr1ChgPass;
        private EMailTextBox tbEMail;
        private FenvitoLabel fenvitoLabel3;
        private FenvitoTextBox tbUsersprache;
        private Panel panel1;

        /// <summary>
        /// Runs only the designer setup; none of the initialisation of the other constructor
        /// happens, so zdt_grp, the pickers and the list handlers stay unset.
        /// </summary>
        public BenutzerverwaltungsFormular() : base(LizenzTyp.Unknown, "00")
        {
            InitializeComponent();
        }
        /// <summary>
        /// Opens in normal mode, the same as passing false for Suche.
        /// </summary>
        public BenutzerverwaltungsFormular(User EingeloggterUser) : this(EingeloggterUser, false)
        {
        }
        /// <summary>
        /// The form code "41" passed to the base is the same code used by every RolePermission
        /// check in this class.
        /// </summary>
        public BenutzerverwaltungsFormular(User EingeloggterUser, bool Suche) : base(EingeloggterUser, LizenzTyp.Unknown, "41")
        {
            InitializeComponent();
            // Hands the search panel, the tab control and the search-dialog flag to the base
            // class.
            InitFenvitoBaseClass(ucSuchPanel, tcBenutzer, Suche);

            // All remaining setup runs only when a session user exists; without one the form stays
            // as the designer built it.
            if (User.Current != null)
            {
                tsKopieren.Visible = true;
                //MenuVerwaltung-TapPage erstmal entfernen
                tcBenutzer.Controls.Remove(tpMenüs);
                // The menu tab has just been removed, so the index of the Allgemein tab is looked
                // up instead of assumed.
                tcBenutzer.SelectedIndex = tcBenutzer.TabPages.IndexOf(tpAllgemein);
                ucSuchPanel.User = this.user;
                // Activating a list item starts editing through Bearbeiten; selection changes load
                // or clear the user.
                ucSuchPanel.UserListView.ItemActivate += lvBenutzer_ItemActivate;
                ucSuchPanel.UserListView.SelectedIndexChanged += lvBenutzer_SelectedIndexChanged;
                // Only users with UsrFull get the extra search mode for locked users.
                if (user.Rechte.Permission(Access.UsrFull))
                {
                    ucSuchPanel.cobSuchArt.Items.Add(Sprachtools.Translate("Gesperrte Benutzer"));
                };
                cobBenutzertyp.Items.AddRange(Benutzertyp.GetValues());
                cobBenutzertyp.SelectedIndexChanged += cobBenutzertyp_SelectedIndexChanged;
                // Fills the mobile prefix combo from the handy table, using HandyID as key and
                // aVorwahl as text.
                cobVorwHandy.SetContent("Handyvorwahlen", dbConn, "handy", "HandyID", "aVorwahl");
                ucBenutzerDummy.Visible = false;
                // State 0: nothing selected, so at most Neu is enabled.
                SwitchButtons(0);
                // Loads every group once; the extra int column Flag exists only in memory and
                // stages membership changes for the loaded user.
                zdt_grp = new FenvitoDataTable(
                    dbConn,
                    "benutzergruppen",
                    "SELECT * FROM benutzergruppen",
                    new ColumnDescriptor[] { new ColumnDescriptor("Flag", "int") },
                    "GruppenID");
                iFlag = zdt_grp.GetOrdinal("Flag");
                // Start value for the toggle in button1_Click: true means the next click activates
                // all menu entries.
                button1.Tag = true;
                tbUsernummer.Text = "";
                dtpAngelegt.Text = "";
                dtpÄnderung.Text = "";
                // The department picker is loaded from the personnel module at runtime and takes
                // the text box's place on the form.
                bereichsPicker = (IBereichsPicker)ObjectSupport.ObjectLoader(Dlls.PersonalModul, @"PersonalModul.Unternehmensstruktur.BereichePicker");
                ObjectSupport.SwapControls(tbAbteilung, (Control)bereichsPicker);
                (bereichsPicker as Control).Height += 1;
                // Clears selUser and loads the empty mask, which also sets every Flag in zdt_grp
                // to 0.
                KeinUserAusgewählt();
                ucSuchPanel.SuchfeldFokussieren();
                pictureHolder1.BackColor = SystemColors.ControlDark;
                anschriftsFeld1.User = EingeloggterUser;
                fenvitoListView1.MultiSelect = true;
                fenvitoListView2.MultiSelect = true;
                ChangedHandlerInstallieren(this);
                // Starts in single-select mode; SelectedUserIds works only after
                // SucheBeginnen(true).
                SucheBeginnen(false);
                rollenRechte1.setGbRollenrechte_AText = Sprachtools.Translate("Individuelle Rechte erteilt");
                rollenRechte1.setGbRollenrechte_DText = Sprachtools.Translate("Gruppenrechte entzogen");
                toolTip.AutoPopDelay = 10000;
                // Tooltip text for the strength label and indicator; the indicator value itself is
                // computed in tbPW_TextChanged.
                String sMessage =
                    Sprachtools.Translate("Schwaches Passwort: weniger als 6 Zeichen, nur Groß- und Kleinbuchstaben oder Zahlen") +
                    "\r\n" +
                    Sprachtools.Translate("Mittleres Passwort: mehr als 6 Zeichen, Groß- und Kleinbuchstaben, Sonderzeichen") +
                    "\r\n" +
                    Sprachtools.Translate("Starkes Passwort  : mehr als 12 Zeichen, Groß- und Kleinbuchstaben, Sonderzeichen und Zahlen");

                toolTip.SetToolTip(label2, sMessage);
                toolTip.SetToolTip(lbIndicator, sMessage);
                anschriftsFeld1.MarginLabelsTextboxen = 4;
            };
        }
        /// <summary>
        /// Exposes selUser directly; setting it does not reload the mask.
        /// </summary>
        public User AusgewählterUser
        {
            get
            {
                return selUser;
            }
            set
            {
                selUser = value;
            }
        }
        /// <summary>
        /// Setting this changes aktBenutzertyp only; the combo box and picker are not updated.
        /// </summary>
        public Benutzertyp Benutzertyp
        {
            get
            {
                return aktBenutzertyp;
            }
            set
            {
                aktBenutzertyp = value;
            }
        }
        /// <summary>
        /// The base form's record is selUser, so base save and discard logic and Modified checks
        /// follow the loaded user and see null when none is loaded.
        /// </summary>
        protected override IDatensatz Datensatz
        {
            get => selUser;
        }
        /// <summary>
        /// Returns the UserIDs stored in the Tag of each selected list item, in selection order;
        /// throws unless SucheBeginnen(true) enabled multi-selection.
        /// </summary>
        public int[] SelectedUserIds
        {
            get
            {
                if (!ucSuchPanel.AllowMultiSelect)
                {
                    throw new FenvitoIllegalOperationException(Sprachtools.Translate("Bitte erst SucheBeginnen(true) aufrufen"));
                }
                int[] result = new int[ucSuchPanel.lvBenutzer.SelectedIndices.Count];
                for (int i = 0; i < ucSuchPanel.lvBenutzer.SelectedIndices.Count; i++)
                {
                    result[i] = (int)ucSuchPanel.lvBenutzer.SelectedItems[i].Tag;
                }

                return result;
            }
        }
        //--------------------Funktionen überschreiben------------------
        protected override void Bearbeiten()
        {
            // Leaves when the toolbar button is disabled or the form's permission set forbids
            // editing; after that it still needs Usr1Write and a selected list item.
            if ((tsBearbeiten.Enabled == false) || PermSet.Edit == false)
            {
                return;
            }
            User.Current.RolePermissionEx("41", RoleAccess.RW);
            if (user.Rechte.Permission(Access.Usr1Write) == false)
            {
                MessageBox.Show(this, Sprachtools.Translate("Sie haben nicht die erforderlichen Benutzerrechte!"), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ucSuchPanel.UserListView.SelectedItems.Count == 0)
            {
                return;
            }
            // Editiermodus locks controls by rights first, then state 3 sets the toolbar for
            // editing.
            Editiermodus(true);
            SwitchButtons(3);
        }
        /// <summary>
        /// Copies name, address, contact data and picture into the mask from the first source that
        /// fits: the personnel picker, the agency-worker picker, the supplier picker's contact
        /// person, or the stored user for manual, terminal and POS types; anything else empties
        /// both groups.
        /// </summary>
        private void BenutzerdatenLaden()
        {
            // A personnel picker counts only when its PersID is not 0.
            if (ucBenutzer is IPersonalPicker
                && (ucBenutzer as IPersonalPicker).PersID != 0)
            {
                IPersonalPicker P = ucBenutzer as IPersonalPicker;
                tbNachname.Text = P.Nachname;
                tbVorname.Text = P.Vorname;
                tbFunktion.Text = P.Funktion;

                Anschrift x = null;
                // BereichID 0 means no area; otherwise the area is loaded from the personnel
                // module, and its address replaces the person's only when the area is a branch
                // (IstNiederlassung).
                if (P.BereichID != 0)
                {
                    IBereich Bereich = ObjectSupport.ObjectLoader(Dlls.PersonalModul, "PersonalModul.Unternehmensstruktur.Bereich", P.BereichID) as IBereich;
                    if (Bereich.IstNiederlassung)
                    {
                        //Wenn die Bereichs-Anschrift auch benutzt wird, dann die hier übernehmen
                        x = Bereich.Anschrift;
                    }
                }
                //Ansonsten gilt die Anschrift vom Personal
                anschriftsFeld1.Anschrift = x ?? P.Anschrift;

                tbVorwTelefon.Text = P.Vorw;
                tbTelefonNr.Text = P.Tel;
                tbFaxNr.Text = P.Fax;
                cobVorwHandy.Text = P.HandyVorw;
                tbHandyNr.Text = P.Handy;
                tbEMail.Text = P.Email;
                pictureHolder1.ImageData = P.Image;
            }
            else if (ucBenutzer is ILeiharbeiterPicker
                && (ucBenutzer as ILeiharbeiterPicker).LeihArbID != 0)
            {
                // Agency-worker branch: same address rule as for personnel, and the department
                // text is taken from the picker as well.
                ILeiharbeiterPicker pa = ucBenutzer as ILeiharbeiterPicker;
                tbNachname.Text = pa.Nachname;
                tbVorname.Text = pa.Vorname;
                tbFunktion.Text = pa.Funktion;
                tbAbteilung.Text = pa.Abteilung;

                Anschrift x = null;
                if (pa.BereichID != 0)
                {
                    IBereich Bereich = ObjectSupport.ObjectLoader(Dlls.PersonalModul, "PersonalModul.Unternehmensstruktur.Bereich", pa.BereichID) as IBereich;
                    if (Bereich.IstNiederlassung)
                    {
                        //Wenn die Bereichs-Anschrift auch benutzt wird, dann die hier übernehmen
                        x = Bereich.Anschrift;
                    }
                }
                pictureHolder1.ImageData = pa.Image;
                //Ansonsten gilt die Anschrift vom Personal
                anschriftsFeld1.Anschrift = x ?? pa.Anschrift;
                tbVorwTelefon.Text = pa.Vorw;
                tbTelefonNr.Text = pa.Tel;
                tbFaxNr.Text = pa.Fax;
                cobVorwHandy.Text = pa.HandyVorw;
                tbHandyNr.Text = pa.Handy;
                tbEMail.Text = pa.Email;
            }
            else if (ucBenutzer is ILieferantenPicker
                && (ucBenutzer as ILieferantenPicker).LieferantID != -1)
            {
                // A supplier picker counts as selected when LieferantID is not -1; the fields come
                // from its contact person returned by GetAnsprechpartner.
                ILieferantenPicker LP = ucBenutzer as ILieferantenPicker;
                IPerson ansprechpartner = LP.GetAnsprechpartner();
                if (ansprechpartner != null)
                {
                    //------------------------------------------------------------------
                    //die UserNummer kann nur die UserID des Lieferanten sein
                    //------------------------------------------------------------------
                    tbUsernummer.Text = selUser.UserID.ToString();
                    //------------------------------------------------------------------
                    //alle anderen Felder werden nur beschrieben, wenn ein Kontakt der Firma vorhanden ist!
                    //------------------------------------------------------------------
                    tbNachname.Text = ansprechpartner.Kontaktdaten.Nachname;
                    tbVorname.Text = ansprechpartner.Kontaktdaten.Vorname;
                    tbFunktion.Text = ansprechpartner.Kontaktdaten.Funktion;
                    tbAbteilung.Text = "";
                    //------------------------------------------------------------------
                    anschriftsFeld1.Anschrift = ansprechpartner.Kontaktdaten.Anschrift;
                    tbVorwTelefon.Text = ansprechpartner.Kontaktdaten.TelefonVorw;
                    tbTelefonNr.Text = ansprechpartner.Kontaktdaten.Telefon;
                    // The pattern {0}/{1} joins fax prefix and number, e.g. prefix 030 and number
                    // 1234 give 030/1234.
                    tbFaxNr.Text = Sprachtools.Translate("{0}/{1}",
                                                    ansprechpartner.Kontaktdaten.FaxVorw,
                                                    ansprechpartner.Kontaktdaten.Fax);
                    cobVorwHandy.Text = ansprechpartner.Kontaktdaten.MobilVorw;
                    tbHandyNr.Text = ansprechpartner.Kontaktdaten.Mobil;
                    tbEMail.Text = ansprechpartner.Kontaktdaten.Email;
                    pictureHolder1.ImageData = LP.Image;
                }
                else
                {
                    // Without a contact person, a changed picker selection empties the mask,
                    // otherwise the stored user's own values are shown; both paths read selUser,
                    // so a user must be loaded.
                    if (ansprechpartner == null)
                    {
                        if (LP.auswahlGeändert().Equals(true))
                        {
                            LeereMaskeLaden(gbStammdaten);
                            LeereMaskeLaden(gbKontaktdaten);
                            tbUsernummer.Text = selUser.UserID.ToString();
                        }
                        else
                        {
                            //------------------------------------------------------------------
                            //die UserNummer kann nur die UserID des Mitarbeiter sein
                            //------------------------------------------------------------------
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
                            tbEMail.Text = selUser.EMail;

                            // Department goes to the picker, and no picture is shown in this
                            // branch.
                            bereichsPicker.BereichsID = selUser.BereichsID;
                            pictureHolder1.ImageData = null;

                        }
                    }
                }
            }
            else if (User.IsTerminalUser(aktBenutzertyp)
                || aktBenutzertyp == Benutzertyp.Manuell
                || aktBenutzertyp == Benutzertyp.Kasse_POS)
            {
                // Manual, terminal and POS users have no picker, so their stored fields are shown,
                // or both groups are emptied when no user is loaded.
                if (selUser != null)
                {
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
                    tbEMail.Text = selUser.EMail;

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

            };
            // Changes coming from a picker during editing count as edits, so UpdateButtons can
            // enable Save and Discard.
            if (Datensatz != null && editiermodus)
            {
                Datensatz.SetModified();
            }
            UpdateButtons();
        }
        /// <summary>
        /// Switching on is downgraded to off when the logged-in user lacks Usr1Write. Every check
        /// below compares the logged-in user (user) with the edited one (selUser), so selUser must
        /// be set whenever Editable is true.
        /// </summary>
        protected override void Editiermodus(bool Editable)
        {
            if (Editable)
            {
                Editable = user.Rechte.Permission(Access.Usr1Write);
            }
            base.Editiermodus(Editable);
            // Role rights, menu buttons and group lists need both edit mode and CDRW role access
            // for code 41; b is then inverted to mean protected.
            bool b = Editable & user.RolePermission("41", RoleAccess.CDRW);
            rollenRechte1.Editiermodus = b;
            button1.Enabled = b;
            button2.Enabled = b;

            b = !b;
            fenvitoListView1.Protected = b;
            fenvitoListView2.Protected = b;
            buAlleGruppen.Protected = b;
            buKeineGruppen.Protected = b;
            // Password rules: only boss may change boss's password, a user needs Usr1ChgPass for
            // their own and UsrChgPass for anyone else's; b is true when the boxes stay protected.
            if (Editable)
            {
                if (selUser.Username == "boss")
                {
                    b = user.Username != "boss";
                }
                else if (selUser.Username == user.Username)
                {
                    b = !user.Rechte.Permission(Access.Usr1ChgPass);
                }
                else
                {
                    b = !user.Rechte.Permission(Access.UsrChgPass);
                }
                tbPW.Protected = b;
                tbPW2.Protected = b;

                // The SMTP login fields are also locked when selUser.Mandant uses no SMTP
                // authentication.
                bool c = selUser.Mandant.SMTP_Auth == WindowsControlLibrary.SmtpMail.AuthenticationType.None;
                tbSMTP_User.Protected = b | c;
                tbSMTP_Password.Protected = b | c;

                tbUser.Protected = !user.Rechte.Permission(Access.UsrRename);
                // Without UsrFull the dates, the locked flag and the whole global-rights box are
                // read-only.
                if (!user.Rechte.Permission(Access.UsrFull))
                {
                    dtpAngelegt.Protected = true;
                    dtpÄnderung.Protected = true;
                    cbGesperrt.Protected = true;
                    SetEditable(gbGlobaleRechte, false);
                }
                else
                {
                    // admin and boss keep their username, lock state and global rights; cbMndRead
                    // is additionally locked for boss only.
                    if ((selUser.Username == "admin") || (selUser.Username == "boss"))
                    {
                        tbUser.Protected = true;
                        cbGesperrt.Protected = true;
                        SetEditable(gbGlobaleRechte, false);
                        cbMndRead.Protected = selUser.Username == "boss";
                    }
                    else
                    {
                        // For other users each rights box stays open only with the matching Full
                        // right: gbGrp with GrpFull, gbMnd1 with Mnd1Full, gbMnd with MndFull.
                        if (!user.Rechte.Permission(Access.GrpFull))
                        {
                            SetEditable(gbGrp, false);
                        }
                        if (!user.Rechte.Permission(Access.Mnd1Full))
                        {
                            SetEditable(gbMnd1, false);
                        }
                        if (!user.Rechte.Permission(Access.MndFull))
                        {
                            SetEditable(gbMnd, false);
                        }
                    }
                }
                if (user.Username == selUser.Username)
                {
                    //man darf nicht seinen eigenen Account umbenennen
                    tbUser.Protected = true;
                }
                else
                {
                    // Editing someone else without UsrWrite locks every data group box, leaving
                    // only the confidential tab's own fields as the rules above set them.
                    if (!user.Rechte.Permission(Access.UsrWrite))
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
                }
                // When the type is unset or comes from a picker (personnel, supplier, agency
                // worker), name and contact groups are filled by the picker and locked, while the
                // user number is unprotected.
                if (cobBenutzertyp.Text == ""
                    || aktBenutzertyp == Benutzertyp.Personal
                    || aktBenutzertyp == Benutzertyp.Lieferant
                    || aktBenutzertyp == Benutzertyp.Fremdarbeiter)
                {
                    tbUsernummer.Protected = false;
                    SetEditable(gbStammdaten, false);
                    SetEditable(gbKontaktdaten, false);
                }
            }
        }
        /// <summary>
        /// Reads the loaded user's memberships and sorts every group into the member list
        /// (fenvitoListView1) or the available list (fenvitoListView2), setting each Flag to 1 or 0
        /// so no staged change survives a reload; then rebuilds the tree.
        /// </summary>
        private void GruppenLaden()
        {
            // Membership table limited to this user; the UserID goes into the SQL as a number
            // taken from selUser.
            zdt_member = new FenvitoDataTable(
                dbConn,
                "user_gruppen",
                string.Format(@"SELECT * FROM user_gruppen WHERE UserID={0}", selUser.UserID),
                null,
                "UserID",
                "GruppenID");
            fenvitoListView1.BeginUpdate();
            fenvitoListView2.BeginUpdate();
            fenvitoListView1.Items.Clear();
            fenvitoListView2.Items.Clear();
            zdt_grp.First();
            while (!zdt_grp.EOF)
            {
                // zdt_grp columns are used by position: 0 group ID, 1 display name, 2 description.
                ListViewItem li = new ListViewItem(zdt_grp.GetString(1));     //Gruppensichtbeschreibung
                li.SubItems.Add(zdt_grp.GetString(2));                              //Gruppenbeschreibung
                // The item keeps the group's data row, so the move handlers can change that row's
                // Flag directly.
                li.Tag = zdt_grp.CurrentDataRow;

                // Locate matches the group ID by its string form.
                if (zdt_member.Locate("GruppenID", zdt_grp.GetString(0)))      //Mitgliedschaft in Gruppe
                {
                    fenvitoListView1.Items.Add(li);
                    zdt_grp[iFlag] = 1;
                }
                else
                {
                    fenvitoListView2.Items.Add(li);
                    zdt_grp[iFlag] = 0;
                }

                zdt_grp.Next();
            };
            fenvitoListView1.EndUpdate();
            fenvitoListView2.EndUpdate();

            Refresh_GrpTree();
        }
        /// <summary>
        /// Resets to the no-selection state: type Manuell, no picker ID, delete and discard
        /// disabled, edit mode off, and an empty mask from MaskenLaden.
        /// </summary>
        private void KeinUserAusgewählt()
        {
            selUser = null;
            aktBenutzertyp = Benutzertyp.Manuell;
            benutzerID = 0;
            tsLöschen.Enabled = false;
            tsVerwerfen.Enabled = false;
            Editiermodus(false);
            pictureHolder1.BackColor = SystemColors.ControlDark;
            MaskenLaden();
        }
        /// <summary>
        /// Copies the selected user under a new name through KopiereBenutzer, gives the copy a copy
        /// of the source profile and appends a list row. Needs UsrCreate and the New permission;
        /// boss is never copied and exactly one list item must be selected.
        /// </summary>
        protected override void Kopieren()
        {
            if (user.Rechte.Permission(Access.UsrCreate) == false ||
                PermSet.New == false)
            {
                return;
            }
            User.Current.RolePermissionEx("41", RoleAccess.CRW);
            if (selUser.Username == "boss")
            {
                MessageBox.Show(
                    this,
                    Sprachtools.Translate("Der Benutzer 'boss' darf nicht kopiert werden."),
                    "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            FenvitoListView lvb = ucSuchPanel.lvBenutzer;
            if (lvb.SelectedItems != null &&
                lvb.SelectedItems.Count == 1)
            {
                // Proposed name such as "Kopie von meier"; it is passed by ref, so KopiereBenutzer
                // can change it, and the final value names the profile and the list row.
                string s = Sprachtools.Translate("Kopie von ") + selUser.Username;
                int i = 0;
                try
                {
                    i = selUser.KopiereBenutzer(ref s, selUser);
                }
                catch (FenvitoException rex)
                {
                    // A FenvitoException is reported as missing rights with its message appended;
                    // any other error gets a generic message. Both return without touching the
                    // list.
                    MessageBox.Show(
                        this,
                        Sprachtools.Translate("Sie haben nicht die erforderlichen Benutzerrechte!") +
                        "\r\n\r\n" +
                        rex.Message,
                        Sprachtools.S_Fehler,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        this,
                        Sprachtools.Translate("Es ist ein Fehler aufgetreten:") + "\r\n\r\n" + ex.Message,
                        Sprachtools.S_Fehler,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                // The returned value is the new user's ID; 0 means no copy was made, so no profile
                // or list row is added.
                if (i != 0)
                {
                    // Kopiertes Profil eintragen
                    Profile newPro = selUser.Profile.Copy();

                    // The profile copy is put in edit mode, bound to the new UserID as its
                    // standard profile, saved and released.
                    newPro.QueryEditmode();
                    newPro.Bezeichnung = s;
                    newPro.Standard = true;
                    newPro.UserID = i;
                    newPro.Save();
                    newPro.LeaveEditmode();

                    // List columns are UserID, Nachname, Vorname and Username; the Username column
                    // (index 3) is what Speichern and the selection handler match against, and Tag
                    // holds the ID.
                    ListViewItem li = new ListViewItem(i.ToString());               //UserID
                    li.SubItems.Add(selUser.Nachname);                             //Nachname
                    li.SubItems.Add(selUser.Vorname);                              //Vorname
                    li.SubItems.Add(s);                                             //Username
                    li.Tag = i;                                                     //Tag := UserID
                    ucSuchPanel.lvBenutzer.Items.Add(li);

                }
            }
        }
        protected override void Löschen()
        {
            // Deletes the selected user after a chain of refusals, each of which shows a message
            // and returns. When the database delete fails for any reason other than a
            // SecurityException, the user is locked instead.
            User.Current.RolePermissionEx("41", RoleAccess.CDRW);
            bool deleteProfiles = false;
            // Needs UsrDelete; a target with SuperUsr can be deleted only by a user who has
            // SuperUsr too.
            if (user.Rechte.Permission(Access.UsrDelete) == false
                || (selUser.Rechte.Permission(Access.SuperUsr) && (user.Rechte.Permission(Access.SuperUsr) == false)))
            {
                MessageBox.Show(this, Sprachtools.Translate("Sie haben nicht die erforderlichen Benutzerrechte!"), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (selUser.Username == "admin" || selUser.Username == "boss")
            {
                MessageBox.Show(this, Sprachtools.Translate("Der Benutzer '{0}' darf nicht gelöscht werden.", selUser.Username), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The own account and any account that is currently logged in are refused.
            if (selUser.ID == user.ID)
            {
                MessageBox.Show(this, Sprachtools.Translate("Sie können diesen Benutzer nicht löschen,\nda Sie unter diesem Namen eingeloggt sind!"), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (selUser.Eingeloggt)
            {
                MessageBox.Show(this, Sprachtools.Translate("Sie können diesen Benutzer nicht löschen,\nda dieser noch eingeloggt ist!"), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With linked profiles only Yes continues and marks the profile for deletion; No and
            // Cancel abort the whole deletion.
            if (UserHaveLinkedProfiles())
            {
                if (MessageBox.Show(Sprachtools.Translate("Dem Benutzer {0} ist mindestens ein Profil zugeordnet.\nSollen alle zugehörigen Profile gelöscht werden?", selUser.VollName),
                    Sprachtools.S_Achtung,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button3)
                    == DialogResult.Yes)
                {
                    deleteProfiles = true;
                }
                else
                {
                    return;
                };
            }
            // Deletion happens only when the user number is not empty and the question is answered
            // Yes; otherwise the method ends without a message.
            if (tbUsernummer.Text != "" &&
                MessageBox.Show(
                    this,
                    Sprachtools.Translate("Möchten Sie den Benutzer {0} wirklich löschen?", selUser.Username),
                    Sprachtools.Translate("Benutzer löschen."),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                FenvitoListView lvb = ucSuchPanel.lvBenutzer;
                int i = 0;
                try
                {
                    // Index of the selected row, kept to select a neighbour afterwards; 0 when
                    // nothing is selected.
                    i = lvb.SelectedIndices[0];
                }
                catch
                {
                    i = 0;
                };
                try
                {
                    if (deleteProfiles)
                    {
                        Profile p = selUser.Profile;
                        // An active, protected, or public profile (without a default admin
                        // session) stops the whole deletion before the user row is touched.
                        if (!ProfileCanBeDeleted(p))
                        {
                            return;
                        }
                        p.Delete();
                    };

                    selUser.Delete();
                }
                catch (System.Exception e)
                {
                    // Security exceptions are passed on; every other failure is reported as
                    // dependent records still existing.
                    if (e is System.Security.SecurityException)
                    {
                        throw e;
                    }
                    string message = Sprachtools.Translate("Sie können diesen Benutzer nicht löschen, da noch Datensätze (Kontakte, Briefe, etc.) für ihn existieren.");
                    if (!selUser.Gesperrt)
                    {
                        message += Sprachtools.Translate("\r\rDer Benutzerstatus wird stattdessen auf 'Gesperrt' gesetzt.");
                    }
                    MessageBox.Show(
                            this,
                            message,
                            Sprachtools.Translate("Benutzer löschen..."),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                    // Instead of deleting, an unlocked user is locked and saved through the normal
                    // edit and save path.
                    if (!selUser.Gesperrt)
                    {
                        //Benutzer sperren:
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
                // After deletion the mask is emptied when the list is empty; otherwise the row at
                // the old index is selected, stepping back one when the index equals the item
                // count, e.g. 4 rows and old index 4 select row 3.
                if (ucSuchPanel.lvBenutzer.Items.Count == 0)
                {
                    LeereMaskeLaden(this);
                }
                else
                {
                    if (ucSuchPanel.lvBenutzer.Items.Count == i)
                    {
                        i--;
                    }
                    lvb.Items[i].Selected = true;
                    lvb.Items[i].Focused = true;
                };
                Editiermodus(false);
            }
        }

        /// <summary>
        /// True when at least one row in profiles belongs to the selected user.
        /// </summary>
        private bool UserHaveLinkedProfiles() => Convert.ToInt32(User.Current.Datenbankverbindung.getScalar(string.Format("SELECT COUNT(*) FROM profiles pro WHERE pro.UserID={0}", selUser.UserID))) > 0;

        /// <summary>
        /// Refuses active (Standard) and protected profiles, and public ones (no UserID) unless the
        /// session is a default admin; each refusal shows its reason and returns false.
        /// </summary>
        private bool ProfileCanBeDeleted(Profile P)
        {
            if (P.Standard)
            {
                MessageBox.Show(this, Sprachtools.Translate("Ein aktives Profil kann nicht gelöscht werden!"), Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (P.Protected)
            {
                MessageBox.Show(this, Sprachtools.Translate("Ein geschütztes Profil kann nicht gelöscht werden!"), Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!P.UserID.HasValue && !User.Current.DefaultAdminUser)
            {
                MessageBox.Show(this, Sprachtools.Translate("Ein öffentliches Profil kann nur von 'boss' oder 'admin' gelöscht werden!"), Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills every tab from selUser: picker or stored contact fields by type, credentials with
        /// placeholders, rights checkboxes, groups, role rights, effective rights and picture.
        /// Without a user or read permission it empties the form and sets every group Flag to 0
        /// instead. isLoading stays true until the end.
        /// </summary>
        protected override void MaskenLaden()
        {
            if (selUser == null || PermSet.Read == false)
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

            //----------------------
            // EnumValue
            //----------------------
            if (aktBenutzertyp != null)
            {
                cobBenutzertyp.Text = aktBenutzertyp.Bezeichnung;
            };

            // Picker types get the stored ID: PersID for personnel and agency workers, BenutzerID
            // for suppliers; 0 when none is stored.
            if (aktBenutzertyp == Benutzertyp.Personal)
            {
                if (selUser.PersID != 0)
                {
                    (ucBenutzer as IPersonalPicker).PersID = selUser.PersID;
                }
                else
                {
                    (ucBenutzer as IPersonalPicker).PersID = 0;
                };
            }
            else if (aktBenutzertyp == Benutzertyp.Fremdarbeiter)
            {
                if (selUser.PersID != 0)
                {
                    (ucBenutzer as ILeiharbeiterPicker).LeihArbID = selUser.PersID;
                }
                else
                {
                    (ucBenutzer as ILeiharbeiterPicker).LeihArbID = 0;
                };
            }
            else if (aktBenutzertyp == Benutzertyp.Lieferant)
            {
                if (selUser.BenutzerID != 0)
                {
                    (ucBenutzer as ILieferantenPicker).LieferantID = selUser.BenutzerID;
                }
                else
                {
                    (ucBenutzer as ILieferantenPicker).LieferantID = 0;
                };
            }
            else if (aktBenutzertyp == Benutzertyp.Manuell || User.IsTerminalUser(aktBenutzertyp))
            {
                if (selUser != null)
                {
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
                    tbEMail.Text = selUser.EMail;

                    bereichsPicker.BereichsID = selUser.BereichsID;
                }
                else
                {
                    LeereMaskeLaden(gbStammdaten);
                    LeereMaskeLaden(gbKontaktdaten);
                };

            }
            else
            {
                LeereMaskeLaden(gbStammdaten);
                LeereMaskeLaden(gbKontaktdaten);
            };

            tbUsernummer.Text = selUser.UserNummer;
            tbUser.Text = selUser.Username;

            // The 16-star placeholder stands for the stored password, which is never shown; a new
            // user whose boxes are both empty keeps them empty.
            string PWStars = "****************";
            if (!selUser.IsNew || tbPW.Text != "" || tbPW2.Text != "")
            {
                tbPW.Text = PWStars;
                tbPW2.Text = PWStars;
            }
            // Placeholders are showing now, so the next Enter into a password box clears them.
            bPWneu = true;
            bPW2neu = true;
            // On the logged-in user's own record with ExternerEMailClient 2, the SMTP group is
            // relabelled as an e-mail profile and its user field as profile name.
            if (selUser.ID == user.ID && selUser.ExternerEMailClient == 2)
            {
                gbSMTP.Text = Sprachtools.Translate("E-Mail-Profil");
                fenvitoLabel1.Text = Sprachtools.Translate("Profilname");
            }
            else
            {
                gbSMTP.Text = Sprachtools.Translate("Postausgangsserver (SMTP)");
                fenvitoLabel1.Text = Sprachtools.Translate("Benutzername");
            }
            tbSMTP_User.Text = selUser.SMTP_Username;
            // Stars only when an SMTP password is stored; an empty one stays empty.
            tbSMTP_Password.Text = selUser.SMTP_Password == "" ? "" : PWStars;
            bSMTP_PWneu = true;

            lbIndicator.Text = "";
            lbIndicator.BackColor = DefaultBackColor;
            dtpAngelegt.FenvitoValue = selUser.AngelegtAm;
            dtpÄnderung.FenvitoValue = selUser.GeändertAm;
            cbGesperrt.Checked = selUser.Gesperrt;
            // One checkbox per global right bit; Speichern rebuilds the bitmask from these same
            // boxes.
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
            tbUsersprache.Text = selUser.Profile.Sprache.Bezeichnung;

            // Forces the menu tree to rebuild for this user; when the menu tab is open it is
            // rebuilt now by calling the tab handler directly.
            bMenüsInit = false;
            if (tcBenutzer.SelectedTab.Text == Sprachtools.Translate("Menüs"))
            {
                tcBenutzer_SelectedIndexChanged(null, null);
            }
            GruppenLaden();


            // Group roles are read before the role control receives the user's role dictionary.
            selUser.Read_User_Gruppen(selUser);
            // Role editing needs edit mode plus CDRW on code 41, as in Editiermodus.
            rollenRechte1.Editiermodus = (editiermodus & user.RolePermission("41", RoleAccess.CDRW));
            rollenRechte1.dictRollenRechte = selUser.dictRollenRechteUser;
            rollenRechte1.MaskenLaden();
            Update_EffRollenRechte_Tab();

            // Only manual and terminal users get a picture from UserBild; BildTag becomes 4 when
            // one is stored and 0 otherwise, the baseline pictureHolder1_ContentChanged starts
            // from.
            if (aktBenutzertyp == Benutzertyp.Manuell || User.IsTerminalUser(aktBenutzertyp))
            {
                IList li = dbConn.getSingleRow_Raw("SELECT blobBild FROM UserBild WHERE UserID=" + selUser.UserID.ToString());
                if (li != null)
                {
                    pictureHolder1.ImageData = (byte[])li[0];
                    selUser.BildTag = 4;
                }
                else
                {
                    pictureHolder1.ImageData = null;
                    selUser.BildTag = 0;
                };
            }
            // boss and admin cannot have groups, roles, type or global rights changed here.
            bool enable = selUser.Username != "boss" && selUser.Username != "admin";
            tpGruppen.Enabled = enable;
            tpRollenRechte.Enabled = enable;
            cobBenutzertyp.Enabled = enable;  //Nicht ändern bei boss/admin!
            gbGlobaleRechte.Enabled = enable;
            isLoading = false;
        }
        /// <summary>
        /// Creates an unsaved user, adds a placeholder list row and enters edit mode. Refused
        /// without UsrCreate, without the New permission, or while unsaved edits are pending.
        /// </summary>
        protected override void Neu()
        {
            User.Current.RolePermissionEx("41", RoleAccess.CRW);
            if (user.Rechte.Permission(Access.UsrCreate) == false ||
                PermSet.New == false ||
                (editiermodus && Datensatz.Modified))
            {
                return;
            }
            // The current user is closed through the three-argument selection handler before the
            // new one is created.
            if (ucSuchPanel.lvBenutzer.SelectedItems?.Count > 0)
            {
                //damit die Sicherheitsanfrage beim Editiermodus nicht mehr gestellt wird!
                ucSuchPanel.lvBenutzer.SelectedItems[0].Selected = false;
                lvBenutzer_SelectedIndexChanged(null, null, 0);
            };
            //------------------------------------------------
            //  Anlegen neuer, noch ungespeicherter Benutzer
            //------------------------------------------------

            selUser = new User(user);
            // Remembered so type and tab changes can restore the suggested number.
            userNummer = selUser.UserNummer;
            tbUsernummer.Text = selUser.UserNummer;

            DateTime Jetzt = DateTime.Now;
            dtpAngelegt.FenvitoValue = Jetzt;
            dtpÄnderung.FenvitoValue = Jetzt;

            FenvitoDate Now = new FenvitoDate(Jetzt);
            selUser.AngelegtAm = Now;
            selUser.GeändertAm = Now;

            // Marks both password boxes as typed, so Speichern compares and stores them even if
            // nothing was entered; empty boxes then lead to the empty-password question.
            bPWneu = false;
            bPW2neu = false;
            // Rights ticked by default for a new user: Usr1Read, Usr1Write and Mnd1Read.
            cbUsr1Read.Checked = true;
            cbUsr1Write.Checked = true;
            cbMnd1Read.Checked = true;
            tcBenutzer.SelectedIndex = tcBenutzer.TabPages.IndexOf(tpAllgemein);
            cobBenutzertyp.Focus();
            // Placeholder row showing ID 0 and the username; its Tag holds the unsaved UserID,
            // which Verwerfen uses to remove the row again.
            ListViewItem li = new ListViewItem();  // neuer Eintrag in Listview wird generiert
            li.Tag = selUser.UserID;
            li.Text = "0";
            li.SubItems.Add("");
            li.SubItems.Add("");
            li.SubItems.Add(selUser.Username);
            ucSuchPanel.lvBenutzer.Items.Add(li);
            li.Focused = true;
            li.Selected = true;       //auf Liste positionieren
            Editiermodus(true);
            Datensatz.SetModified();
            // State 2 sets the new-user toolbar and the editiermodus field.
            SwitchButtons(2);

        }  // Neu()

        /// <summary>
        /// Recursively adds the child groups of group IDX under TN from the rows of gb1, with Level
        /// capping the depth at 32. The scan ends at the first non-matching row after a matching
        /// run, so rows with the same parent ID must be contiguous in gb1. Child IDs missing from
        /// zdt_grp are skipped together with their subtrees.
        /// </summary>
        private void NextLeaf(TreeNode TN, int IDX, ref int Level)
        {
            if (gb1 == null || Level > 32)
            {
                return;
            }
            bool found = false;
            for (int i = 0; i < gb1.GetLength(0); i++)
            {
                if (gb1[i, 0] == IDX)
                {
                    found = true;
                    //----------------------
                    //Gruppenbeschreibung
                    //----------------------
                    int I = gb1[i, 1];              // IDX wurde durch diese Zwischensvariable ersetzt!!!
                    // Locate moves zdt_grp to the child group, whose display name (column 1)
                    // becomes the node text.
                    if (zdt_grp.Locate("GruppenID", I.ToString()))
                    {
                        TN.Nodes.Add(zdt_grp.GetString(1));
                        // Level is raised around the recursive call and lowered after it, so
                        // sibling groups share one depth.
                        Level++;
                        NextLeaf(TN.Nodes[TN.Nodes.Count - 1], gb1[i, 1], ref Level);
                        Level--;
                    }

                }
                else
                {
                    if (found)
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds treeView2 with the username as root, each group in selUser.zdtUsrGrpRef (column
        /// 1 holds the group ID) as a child, and nested groups through NextLeaf. Clears
        /// refreshGrpTree, so the tree tab reuses the result until memberships change.
        /// </summary>
        private void Refresh_GrpTree()
        {
            refreshGrpTree = false;
            gb1 = selUser.gb1;

            treeView2.BeginUpdate();
            treeView2.Nodes.Clear();
            treeView2.Sorted = false;
            treeView2.Nodes.Add(selUser.Username);
            int Gr;
            FenvitoDataTable zdt = selUser.zdtUsrGrpRef;
            zdt.First();

            while (!zdt.EOF)
            {
                if (zdt_grp.Locate("GruppenID", zdt.GetString(1)))
                {
                    Gr = zdt.GetInt32(1);
                    //----------------------
                    //Gruppenbeschreibung
                    //----------------------
                    int i = zdt_grp.GetInt32(0);
                    TreeNode TN = treeView2.Nodes[0];
                    TN.Nodes.Add(zdt_grp.GetString(1));
                    int Level = 0;
                    // Every directly joined group starts at depth 0.
                    NextLeaf(TN.Nodes[TN.Nodes.Count - 1], Gr, ref Level);
                }
                zdt.Next();
            };

            // A temporary node is added, Sorted is switched on, and the node is removed again
            // before EndUpdate, so only the sorted real nodes remain.
            TreeNode t1 = treeView2.Nodes.Add("Z@Z@Z@Z@Z@Z");
            treeView2.Sorted = true;
            treeView2.Nodes.Remove(t1);

            // treeView2.Nodes holds only the username root here, so just that node is expanded and
            // the groups below it stay collapsed.
            foreach (TreeNode T in treeView2.Nodes)
            {
                T.Expand();
            }

            treeView2.EndUpdate();
        }

        /// <summary>
        /// Used after a rejected save: shows the confidential tab, empties both password boxes and
        /// the indicator, and focuses the first box for retyping.
        /// </summary>
        private void ResetPassword()
        {
            tcBenutzer.SelectedIndex = tcBenutzer.TabPages.IndexOf(tpVertraulich);
            lbIndicator.Text = "";
            lbIndicator.BackColor = DefaultBackColor;

            tbPW.Text = "";
            tbPW2.Text = "";
            // With the flags true again, the next Enter into a password box marks the record
            // modified and flips them back to typed.
            bPWneu = true;
            bPW2neu = true;
            tbPW.Focus();
        }
        /// <summary>
        /// Validates the mask and writes it: user fields and password through selUser.Save, then
        /// the profile, the global-rights mask, the group memberships and the picture as separate
        /// writes. Returns false on rejected input or a failed save, which keeps edit mode; returns
        /// true without saving when the logged-in user may not edit.
        /// </summary>
        protected override bool Speichern()
        {
            if (user.Rechte.Permission(Access.Usr1Write) == false || PermSet.Edit == false)
            {
                return true;
            }
            User.Current.RolePermissionEx("41", RoleAccess.RW);

            try
            {
                // Throws ApplicationException when a picker type has no selection; its message is
                // shown and nothing is saved.
                ValidateUCBenutzer();
            }
            catch (System.ApplicationException e)
            {
                FenvitoEvents.Notification(e);
                return false;
            }

            // The username must survive conversion to ANSI unchanged; any character that cannot be
            // represented makes the two texts differ.
            string Username = CallaTia.PublicCryptoClass.Unicode2Ansi_String(tbUser.Text);
            if (tbUser.Text != Username)
            {
                // bPWneu is cleared while the box is rewritten so tbUser_TextChanged does not
                // empty the password boxes, then restored.
                bool neu = bPWneu;
                bPWneu = false;
                tbUser.Text = Username;
                bPWneu = neu;
                MessageBox.Show(
                    this,
                    Sprachtools.Translate("Der Benutzername enthielt unzulässige Zeichen die durch '?' ersetzt wurden.\nBitte überprüfen Sie die Änderungen."),
                    Sprachtools.S_Fehler,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            if (tbUser.Text == "")
            {
                MessageBox.Show(this, Sprachtools.Translate("Geben Sie bitte einen Benutzernamen ein."), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ResetPassword();
                return false;
            }
            // The two boxes are compared only when a password was typed; with placeholders they
            // match anyway.
            if (!bPWneu)
            {
                if (tbPW.Text != tbPW2.Text)
                {
                    MessageBox.Show(this, Sprachtools.Translate("Die eingegebenen Kennwörter stimmen nicht überein."), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ResetPassword();
                    return false;
                }
            }
            // An empty password needs an explicit Yes; fewer than 5 characters only needs an
            // answer other than No. Untouched placeholders have 16 characters and pass, e.g. a
            // typed "abc" asks, "abcde" does not.
            if (tbPW.Text == "")
            {
                if (MessageBox.Show(this,
                    Sprachtools.Translate("Das eingegebene Kennwort ist leer.\nMöchten Sie das Kennwort trotzdem speichern?"),
                    Sprachtools.Translate("Achtung: Leeres Kennwort!"),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question)
                    != DialogResult.Yes)
                {
                    ResetPassword();
                    return false;
                }
            }
            else if (tbPW.Text.Length < 5)
            {
                if (MessageBox.Show(this,
                    Sprachtools.Translate("Das eingegebene Kennwort ist zu kurz (weniger als 5 Zeichen).\nMöchten Sie das Kennwort trotzdem speichern?"),
                    Sprachtools.Translate("Achtung: Unsicheres Kennwort!"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question)
                    == DialogResult.No)
                {
                    ResetPassword();
                    return false;
                }
            }

            // Renaming an existing user goes through RenameUser with the new name and the password
            // box text, and only with UsrRename; new users just get their login taken from the
            // name.
            if (!selUser.IsNew && selUser.Username != tbUser.Text)
            {
                if (user.Rechte.Permission(Access.UsrRename))
                {
                    if (!selUser.RenameUser(tbUser.Text, tbPW.Text))
                    {
                        return false;
                    }
                    tbUser.Text = selUser.Username;
                };
            }
            else
            {
                selUser.EncryptedLogin = tbUser.Text;
            };
            selUser.Username = tbUser.Text;
            //------------------------------------------
            // Benutzerdaten
            //------------------------------------------
            selUser.UserNummer = tbUsernummer.Text;
            selUser.Vorname = tbVorname.Text;
            selUser.Nachname = tbNachname.Text;
            selUser.Funktion = tbFunktion.Text;
            // Department comes from the department picker's ID, not from the text of tbAbteilung.
            selUser.BereichsID = bereichsPicker.BereichsID;
            selUser.VorwahlFestnetz = tbVorwTelefon.Text;
            selUser.Telefon = tbTelefonNr.Text;
            selUser.Fax = tbFaxNr.Text;
            selUser.VorwahlMobil = cobVorwHandy.Text;
            selUser.Mobil = tbHandyNr.Text;
            selUser.EMail = tbEMail.Text;
            selUser.Username = tbUser.Text;
            FenvitoDate Jetzt = new FenvitoDate(DateTime.Now);
            selUser.GeändertAm = Jetzt;
            selUser.Benutzertyp = aktBenutzertyp;
            // Record ID chosen in ucBenutzer_AuswahlGeändert; 0 when the type has no picker or
            // nothing was chosen.
            selUser.BenutzerID = benutzerID;
            selUser.SMTP_Username = tbSMTP_User.Text;
            // The SMTP password is written only after its box was entered; otherwise the stored
            // value is kept.
            if (!bSMTP_PWneu)
            {
                selUser.SMTP_Password = tbSMTP_Password.Text;
            }

            // Editing one's own record updates the running session's name and e-mail at once.
            if (selUser.UserID == User.Current.UserID)
            {
                User.Current.Vorname = tbVorname.Text;
                User.Current.Nachname = tbNachname.Text;
                User.Current.EMail = tbEMail.Text;
            }

            //------------------------------------------
            // Anschrift
            //------------------------------------------

            anschriftsFeld1.ValidateAndAcceptChanges();

            try
            {
                // Captured before the flags are reset below, to know afterwards whether connection
                // credentials must be updated.
                bool bChangePwd = !bPWneu;
                // A new user always gets the box text as password, typed or not; an existing one
                // only when it was typed. Changing one's own password also updates the session
                // user.
                if (!bPWneu || selUser.IsNew)
                {
                    selUser.EncryptedPassword = tbPW.Text;
                    if (selUser.Username == user.Username)
                    {
                        user.EncryptedPassword = tbPW.Text;
                    }

                }
                // Boxes go back to placeholders and the flags to untyped before the save, so a
                // failed save leaves them reset as well.
                string PWStars = "****************";
                tbPW.Text = PWStars;
                tbPW2.Text = PWStars;
                string Message = "";
                lbIndicator.Text = Message;
                lbIndicator.BackColor = DefaultBackColor;
                bPWneu = true;
                bPW2neu = true;
                bSMTP_PWneu = true;

                selUser.blobRollenRechte = rollenRechte1.ArrayRollenRechte;

                //---------------------
                // Benutzer speichern
                //---------------------
                if (selUser.Save())
                {
                    // After a successful save, a profile without owner is assigned to this user as
                    // standard profile, named by full name or else username; profile errors are
                    // only shown and do not fail the save.
                    Profile p = selUser.Profile;
                    try
                    {
                        p.QueryEditmode();
                        if (p.UserID == null)
                        {
                            p.UserID = selUser.ID;
                            string name = selUser.VollName;
                            p.Bezeichnung = string.IsNullOrEmpty(name) ? selUser.Username : name;
                            p.Standard = true;
                        }
                        p.Save();
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show(this, E.Message);
                    }
                    finally
                    {
                        p.LeaveEditmode();
                    }
                }
                // Still modified after saving means the save did not go through; focus returns to
                // the username and edit mode stays.
                if (selUser.Modified)
                {
                    tbUser.Focus();
                    return false;
                }
                // With a new password the stored credentials of the edited user's connection are
                // refreshed, and on one's own record also those of the session's connection.
                if (bChangePwd)  // wird ausgeführt, wenn das Passwort gändert wurde (bPWneu == false) 
                {
                    if (selUser.Datenbankverbindung != null)
                    {
                        selUser.Datenbankverbindung.SetEncryptedData(selUser.EncryptedLogin, selUser.EncryptedPassword);
                    }

                    if (selUser.ID == user.ID)
                    {
                        user.Datenbankverbindung.SetEncryptedData(user.EncryptedLogin, user.EncryptedPassword);
                    }
                }
                tsSpeichern.Enabled = false;
                tsVerwerfen.Enabled = false;
                dtpÄnderung.Focus();
            }
            catch (System.ApplicationException e)
            {
                FenvitoEvents.Notification(e);
                return false;
            }


            //--------------------------------------------------
            //----------------------
            // Benutzer-Recht speichern + Update Bit Rights
            //----------------------


            Access a;
            // The rights mask is rebuilt only for users other than boss and only by a user with
            // UsrFull; otherwise the stored rights stay untouched.
            if (selUser.Username != "boss")
            {
                if (user.Rechte.Permission(Access.UsrFull))
                {

                    // globale
                    a = Access.None;
                    // Each ticked box ORs in its bit, e.g. with only Usr1Read and Usr1Write
                    // ticked, a ends as Usr1Read | Usr1Write.
                    if (cbUsr1Read.Checked)
                    {
                        a |= Access.Usr1Read;
                    }

                    if (cbUsr1Write.Checked)
                    {
                        a |= Access.Usr1Write;
                    }

                    if (cbUsr1ChgPass.Checked)
                    {
                        a |= Access.Usr1ChgPass;
                    }

                    if (cbUsrRead.Checked)
                    {
                        a |= Access.UsrRead;
                    }

                    if (cbUsrWrite.Checked)
                    {
                        a |= Access.UsrWrite;
                    }

                    if (cbUsrCreate.Checked)
                    {
                        a |= Access.UsrCreate;
                    }

                    if (cbUsrDelete.Checked)
                    {
                        a |= Access.UsrDelete;
                    }

                    if (cbUsrRename.Checked)
                    {
                        a |= Access.UsrRename;
                    }

                    if (cbUsrChgPass.Checked)
                    {
                        a |= Access.UsrChgPass;
                    }

                    if (cbUsrLock.Checked)
                    {
                        a |= Access.UsrLock;
                    }

                    if (cbGrpRead.Checked)
                    {
                        a |= Access.GrpRead;
                    }

                    if (cbGrpWrite.Checked)
                    {
                        a |= Access.GrpWrite;
                    }

                    if (cbGrpCreate.Checked)
                    {
                        a |= Access.GrpCreate;
                    }

                    if (cbGrpDelete.Checked)
                    {
                        a |= Access.GrpDelete;
                    }

                    if (cbGrpRename.Checked)
                    {
                        a |= Access.GrpRename;
                    }

                    if (cbGrpLock.Checked)
                    {
                        a |= Access.GrpLock;
                    }

                    if (cbMnd1Read.Checked)
                    {
                        a |= Access.Mnd1Read;
                    }

                    if (cbMnd1Write.Checked)
                    {
                        a |= Access.Mnd1Write;
                    }

                    if (cbMndRead.Checked)
                    {
                        a |= Access.MndRead;
                    }

                    if (cbMndWrite.Checked)
                    {
                        a |= Access.MndWrite;
                    }

                    if (cbMndCreate.Checked)
                    {
                        a |= Access.MndCreate;
                    }

                    if (cbMndDelete.Checked)
                    {
                        a |= Access.MndDelete;
                    }

                    if (cbMndLock.Checked)
                    {
                        a |= Access.MndLock;
                    }

                    // admin always keeps SuperUsr, whatever is ticked.
                    if (selUser.Username == "admin")
                    {
                        a |= Access.SuperUsr;
                    }

                    selUser.Rechte.SavePermission(user, selUser, a);
                }
            }


            // Gruppenmiteliedschaften speichern							
            zdt_grp.First();
            // Replays each group's staged Flag: -1 deletes the membership row and becomes 0, 2
            // adds a row (UserID, GruppenID) and becomes 1; 0, 1 and -2 need no write. Update then
            // writes zdt_member.
            int i;
            while (!zdt_grp.EOF)
            {
                i = zdt_grp.GetInt32(iFlag);
                if (i == -1)
                {
                    if (zdt_member.Locate("GruppenID", zdt_grp.GetString(0)))
                    {
                        zdt_member.DeleteRow();
                        zdt_grp[iFlag] = 0;
                    }
                }
                else if (i == 2)
                {
                    zdt_member.AddRow();
                    zdt_member[0] = selUser.UserID;
                    zdt_member[1] = zdt_grp.GetString(0);
                    zdt_grp[iFlag] = 1;
                }

                zdt_grp.Next();
            }
            zdt_member.Update();

            //Bild des Benutzers speichern
            switch (selUser.BildTag)
            {
                // BildTag 1 inserts a picture row and 2 updates it, both ending in 4 (stored); 3
                // deletes it and ends in 0; 0 and 4 need no write.
                case 1:
                    dbConn.InsertValues("userbild", new Parameter("UserID", selUser.UserID), new Parameter("blobBild", pictureHolder1.ImageData, OdbcType.Image));
                    selUser.BildTag = 4;
                    break;

                case 2:
                    dbConn.UpdateValues("userbild", string.Format("UserID={0}", selUser.UserID), new Parameter("blobBild", pictureHolder1.ImageData, OdbcType.Image));
                    selUser.BildTag = 4;
                    break;

                case 3:
                    dbConn.nonquery(string.Format("DELETE FROM userbild WHERE UserID={0}", selUser.UserID));
                    selUser.BildTag = 0;  //Accept
                    break;
            }

            // The effective-rights list rebuilds only if a group or role change set
            // effRoRe_Changed.
            Update_EffRollenRechte_Tab();
            ucSuchPanel.SuchfeldFokussieren();
            // Reselects the list row whose Username column (index 3) matches the saved name.
            foreach (ListViewItem li in ucSuchPanel.UserListView.Items)
            {
                if (li.SubItems[3].Text == tbUser.Text)
                {
                    ucSuchPanel.UserListView.FindByTag(li.Tag).Selected = true;
                }
            }
            // Saving one's own record reloads the session user.
            if (selUser.ID == User.Current.ID)
            {
                User.Current.Refresh();
            }
            return true;

        }
        /// <summary>
        /// Switches multi-selection in the search list; SelectedUserIds requires true.
        /// </summary>
        public void SucheBeginnen(bool AllowMultiSelect)
        {
            ucSuchPanel.AllowMultiSelect = AllowMultiSelect;
        }
        /// <summary>
        /// Enables toolbar buttons per state from the logged-in user's rights and sets the
        /// editiermodus field directly, without calling Editiermodus, so control locking is left
        /// unchanged.
        /// </summary>
        private void SwitchButtons(int I)
        {
            // I:    ====0 -keiner ausgewählt, ====1 -einer ausgewählt, ====2 -neu, ====3 -nach Bearbeiten
            Rechte r = user.Rechte;
            switch (I)
            {
                case 0:
                    tsNeu.Enabled = r.Permission(Access.UsrCreate);
                    tsBearbeiten.Enabled = false;
                    tsKopieren.Enabled = false;
                    tsSpeichern.Enabled = false;
                    tsVerwerfen.Enabled = false;
                    tsLöschen.Enabled = false;
                    tsDrucken.Enabled = false;
                    editiermodus = false;
                    break;
                case 1:
                    tsNeu.Enabled = r.Permission(Access.UsrCreate);
                    tsBearbeiten.Enabled = r.Permission(Access.Usr1Write);
                    tsKopieren.Enabled = r.Permission(Access.UsrCreate);
                    tsSpeichern.Enabled = false;
                    tsVerwerfen.Enabled = false;
                    tsLöschen.Enabled = r.Permission(Access.UsrDelete);
                    tsDrucken.Enabled = r.Permission(Access.Usr1Read);
                    editiermodus = false;
                    break;
                // New user: Discard and Delete follow UsrDelete, and Verwerfen deletes an unsaved
                // new user; edit mode follows UsrCreate.
                case 2:
                    tsNeu.Enabled = false;
                    tsBearbeiten.Enabled = false;
                    tsKopieren.Enabled = false;
                    tsSpeichern.Enabled = r.Permission(Access.UsrWrite);
                    tsVerwerfen.Enabled = r.Permission(Access.UsrDelete);
                    tsLöschen.Enabled = r.Permission(Access.UsrDelete);
                    tsDrucken.Enabled = false;
                    editiermodus = user.Rechte.Permission(Access.UsrCreate);
                    break;
                // After Bearbeiten: edit mode follows Usr1Write, and Save and Discard wait until
                // UpdateButtons sees a modification.
                case 3:
                    tsNeu.Enabled = r.Permission(Access.UsrCreate);
                    tsBearbeiten.Enabled = false;
                    tsKopieren.Enabled = r.Permission(Access.UsrCreate);
                    tsSpeichern.Enabled = false;
                    tsVerwerfen.Enabled = false;
                    tsLöschen.Enabled = r.Permission(Access.UsrDelete);
                    tsDrucken.Enabled = r.Permission(Access.Usr1Read);
                    editiermodus = r.Permission(Access.Usr1Write);
                    break;
            }
            PrepareButtons(SuchDialogModus);
        }
        /// <summary>
        /// Rebuilds only when effRoRe_Changed is set: rereads the user's groups, lists each role
        /// with a non-zero Value and its formatted rights, and sorts by role name. The flag is
        /// cleared either way.
        /// </summary>
        private void Update_EffRollenRechte_Tab()
        {
            if (effRoRe_Changed)
            {
                zlvEffRollenRechte.BeginUpdate();
                zlvEffRollenRechte.Items.Clear();
                selUser.Read_User_Gruppen(selUser);
                foreach (Rolle R in selUser.dictRollenRechteEff.Keys)
                {
                    if (R.Value != 0)
                    {
                        ListViewItem li = new ListViewItem(R.Name);
                        li.SubItems.Add(Roles.Format(selUser.dictRollenRechteEff[R]));
                        zlvEffRollenRechte.Items.Add(li);
                    }
                }
                zlvEffRollenRechte.SortBy(0, true);
                zlvEffRollenRechte.EndUpdate();
            }
            effRoRe_Changed = false;
        }
        /// <summary>
        /// In edit mode Save and Discard follow selUser's Modified flag; otherwise the toolbar is
        /// reset to state 0 or 1 depending on the list selection.
        /// </summary>
        protected override void UpdateButtons()
        {
            if (editiermodus)
            {
                tsSpeichern.Enabled = Datensatz.Modified;
                tsVerwerfen.Enabled = Datensatz.Modified;
            }
            else
            {
                SwitchButtons((ucSuchPanel.UserListView.SelectedItems.Count == 0) ? 0 : 1);
            }
            PrepareButtons(SuchDialogModus);
        }
        /// <summary>
        /// Loads a stored user by ID, takes over its type and picker ID, creates its menu rights
        /// object and fills the mask.
        /// </summary>
        private void UserLaden(int UserID)
        {
            selUser = new User(user, UserID, true);
            aktBenutzertyp = selUser.Benutzertyp;
            benutzerID = selUser.BenutzerID;
            menuVerwaltung = new MenuVerwaltung(selUser);
            MaskenLaden();
        }
        /// <summary>
        /// Asks to save a modified user. Returns false only when Yes was chosen and Speichern
        /// failed; selUser is null afterwards in every case, and answering No drops the changes.
        /// </summary>
        private bool UserSchließen()
        {
            if (selUser != null)
            {
                if (Datensatz.Modified)
                {
                    if (MessageBox.Show(
                        this,
                        Sprachtools.Translate("Möchten Sie die vorgenommenen Änderungen speichern?"),
                        Sprachtools.S_Speichern,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (Speichern() == false)
                        {
                            selUser = null;
                            return false;
                        }
                    };
                }
            }
            selUser = null;
            return true;
        }
        /// <summary>
        /// Throws ApplicationException when a picker type (personnel, supplier, agency worker) has
        /// ID 0; every other type passes.
        /// </summary>
        private bool ValidateUCBenutzer()
        {
            if (aktBenutzertyp == Benutzertyp.Personal)
            {
                if ((ucBenutzer as IPersonalPicker).PersID == 0)
                {
                    throw new System.ApplicationException(Sprachtools.Translate("Es wurde kein Personal ausgewählt!"));
                }
            }
            else if (aktBenutzertyp == Benutzertyp.Lieferant)
            {
                if ((ucBenutzer as ILieferantenPicker).LieferantID == 0)
                {
                    throw new System.ApplicationException(Sprachtools.Translate("Es wurde kein Lieferant ausgewählt!"));
                }
            }
            else if (aktBenutzertyp == Benutzertyp.Fremdarbeiter)
            {
                if ((ucBenutzer as ILeiharbeiterPicker).LeihArbID == 0)
                {
                    throw new System.ApplicationException(Sprachtools.Translate("Es wurde kein Fremdpersonal ausgewählt!"));
                }
            }
            return true;
        }
        /// <summary>
        /// Needs Usr1Read and the Edit permission. An unsaved new user is deleted and its
        /// placeholder row removed by UserID; a stored user is reread from the database and shown
        /// again.
        /// </summary>
        protected override void Verwerfen()
        {
            if (user.Rechte.Permission(Access.Usr1Read) == false ||
                PermSet.Edit == false)
            {
                return;
            }
            if (selUser != null)
            {
                Editiermodus(false);
                Datensatz.Reject();
                if (selUser.IsNew)
                {
                    selUser.Delete();
                    benutzerID = 0;
                    ucSuchPanel.UserListView.DeleteItem(selUser.UserID);
                    return;
                }
                selUser.Refresh();
                MaskenLaden();
            }
        }

        #region EventHandlers

        /// <summary>
        /// Moves every available group into the member list. Each Flag is negated after 0 is mapped
        /// to -2, so 0 (not member) becomes 2 (to add) and -1 (pending removal) becomes 1 again. A
        /// row is also added to selUser.zdtUsrGrpRef so the tree and effective rights see the
        /// change before saving.
        /// </summary>
        private void buAlleGruppen_Click(object sender, EventArgs e)
        {
            if (fenvitoListView2.Protected == false &&
                fenvitoListView2.Items.Count > 0)
            {
                fenvitoListView1.BeginUpdate();
                fenvitoListView2.BeginUpdate();
                fenvitoListView1.MultiSelect = false;
                foreach (ListViewItem L in fenvitoListView2.Items)
                {
                    fenvitoListView2.DeleteItem(L);
                    fenvitoListView1.Items.Add(L);

                    int i = ((FenvitoDataRow)L.Tag).GetInt32(iFlag);
                    if (i == 0)
                    {
                        i = -2;
                    }

                    FenvitoDataRow R = (FenvitoDataRow)L.Tag;
                    R[iFlag] = i * -1;
                    selUser.zdtUsrGrpRef.AddRow();
                    selUser.zdtUsrGrpRef[0] = selUser.UserID;
                    selUser.zdtUsrGrpRef[1] = R.GetInt32(0);
                }
                if (fenvitoListView1.SelectedItems.Count > 0)
                {
                    fenvitoListView1.SelectedItems[0].Selected = false;
                }
                fenvitoListView1.MultiSelect = true;
                fenvitoListView1.EndUpdate();
                fenvitoListView2.EndUpdate();
                // Marks the user modified and both lazily built tabs stale.
                Datensatz.SetModified();
                UpdateButtons();
                refreshGrpTree = true;
                effRoRe_Changed = true;
            };
        }
        /// <summary>
        /// Moves every member group to the available list, negating each Flag: 1 becomes -1 (to
        /// remove) and 2 becomes -2 (add undone). The group's row in selUser.zdtUsrGrpRef is
        /// deleted when found.
        /// </summary>
        private void buKeineGruppen_Click(object sender, EventArgs e)
        {
            if (fenvitoListView1.Protected == false &&
                fenvitoListView1.Items.Count > 0)
            {
                fenvitoListView1.BeginUpdate();
                fenvitoListView2.BeginUpdate();
                fenvitoListView2.MultiSelect = false;
                foreach (ListViewItem L in fenvitoListView1.Items)
                {
                    fenvitoListView1.DeleteItem(L);
                    fenvitoListView2.Items.Add(L);

                    FenvitoDataRow R = (FenvitoDataRow)L.Tag;
                    int i = R.GetInt32(iFlag);
                    R[iFlag] = i * -1;
                    if (selUser.zdtUsrGrpRef.Locate("GruppenID", R.GetString(0)))
                    {
                        selUser.zdtUsrGrpRef.DeleteRow();
                    };
                }
                if (fenvitoListView2.SelectedItems.Count > 0)
                {
                    fenvitoListView2.SelectedItems[0].Selected = false;
                }
                fenvitoListView2.MultiSelect = true;
                fenvitoListView1.EndUpdate();
                fenvitoListView2.EndUpdate();
                Datensatz.SetModified();
                UpdateButtons();
                refreshGrpTree = true;
                effRoRe_Changed = true;
            };
        }
        /// <summary>
        /// Same as buKeineGruppen_Click for the selected groups only; it is also the member list's
        /// ItemActivate handler, so activating a group moves it out.
        /// </summary>
        private void buMinusGruppen_Click(object sender, EventArgs e)
        {
            if (fenvitoListView1.Protected == false &&
                fenvitoListView1.SelectedItems.Count > 0)
            {
                foreach (ListViewItem L in fenvitoListView1.SelectedItems)
                {
                    fenvitoListView1.DeleteItem(L);
                    fenvitoListView2.Items.Add(L);

                    FenvitoDataRow R = (FenvitoDataRow)L.Tag;
                    int i = R.GetInt32(iFlag);
                    R[iFlag] = i * -1;
                    if (selUser.zdtUsrGrpRef.Locate("GruppenID", R.GetString(0)))
                    {
                        selUser.zdtUsrGrpRef.DeleteRow();
                    };
                }
                if (fenvitoListView1.SelectedItems.Count > 0)
                {
                    fenvitoListView1.SelectedItems[0].Selected = false;
                }
                Datensatz.SetModified();
                UpdateButtons();
                refreshGrpTree = true;
                effRoRe_Changed = true;
            };
        }
        /// <summary>
        /// Same as buAlleGruppen_Click for the selected groups only, also run on activation in the
        /// available list. A non-member (0) moved in becomes 2, moved back -2, moved in again 2.
        /// </summary>
        private void buPlusGruppen_Click(object sender, EventArgs e)
        {
            if (fenvitoListView2.Protected == false &&
                fenvitoListView2.SelectedItems.Count > 0)
            {
                foreach (ListViewItem L in fenvitoListView2.SelectedItems)
                {
                    fenvitoListView2.DeleteItem(L);
                    fenvitoListView1.Items.Add(L);

                    int i = ((FenvitoDataRow)L.Tag).GetInt32(iFlag);
                    if (i == 0)
                    {
                        i = -2;
                    }

                    FenvitoDataRow R = (FenvitoDataRow)L.Tag;
                    R[iFlag] = i * -1;
                    selUser.zdtUsrGrpRef.AddRow();
                    selUser.zdtUsrGrpRef[0] = selUser.UserID;
                    selUser.zdtUsrGrpRef[1] = R.GetInt32(0);
                }
                if (fenvitoListView2.SelectedItems.Count > 0)
                {
                    fenvitoListView2.SelectedItems[0].Selected = false;
                }
                Datensatz.SetModified();
                UpdateButtons();
                refreshGrpTree = true;
                effRoRe_Changed = true;
            };
        }
        /// <summary>
        /// Activates or deactivates all menu entries through MenuVerwaltung.SetTree depending on
        /// the bool in button1.Tag, labels the button with the opposite action and flips the tag.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            menuVerwaltung.SetTree(treeView1, (bool)button1.Tag);
            if ((bool)button1.Tag)
            {
                button1.Text = Sprachtools.Translate("Alles deaktivieren");
            }
            else
            {
                button1.Text = Sprachtools.Translate("Alles aktivieren");
            }
            button1.Tag = !((bool)button1.Tag);
        }
        /// <summary>
        /// Rebuilds the logged-in user's menu list from the parent form's main menu.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            user.MenuVerwaltung.BuildMenuList(this.ParentForm.Menu.MenuItems, true);
        }

        /// <summary>
        /// admin and boss can never be locked: their box is unticked again before the value is
        /// copied into selUser.
        /// </summary>
        private void cbGesperrt_Click(object sender, EventArgs e)
        {
            if (selUser.Username == "admin" || selUser.Username == "boss")
            {
                cbGesperrt.Checked = false;
            };
            selUser.Gesperrt = cbGesperrt.Checked;
        }
        /// <summary>
        /// Ticking a group right ticks what it depends on: Delete implies Create, Rename and Lock;
        /// any of those implies Write; Write implies Read. Unticking never clears others, e.g.
        /// ticking Delete ticks all six boxes.
        /// </summary>
        private void cbGrp_Click(object sender, EventArgs e)
        {
            if (cbGrpDelete.Checked)
            {
                cbGrpCreate.Checked = true;
                cbGrpRename.Checked = true;
                cbGrpLock.Checked = true;
            };
            if (cbGrpCreate.Checked | cbGrpRename.Checked | cbGrpLock.Checked)
            {
                cbGrpWrite.Checked = true;
            };
            if (cbGrpWrite.Checked)
            {
                cbGrpRead.Checked = true;
            }
        }
        /// <summary>
        /// Mnd dependencies, also run for the Mnd1 boxes: Delete implies Create and Lock, those
        /// imply Write, Write implies Read and Mnd1Write, and Read or Mnd1Write imply Mnd1Read.
        /// </summary>
        private void cbMnd_Click(object sender, EventArgs e)
        {
            if (cbMndDelete.Checked)
            {
                cbMndCreate.Checked = true;
                cbMndLock.Checked = true;
            };
            if (cbMndCreate.Checked | cbMndLock.Checked)
            {
                cbMndWrite.Checked = true;
            };
            if (cbMndWrite.Checked)
            {
                cbMndRead.Checked = true;
                cbMnd1Write.Checked = true;
            };
            if (cbMndRead.Checked)
            {
                cbMnd1Read.Checked = true;
            };
            if (cbMnd1Write.Checked)
            {
                cbMnd1Read.Checked = true;
            }
        }
        /// <summary>
        /// Usr dependencies: Delete implies Create, Rename and Lock; Create or Rename imply both
        /// change-password rights; UsrChgPass or Lock imply Write; Write implies Read and
        /// Usr1Write; Read or Usr1Write imply Usr1Read. E.g. ticking UsrRename also ticks
        /// UsrChgPass, Usr1ChgPass, UsrWrite, UsrRead, Usr1Write and Usr1Read.
        /// </summary>
        private void cbUsr_Click(object sender, EventArgs e)
        {
            if (cbUsrDelete.Checked)
            {
                cbUsrCreate.Checked = true;
                cbUsrRename.Checked = true;
                cbUsrLock.Checked = true;
            };
            if (cbUsrCreate.Checked | cbUsrRename.Checked)
            {
                cbUsrChgPass.Checked = true;
                cbUsr1ChgPass.Checked = true;
            };
            if (cbUsrChgPass.Checked | cbUsrLock.Checked)
            {
                cbUsrWrite.Checked = true;
            };
            if (cbUsrWrite.Checked)
            {
                cbUsrRead.Checked = true;
                cbUsr1Write.Checked = true;
            };
            if (cbUsrRead.Checked)
            {
                cbUsr1Read.Checked = true;
            };
            if (cbUsr1Write.Checked)
            {
                cbUsr1Read.Checked = true;
            };
            if (cbUsr1ChgPass.Checked)
            {
                cbUsr1ChgPass.Checked = true;
            };
        }
        /// <summary>
        /// Swaps in the picker for the chosen type and empties data that came from the previous
        /// type. Errors, including a picker that cannot be loaded, become notifications; finally
        /// hooks the picker's selection event, reapplies edit-mode locking and resets benutzerID to
        /// 0, so a picker selection must be made again.
        /// </summary>
        private void cobBenutzertyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //------------------------------------
                // andere Objekte im UsichPanel laden
                //------------------------------------
                if (gbBenutzer.Controls.GetChildIndex(ucBenutzerDummy, false) == -1)
                {
                    // The dummy may have been swapped out by an earlier change; it is put back so
                    // SwapControls has a position to swap with.
                    gbBenutzer.Controls.Add(ucBenutzerDummy);
                }

                if (gbBenutzer.Controls.GetChildIndex(ucBenutzer, false) != -1)
                {
                    gbBenutzer.Controls.Remove(ucBenutzer);
                }

                laBenutzer.Visible = true;

                //Wenn die Standard-Benutzer ausgewählt sind, kann der Neu angelegte Benutzer sichtbar bleiben
                if (!User.IsTerminalUser(aktBenutzertyp)
                         && aktBenutzertyp != Benutzertyp.Manuell
                         && aktBenutzertyp != Benutzertyp.Kasse_POS
                     || (cobBenutzertyp.SelectedItem as Benutzertyp) != Benutzertyp.Manuell
                         && (cobBenutzertyp.SelectedItem as Benutzertyp) != Benutzertyp.Kasse_POS
                         && (cobBenutzertyp.SelectedItem == null || !(cobBenutzertyp.SelectedItem as Benutzertyp).ToString().Contains("Terminal")))
                {
                    // Name and contact fields survive only when both the old and the new type are
                    // manual, POS or terminal (the new type counts as terminal when its text
                    // contains "Terminal"); any other change empties them.
                    LeereMaskeLaden(gbStammdaten);
                    LeereMaskeLaden(gbKontaktdaten);
                }

                aktBenutzertyp = cobBenutzertyp.SelectedItem as Benutzertyp;
                if (aktBenutzertyp == Benutzertyp.Personal)
                {
                    // Pickers are loaded from other modules by type name; a null result aborts
                    // with an error.
                    ucBenutzer = (BasePicker)ObjectSupport.ObjectLoader(Dlls.PersonalModul, "PersonalModul.PersonalPicker");
                    if (ucBenutzer == null)
                    {
                        throw new System.ApplicationException(Sprachtools.Translate("Der Personalpicker konnte nicht geladen werden."));
                    };
                    ObjectSupport.SwapControls(ucBenutzerDummy, ucBenutzer);
                    ucBenutzer.BringToFront();
                }
                else if (aktBenutzertyp == Benutzertyp.Fremdarbeiter)
                {
                    ucBenutzer = (BasePicker)ObjectSupport.ObjectLoader(Dlls.PersonalModul, "PersonalModul.Leiharbeiter.LeiharbeiterPicker");
                    if (ucBenutzer == null)
                    {
                        throw new System.ApplicationException(Sprachtools.Translate("Der Fremdpersonalpicker konnte nicht geladen werden."));
                    };
                    ObjectSupport.SwapControls(ucBenutzerDummy, ucBenutzer);
                    ucBenutzer.BringToFront();
                }
                else if (aktBenutzertyp == Benutzertyp.Lieferant)
                {
                    ucBenutzer = (BasePicker)ObjectSupport.ObjectLoader(Dlls.WaWi, "WaWi.Geschäftspartner.LieferantenPicker");
                    if (ucBenutzer == null)
                    {
                        throw new System.ApplicationException(Sprachtools.Translate("Der Lieferantenpicker konnte nicht geladen werden."));
                    };

                    ObjectSupport.SwapControls(ucBenutzerDummy, ucBenutzer);
                    ucBenutzer.BringToFront();
                }
                else
                {
                    // Types without a picker hide the current picker and its label.
                    if (ucBenutzer != null)
                    {
                        ucBenutzer.Visible = false;
                    };
                    laBenutzer.Visible = false;
                }
                // Restores the number remembered in userNummer, which a picker change may have
                // overwritten.
                tbUsernummer.Text = userNummer;
            }
            catch (Exception E)
            {
                FenvitoEvents.Notification(E, Sprachtools.S_Achtung);
            }
            finally
            {
                if (ucBenutzer != null)
                {
                    ucBenutzer.AuswahlGeändert += ucBenutzer_AuswahlGeändert;
                };
                if (aktBenutzertyp != null)
                {
                    laBenutzer.Text = aktBenutzertyp.Bezeichnung;
                };
                Editiermodus(editiermodus);
                benutzerID = 0;
            }
        }
        /// <summary>
        /// Activating a user in the search list starts editing it.
        /// </summary>
        public void lvBenutzer_ItemActivate(object sender, EventArgs e)
        {
            Bearbeiten();
        }
        /// <summary>
        /// Handles selection changes in the search list: settles pending edits, ignores
        /// multi-selection, and loads the newly selected user or clears the mask.
        /// </summary>
        public void lvBenutzer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // dieser Event-Handler tritt auf, wenn beispielsweise geänderte Detailinfromationen
            // beim Editieren eines vorhandenen Benutzers verworfen werden sollen

            FenvitoListView lvb = ucSuchPanel.lvBenutzer;
            if (editiermodus)
            {
                if (lvb.FocusedItem == null ||           // beim Löschen oder Kopieren auch ausgelößt !!
                    Speicherabfrage() == false)          // Wenn nicht gespeichert, dann unverändert verlassen.
                {
                    return;
                }
            }

            // With more than one selected row the shown user stays as it is.
            if (lvb.SelectedIndices.Count > 1)          //prüft die Selektion  - beending bei nur einer selektierten
            {
                return;
            }

            if (lvb.SelectedItems != null &&
                lvb.SelectedItems.Count > 0)
            {
                // ein neuer Benutzer ist angewählt worden
                if (editiermodus)
                {
                    //ansonsten seine Einrichtung ordentlich beenden
                    if (lvb.SelectedItems[0].SubItems[3].Text == tbUser.Text)
                    {
                        // Reselecting the row of the user being edited, matched by the Username
                        // column, keeps edit mode.
                        return;
                    }
                    Editiermodus(false);
                    user.LeaveEditmode();
                }
                SwitchButtons(1);

                // Both lazily built tabs must rebuild for the next user.
                effRoRe_Changed = true;
                refreshGrpTree = true;

                if (ucSuchPanel.UserListView.SelectedItems != null &&
                    ucSuchPanel.UserListView.SelectedItems.Count > 0)
                {
                    // An unsaved new user has no database row yet, so its mask is refilled from
                    // memory instead of reloading.
                    if (selUser != null && selUser.IsNew)
                    {
                        //Neuer Benutzer, der noch nicht gespeichert wurde
                        aktBenutzertyp = selUser.Benutzertyp;
                        benutzerID = selUser.BenutzerID;
                        MaskenLaden();
                    }
                    else
                    {
                        UserLaden((int)ucSuchPanel.UserListView.SelectedItems[0].Tag);
                    }
                }
                if (selUser != null)
                {
                    userNummer = selUser.UserNummer;
                }
            }
            else
            {
                if (editiermodus)
                {
                    Editiermodus(false);
                    user.LeaveEditmode();
                }

                //ansonsten keinen Benutzer angewählt -> sollte reichen
                if (lvb.FocusedItem != null)
                {
                    // An empty selection with a focused row clears the shown user.
                    SwitchButtons(0);
                    KeinUserAusgewählt();
                }
            };
        }
        /// <summary>
        /// Overload called from Neu with a dummy sbyte to close the current user. An unsaved new
        /// user only gets its mask refilled; otherwise pending edits are offered for saving, edit
        /// mode is left, and the selected user (or none) is loaded once UserSchließen succeeds.
        /// </summary>
        public void lvBenutzer_SelectedIndexChanged(object sender, EventArgs e, sbyte sb)
        {
            if (selUser != null)
            {
                if (selUser.IsNew)
                {
                    //Neuer Benutzer, der noch nicht gespeichert wurde
                    aktBenutzertyp = selUser.Benutzertyp;
                    benutzerID = selUser.BenutzerID;
                    MaskenLaden();
                    return;
                }

                if (editiermodus)
                {
                    Speicherabfrage();
                    Editiermodus(false);
                }
            }

            if (ucSuchPanel.UserListView.SelectedItems.Count > 0)
            {
                SwitchButtons(1);
            }
            else
            {
                SwitchButtons(0);
            }

            if (UserSchließen())
            {
                effRoRe_Changed = true;
                refreshGrpTree = true;
                if (ucSuchPanel.UserListView.SelectedItems != null &&
                                    ucSuchPanel.UserListView.SelectedItems.Count > 0)
                {
                    UserLaden((int)ucSuchPanel.UserListView.SelectedItems[0].Tag);
                }
                else
                {
                    KeinUserAusgewählt();
                }
            }
        }
        /// <summary>
        /// Records in BildTag what Speichern must do with the picture: cleared gives 3 (delete);
        /// set on a user without stored picture (0) gives 1 (insert); set when one is stored (4) or
        /// pending deletion (3) gives 2 (update). Values 1 and 2 stay as they are.
        /// </summary>
        private void pictureHolder1_ContentChanged(object sender, EventArgs e)
        {
            selUser.SetModified();
            UpdateButtons();
            if (pictureHolder1.ImageData == null)
            {
                selUser.BildTag = 3;    //Delete
            }
            else if (selUser.BildTag == 0)
            {
                selUser.BildTag = 1;   //Insert
            }
            else if (selUser.BildTag >= 3)
            {
                selUser.BildTag = 2;   //Update
            }
        }
        /// <summary>
        /// Role changes go straight into selUser's role blob and mark the effective-rights tab
        /// stale.
        /// </summary>
        private void rollenRechte1_RoleChanged(object sender, EventArgs e)
        {
            effRoRe_Changed = true;
            selUser.blobRollenRechte = rollenRechte1.ArrayRollenRechte;
            selUser.SetModified();
            UpdateButtons();
        }
        /// <summary>
        /// Shared by both password boxes: the first entry into either one clears the placeholder in
        /// each box still showing it and marks the user modified; protected boxes are left alone.
        /// </summary>
        private void tbPW_Enter(object sender, EventArgs e)
        {
            if (tbPW.Protected == false)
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
        /// Rates the text of tbPW, also when tbPW2 changes since it shares this handler: -1 when
        /// empty, +1 each for a digit, an upper-case letter, a lower-case letter, a
        /// non-alphanumeric character, length 6 or more, and length 12 or more. E.g. "abc12" scores
        /// 2 (schwach), "Abc123!x" scores 5 (stark).
        /// </summary>
        private void tbPW_TextChanged(object sender, EventArgs e)
        {
            string L = tbPW.Text;
            string Message = "";
            int Stärke = 0;
            Color BackColor = DefaultBackColor;
            if (string.IsNullOrEmpty(L))
            {
                Stärke--;
            }

            if (L.Any(c => char.IsDigit(c)))
            {
                Stärke++;
            }

            if (L.Any(c => char.IsUpper(c)))
            {
                Stärke++;
            }

            if (L.Any(c => char.IsLower(c)))
            {
                Stärke++;
            }

            if (L.Any(c => char.IsLetterOrDigit(c) == false))
            {
                Stärke++;
            }

            if (L.Length >= 6)
            {
                Stärke++;
            }

            if (L.Length >= 12)
            {
                Stärke++;
            }

            // Bands are checked from high to low and each later match overwrites the earlier one,
            // so the lowest fitting band wins: 5–6 stark, 3–4 mittel, 0–2 schwach, -1 a dash.
            if (Stärke <= 6)
            {
                Message = "stark";
                BackColor = Color.LightGreen;
            }

            if (Stärke <= 4)
            {
                Message = "mittel";
                BackColor = Color.Yellow;
            }

            if (Stärke <= 2)
            {
                Message = "schwach";
                BackColor = Color.FromArgb(255,255, 123, 123);
            }

            if (Stärke < 0)
            {
                Message = "-";
                BackColor = DefaultBackColor;
            }
            lbIndicator.Text = Message;
            lbIndicator.BackColor = BackColor;
            // The mismatch warning shows whenever the two boxes differ.
            lbValid.Visible = tbPW.Text != tbPW2.Text;
        }

        /// <summary>
        /// Clears the SMTP password placeholder on first entry and flags it as typed, so Speichern
        /// writes whatever the box then holds.
        /// </summary>
        private void tbSMTP_Password_Enter(object sender, EventArgs e)
        {
            if (tbSMTP_Password.Protected == false)
            {
                if (bSMTP_PWneu)
                {
                    bSMTP_PWneu = false;
                    tbSMTP_Password.Text = "";
                }
                Datensatz.SetModified();
                UpdateButtons();
            }
        }
        /// <summary>
        /// While both password boxes still hold placeholders, any username change empties them, and
        /// Speichern then asks about the empty password; Speichern clears bPWneu while it rewrites
        /// the name itself.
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
        /// When user numbers are numeric-only (IsAlpha false), an editable number must parse as an
        /// int; "A12" or an empty box is rejected and focus stays in the field.
        /// </summary>
        private void tbUsernummer_Validating(object sender, CancelEventArgs e)
        {
            LaufnummerAlpha LNA = new LaufnummerAlpha(NummerTyp.User, user.table, "aUsernummer");
            if (tbUsernummer.Protected == false)
            {
                if (LNA.IsAlpha == false)
                {
                    try
                    {
                        int I = int.Parse(tbUsernummer.Text);
                    }
                    catch (FormatException)
                    {
                        FenvitoEvents.Notification(Sprachtools.Translate("Alphanumerische Eingaben der Benutzernummern sind nicht möglich.\nÄndern Sie dafür die Einstellung in Nummernkreise."));
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds lazily loaded tabs when opened, chosen by the tab's Tag: "Eff_RoRe", "GrpTree"
        /// or "Menüs". Without a Tag or a loaded user, the user number is restored instead.
        /// </summary>
        private void tcBenutzer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcBenutzer.SelectedTab.Tag != null && selUser != null)
            {
                switch (tcBenutzer.SelectedTab.Tag.ToString())
                {
                    case "Eff_RoRe":
                        if (selUser.dictRollenRechteEff != null)
                        {
                            Update_EffRollenRechte_Tab();
                        }
                        break;
                    case "GrpTree":
                        if (refreshGrpTree)
                        {
                            Refresh_GrpTree();
                        }
                        break;
                    case "Menüs":
                        if (menuVerwaltung != null)
                        {
                            if (!bMenüsInit)
                            {
                                treeView1.BeginUpdate();
                                treeView1.Nodes.Clear();
                                // The menu list is built once per MenuVerwaltung, with the flag
                                // true for admin and boss.
                                if (menuVerwaltung.menu_list == null)
                                {
                                    menuVerwaltung.InitMenuList(this.ParentForm.Menu.MenuItems, selUser.Username == "admin" || selUser.Username == "boss");
                                };
                                menuVerwaltung.BuildTree(this.ParentForm.Menu.MenuItems, treeView1);
                                treeView1.EndUpdate();
                                bMenüsInit = true;
                            }
                        };
                        break;
                };
            }
            else
            {
                tbUsernummer.Text = (selUser != null) ? selUser.UserNummer : userNummer;
            };
            // For these tabs focus goes back to the search list.
            if (tcBenutzer.SelectedTab == tpGruppen
                || tcBenutzer.SelectedTab == tpBaumansicht
                || tcBenutzer.SelectedTab == tpAllgemein
                || tcBenutzer.SelectedTab == tpVertraulich
                || tcBenutzer.SelectedTab == tpRollenRechte
                || tcBenutzer.SelectedTab == tpEffRollenRechte)
            {
                ucSuchPanel.ActiveListView.Focus();
            }
        }
        /// <summary>
        /// Menu tree nodes carry an index into menuVerwaltung.ba in their Tag; nodes tagged below 0
        /// only mark the user modified.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if ((int)e.Node.Tag > -1)
            {
                menuVerwaltung.ba[(int)e.Node.Tag] = e.Node.Checked;
            }
            selUser.SetModified();
            UpdateButtons();
        }
        /// <summary>
        /// Runs when the picker selection changes: stores the picked record's ID according to the
        /// picker's interface (0 for any other control), then copies its data into the mask. On
        /// error the ID falls back to 0, and a -1 reported by a picker is stored as 0 too.
        /// </summary>
        private void ucBenutzer_AuswahlGeändert(Object sender, EventArgs e)
        {
            try
            {
                benutzerID = ucBenutzer switch
                {
                    IPersonalPicker _ => (this.ucBenutzer as IPersonalPicker).PersID,
                    ILieferantenPicker _ => (this.ucBenutzer as ILieferantenPicker).LieferantID,
                    ILeiharbeiterPicker _ => (this.ucBenutzer as ILeiharbeiterPicker).LeihArbID,
                    _ => 0,
                };
                 BenutzerdatenLaden();
            }
            catch (Exception ex)
            {
                benutzerID = 0;
                FenvitoEvents.Notification(ex, Sprachtools.S_Achtung);
            }
            finally
            {
                if (benutzerID == -1)
                {
                    benutzerID = 0;
                }
            }
        }

        #endregion EventHandlers
        #region Dispose

        /// <summary>
        /// Disposes the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                };
            };
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer

        /// <summary>
        /// Designer layout. tbPW and tbPW2 share the TextChanged and Enter handlers; fenvitoButton1
        /// and activation in the available list add groups, fenvitoButton2 and activation in the
        /// member list remove them; the tab Tags "Menüs", "GrpTree" and "Eff_RoRe" drive
        /// tcBenutzer_SelectedIndexChanged. The Mnd write, create, lock and delete boxes start
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BenutzerverwaltungsFormular));
            this.tcBenutzer = new FenvitoTabControl();
            this.tpAllgemein = new TabPage();
            this.gbBenutzer = new GroupBox();
            this.ucBenutzerDummy = new BasePicker();
            this.cobBenutzertyp = new FenvitoComboBox();
            this.laBenutzer = new FenvitoLabel();
            this.laBenutzertyp = new FenvitoLabel();
            this.gbKontaktdaten = new GroupBox();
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
            this.gbStammdaten = new GroupBox();
            this.tbUsersprache = new FenvitoTextBox();
            this.fenvitoLabel3 = new FenvitoLabel();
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
            this.tpVertraulich = new TabPage();
            this.groupBox2 = new GroupBox();
            this.lbIndicator = new Label();
            this.lbValid = new Label();
            this.gbSMTP = new GroupBox();
            this.tbSMTP_User = new FenvitoTextBox();
            this.tbSMTP_Password = new FenvitoTextBox();
            this.fenvitoLabel1 = new FenvitoLabel();
            this.fenvitoLabel2 = new FenvitoLabel();
            this.dtpÄnderung = new FenvitoDatePicker();
            this.tbPW2 = new FenvitoTextBox();
            this.gbGlobaleRechte = new GroupBox();
            this.gbGrp = new GroupBox();
            this.cbGrpDelete = new FenvitoCheckBox();
            this.cbGrpLock = new FenvitoCheckBox();
            this.cbGrpRename = new FenvitoCheckBox();
            this.cbGrpCreate = new FenvitoCheckBox();
            this.cbGrpWrite = new FenvitoCheckBox();
            this.cbGrpRead = new FenvitoCheckBox();
            this.gbMnd = new GroupBox();
            this.cbMndDelete = new FenvitoCheckBox();
            this.cbMndLock = new FenvitoCheckBox();
            this.cbMndCreate = new FenvitoCheckBox();
            this.cbMndWrite = new FenvitoCheckBox();
            this.cbMndRead = new FenvitoCheckBox();
            this.gbMnd1 = new GroupBox();
            this.cbMnd1Write = new FenvitoCheckBox();
            this.cbMnd1Read = new FenvitoCheckBox();
            this.gbUsr = new GroupBox();
            this.cbUsrDelete = new FenvitoCheckBox();
            this.cbUsrLock = new FenvitoCheckBox();
            this.cbUsrRename = new FenvitoCheckBox();
            this.cbUsrCreate = new FenvitoCheckBox();
            this.cbUsrChgPass = new FenvitoCheckBox();
            this.cbUsrWrite = new FenvitoCheckBox();
            this.cbUsrRead = new FenvitoCheckBox();
            this.gbUsr1 = new GroupBox();
            this.cbUsr1ChgPass = new FenvitoCheckBox();
            this.cbUsr1Write = new FenvitoCheckBox();
            this.cbUsr1Read = new FenvitoCheckBox();
            this.label18 = new FenvitoLabel();
            this.cbGesperrt = new FenvitoCheckBox();
            this.dtpAngelegt = new FenvitoDatePicker();
            this.tbUser = new FenvitoTextBox();
            this.label12 = new FenvitoLabel();
            this.label9 = new FenvitoLabel();
            this.label1 = new FenvitoLabel();
            this.tbPW = new FenvitoTextBox();
            this.laUser = new FenvitoLabel();
            this.laPW = new FenvitoLabel();
            this.label2 = new FenvitoLabel();
            this.tpMenüs = new TabPage();
            this.groupBox7 = new GroupBox();
            this.label29 = new FenvitoLabel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.treeView1 = new FenvitoTreeView();
            this.tpGruppen = new TabPage();
            this.gbGruppen = new GroupBox();
            this.buKeineGruppen = new FenvitoButton();
            this.buAlleGruppen = new FenvitoButton();
            this.fenvitoButton2 = new FenvitoButton();
            this.fenvitoButton1 = new FenvitoButton();
            this.label20 = new FenvitoLabel();
            this.label19 = new FenvitoLabel();
            this.fenvitoListView2 = new FenvitoListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.fenvitoListView1 = new FenvitoListView();
            this.chGruppe1 = new ColumnHeader();
            this.chBeschreibung1 = new ColumnHeader();
            this.tpBaumansicht = new TabPage();
            this.gbGrpBaum = new GroupBox();
            this.label14 = new FenvitoLabel();
            this.treeView2 = new FenvitoTreeView();
            this.tpRollenRechte = new TabPage();
            this.gbRoRe = new GroupBox();
            this.rollenRechte1 = new RollenRechte();
            this.panel1 = new Panel();
            this.label21 = new FenvitoLabel();
            this.label22 = new FenvitoLabel();
            this.tpEffRollenRechte = new TabPage();
            this.gbEffRoRe = new GroupBox();
            this.label27 = new FenvitoLabel();
            this.groupBox6 = new GroupBox();
            this.label26 = new FenvitoLabel();
            this.label25 = new FenvitoLabel();
            this.label24 = new FenvitoLabel();
            this.label23 = new FenvitoLabel();
            this.zlvEffRollenRechte = new FenvitoListView();
            this.chRollen = new ColumnHeader();
            this.chRechte = new ColumnHeader();
            this.ucSuchPanel = new UserSuchPanel();
            this.panelDetails.SuspendLayout();
            this.splitterDetails.SuspendLayout();
            this.buttonpanel.SuspendLayout();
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
            this.panel1.SuspendLayout();
            this.tpEffRollenRechte.SuspendLayout();
            this.gbEffRoRe.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.tcBenutzer);
            this.panelDetails.Location = new Point(450, 45);
            this.panelDetails.Size = new Size(558, 600);
            // 
            // splitterDetails
            // 
            this.splitterDetails.Location = new Point(429, 45);
            this.splitterDetails.MinExtra = 411;
            this.splitterDetails.MinSize = 576;
            this.splitterDetails.Size = new Size(21, 600);
            // 
            // buttonD
            // 
            this.buttonD.Location = new Point(0, 568);
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.Location = new Point(328, 7);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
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
            // buErweitern
            // 
            this.buErweitern.Location = new Point(360, 616);
            // 
            // buOK
            // 
            this.buOK.Location = new Point(250, 7);
            // 
            // buttonpanel
            // 
            this.buttonpanel.Location = new Point(0, 608);
            this.buttonpanel.Size = new Size(429, 37);
            // 
            // tcBenutzer
            // 
            this.tcBenutzer.ControlGuid = new Guid("387bac56-aec0-4c0c-bfe6-6db3180aa01b");
            this.tcBenutzer.Controls.Add(this.tpAllgemein);
            this.tcBenutzer.Controls.Add(this.tpVertraulich);
            this.tcBenutzer.Controls.Add(this.tpMenüs);
            this.tcBenutzer.Controls.Add(this.tpGruppen);
            this.tcBenutzer.Controls.Add(this.tpBaumansicht);
            this.tcBenutzer.Controls.Add(this.tpRollenRechte);
            this.tcBenutzer.Controls.Add(this.tpEffRollenRechte);
            this.tcBenutzer.Dock = DockStyle.Fill;
            this.tcBenutzer.Location = new Point(0, 0);
            this.tcBenutzer.Name = "tcBenutzer";
            this.tcBenutzer.SelectedIndex = 0;
            this.tcBenutzer.Size = new Size(558, 600);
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
            this.tpAllgemein.Size = new Size(550, 572);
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
            this.gbBenutzer.Size = new Size(547, 88);
            this.gbBenutzer.TabIndex = 51;
            this.gbBenutzer.TabStop = false;
            // 
            // ucBenutzerDummy
            // 
            this.ucBenutzerDummy.Location = new Point(104, 56);
            this.ucBenutzerDummy.Name = "ucBenutzerDummy";
            this.ucBenutzerDummy.Size = new Size(312, 21);
            this.ucBenutzerDummy.TabIndex = 3;
            // 
            // cobBenutzertyp
            // 
            this.cobBenutzertyp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cobBenutzertyp.Location = new Point(104, 24);
            this.cobBenutzertyp.Name = "cobBenutzertyp";
            this.cobBenutzertyp.SelectedID = 0;
            this.cobBenutzertyp.Size = new Size(240, 23);
            this.cobBenutzertyp.Sorted = true;
            this.cobBenutzertyp.TabIndex = 2;
            // 
            // laBenutzer
            // 
            this.laBenutzer.Location = new Point(16, 56);
            this.laBenutzer.Name = "laBenutzer";
            this.laBenutzer.Size = new Size(82, 21);
            this.laBenutzer.TabIndex = 1;
            this.laBenutzer.Text = "Benutzer";
            this.laBenutzer.TextAlign = ContentAlignment.MiddleLeft;
            this.laBenutzer.Visible = false;
            // 
            // laBenutzertyp
            // 
            this.laBenutzertyp.Location = new Point(16, 24);
            this.laBenutzertyp.Name = "laBenutzertyp";
            this.laBenutzertyp.Size = new Size(82, 21);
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
            this.gbKontaktdaten.Location = new Point(0, 403);
            this.gbKontaktdaten.Name = "gbKontaktdaten";
            this.gbKontaktdaten.Size = new Size(547, 88);
            this.gbKontaktdaten.TabIndex = 50;
            this.gbKontaktdaten.TabStop = false;
            this.gbKontaktdaten.Text = " Kontaktdaten";
            // 
            // tbEMail
            // 
            this.tbEMail.Location = new Point(360, 56);
            this.tbEMail.MaxLength = 32767;
            this.tbEMail.Name = "tbEMail";
            this.tbEMail.Size = new Size(180, 21);
            this.tbEMail.TabIndex = 78;
            // 
            // cobVorwHandy
            // 
            this.cobVorwHandy.Location = new Point(104, 56);
            this.cobVorwHandy.Name = "cobVorwHandy";
            this.cobVorwHandy.SelectedID = 0;
            this.cobVorwHandy.Size = new Size(56, 23);
            this.cobVorwHandy.Sorted = true;
            this.cobVorwHandy.TabIndex = 76;
            // 
            // tbHandyNr
            // 
            this.tbHandyNr.BackColor = SystemColors.Window;
            this.tbHandyNr.ForeColor = SystemColors.ControlText;
            this.tbHandyNr.Location = new Point(160, 56);
            this.tbHandyNr.MaxLength = 32767;
            this.tbHandyNr.Name = "tbHandyNr";
            this.tbHandyNr.Size = new Size(144, 21);
            this.tbHandyNr.TabIndex = 77;
            // 
            // tbFaxNr
            // 
            this.tbFaxNr.BackColor = SystemColors.Window;
            this.tbFaxNr.ForeColor = SystemColors.ControlText;
            this.tbFaxNr.Location = new Point(360, 24);
            this.tbFaxNr.MaxLength = 32767;
            this.tbFaxNr.Name = "tbFaxNr";
            this.tbFaxNr.Size = new Size(180, 21);
            this.tbFaxNr.TabIndex = 75;
            // 
            // label5
            // 
            this.label5.Location = new Point(312, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(45, 21);
            this.label5.TabIndex = 74;
            this.label5.Text = "Fax";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbTelefonNr
            // 
            this.tbTelefonNr.BackColor = SystemColors.Window;
            this.tbTelefonNr.ForeColor = SystemColors.ControlText;
            this.tbTelefonNr.Location = new Point(160, 24);
            this.tbTelefonNr.MaxLength = 32767;
            this.tbTelefonNr.Name = "tbTelefonNr";
            this.tbTelefonNr.Size = new Size(144, 21);
            this.tbTelefonNr.TabIndex = 73;
            // 
            // tbVorwTelefon
            // 
            this.tbVorwTelefon.BackColor = SystemColors.Window;
            this.tbVorwTelefon.ForeColor = SystemColors.ControlText;
            this.tbVorwTelefon.Location = new Point(104, 24);
            this.tbVorwTelefon.MaxLength = 32767;
            this.tbVorwTelefon.Name = "tbVorwTelefon";
            this.tbVorwTelefon.Size = new Size(56, 21);
            this.tbVorwTelefon.TabIndex = 72;
            this.tbVorwTelefon.Tag = "";
            // 
            // label15
            // 
            this.label15.Location = new Point(312, 56);
            this.label15.Name = "label15";
            this.label15.Size = new Size(45, 21);
            this.label15.TabIndex = 71;
            this.label15.Text = "E-Mail";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new Point(16, 56);
            this.label11.Name = "label11";
            this.label11.Size = new Size(82, 21);
            this.label11.TabIndex = 69;
            this.label11.Text = "Mobil";
            this.label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Location = new Point(16, 24);
            this.label10.Name = "label10";
            this.label10.Size = new Size(82, 21);
            this.label10.TabIndex = 68;
            this.label10.Text = "Telefon";
            this.label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gbStammdaten
            // 
            this.gbStammdaten.Controls.Add(this.tbUsersprache);
            this.gbStammdaten.Controls.Add(this.fenvitoLabel3);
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
            this.gbStammdaten.Size = new Size(547, 311);
            this.gbStammdaten.TabIndex = 49;
            this.gbStammdaten.TabStop = false;
            this.gbStammdaten.Text = " Stammdaten";
            // 
            // tbUsersprache
            // 
            this.tbUsersprache.BackColor = Color.Beige;
            this.tbUsersprache.ForeColor = SystemColors.ControlText;
            this.tbUsersprache.Location = new Point(104, 282);
            this.tbUsersprache.MaxLength = 32767;
            this.tbUsersprache.Name = "tbUsersprache";
            this.tbUsersprache.Protected = true;
            this.tbUsersprache.ProtectedSperre = true;
            this.tbUsersprache.ReadOnly = true;
            this.tbUsersprache.Size = new Size(312, 21);
            this.tbUsersprache.TabIndex = 85;
            this.tbUsersprache.TabStop = false;
            // 
            // fenvitoLabel3
            // 
            this.fenvitoLabel3.Location = new Point(16, 282);
            this.fenvitoLabel3.Name = "fenvitoLabel3";
            this.fenvitoLabel3.Size = new Size(79, 21);
            this.fenvitoLabel3.TabIndex = 84;
            this.fenvitoLabel3.Text = "Sprache";
            this.fenvitoLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // anschriftsFeld1
            // 
            this.anschriftsFeld1.Location = new Point(16, 184);
            this.anschriftsFeld1.MarginLabelsTextboxen = 1;
            this.anschriftsFeld1.Name = "anschriftsFeld1";
            this.anschriftsFeld1.Size = new Size(524, 88);
            this.anschriftsFeld1.TabIndex = 83;
            // 
            // tbAbteilung
            // 
            this.tbAbteilung.BackColor = SystemColors.Window;
            this.tbAbteilung.ForeColor = SystemColors.ControlText;
            this.tbAbteilung.Location = new Point(104, 152);
            this.tbAbteilung.MaxLength = 32767;
            this.tbAbteilung.Name = "tbAbteilung";
            this.tbAbteilung.Size = new Size(284, 21);
            this.tbAbteilung.TabIndex = 55;
            // 
            // pictureHolder1
            // 
            this.pictureHolder1.BackColor = SystemColors.Window;
            this.pictureHolder1.Cursor = Cursors.Hand;
            this.pictureHolder1.ForeColor = SystemColors.ControlText;
            this.pictureHolder1.Größeändern = true;
            this.pictureHolder1.ImageData = null;
            this.pictureHolder1.Location = new Point(412, 24);
            this.pictureHolder1.Maxbreite = 128;
            this.pictureHolder1.Maxhöhe = 152;
            this.pictureHolder1.Name = "pictureHolder1";
            this.pictureHolder1.Protected = false;
            this.pictureHolder1.Size = new Size(128, 152);
            this.pictureHolder1.TabIndex = 73;
            this.pictureHolder1.TabStop = false;
            this.pictureHolder1.Title = "Bild";
            this.pictureHolder1.Zentrieren = true;
            this.pictureHolder1.ContentChanged += new EventHandler(this.pictureHolder1_ContentChanged);
            // 
            // tbFunktion
            // 
            this.tbFunktion.BackColor = SystemColors.Window;
            this.tbFunktion.ForeColor = SystemColors.ControlText;
            this.tbFunktion.Location = new Point(104, 120);
            this.tbFunktion.MaxLength = 32767;
            this.tbFunktion.Name = "tbFunktion";
            this.tbFunktion.Size = new Size(284, 21);
            this.tbFunktion.TabIndex = 54;
            // 
            // label4
            // 
            this.label4.Location = new Point(16, 152);
            this.label4.Name = "label4";
            this.label4.Size = new Size(84, 21);
            this.label4.TabIndex = 66;
            this.label4.Text = "Abteilung";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new Point(16, 120);
            this.label3.Name = "label3";
            this.label3.Size = new Size(84, 21);
            this.label3.TabIndex = 65;
            this.label3.Text = "Funktion";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbNachname
            // 
            this.tbNachname.BackColor = SystemColors.Window;
            this.tbNachname.ForeColor = SystemColors.ControlText;
            this.tbNachname.Location = new Point(104, 88);
            this.tbNachname.MaxLength = 32767;
            this.tbNachname.Name = "tbNachname";
            this.tbNachname.Size = new Size(284, 21);
            this.tbNachname.TabIndex = 52;
            // 
            // tbVorname
            // 
            this.tbVorname.BackColor = SystemColors.Window;
            this.tbVorname.ForeColor = SystemColors.ControlText;
            this.tbVorname.Location = new Point(104, 56);
            this.tbVorname.MaxLength = 32767;
            this.tbVorname.Name = "tbVorname";
            this.tbVorname.Size = new Size(284, 21);
            this.tbVorname.TabIndex = 51;
            // 
            // laNachname
            // 
            this.laNachname.Location = new Point(16, 88);
            this.laNachname.Name = "laNachname";
            this.laNachname.Size = new Size(84, 21);
            this.laNachname.TabIndex = 53;
            this.laNachname.Text = "Nachname";
            this.laNachname.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // laVorname
            // 
            this.laVorname.Location = new Point(16, 56);
            this.laVorname.Name = "laVorname";
            this.laVorname.Size = new Size(84, 21);
            this.laVorname.TabIndex = 51;
            this.laVorname.Text = "Vorname";
            this.laVorname.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelNr
            // 
            this.labelNr.Location = new Point(16, 24);
            this.labelNr.Name = "labelNr";
            this.labelNr.Size = new Size(84, 21);
            this.labelNr.TabIndex = 49;
            this.labelNr.Text = "Nummer";
            this.labelNr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbUsernummer
            // 
            this.tbUsernummer.BackColor = SystemColors.Window;
            this.tbUsernummer.ForeColor = SystemColors.ControlText;
            this.tbUsernummer.Location = new Point(104, 24);
            this.tbUsernummer.MaxLength = 32767;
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
            this.tpVertraulich.Size = new Size(550, 310);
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
            this.groupBox2.Size = new Size(547, 2932);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            // 
            // lbIndicator
            // 
            this.lbIndicator.BorderStyle = BorderStyle.Fixed3D;
            this.lbIndicator.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbIndicator.Location = new Point(188, 95);
            this.lbIndicator.Name = "lbIndicator";
            this.lbIndicator.Size = new Size(73, 21);
            this.lbIndicator.TabIndex = 45;
            this.lbIndicator.Text = "schwach";
            this.lbIndicator.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbValid
            // 
            this.lbValid.BackColor = SystemColors.Control;
            this.lbValid.BorderStyle = BorderStyle.Fixed3D;
            this.lbValid.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbValid.ForeColor = Color.Red;
            this.lbValid.Location = new Point(264, 95);
            this.lbValid.Name = "lbValid";
            this.lbValid.Size = new Size(273, 21);
            this.lbValid.TabIndex = 44;
            this.lbValid.Text = "Die Kennwörter stimmen nicht überein!";
            this.lbValid.TextAlign = ContentAlignment.MiddleCenter;
            this.lbValid.Visible = false;
            // 
            // gbSMTP
            // 
            this.gbSMTP.Controls.Add(this.tbSMTP_User);
            this.gbSMTP.Controls.Add(this.tbSMTP_Password);
            this.gbSMTP.Controls.Add(this.fenvitoLabel1);
            this.gbSMTP.Controls.Add(this.fenvitoLabel2);
            this.gbSMTP.Location = new Point(5, 232);
            this.gbSMTP.Name = "gbSMTP";
            this.gbSMTP.Size = new Size(542, 85);
            this.gbSMTP.TabIndex = 52;
            this.gbSMTP.TabStop = false;
            this.gbSMTP.Text = "Postausgangsserver (SMTP)";
            // 
            // tbSMTP_User
            // 
            this.tbSMTP_User.BackColor = SystemColors.Window;
            this.tbSMTP_User.ForeColor = SystemColors.ControlText;
            this.tbSMTP_User.Location = new Point(130, 20);
            this.tbSMTP_User.MaxLength = 32767;
            this.tbSMTP_User.Name = "tbSMTP_User";
            this.tbSMTP_User.Size = new Size(402, 21);
            this.tbSMTP_User.TabIndex = 39;
            // 
            // tbSMTP_Password
            // 
            this.tbSMTP_Password.BackColor = SystemColors.Window;
            this.tbSMTP_Password.ForeColor = SystemColors.ControlText;
            this.tbSMTP_Password.Location = new Point(130, 47);
            this.tbSMTP_Password.MaxLength = 32767;
            this.tbSMTP_Password.Name = "tbSMTP_Password";
            this.tbSMTP_Password.PasswordChar = '*';
            this.tbSMTP_Password.Size = new Size(402, 21);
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
            this.dtpÄnderung.Protected = true;
            this.dtpÄnderung.ProtectedSperre = true;
            this.dtpÄnderung.Size = new Size(88, 21);
            this.dtpÄnderung.TabIndex = 43;
            this.dtpÄnderung.TabStop = false;
            this.dtpÄnderung.Uhrzeit = TimeSpan.Parse("00:00:00");
            this.dtpÄnderung.Uhrzeitmöglich = false;
            // 
            // tbPW2
            // 
            this.tbPW2.BackColor = SystemColors.Window;
            this.tbPW2.ForeColor = SystemColors.ControlText;
            this.tbPW2.Location = new Point(136, 120);
            this.tbPW2.MaxLength = 32767;
            this.tbPW2.Name = "tbPW2";
            this.tbPW2.PasswordChar = '*';
            this.tbPW2.Size = new Size(401, 21);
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
            this.gbGlobaleRechte.Location = new Point(5, 323);
            this.gbGlobaleRechte.Name = "gbGlobaleRechte";
            this.gbGlobaleRechte.Size = new Size(542, 203);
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
            this.gbGrp.Location = new Point(264, 16);
            this.gbGrp.Name = "gbGrp";
            this.gbGrp.Size = new Size(130, 181);
            this.gbGrp.TabIndex = 12;
            this.gbGrp.TabStop = false;
            this.gbGrp.Text = " Gruppen";
            // 
            // cbGrpDelete
            // 
            this.cbGrpDelete.Location = new Point(6, 144);
            this.cbGrpDelete.Name = "cbGrpDelete";
            this.cbGrpDelete.Size = new Size(83, 21);
            this.cbGrpDelete.TabIndex = 4;
            this.cbGrpDelete.Text = "Löschen";
            this.cbGrpDelete.Click += new EventHandler(this.cbGrp_Click);
            // 
            // cbGrpLock
            // 
            this.cbGrpLock.Location = new Point(6, 124);
            this.cbGrpLock.Name = "cbGrpLock";
            this.cbGrpLock.Size = new Size(71, 21);
            this.cbGrpLock.TabIndex = 7;
            this.cbGrpLock.Text = "Sperren";
            this.cbGrpLock.Click += new EventHandler(this.cbGrp_Click);
            // 
            // cbGrpRename
            // 
            this.cbGrpRename.Location = new Point(6, 104);
            this.cbGrpRename.Name = "cbGrpRename";
            this.cbGrpRename.Size = new Size(120, 21);
            this.cbGrpRename.TabIndex = 5;
            this.cbGrpRename.Text = "Umbenennen";
            this.cbGrpRename.Click += new EventHandler(this.cbGrp_Click);
            // 
            // cbGrpCreate
            // 
            this.cbGrpCreate.Location = new Point(6, 84);
            this.cbGrpCreate.Name = "cbGrpCreate";
            this.cbGrpCreate.Size = new Size(83, 21);
            this.cbGrpCreate.TabIndex = 3;
            this.cbGrpCreate.Text = "Erstellen";
            this.cbGrpCreate.Click += new EventHandler(this.cbGrp_Click);
            // 
            // cbGrpWrite
            // 
            this.cbGrpWrite.Location = new Point(6, 44);
            this.cbGrpWrite.Name = "cbGrpWrite";
            this.cbGrpWrite.Size = new Size(83, 21);
            this.cbGrpWrite.TabIndex = 2;
            this.cbGrpWrite.Text = "Schreiben";
            this.cbGrpWrite.Click += new EventHandler(this.cbGrp_Click);
            // 
            // cbGrpRead
            // 
            this.cbGrpRead.Location = new Point(6, 24);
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
            this.gbMnd.Location = new Point(399, 16);
            this.gbMnd.Name = "gbMnd";
            this.gbMnd.Size = new Size(140, 181);
            this.gbMnd.TabIndex = 11;
            this.gbMnd.TabStop = false;
            this.gbMnd.Text = "Alle Mandanten";
            // 
            // cbMndDelete
            // 
            this.cbMndDelete.Enabled = false;
            this.cbMndDelete.Location = new Point(6, 144);
            this.cbMndDelete.Name = "cbMndDelete";
            this.cbMndDelete.Size = new Size(87, 21);
            this.cbMndDelete.TabIndex = 4;
            this.cbMndDelete.Text = "Löschen";
            this.cbMndDelete.Click += new EventHandler(this.cbMnd_Click);
            // 
            // cbMndLock
            // 
            this.cbMndLock.Enabled = false;
            this.cbMndLock.Location = new Point(6, 124);
            this.cbMndLock.Name = "cbMndLock";
            this.cbMndLock.Size = new Size(71, 21);
            this.cbMndLock.TabIndex = 8;
            this.cbMndLock.Text = "Sperren";
            this.cbMndLock.Click += new EventHandler(this.cbMnd_Click);
            // 
            // cbMndCreate
            // 
            this.cbMndCreate.Enabled = false;
            this.cbMndCreate.Location = new Point(6, 84);
            this.cbMndCreate.Name = "cbMndCreate";
            this.cbMndCreate.Size = new Size(97, 21);
            this.cbMndCreate.TabIndex = 3;
            this.cbMndCreate.Text = "Erstellen";
            this.cbMndCreate.Click += new EventHandler(this.cbMnd_Click);
            // 
            // cbMndWrite
            // 
            this.cbMndWrite.Enabled = false;
            this.cbMndWrite.Location = new Point(6, 44);
            this.cbMndWrite.Name = "cbMndWrite";
            this.cbMndWrite.Size = new Size(97, 21);
            this.cbMndWrite.TabIndex = 2;
            this.cbMndWrite.Text = "Schreiben";
            this.cbMndWrite.Click += new EventHandler(this.cbMnd_Click);
            // 
            // cbMndRead
            // 
            this.cbMndRead.Location = new Point(6, 24);
            this.cbMndRead.Name = "cbMndRead";
            this.cbMndRead.Size = new Size(97, 21);
            this.cbMndRead.TabIndex = 1;
            this.cbMndRead.Text = "Lesen";
            this.cbMndRead.Click += new EventHandler(this.cbMnd_Click);
            // 
            // gbMnd1
            // 
            this.gbMnd1.Controls.Add(this.cbMnd1Write);
            this.gbMnd1.Controls.Add(this.cbMnd1Read);
            this.gbMnd1.Location = new Point(4, 115);
            this.gbMnd1.Name = "gbMnd1";
            this.gbMnd1.Size = new Size(115, 82);
            this.gbMnd1.TabIndex = 10;
            this.gbMnd1.TabStop = false;
            this.gbMnd1.Text = " Mandant";
            // 
            // cbMnd1Write
            // 
            this.cbMnd1Write.Location = new Point(6, 44);
            this.cbMnd1Write.Name = "cbMnd1Write";
            this.cbMnd1Write.Size = new Size(83, 21);
            this.cbMnd1Write.TabIndex = 2;
            this.cbMnd1Write.Text = "Schreiben";
            this.cbMnd1Write.Click += new EventHandler(this.cbMnd_Click);
            // 
            // cbMnd1Read
            // 
            this.cbMnd1Read.Location = new Point(6, 24);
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
            this.gbUsr.Location = new Point(124, 16);
            this.gbUsr.Name = "gbUsr";
            this.gbUsr.Size = new Size(135, 181);
            this.gbUsr.TabIndex = 9;
            this.gbUsr.TabStop = false;
            this.gbUsr.Text = " Alle Benutzer";
            // 
            // cbUsrDelete
            // 
            this.cbUsrDelete.Location = new Point(6, 144);
            this.cbUsrDelete.Name = "cbUsrDelete";
            this.cbUsrDelete.Size = new Size(82, 21);
            this.cbUsrDelete.TabIndex = 4;
            this.cbUsrDelete.Text = "Löschen";
            this.cbUsrDelete.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsrLock
            // 
            this.cbUsrLock.Location = new Point(6, 124);
            this.cbUsrLock.Name = "cbUsrLock";
            this.cbUsrLock.Size = new Size(82, 21);
            this.cbUsrLock.TabIndex = 7;
            this.cbUsrLock.Text = "Sperren";
            this.cbUsrLock.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsrRename
            // 
            this.cbUsrRename.Location = new Point(6, 104);
            this.cbUsrRename.Name = "cbUsrRename";
            this.cbUsrRename.Size = new Size(122, 21);
            this.cbUsrRename.TabIndex = 5;
            this.cbUsrRename.Text = "Umbenennen";
            this.cbUsrRename.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsrCreate
            // 
            this.cbUsrCreate.Location = new Point(6, 84);
            this.cbUsrCreate.Name = "cbUsrCreate";
            this.cbUsrCreate.Size = new Size(82, 21);
            this.cbUsrCreate.TabIndex = 3;
            this.cbUsrCreate.Text = "Erstellen";
            this.cbUsrCreate.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsrChgPass
            // 
            this.cbUsrChgPass.Location = new Point(6, 64);
            this.cbUsrChgPass.Name = "cbUsrChgPass";
            this.cbUsrChgPass.Size = new Size(107, 21);
            this.cbUsrChgPass.TabIndex = 6;
            this.cbUsrChgPass.Text = "KW ändern";
            this.toolTip.SetToolTip(this.cbUsrChgPass, "Kennwort ändern");
            this.cbUsrChgPass.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsrWrite
            // 
            this.cbUsrWrite.Location = new Point(6, 44);
            this.cbUsrWrite.Name = "cbUsrWrite";
            this.cbUsrWrite.Size = new Size(82, 21);
            this.cbUsrWrite.TabIndex = 2;
            this.cbUsrWrite.Text = "Schreiben";
            this.cbUsrWrite.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsrRead
            // 
            this.cbUsrRead.Location = new Point(6, 24);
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
            this.gbUsr1.Location = new Point(4, 16);
            this.gbUsr1.Name = "gbUsr1";
            this.gbUsr1.Size = new Size(115, 97);
            this.gbUsr1.TabIndex = 8;
            this.gbUsr1.TabStop = false;
            this.gbUsr1.Text = " Benutzer";
            // 
            // cbUsr1ChgPass
            // 
            this.cbUsr1ChgPass.Location = new Point(6, 64);
            this.cbUsr1ChgPass.Name = "cbUsr1ChgPass";
            this.cbUsr1ChgPass.Size = new Size(101, 21);
            this.cbUsr1ChgPass.TabIndex = 7;
            this.cbUsr1ChgPass.Text = "KW ändern";
            this.toolTip.SetToolTip(this.cbUsr1ChgPass, "Kennwort ändern");
            this.cbUsr1ChgPass.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsr1Write
            // 
            this.cbUsr1Write.Location = new Point(6, 44);
            this.cbUsr1Write.Name = "cbUsr1Write";
            this.cbUsr1Write.Size = new Size(82, 21);
            this.cbUsr1Write.TabIndex = 2;
            this.cbUsr1Write.Text = "Schreiben";
            this.cbUsr1Write.Click += new EventHandler(this.cbUsr_Click);
            // 
            // cbUsr1Read
            // 
            this.cbUsr1Read.Location = new Point(6, 24);
            this.cbUsr1Read.Name = "cbUsr1Read";
            this.cbUsr1Read.Size = new Size(65, 21);
            this.cbUsr1Read.TabIndex = 1;
            this.cbUsr1Read.Text = "Lesen";
            this.cbUsr1Read.Click += new EventHandler(this.cbUsr_Click);
            // 
            // label18
            // 
            this.label18.Location = new Point(16, 192);
            this.label18.Name = "label18";
            this.label18.Size = new Size(115, 21);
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
            // dtpAngelegt
            // 
            this.dtpAngelegt.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.dtpAngelegt.ForeColor = SystemColors.ControlText;
            this.dtpAngelegt.Location = new Point(136, 160);
            this.dtpAngelegt.MaxDate = new DateTime(9999, 1, 1, 0, 0, 0, 0);
            this.dtpAngelegt.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtpAngelegt.Name = "dtpAngelegt";
            this.dtpAngelegt.Protected = true;
            this.dtpAngelegt.ProtectedSperre = true;
            this.dtpAngelegt.Size = new Size(88, 21);
            this.dtpAngelegt.TabIndex = 42;
            this.dtpAngelegt.TabStop = false;
            this.dtpAngelegt.Uhrzeit = TimeSpan.Parse("00:00:00");
            this.dtpAngelegt.Uhrzeitmöglich = false;
            // 
            // tbUser
            // 
            this.tbUser.BackColor = SystemColors.Window;
            this.tbUser.ForeColor = SystemColors.ControlText;
            this.tbUser.Location = new Point(136, 32);
            this.tbUser.MaxLength = 32767;
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new Size(401, 21);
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
            this.tbPW.MaxLength = 32767;
            this.tbPW.Name = "tbPW";
            this.tbPW.PasswordChar = '*';
            this.tbPW.Size = new Size(401, 21);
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
            this.label2.Location = new Point(94, 96);
            this.label2.Name = "label2";
            this.label2.Size = new Size(88, 21);
            this.label2.TabIndex = 46;
            this.label2.Text = "Qualität";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tpMenüs
            // 
            this.tpMenüs.Controls.Add(this.groupBox7);
            this.tpMenüs.Location = new Point(4, 24);
            this.tpMenüs.Name = "tpMenüs";
            this.tpMenüs.Size = new Size(550, 310);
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
            this.groupBox7.Size = new Size(550, 568);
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
            this.treeView1.Size = new Size(394, 520);
            this.treeView1.TabIndex = 5;
            // 
            // tpGruppen
            // 
            this.tpGruppen.Controls.Add(this.gbGruppen);
            this.tpGruppen.Location = new Point(4, 24);
            this.tpGruppen.Name = "tpGruppen";
            this.tpGruppen.Size = new Size(550, 310);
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
            this.gbGruppen.Size = new Size(551, 568);
            this.gbGruppen.TabIndex = 8;
            this.gbGruppen.TabStop = false;
            // 
            // buKeineGruppen
            // 
            this.buKeineGruppen.Image = ((Image)(resources.GetObject("buKeineGruppen.Image")));
            this.buKeineGruppen.Location = new Point(257, 304);
            this.buKeineGruppen.Name = "buKeineGruppen";
            this.buKeineGruppen.Size = new Size(28, 56);
            this.buKeineGruppen.TabIndex = 15;
            this.buKeineGruppen.Click += new EventHandler(this.buKeineGruppen_Click);
            // 
            // buAlleGruppen
            // 
            this.buAlleGruppen.Image = ((Image)(resources.GetObject("buAlleGruppen.Image")));
            this.buAlleGruppen.Location = new Point(257, 96);
            this.buAlleGruppen.Name = "buAlleGruppen";
            this.buAlleGruppen.Size = new Size(28, 64);
            this.buAlleGruppen.TabIndex = 14;
            this.buAlleGruppen.Click += new EventHandler(this.buAlleGruppen_Click);
            // 
            // fenvitoButton2
            // 
            this.fenvitoButton2.Image = ((Image)(resources.GetObject("fenvitoButton2.Image")));
            this.fenvitoButton2.Location = new Point(257, 240);
            this.fenvitoButton2.Name = "fenvitoButton2";
            this.fenvitoButton2.Size = new Size(28, 56);
            this.fenvitoButton2.TabIndex = 13;
            this.fenvitoButton2.Click += new EventHandler(this.buMinusGruppen_Click);
            // 
            // fenvitoButton1
            // 
            this.fenvitoButton1.Image = ((Image)(resources.GetObject("fenvitoButton1.Image")));
            this.fenvitoButton1.Location = new Point(257, 168);
            this.fenvitoButton1.Name = "fenvitoButton1";
            this.fenvitoButton1.Size = new Size(28, 64);
            this.fenvitoButton1.TabIndex = 12;
            this.fenvitoButton1.Click += new EventHandler(this.buPlusGruppen_Click);
            // 
            // label20
            // 
            this.label20.Location = new Point(293, 16);
            this.label20.Name = "label20";
            this.label20.Size = new Size(119, 21);
            this.label20.TabIndex = 11;
            this.label20.Text = "verfügbare Gruppen";
            this.label20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.Location = new Point(6, 16);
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
            this.fenvitoListView2.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.fenvitoListView2.ForeColor = SystemColors.ControlText;
            this.fenvitoListView2.FullRowSelect = true;
            this.fenvitoListView2.GridLines = true;
            this.fenvitoListView2.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.fenvitoListView2.HideSelection = false;
            this.fenvitoListView2.Location = new Point(291, 40);
            this.fenvitoListView2.MultiSelect = true;
            this.fenvitoListView2.Name = "fenvitoListView2";
            this.fenvitoListView2.Protected = false;
            this.fenvitoListView2.RecoverBackgroundColor = Color.Empty;
            this.fenvitoListView2.RecoverConditions = new bool[5];
            this.fenvitoListView2.RecoverIndexes = new int[] { -1, -1 };
            this.fenvitoListView2.RecoverText = "";
            this.fenvitoListView2.Size = new Size(257, 520);
            this.fenvitoListView2.SpalteAnpassen = true;
            this.fenvitoListView2.SpaltenGeschützt = new int[2];
            this.fenvitoListView2.TabIndex = 9;
            this.fenvitoListView2.UseCompatibleStateImageBehavior = false;
            this.fenvitoListView2.View = View.Details;
            this.fenvitoListView2.ItemActivate += new EventHandler(this.buPlusGruppen_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Gruppe";
            this.columnHeader1.Width = 73;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Beschreibung";
            this.columnHeader2.Width = 180;
            // 
            // fenvitoListView1
            // 
            this.fenvitoListView1.AllowColumnReorder = true;
            this.fenvitoListView1.BackColor = SystemColors.Window;
            this.fenvitoListView1.Columns.AddRange(new ColumnHeader[] {
            this.chGruppe1,
            this.chBeschreibung1});
            this.fenvitoListView1.ForeColor = SystemColors.ControlText;
            this.fenvitoListView1.FullRowSelect = true;
            this.fenvitoListView1.GridLines = true;
            this.fenvitoListView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.fenvitoListView1.HideSelection = false;
            this.fenvitoListView1.Location = new Point(9, 40);
            this.fenvitoListView1.MultiSelect = true;
            this.fenvitoListView1.Name = "fenvitoListView1";
            this.fenvitoListView1.Protected = false;
            this.fenvitoListView1.RecoverBackgroundColor = Color.Empty;
            this.fenvitoListView1.RecoverConditions = new bool[5];
            this.fenvitoListView1.RecoverIndexes = new int[] { -1, -1 };
            this.fenvitoListView1.RecoverText = "";
            this.fenvitoListView1.Size = new Size(242, 520);
            this.fenvitoListView1.SpalteAnpassen = true;
            this.fenvitoListView1.SpaltenGeschützt = new int[2];
            this.fenvitoListView1.TabIndex = 8;
            this.fenvitoListView1.UseCompatibleStateImageBehavior = false;
            this.fenvitoListView1.View = View.Details;
            this.fenvitoListView1.ItemActivate += new EventHandler(this.buMinusGruppen_Click);
            // 
            // chGruppe1
            // 
            this.chGruppe1.Text = "Gruppe";
            this.chGruppe1.Width = 75;
            // 
            // chBeschreibung1
            // 
            this.chBeschreibung1.Text = "Beschreibung";
            this.chBeschreibung1.Width = 162;
            // 
            // tpBaumansicht
            // 
            this.tpBaumansicht.Controls.Add(this.gbGrpBaum);
            this.tpBaumansicht.Location = new Point(4, 24);
            this.tpBaumansicht.Name = "tpBaumansicht";
            this.tpBaumansicht.Size = new Size(550, 310);
            this.tpBaumansicht.TabIndex = 5;
            this.tpBaumansicht.Tag = "GrpTree";
            this.tpBaumansicht.Text = "Grp.Baumansicht";
            // 
            // gbGrpBaum
            // 
            this.gbGrpBaum.Controls.Add(this.label14);
            this.gbGrpBaum.Controls.Add(this.treeView2);
            this.gbGrpBaum.Dock = DockStyle.Fill;
            this.gbGrpBaum.Location = new Point(0, 0);
            this.gbGrpBaum.Name = "gbGrpBaum";
            this.gbGrpBaum.Size = new Size(550, 310);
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
            this.treeView2.Size = new Size(539, 520);
            this.treeView2.TabIndex = 2;
            // 
            // tpRollenRechte
            // 
            this.tpRollenRechte.Controls.Add(this.gbRoRe);
            this.tpRollenRechte.Location = new Point(4, 24);
            this.tpRollenRechte.Name = "tpRollenRechte";
            this.tpRollenRechte.Size = new Size(550, 572);
            this.tpRollenRechte.TabIndex = 6;
            this.tpRollenRechte.Text = "Rollen/Rechte";
            // 
            // gbRoRe
            // 
            this.gbRoRe.Controls.Add(this.rollenRechte1);
            this.gbRoRe.Controls.Add(this.panel1);
            this.gbRoRe.Dock = DockStyle.Fill;
            this.gbRoRe.Location = new Point(0, 0);
            this.gbRoRe.Name = "gbRoRe";
            this.gbRoRe.Size = new Size(550, 572);
            this.gbRoRe.TabIndex = 0;
            this.gbRoRe.TabStop = false;
            // 
            // rollenRechte1
            // 
            this.rollenRechte1.Dock = DockStyle.Fill;
            this.rollenRechte1.Location = new Point(3, 47);
            this.rollenRechte1.Name = "rollenRechte1";
            this.rollenRechte1.Size = new Size(544, 522);
            this.rollenRechte1.TabIndex = 0;
            this.rollenRechte1.RoleChanged += new EventHandler(this.rollenRechte1_RoleChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(544, 30);
            this.panel1.TabIndex = 61;
            // 
            // label21
            // 
            this.label21.Location = new Point(8, 6);
            this.label21.Name = "label21";
            this.label21.Size = new Size(90, 21);
            this.label21.TabIndex = 59;
            this.label21.Text = "Benutzerrollen";
            this.label21.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.Location = new Point(315, 6);
            this.label22.Name = "label22";
            this.label22.Size = new Size(106, 21);
            this.label22.TabIndex = 60;
            this.label22.Text = "verfügbare Rollen";
            this.label22.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tpEffRollenRechte
            // 
            this.tpEffRollenRechte.Controls.Add(this.gbEffRoRe);
            this.tpEffRollenRechte.Location = new Point(4, 24);
            this.tpEffRollenRechte.Name = "tpEffRollenRechte";
            this.tpEffRollenRechte.Padding = new Padding(2);
            this.tpEffRollenRechte.Size = new Size(550, 310);
            this.tpEffRollenRechte.TabIndex = 7;
            this.tpEffRollenRechte.Tag = "Eff_RoRe";
            this.tpEffRollenRechte.Text = "eff. Rollen/Rechte";
            // 
            // gbEffRoRe
            // 
            this.gbEffRoRe.Controls.Add(this.label27);
            this.gbEffRoRe.Controls.Add(this.groupBox6);
            this.gbEffRoRe.Controls.Add(this.zlvEffRollenRechte);
            this.gbEffRoRe.Dock = DockStyle.Fill;
            this.gbEffRoRe.Location = new Point(2, 2);
            this.gbEffRoRe.Name = "gbEffRoRe";
            this.gbEffRoRe.Size = new Size(546, 306);
            this.gbEffRoRe.TabIndex = 5;
            this.gbEffRoRe.TabStop = false;
            // 
            // label27
            // 
            this.label27.Location = new Point(8, 16);
            this.label27.Name = "label27";
            this.label27.Size = new Size(402, 21);
            this.label27.TabIndex = 60;
            this.label27.Text = "Effektive Benutzerrollen / Rechte";
            this.label27.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Location = new Point(379, 37);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(163, 128);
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
            this.label25.Text = "Erstellen (E)";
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
            this.zlvEffRollenRechte.Columns.AddRange(new ColumnHeader[] {
            this.chRollen,
            this.chRechte});
            this.zlvEffRollenRechte.ForeColor = SystemColors.ControlText;
            this.zlvEffRollenRechte.FullRowSelect = true;
            this.zlvEffRollenRechte.GridLines = true;
            this.zlvEffRollenRechte.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.zlvEffRollenRechte.HideSelection = false;
            this.zlvEffRollenRechte.Location = new Point(6, 40);
            this.zlvEffRollenRechte.MultiSelect = true;
            this.zlvEffRollenRechte.Name = "zlvEffRollenRechte";
            this.zlvEffRollenRechte.Protected = false;
            this.zlvEffRollenRechte.RecoverBackgroundColor = Color.Empty;
            this.zlvEffRollenRechte.RecoverConditions = new bool[5];
            this.zlvEffRollenRechte.RecoverIndexes = new int[] { -1, -1 };
            this.zlvEffRollenRechte.RecoverText = "";
            this.zlvEffRollenRechte.Size = new Size(367, 260);
            this.zlvEffRollenRechte.SpalteAnpassen = true;
            this.zlvEffRollenRechte.SpaltenGeschützt = new int[2];
            this.zlvEffRollenRechte.TabIndex = 5;
            this.zlvEffRollenRechte.UseCompatibleStateImageBehavior = false;
            this.zlvEffRollenRechte.View = View.Details;
            // 
            // chRollen
            // 
            this.chRollen.Text = "Rollen";
            this.chRollen.Width = 277;
            // 
            // chRechte
            // 
            this.chRechte.Text = "Rechte";
            this.chRechte.Width = 104;
            // 
            // ucSuchPanel
            // 
            this.ucSuchPanel.AllowMultiSelect = false;
            this.ucSuchPanel.AutomatischeSuche = true;
            this.ucSuchPanel.Dock = DockStyle.Fill;
            this.ucSuchPanel.Location = new Point(0, 45);
            this.ucSuchPanel.Name = "ucSuchPanel";
            this.ucSuchPanel.ProtectedSperre = true;
            this.ucSuchPanel.Size = new Size(429, 563);
            this.ucSuchPanel.SucheBeimStart = true;
            this.ucSuchPanel.TabIndex = 0;
            // 
            // BenutzerverwaltungsFormular
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.ClientSize = new Size(ZBF3_CLIENTSIZE_MIN_WIDTH, 645);
            this.Controls.Add(this.ucSuchPanel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(988, 684);
            this.Name = "BenutzerverwaltungsFormular";
            this.Text = "Benutzerverwaltung";
            this.Controls.SetChildIndex(this.panelDetails, 0);
            this.Controls.SetChildIndex(this.splitterDetails, 0);
            this.Controls.SetChildIndex(this.buttonpanel, 0);
            this.Controls.SetChildIndex(this.ucSuchPanel, 0);
            this.panelDetails.ResumeLayout(false);
            this.splitterDetails.ResumeLayout(false);
            this.buttonpanel.ResumeLayout(false);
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
            this.panel1.ResumeLayout(false);
            this.tpEffRollenRechte.ResumeLayout(false);
            this.gbEffRoRe.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

    }
}
