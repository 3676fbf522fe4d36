/*
 * Base Form for record-editing windows and search dialogs: a toolbar of record commands,
 * OK/Cancel/expand buttons for search mode, and keyboard shortcuts looked up in
 * FenvitoTastenBelegung. Subclasses call a constructor and then InitFenvitoBaseClass with their
 * SuchPanel and TabControl, which builds the DatensatzPermSet, loads per-user window settings and
 * tab order, and lays out search or edit mode. Keys, toolbar clicks and context-menu clicks all
 * lead into private On* handlers that check permissions and button state before calling virtual
 * hooks such as Neu, Bearbeiten or Speichern. Closing asks whether to save, then stores settings
 * and tab order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Interop;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.SpecialControls;
using WindowsControlLibrary.SpecialControls.ProgressDialoge;


namespace WindowsControlLibrary.Base
{
    /// <summary>
    /// Summary description for FenvitoBaseForm.
    /// </summary>
	public class FenvitoBaseForm : Form, IBaseForm, IPerfLogger, IFenvitoBaseForm, IDatensatzPermSet
	{
		   /// <summary>
		   /// Shared by all forms; the key lookups below use the static members of
		   /// FenvitoTastenBelegung.
		   /// </summary>
		   public static readonly FenvitoTastenBelegung TastenBelegung = new FenvitoTastenBelegung();

        /// <summary>
        /// Index in itemMenu right after the built-in item group, set by BeforeShowContextMenu and
        /// exposed through BenutzerContextMenüItemIndex so subclasses can insert their own entries
        /// at that position.
        /// </summary>
        private int benutzerMenüItemIndex;
		private int formNr = 0;
		/// <summary>
		/// Both user and dbConn are taken from User.Current in the constructors; they stay null
		/// when no user is logged in at construction time.
		/// </summary>
		protected User user;
		protected DB_Connection dbConn;
		/// <summary>
		/// Set when the user answers Cancel in Speicherabfrage; the next Speicherabfrage call
		/// consumes it and returns false without showing the prompt again.
		/// </summary>
		private bool abgebrochen;
		/// <summary>
		/// True while the mask is in edit mode; changed through Editiermodus and briefly cleared by
		/// LeereMaskeLaden while the mask is emptied.
		/// </summary>
		protected bool editiermodus;
        /// <summary>
        /// While true, DatensatzWurdeVerändert ignores control changes, so filling or clearing the
        /// mask does not mark the record as modified.
        /// </summary>
        protected bool isLoading;
        /// <summary>
        /// Raised around list navigation in Voriger and Nächster; while set, changes do not mark
        /// the record modified and BearbeitenVerlassen keeps edit mode on.
        /// </summary>
        protected bool pageflag;
		/// <summary>
		/// Set to true by ShowDialog(IWin32Window); nothing in this class resets it.
		/// </summary>
		public bool Showdialogmodus = false;
		/// <summary>
		/// Assigned only in InitFenvitoBaseClass; null until then and for forms without a tab
		/// control.
		/// </summary>
		private TabControl tabControl;

        /// <summary>
        /// Gibt das Tabcontrol zurück, das zu dem betreffenden Formular gehört.
        /// </summary>
        public TabControl MyTabControl
        {
            get { return tabControl; }
        }

        /// <summary>
        /// Gibt die rechte Seite des Formulars zurück, sonst das Tabcontrol.
        /// </summary>
        public Control TabControlOderPanel
        {
            get
            {
                // A RechteSeite set by a subclass takes precedence; the result is null when
                // neither a right-hand control nor a tab control exists.
                if (RechteSeite != null)
                    return RechteSeite;
                return tabControl;
            }
        }

		/// <summary>
		/// Gibt oder setzt den aktuellen Formularzustand beim letzten deaktivieren.
		/// </summary>
		private FormWindowState fwsOnDeactivate;
		/// <summary>
		/// When true, Verwerfenabfrage does not call OnAutoLeaveEditmode after discarding changes.
		/// </summary>
		private bool ignoreVerwerfen;
        /// <summary>
        /// True only while a Verwerfen toolbar click is being handled, so Verwerfenabfrage skips
        /// the automatic OnAutoLeaveEditmode for that path.
        /// </summary>
        private bool buVerwerfengeclickt;
        /// <summary>
        /// Search dialog mode: first taken from the suche argument of InitFenvitoBaseClass, then
        /// possibly overwritten by the stored window values in BenutzereinstellungenLaden.
        /// </summary>
        private bool suchDialogModus;
		/// <summary>
		/// Whether the right-hand side (RechteSeite or tab control) is shown next to the search
		/// panel; toggled by buErweitern and stored per user on close.
		/// </summary>
		protected bool anzeigen;
		/// <summary>
		/// Form width captured in InitFenvitoBaseClass, restored by SetTabControlAnzeigen when the
		/// right side is shown again.
		/// </summary>
		protected int maxwidth;
        /// <summary>
        /// Tab control width captured in InitFenvitoBaseClass and reapplied to the right side on
        /// every expand.
        /// </summary>
        protected int origTabControlWidth;

		/// <summary>
		/// Panel passed to InitFenvitoBaseClass; null leaves search, list navigation, list deletion
		/// and item activation without effect.
		/// </summary>
		private SuchPanel suchPanel;
        /// <summary>
        /// License type from the constructor; its upper 16 bits pick the help manual in
        /// InitFenvitoBaseClass and it is passed to every DatensatzPermSet this form creates.
        /// </summary>
        protected CallaTia.LizenzTyp lizenzTyp;
		/// <summary>
		/// Speichert ein <see cref="DatensatzPermSet"/>-Objekt für diese Instanz.
		/// </summary>
        protected String rolle;
        /// <summary>
        /// Created in InitFenvitoBaseClass or lazily by PermSet, disposed and set to null in
        /// Dispose.
        /// </summary>
        protected DatensatzPermSet dsPermSet;
        /// <summary>
        /// True only for the duration of the save prompt in OnClosing, so subclasses can read
        /// during Speicherabfrage that the form is being closed.
        /// </summary>
        protected bool isClosing;
        /// <summary>
        /// Group box that last became active while in edit mode; while set, the new, edit and
        /// delete commands are handed to it (see OnNeu, OnBearbeiten, OnLöschen).
        /// </summary>
        private FocusableGroupBox currentFocusableGroupBox;

        /// <summary>
        /// Role used by ButtonsAnpassen; starts as rolle in InitFenvitoBaseClass and may be
        /// replaced by RolleBeimStartFestlegen.
        /// </summary>
        protected String aktRolle;
		
		/// <summary>
		/// While null, InitializeSynapse allows every action and LeereMaskeLaden skips
		/// RecordVoided.
		/// </summary>
		private Customizing.Base _customizing = null;

        /// <summary>
        /// Gibt einen Schalter an, ob die Buttons OK, Abbrechen und Erweitern bei der festen
        /// Anschlusskoordinate für Fenvito-Suchdialoge bleiben sollen.
        /// </summary>
        public bool StandardYKoordinateFürButtons = false;

        /// <summary>
        /// Only the first call creates the customizing object; later calls with another table leave
        /// the existing one in place.
        /// </summary>
        protected void InitializeCustomizing(DatabaseLibrary.Dal.Table table)
		{
			if ( _customizing == null )
			{
				_customizing = new Customizing.Base( this , table );
			}
		}
		public Customizing.Base Customizing
		{
			get
			{
				return _customizing;
			}
		}
		

        /// <summary>
        /// Static flag shared by all forms that tells Drucken whether it runs as a quick print; set
        /// from the Ctrl key state or by the Schnelldrucken fallback and reset after printing.
        /// </summary>
        private static bool bSchnelldruck = false;
        
		/// <summary>
		/// Optional right-hand control a subclass may assign; when present it is used instead of
		/// the tab control for layout and for the help and permission helpers.
		/// </summary>
		protected System.Windows.Forms.Control RechteSeite;
		/// <summary>
		/// List view of the last context menu call, kept so ContextMenuWiederherstellen can
		/// reattach its own menu afterwards.
		/// </summary>
		private ListView lv;

       
		/// <summary>
		/// The list view's own context menu, detached while itemMenu is shown and reattached later;
		/// also reused when a list view has none.
		/// </summary>
		private ContextMenu oldMenu;
      
		/// <summary>
		/// Set when the user reorders tabs or a stored order is discarded; SaveTabControlOrder
		/// writes only when it is true.
		/// </summary>
		private bool tcOrderWasChanged;

        /// <summary>
        /// Tab page whose header was under the mouse at the last MouseUp on the tab control, or
        /// null.
        /// </summary>
        private System.Windows.Forms.TabPage helppage;
        private System.Windows.Forms.ContextMenu tabPageContextMenu;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Helper checkbox that AktivesControlValidieren focuses for a moment so the previously
        /// focused control validates.
        /// </summary>
        private System.Windows.Forms.CheckBox focusdummycontrol;
        private System.Windows.Forms.ContextMenu menuÄnderungen;
        private System.Windows.Forms.MenuItem miÄnderungsübersicht;
        protected System.Windows.Forms.Button buAbbrechen;
        protected System.Windows.Forms.ContextMenu itemMenu;
        protected System.Windows.Forms.ImageList imageList;
        protected internal System.Windows.Forms.ToolTip toolTip;
        protected System.Windows.Forms.MenuItem miBearbeiten;
        protected System.Windows.Forms.MenuItem miDatensatzÄnderungen;
        protected System.Windows.Forms.MenuItem miDrucken;
        protected System.Windows.Forms.MenuItem miKopieren;
        protected System.Windows.Forms.MenuItem miLöschen;
        protected System.Windows.Forms.MenuItem miNeu;
        protected System.Windows.Forms.MenuItem miSeparator1;
        protected System.Windows.Forms.MenuItem miSeparator2;
        protected System.Windows.Forms.MenuItem miSeparator3;
        protected System.Windows.Forms.ToolBar toolBar;
        protected System.Windows.Forms.ToolBarButton buÄnderungen;
        protected System.Windows.Forms.ToolBarButton buBearbeiten;
        protected System.Windows.Forms.ToolBarButton buBeenden;
        protected System.Windows.Forms.ToolBarButton buDrucken;
        protected System.Windows.Forms.ToolBarButton buHilfe;
        protected System.Windows.Forms.ToolBarButton buKopieren;
        protected System.Windows.Forms.ToolBarButton buLöschen;
        protected System.Windows.Forms.ToolBarButton buNeu;
        protected System.Windows.Forms.ToolBarButton buRefresh;
        protected System.Windows.Forms.ToolBarButton buSpeichern;
        protected System.Windows.Forms.ToolBarButton buVerwerfen;
        public System.Windows.Forms.Button buErweitern;
        public System.Windows.Forms.Button buOK;

        public bool IsLoading
        {
            get
            {
                return this.isLoading;
            }
            set
            {
                this.isLoading = value;
            }
        }

        /// <summary>
        /// Does nothing when no search panel was passed to InitFenvitoBaseClass.
        /// </summary>
        public void ReloadSearchPanel()
        {
            this.suchPanel?.Reload();
        }

        /// <summary>
        /// Declared without override, so it hides Form.ShowDialog(IWin32Window) and runs only when
        /// called through a FenvitoBaseForm-typed reference; it picks the owner from Owner or the
        /// argument, whichever is still alive.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window DlgOwner)
        {
            Showdialogmodus = true;

            // A set, undisposed Owner wins and the DlgOwner argument is ignored.
            if (this.Owner?.IsDisposed == false)
            {
                return base.ShowDialog();
            }
            else if(this.Owner == null && DlgOwner != null)
            {
                if ((DlgOwner as Form)?.IsDisposed == false)
                {
                    return base.ShowDialog(DlgOwner);
                }

                // A control that is not itself a form is accepted as owner while its parent form
                // is still alive.
                Form frm = (DlgOwner as ContainerControl)?.ParentForm;
                if (frm != null && !frm.IsDisposed)
                {
                    return base.ShowDialog(DlgOwner);
                }
            }

            // Reached when Owner is disposed, or when DlgOwner is null, disposed or has no living
            // parent form; the dialog then opens with the parameterless overload.
            return base.ShowDialog();
        }

		/// <summary>
		/// Walks from the given type up through its base types and uses the first class whose
		/// resources hold a "$this.Icon" entry; a failing lookup for one type is swallowed and the
		/// search moves on. Returns the new image index, and throws when no type in the chain
		/// yields an icon.
		/// </summary>
		protected int AddImageToImageList(System.Type type)
		{
            for(System.Type curType = type; curType !=null; curType = curType.BaseType)
            {
                System.Resources.ResourceManager manager = new System.Resources.ResourceManager(curType);
                       
                try 
                {
                    Icon icon = manager.GetObject("$this.Icon") as Icon;
                    if (icon != null)
                        return AddImageToImageList(icon.ToBitmap());
                } 
                catch 
                {
                }


            }

             throw new FenvitoIllegalOperationException(WindowsControlLibrary.Globalization.Sprachtools.Translate("Achtung die aufzurufende Formularklasse besitzt kein eigenes Icon."));
        }

        /// <summary>
        /// Appends the image and returns its index as count minus one; if only the 21 designer
        /// images are present, the first added image gets index 21.
        /// </summary>
        protected int AddImageToImageList(Image img)
        {
          
         
            imageList.Images.Add(img);
            return imageList.Images.Count - 1;
           
        }

        public HandBuchTyp HandBuchTyp
        {
            get { return this.handBuchTyp; }
            set { this.handBuchTyp = value; }
        }

        public Button ButtonErweitern
        {
            get { return buErweitern; }
        }
        /// <summary>
        /// Mirrors anzeigen: true while the right-hand side is shown.
        /// </summary>
        public bool Extended
        {
            get { return anzeigen; }
        }

        protected virtual SuchPanel SuchPanel
        {
            get { return suchPanel; }
        }

        protected bool SuchDialogModus
        {
            get { return suchDialogModus; }
        }
        /// <summary>
        /// Only 1 and 2 are accepted; any other value is silently ignored and the previous level
        /// stays. Level 2 in search mode makes PermSet pass true as the search flag.
        /// </summary>
        protected int SecurityLevel
        {
			get
            {
                return seclevel;
            }
            set
            {
                if (value >= 1 && value <= 2)
                    seclevel = value;
            }
        }

        public bool AutoLeaveEditiermodus
        {
            get
            {
                return this.autoLeaveEditiermodus;
            }
            set
            {
                this.autoLeaveEditiermodus = value;
            }
        }

        /// <summary>
        /// When true (default), switching edit mode off through Editiermodus also calls
        /// LeaveEditmode on a lockable record.
        /// </summary>
        private bool autoLeaveEditiermodus = true;
        /// <summary>
        /// Defaults to Admin; InitFenvitoBaseClass overwrites it from the license type, and OnHilfe
        /// passes it to the help window.
        /// </summary>
        public HandBuchTyp handBuchTyp = HandBuchTyp.Admin;
        protected int seclevel = 1;

        /// <summary>
        /// Without a logged-in User.Current this constructor leaves user, dbConn and rolle null and
        /// does not call PerfLogger.
        /// </summary>
        [Obsolete("bitte stattdessen den zephirbaseform base-konstruktor mit (LizenzTyp lizenzTyp, string rolle) aufrufen!")]
        public FenvitoBaseForm()
        {
            InitializeComponent();

            if (User.Current != null)
            {
                lizenzTyp = default(CallaTia.LizenzTyp);
                rolle = "00";
                user = User.Current;
                dbConn = User.Current.Datenbankverbindung;
                FenvitoBaseForm2.PerfLogger(this, 'O');
            }
        }

        /// <summary>
        /// A null or empty role falls back to "00"; with no logged-in user nothing but
        /// InitializeComponent runs.
        /// </summary>
        public FenvitoBaseForm(CallaTia.LizenzTyp Lizenztyp, string Rolle)
        {
            InitializeComponent();

            if (User.Current != null)
            {
                lizenzTyp = Lizenztyp;
                rolle = String.IsNullOrEmpty(Rolle) ? "00" : Rolle;
                user = User.Current;
                dbConn = User.Current.Datenbankverbindung;
                FenvitoBaseForm2.PerfLogger(this, 'O');
            }
        }

        /// <summary>
        /// The user argument is not read; the user always comes from User.Current via the chained
        /// constructor.
        /// </summary>
        public FenvitoBaseForm(User user, CallaTia.LizenzTyp lizenzTyp, string Rolle)
            : this(lizenzTyp, Rolle)
        {
        }

        protected CallaTia.LizenzTyp LizenzTyp
        {
            get { return lizenzTyp; }
        }

        protected string Rolle
        {
            get { return rolle; }
        }

        /// <summary>
        /// Each time the form becomes visible the dialog buttons are repositioned, so they follow
        /// the current ClientSize and search panel bounds.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible && SuchPanel != null)
                UpdateButtonLocation();
        }

        /// <summary>
        /// Richtet die Buttons OK, Abbrechen und Erweitern am unteren Rand des Formulars aus.
        /// </summary>
        public virtual void UpdateButtonLocation()
        {
            // All three buttons sit 28 pixels above the client bottom. Without
            // StandardYKoordinateFürButtons they are right-aligned to the search panel with
            // 10-pixel gaps: for a panel right edge of 400, Erweitern starts at 368, Abbrechen at
            // 284 and OK at 200. With the flag set they use fixed x positions 162, 254 and 352.
            int buttonY = ClientSize.Height - 28;

            buErweitern.Size = new Size(32, 23);
            buErweitern.Location = new Point(StandardYKoordinateFürButtons ? 352 : SuchPanel.Bounds.Right - buErweitern.Width, buttonY);

            buAbbrechen.Size = new Size(74, 23);
            buAbbrechen.Location = new Point(StandardYKoordinateFürButtons ? 254 : SuchPanel.Bounds.Right - buAbbrechen.Width - buErweitern.Width - 10, buttonY);

            buOK.Size = new Size(74, 23);
            buOK.Location = new Point(StandardYKoordinateFürButtons ? 162 : SuchPanel.Bounds.Right - buAbbrechen.Width - buOK.Width - buErweitern.Width - 20, buttonY);
        }

        /// <summary>
        /// Appends the shortcut only while the tooltip contains no hyphen, so a second
        /// initialization does not append it twice; a tooltip that already contains a hyphen gets
        /// no shortcut.
        /// </summary>
        private void UpdateToolTip(ToolBarButton button, string text)
        {
            if (button.ToolTipText.IndexOf("-") == -1)
                button.ToolTipText += WindowsControlLibrary.Globalization.Sprachtools.Translate("- {0}", text);
        }

		/// <summary>
		/// The order of steps matters: dsPermSet must exist before SetTabControlAnzeigen reads
		/// Query_Read, and tabControl and suchPanel must be assigned before
		/// BenutzereinstellungenLaden applies tab order and panel size. In search mode SuchPanel
		/// must not be null, since its bounds are read without a check.
		/// </summary>
		protected virtual void InitFenvitoBaseClass(SuchPanel suchPanel, System.Windows.Forms.TabControl TabControl, bool suche)
		{			
            //Fenvito-Standard-Tastenkombinationen an die Toolbuttons anhängen.
            UpdateToolTip(this.buNeu, "F7");
            UpdateToolTip(this.buBearbeiten, "F4");
            UpdateToolTip(this.buLöschen, "Entf.");
            UpdateToolTip(this.buKopieren, "Shift + F5");
            UpdateToolTip(this.buDrucken, "F9");
            UpdateToolTip(this.buHilfe, "F1");
            UpdateToolTip(this.buBeenden, "Escape");
            UpdateToolTip(this.buVerwerfen, "Escape");

            UpdateToolTip(this.buSpeichern, "F2");
           
            UpdateToolTip(this.buRefresh, "F5");            

			// The OK tooltip names the Speichern shortcut because ProcessFenvitoKeys confirms a
			// search dialog with OK on that key.
			toolTip.SetToolTip(this.buOK, WindowsControlLibrary.Globalization.Sprachtools.Translate("{0} oder StrgEnter",  FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Speichern).ToString()));
			toolTip.SetToolTip(this.buAbbrechen, WindowsControlLibrary.Globalization.Sprachtools.Translate("Escape"));
			toolTip.SetToolTip(this.buErweitern, WindowsControlLibrary.Globalization.Sprachtools.Translate("Blendet die rechte Seite des Formulars ein oder aus - {0}", FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Erweitern).ToString()));
            if (tabControl != null)
                toolTip.SetToolTip(tabControl, WindowsControlLibrary.Globalization.Sprachtools.Translate("Verwenden Sie StrgZifferntaste um einzelne Tabpages auszuwählen"));

			// DatensatzPermSet erzeugen.
            dsPermSet = new DatensatzPermSet ( rolle, lizenzTyp, suche, this );
            this.aktRolle = rolle;

            // The upper 16 bits of the license type select the manual: 1 gives WaWi, 2 gives FiBu,
            // 3 and 4 give PPS; any other value keeps the current handBuchTyp, Admin by default.
            switch ((int)this.lizenzTyp >> 16)
            {
                case 0x1: this.handBuchTyp = HandBuchTyp.WaWi; break;
                case 0x2: this.handBuchTyp = HandBuchTyp.FiBu; break;
                case 0x3:
                case 0x4: this.handBuchTyp = HandBuchTyp.PPS; break;
            }
            // This one exact license value forces WaWi; its upper 16 bits give 0x103, which the
            // switch above does not handle.
            if ((uint)this.lizenzTyp == 0x1037533)  
                this.handBuchTyp = HandBuchTyp.WaWi;

            // Evtl. die minimale Größe festsetzen
            if (!suche)
            {
                // Outside search mode the designed size becomes the minimum size unless a subclass
                // already set one.
                if (MinimumSize == System.Drawing.Size.Empty)
                    MinimumSize = Size;
            }
            else
            {
                // im Suchmodus soll das Formular in der Größe nicht verändert werden können
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
            }

			// Modus setzen
			suchDialogModus = suche;
			this.tabControl = TabControl;

            // Only an exact FenvitoTabControl, not a subclass of it, gets the tab-ordering context
            // menu; the same exact-type test gates loading and saving the order.
            if (tabControl != null && tabControl.GetType() == typeof(FenvitoTabControl))
              ContextMenuHinzufügen();

			this.suchPanel = suchPanel;
			if (SuchPanel != null)
				SuchPanel.User = user;

			// Width before any collapse; SetTabControlAnzeigen restores it when expanding.
			maxwidth = Width;

			if( TabControl != null )
				origTabControlWidth = TabControl.Width;

            // Loads stored window values; this may change suchDialogModus and anzeigen, and
            // outside search mode it forces anzeigen to true.
            BenutzereinstellungenLaden();

            if (SuchPanel != null)
                SuchPanel.Erweitern();
            if (suche)
            {
                // Applies the stored expand state; without Query_Read this hides buErweitern and
                // forces the collapsed layout.
                SetTabControlAnzeigen(anzeigen);

				//im Suchmodus Resizing disablen
                this.MaximizeBox               = false;
                this.FormBorderStyle           = FormBorderStyle.FixedDialog;

				// Aktuelle obere Grenze nach oben verschieben, wenn 
				// die Controls für die Suchkriterien schon zu groß sind
                int buttonYtop = this.anzeigen ? 42 : 93;
				int searchPanelBottom = SuchPanel.Bounds.Bottom;
				int okButtonTop = buOK.Bounds.Top;
				string searchpanelname = SuchPanel.GetType().Name;

                // buttonYtop reserves 42 pixels below the panel when expanded and 93 when
                // collapsed. If the OK button would end below the client area, the client height
                // is fixed at 683 and the panel shrunk to fit; collapsed, the panel becomes 683 -
                // 93 = 590 pixels high.
                if (this.buOK.Location.Y + 25 > this.ClientSize.Height)
                {
                    this.ClientSize = new Size(ClientSize.Width, 683);
                    SuchPanel.Height = ClientSize.Height - buttonYtop;
                }
                else if (SuchPanel.Height + buOK.Height + 42 > this.ClientSize.Height)
                {
                    // Panel, OK button and a 42-pixel margin do not fit: the panel shrinks to the
                    // client height minus the reserved space, then is adjusted by another 42
                    // pixels depending on expand state and panel type.
                    SuchPanel.Height = ClientSize.Height - buttonYtop;

                    // Expanded: take 42 more pixels if the panel still does not fit.
                    if (anzeigen && SuchPanel.Height + buOK.Height + 42 > ClientSize.Height)
                        SuchPanel.Height -= 42;
                    // Collapsed: give the 42 pixels back, except for the listed panel types, which
                    // keep the smaller height.
                    if (!anzeigen && searchpanelname != "SchichtModellSuchPanel" && searchpanelname != "ArbeitsplatzSuchPanel"
                        && searchpanelname != "KostenstellenSuchPanel" && searchpanelname != "PersonalSuchPanel" && searchpanelname != "LeiharbeiterSuchPanel")
                        SuchPanel.Height += 42;
                }
            }
            else
            {
                // Edit mode: the search panel takes the height of the right side (RechteSeite or
                // tab control) and the dialog buttons are hidden.
                Control c = (this.RechteSeite == null) ? this.MyTabControl : this.RechteSeite;

                if(SuchPanel != null && c != null)
                      SuchPanel.Height = c.Height;
                
                this.buAbbrechen.Visible = false;
                this.buOK.Visible = false;
                this.buErweitern.Visible = false;
               
            }

            if (SuchPanel != null)
            {
                // Focuses the search field and hooks ItemActivate on every list view of the panel,
                // so activating an entry confirms the dialog or opens the edit page (see
                // lv_ItemActivate).
                SuchPanel.SuchfeldFokussieren();

                foreach(FenvitoListView lv in SuchPanel.ListViews)
                {
                    lv.ItemActivate += new EventHandler(lv_ItemActivate);
                }
            }
		}

        /// <summary>
        /// Initialisierung der Klasse FenvitoBaseForm ohne ein spezielles Eigenschaften-Objekt für die Datensätze
        /// </summary>
        /// <param name="suchPanel"></param>
        /// <param name="tabControl"></param>
        /// <param name="suche"></param>
        /// <param name="ignoreOnAutoLeaveEditmode"></param>
        protected void InitFenvitoBaseClass(SuchPanel suchPanel, System.Windows.Forms.TabControl tabControl, bool suche, bool ignoreOnAutoLeaveEditmode)
        {
            // ignoreVerwerfen is set only after the full setup has run.
            InitFenvitoBaseClass(suchPanel, tabControl, suche);
            ignoreVerwerfen = ignoreOnAutoLeaveEditmode;
        }

        public bool IgnoreVerwerfenLeaveEditmode
        {
            get { return ignoreVerwerfen; }
            set { ignoreVerwerfen = value; }
        }

		/// <summary>
		/// Gibt das für den angemeldeten Benutzer und das Formular gültige
		/// <see cref="DatensatzPermSet"/>-Objekt zurück.
		/// </summary>
		public DatensatzPermSet PermSet
		{
			get
			{
                // Creates the permission set lazily when none exists, a role is known and a user
                // is logged in; otherwise returns the current value, which may be null. The search
                // flag is true only in search mode with SecurityLevel 2.
                if (!String.IsNullOrEmpty(rolle) && dsPermSet == null && User.Current != null)
                    dsPermSet = new DatensatzPermSet(rolle, lizenzTyp, suchDialogModus && seclevel == 2, this);

                return dsPermSet;
			}
		}

        public IDatensatz GetDatensatz()
        {
            return Datensatz;
        }

		/// <summary>
		/// Kann überschrieben werden um nicht typsicher auf den aktuell geladenen Datensatz zuzugreifen.
		/// überschreibt der Entwickler diese Methode nicht, liegt in der die typsichere Definition nahe.
		/// </summary>
		public virtual IDatabaseRow Record
		{
			get
			{
				return Datensatz;
			}
		}

		/// <summary>
		/// Gibt an, ob das Formular im Bearbeitungsmodus ist.
		/// </summary>
		public bool IsEditiermodus
		{
			get { return editiermodus; }
		}

		
		/// <summary>
		/// Gibt den gerade aktuell geladenen Datensatz zurück, wenn dieser <see cref="IDatensatz"/> implementiert,
		/// oder lässt das Record-Property mehr bzw. andere Informationen zu als das IDatensatz-Interface zulässt.
		/// </summary>
		protected virtual IDatensatz Datensatz
		{
			get
			{
				// The base returns null, which turns off save prompts, modification tracking and
				// the reload after discarding until a subclass overrides it.
				return null;
			}
		}

		/// <summary>
		/// Aktiviert/Deaktiviert die Buttons auf der Toolbox.
		/// </summary>
		/// <param name="suche"></param>
		public void PrepareButtons(bool suche)
		{
			// Does nothing before a permission set exists. The &= means permissions can only
			// disable buttons: a button disabled elsewhere stays disabled even when the right is
			// granted.
			if (dsPermSet == null)
				return;

			// In search mode the Query_* rights apply, otherwise the record-level rights; Kopieren
			// follows the New right in both cases.
			if (suche)
			{
				// Suchmodus
				buNeu.Enabled &= dsPermSet.Query_New;
				buKopieren.Enabled &= dsPermSet.Query_New;
				buDrucken.Enabled &= dsPermSet.Query_Read;
				buBearbeiten.Enabled &= dsPermSet.Query_Edit;
                buVerwerfen.Enabled &= dsPermSet.Query_Edit;
				buLöschen.Enabled &= dsPermSet.Query_Delete;
			} //if (suche)
			else
			{
				// Datensatzmodus
				buNeu.Enabled &= dsPermSet.New;
				buKopieren.Enabled &= dsPermSet.New;
				buDrucken.Enabled &= dsPermSet.Read;
				buBearbeiten.Enabled &= dsPermSet.Edit;
                buVerwerfen.Enabled &= dsPermSet.Edit;
                buLöschen.Enabled &= dsPermSet.Delete;
			} //else: if (suche)
		}

        protected virtual void UpdateButtons()
        {
        }

        public void UpdateToolbarButtons()
        {
            // Public entry to the protected UpdateButtons hook, which the base leaves empty.
            UpdateButtons();
        }

		/// <summary>
		/// Überschreibt der Entwickler diese Methode, kann er beim
		/// <see cref="DialogResult.OK"/>-Button auf den Maskeninhalt des Formulars zugreifen.
		/// </summary>
		protected virtual void MaskenLaden()
		{
		}

		/// <summary>
		/// Lädt den Datensatz neu.
		/// </summary>
		public virtual void MaskeNeuladen()
		{
			// Reloads first and refreshes the toolbar afterwards, so the buttons reflect the
			// reloaded record.
			this.MaskenLaden();
			this.UpdateButtons();
		}

		/// <summary>
		/// Führt das GotFocus-Event des Controls n rekursiv für alle Kindelemente aus.
		/// </summary>
		/// <param name="ctrl">Control, dessen GotFocus installiert werden soll.</param>
		/// <param name="eventHandler">Event Handler, der für das GotFocus verwendet wird.</param>
		public void GotFocusHandlerInstallieren(System.Windows.Forms.Control ctrl, System.EventHandler eventHandler)
		{
			// Recurses depth-first through the whole control tree; calling it twice on the same
			// tree attaches the handler twice.
			ctrl.GotFocus += eventHandler;
			foreach (System.Windows.Forms.Control curCtrl in ctrl.Controls)
			{
				this.GotFocusHandlerInstallieren(curCtrl, eventHandler);
			} //foreach (Control curCtrl in ControlS)
		}

		/// <summary>
		/// Führt das LostFocus-Event des Controls ctrl rekursiv für alle Kindelemente aus.
		/// </summary>
		/// <param name="ctrl">Control, dessen LostFocus installiert werden soll.</param>
		/// <param name="eventHandler">Event Handler, der für das LostFocus verwendet wird.</param>
		public void LostFocusHandlerInstallieren(System.Windows.Forms.Control ctrl, System.EventHandler eventHandler)
		{
			// Same recursion as GotFocusHandlerInstallieren, for LostFocus.
			ctrl.LostFocus += eventHandler;
			foreach (System.Windows.Forms.Control curCtrl in ctrl.Controls)
			{
				this.LostFocusHandlerInstallieren(curCtrl, eventHandler);
			} //foreach (Control curCtrl in ControlS)
		}

		/// <summary>
		/// Gibt die statische Referenz auf das Hauptfenster zurück.
		/// </summary>
        public static Form MainWindow
        {
            // Stored in FenvitoBaseForm4, so every form shares one main window reference.
            get { return FenvitoBaseForm4.MainWindow; }
            set { FenvitoBaseForm4.MainWindow = value; }
        }

		// Speicherabfrage nach dem schließen eines Masken
		protected bool SpeicherabfrageOhneVerwerfen()
		{
			// No record or no changes means nothing to ask and the caller may proceed. OK returns
			// the result of Speichern (false in the base); Cancel returns false. Unlike
			// Speicherabfrage there is no discard option and abgebrochen is not touched.
			if (Datensatz == null || !Datensatz.Modified)
				return true;

			DialogResult dr =
				MessageBox.Show(WindowsControlLibrary.Globalization.Sprachtools.Translate("Wollen Sie die vorgenommenen Änderungen speichern?"), Sprachtools.S_Speichern, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			switch (dr)
			{
				case DialogResult.OK:					// Speichern
					return this.Speichern();
				case DialogResult.Cancel:				// Abbrechen
					return false;
			} // switch (DialogResult)
			return false;
		}		

		// abfrage
		protected virtual bool Speicherabfrage()
		{
			// A previous Cancel is remembered: this call clears the flag and returns false without
			// asking. For example, Cancel on the Verwerfen key sets the flag, so the next close
			// attempt is cancelled once without a prompt.
			if (abgebrochen)
			{
				abgebrochen = false;
				return false;
			}

			try
			{
				// Yes returns the result of Speichern, No discards through Verwerfen and returns
				// true, Cancel sets abgebrochen and returns false.
				if (Datensatz != null && Datensatz.Modified)
				{
					DialogResult dr =
						MessageBox.Show(WindowsControlLibrary.Globalization.Sprachtools.Translate("Wollen Sie die vorgenommenen Änderungen speichern?"), Sprachtools.S_Speichern, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					switch (dr)
					{
						case DialogResult.Yes:					// Speichern
							return this.Speichern();
						case DialogResult.No:					// Verwerfen
							this.Verwerfen();
							return true;
						case DialogResult.Cancel:				// Abbrechen
							abgebrochen = true;
							return false;
					} //switch (DialogResult) 
				}
				return true;
			}
			catch (Exception ex)
			{
				// Any exception is reported and treated as "do not proceed", so a close in
				// progress is cancelled.
				FenvitoEvents.Notification(ex);
				return false;
			}
		} //protected virtual bool Speicherabfrage()


		// auf Verwerfen-Taste reagieren
		protected virtual void Verwerfenabfrage()
		{
			// The default button is No, so pressing Enter keeps the changes.
			if (MessageBox.Show(WindowsControlLibrary.Globalization.Sprachtools.Translate("Wollen Sie Ihre Änderungen wirklich verwerfen?"), WindowsControlLibrary.Globalization.Sprachtools.Translate(" Verwerfen"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Änderungen verwerfen
				Verwerfen();

				// With a record, the mask is reloaded and focus returns to the active list; edit
				// mode is left automatically only when neither IgnoreVerwerfenLeaveEditmode nor a
				// toolbar Verwerfen click is in progress.
				if (Datensatz != null)
				{
					MaskenLaden();
					if (ActiveListView != null)
						ActiveListView.Focus();

                    if (!IgnoreVerwerfenLeaveEditmode && !buVerwerfengeclickt)
				       OnAutoLeaveEditmode();
				}
			}
		} //protected virtual void Verwerfenabfrage()

        /// <summary>
        /// Methode bitte nicht mehr verwenden oder überschreiben. Bei Fragen bitte das Entwicklungsteam kontaktieren.
        /// Vorhandene override methoden zu dieser Methode bitte löschen.
        /// </summary>
		[Obsolete("Methode bitte nicht mehr verwenden oder überschreiben. Bei Fragen bitte TM kontaktieren. Vorhandene override methoden zu dieser Methode bitte löschen.")]
		protected virtual void Hilfe()
		{
		}

        private string FormularName
        {
            // Lower-cased form Name with every "formular" removed; for example "ArtikelFormular"
            // gives "artikel".
            get { return this.Name.ToLower().Replace("formular", ""); }
        }

        /// <summary>
		/// Gibt zurück, in welchem Zustand das Formular vor Verlassen des aktiven Zustands war.
		/// </summary>
        public System.Windows.Forms.FormWindowState FwsOnDeactivate
		{
            get
            {
                return this.fwsOnDeactivate;
            }
        }



        /// <summary>
        /// Starten der Hilfe
        /// </summary>
        protected virtual void OnHilfe()
        {
            // Honours the help button state, so hiding or disabling buHilfe also disables the help
            // key.
            if (!this.buHilfe.Enabled || !this.buHilfe.Visible)
                return;

            HilfeToolkit.HilfeForm(this, this.handBuchTyp, this.SprungMarkeAuslesen());

        }

        /// <summary>
        /// Jump mark for the help file: "Suche" when focus is in the search panel but not its list,
        /// otherwise form name plus selected tab text, else the form name alone. Form
        /// "ArtikelFormular" with tab "Preise" gives "artikelpreise" before SprungmarkeAufräumen
        /// cleans it.
        /// </summary>
        protected virtual string SprungMarkeAuslesen()
        {
            string sprungmarke;
            if (this.SuchPanel != null && this.SuchPanel.ContainsFocus && !this.SuchPanel.ActiveListView.ContainsFocus)
                // Hilfe kann je nach Suchpanel direkt aufgerufen werden: Direkt ins Suchpanel für Formular kann 
                // in der Helpdatei per sprungmarke nachgeschlagen werden. 
                sprungmarke = "Suche";
            else if (this.MyTabControl != null && this.MyTabControl.SelectedTab != null)
            {
                // Tableitung für die Hilfe:  formularname/tabelle1
                string tabpage = this.MyTabControl.SelectedTab.Text.ToLower(); // stellt nur den "Kopftext" der Tabelle dar
                sprungmarke = this.FormularName + tabpage; // wichtig, da das seltene vorkommen würde, dass ein Tabletext bei mehreren Tabellen gleich ist 

            }
            else
                sprungmarke = this.FormularName;



            return HilfeToolkit.SprungmarkeAufräumen(sprungmarke);
        }

		/// <summary>
		/// Überschreibt der Entwickler diese Methode, kann er den Druck ausführen.
		/// </summary>
		protected virtual void Drucken() 
        {
        }

        protected virtual void Schnelldrucken()
        {
            // The base throws NotImplementedException; OnDrucken and OnSchnelldrucken catch
            // exactly that and fall back to Drucken with the quick-print flag set.
            throw new NotImplementedException();
        }

		/// <summary>
		/// Überschreibt der Entwickler diese Methode, kann er einen erfolgreichen Kopiervorgang überprüfen.
		/// </summary>
		protected virtual void Kopieren() { }

		/// <summary>
		/// Copying needs the New right; there is no separate copy right.
		/// </summary>
		private void OnKopieren() // Kopieren (F5)                    
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if (!PermSet.New || !this.buKopieren.Enabled || !this.buKopieren.Visible)
				return;

			Kopieren();
		} //private void OnKopieren()


		protected virtual void Neuladen()
		{
			// Default refresh restarts the search of the search panel; nothing happens without a
			// panel.
			if(SuchPanel != null)
				SuchPanel.SucheBeginnen();
		}

		protected virtual bool Speichern( )
		{
			// The base returns false, so answering Yes to a save prompt keeps the form open until
			// a subclass implements saving.
			return false;
		}

        protected virtual void Bearbeiten()
        {
        }

        /// <summary>
        /// While pageflag is set, edit mode stays on; otherwise it is switched off when
        /// setprotected is true or a record exists. A lockable record is told to leave edit mode in
        /// every case, and the buttons are refreshed last.
        /// </summary>
        protected virtual void BearbeitenVerlassen(bool setprotected)
        {
			if(!pageflag)
			{
				if (setprotected || Datensatz != null)
					Editiermodus(false);
			}
			
			if(Datensatz is ILockableDatensatz)
				((ILockableDatensatz)Datensatz).LeaveEditmode();

            UpdateButtons( );
        }

        protected virtual void Neu()
        {
        }

        protected virtual void Löschen()
        {
        }
        public virtual void Archivieren()
        {
        }

        protected virtual void Verwerfen()
        {
        }

        /// <summary>
        /// Entering edit mode first asks the customizing hook with "Bearbeiten"; a false answer
        /// keeps the form read-only. Leaving releases the record lock only when
        /// autoLeaveEditiermodus is on and the record is still in edit mode. The flag is stored
        /// before SetEditable and UpdateButtons so both see the new state.
        /// </summary>
        protected virtual void Editiermodus( bool editable )
        {
			if ( !editiermodus & editable)
			{
				editable = InitializeSynapse( "Bearbeiten" );
			} //if ( !editiermodus & editable)
            if (editiermodus && !editable && this.autoLeaveEditiermodus)
            {
                ILockableDatensatz lDatensatz = Datensatz as ILockableDatensatz;
                if (lDatensatz != null && lDatensatz.Editiermodus)
                    lDatensatz.LeaveEditmode();
            }

            editiermodus = editable;
            SetEditable( this, editable );
            UpdateButtons( );
        }

        /// <summary>
        /// Multiline text boxes and rich text boxes count as focused editors; Voriger and Nächster
        /// only move the list selection when this returns false.
        /// </summary>
        private bool TextBoxFokussiert()
        {
            TextBox tb = this.ActiveControl as TextBox;
            if (tb != null && tb.Multiline)
                return true;
         
             if ((this.ActiveControl as RichTextBox) != null)
                    return true;

            return false;
        }

        /// <summary>
        /// Moves to the previous entry only when a list exists, does not itself have focus and no
        /// multiline editor is focused. pageflag is raised around the move so changes caused by the
        /// selection neither mark the record modified nor leave edit mode. Returns whether the key
        /// was used.
        /// </summary>
        protected virtual bool Voriger( )
        {
            FenvitoListView lv = ActiveListView;
            if ( lv != null && !lv.Focused && !TextBoxFokussiert())
            {
                pageflag = true;
                lv.SelectPrevItem();
                pageflag = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of Voriger for the next entry.
        /// </summary>
        protected virtual bool Nächster( )
        {
            FenvitoListView lv = ActiveListView;
            if ( lv != null && !lv.Focused && !TextBoxFokussiert())
            {
                pageflag = true;
                lv.SelectNextItem();
                pageflag = false;
                return true;
            }
            return false;
        }

        protected void SetEditable(Control c, bool editable)
        {
            FenvitoDialogHelper.SetEditable(c, editable);
        }

        /// <summary>
        /// Clears the mask with isLoading on and edit mode off, so emptying the fields does not
        /// mark the record modified; the previous edit mode is restored afterwards and customizing
        /// is told the record was voided.
        /// </summary>
        protected virtual void LeereMaskeLaden(Control container)
        {
            this.isLoading = true;

            bool oldEditiermodus = editiermodus;

            editiermodus = false;
            FenvitoDialogHelper.LeereMaskeLaden(container);           
            editiermodus = oldEditiermodus;

			if ( this.Customizing != null )
			{
				this.Customizing.RecordVoided();
            }

            this.isLoading = false;
		}

		protected bool ValidateAllControls(System.Windows.Forms.Control c)
		{
			return FenvitoDialogHelper.ValidateAllControls(c);
		}

        /// <summary>
        /// Installiert im übergebenen container Control für alle kinder den ChangedHandler.
        /// </summary>
        /// <remarks>Guckt nach ob es sich um eine Security unterstützende Kontrolle handelt, 
        /// und installiert dann, das changed event. </remarks>
        /// <param name="container"></param>
        public void ChangedHandlerInstallieren(Control container)
        {
            // Registers DatensatzWurdeVerändert as change handler on the children;
            // FenvitoDialogHelper decides which controls qualify.
            FenvitoDialogHelper.ChangedHandlerInstallieren(container, new EventHandler(this.DatensatzWurdeVerändert));
        }

        /// <summary>
        /// Deinstalliert im übergebenen container Control für alle kinder den ChangedHandler.
        /// </summary>
        /// <param name="container"></param>
        public void ChangedHandlerDeinstallieren(Control container)
        {
            // A new delegate to the same instance method compares equal to the one added, so this
            // removes the handler installed by ChangedHandlerInstallieren.
            FenvitoDialogHelper.ChangedHandlerDeinstallieren(container, new System.EventHandler(DatensatzWurdeVerändert));
        }

        public void DatensatzWurdeVerändert(object sender, System.EventArgs e)
        {
			DatensatzWurdeVerändert( );
        }

		/// <summary>
		/// Überschreibt der Entwickler diese Methode kann er auf Veränderungen in der Datensatzmaske reagieren.
		/// </summary>
		protected virtual void DatensatzWurdeVerändert()
		{
			// Marks the record modified only at the first real change: a record not yet modified,
			// no loading, edit mode on and no list navigation. The buttons are refreshed once at
			// that transition, not on every keystroke.
			if ( Datensatz != null && !Datensatz.Modified && !isLoading && editiermodus && !pageflag ) 
			{
				Datensatz.SetModified();
				UpdateButtons();
			}
		}

        
		/// <summary>
		/// Verarbeitet die Tastenbelegungen des Fenvito-Systems.
		/// </summary>
		/// <param name="keyData">Der aktuelle gedrückte Tasten-Code.</param>
		/// <returns><b>true</b>, wenn es sich um eine bekannte Tastenkombination handelt, ansonsten <b>false</b>.</returns>
		private bool ProcessFenvitoKeys(System.Windows.Forms.Keys keyData)
		{
			// Ctrl+Q runs a jump mark test for the current help target and counts as handled.
			if (keyData == (Keys.Q | Keys.Control))
			{
                WindowsControlLibrary.Base.Helper.HilfeToolkit.SprungMarkenTest(HandBuchTyp, this.FormularName, this.SprungMarkeAuslesen());
				return true;
			}
			if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe))
			{
				OnHilfe();
				return true;
			}

            // Help key plus Ctrl shows the permission set; execution then reaches the final return
            // false, so the key is still reported as unhandled.
            if ((int)keyData == ((int)FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe) | (int)Keys.Control))
            {
                MessageBox.Show(this, PermSet.ToString(), Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.DialogResultOK))
			{
				DialogResult = DialogResult.OK;
				Close();
				return true;
			}
			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern))
			{
				// In a search dialog the save key confirms with OK when the right side is hidden,
				// or when it is shown and editing is enabled; otherwise the focused control is
				// validated and the record saved.
				if (this.SuchDialogModus)
				{
					//  wenn im Suchmodus ok gedrückt wird soll sich der Dialog nur schließen wenn die erweiterte Suche ausgeblendet ist
					if( !this.Extended || (this.Extended && buBearbeiten.Enabled))
					{
						DialogResult = DialogResult.OK;
						Close();
						return true;
					}
				}

				// aktives Control Validieren
				AktivesControlValidieren();

				//speichern
				OnSpeichern();
				return true;
		    }
		    else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
			{
                // Without a search panel the key is left for normal processing.
                if (SuchPanel == null)
					return false;

				SuchPanel.SuchfeldFokussieren();
				return true;
            }
			else if (keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Bearbeiten ))
			{
				OnBearbeiten();
				return true;
			}
			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Kopieren))
			{
				OnKopieren();
				return true;
			}
			else if (keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Neu ) || keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.EinfügeModus ) )
			{
				// aktives Control Validieren
				AktivesControlValidieren();

				OnNeu();
				return true;
            }

			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Listenwechsel))
			{
                if (SuchPanel == null)
					return false;

				SuchPanel.Listenwechsel();
				return true;
			}

			else if (keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Drucken ))
			{
				// aktives Control Validieren
				AktivesControlValidieren();

				OnDrucken();
				return true;
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Schnelldruck ) )
			{
				OnSchnelldrucken();
				return true;
			}
			else if (keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Verwerfen) )
			{
				// In edit mode with a record, the discard key runs the save prompt and leaves edit
				// mode unless the user cancelled; outside edit mode it closes the form and the
				// method then returns false.
				if (this.Datensatz != null && editiermodus)
				{
					if (Speicherabfrage())
					{
						BearbeitenVerlassen(true);

                        if (ActiveListView != null)
                            ActiveListView.Focus();
                    }

					return true;
				}

                this.Close();
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Nächster ) )
			{
				return Nächster();
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Voriger ) )
			{
				return Voriger();
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Löschen ) )
			{
				// Delete acts only while the list view itself has focus, so the key still deletes
				// text in input fields.
				if (this.ActiveListView != null && this.ActiveListView.Focused) 
				{
					OnLöschen();
					return true;
				}
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Erweitern ) )
			{
				Erweitern();
				return true;
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.ErweiterteSuche ) )
			{
				ErweiterteSuche();
				return true;
			}
			else if( keyData == FenvitoTastenBelegung.GetKey( FenvitoKeyActions.SucheBeginnen ) )
			{
				// Starts the search but falls through to return false, leaving the key unhandled.
				Neuladen();
            }
			else
			{
				// Any other key may select a tab page by number; -1 means it is no tab shortcut.
				int tabindex = FenvitoTastenBelegung.GetTabPageSelection(keyData);
				if (tabindex != -1)
					FenvitoDialogHelper.SelectTabPage(this, tabindex);
				else
					return false;
			}

			return false;
		}


		/// <summary>
		/// Verarbeitet die Tastenbelegungen des Fenvito-Systems.
		/// </summary>
		/// <param name="msg">Die zu verarbeitende Message.</param>
		/// <param name="keyData">Der aktuelle gedrückte Tasten-Code.</param>
		/// <returns><b>true</b>, wenn es sich um eine bekannte Tastenkombination handelt, ansonsten <b>false</b>.</returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            // Transaction and cache checks run before and after key handling, the second time in
            // finally so they also run when a handler throws. Only NotImplementedException is
            // caught and reported; other exceptions propagate. Handled keys trigger UpdateButtons.
            User.Current.Datenbankverbindung.TestTransactionComplete();
            FenvitoEvents.TestCacheIsDisabled();
            // The base handling runs first, but its return value is discarded; only the result of
            // ProcessFenvitoKeys decides whether the key counts as handled.
            base.ProcessCmdKey(ref msg, keyData);

			bool handledKey = false;
			try
			{
				handledKey = ProcessFenvitoKeys(keyData);
			}
			catch (System.NotImplementedException ni)
			{
				FenvitoEvents.Notification(ni);
			}
            finally
            {
                User.Current.Datenbankverbindung.TestTransactionComplete();
                FenvitoEvents.TestCacheIsDisabled();
            }

            if (handledKey)
				UpdateButtons();

			return handledKey;
		}


		public void Erweitern()
		{
			// Only in search dialogs while buErweitern is enabled; the click handler ignores its
			// arguments, so passing null EventArgs works.
			if (suchDialogModus && buErweitern.Enabled)
				buErweitern_Click(this, null);
		}


		protected virtual void ErweiterteSuche()
		{
			if(SuchPanel != null)
				SuchPanel.Erweitern();
		}

		public virtual FenvitoListView ActiveListView 
		{ 
			get 
			{
                // Delegates to the search panel; null without one, which disables list navigation,
                // list deletion and focus returns.
                if (SuchPanel != null)
                    return SuchPanel.ActiveListView;

                return null;
			} 
		}


        /// <summary>
        /// Entfernt die Ereignis-Verarbeitungsroutine für Menüitems
        /// </summary>
        private void DisposeMenuItems()
        {
        }	
        
		/// <summary>
		/// A current group box takes the command only if it can execute it and the form is in edit
		/// mode; otherwise the edit page is shown and Neu runs.
		/// </summary>
		void OnNeu()                       // Neu (F7)
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if (!PermSet.New || !buNeu.Enabled || !buNeu.Visible)
				return;

            if (this.currentFocusableGroupBox != null && this.currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Neu) && editiermodus)
            {
                this.currentFocusableGroupBox.ExecuteCommand(ControlCommand.Neu);
            }
            else
            {   
                BearbeitungsseiteAnzeigen();

                Neu();
            }
		} //private void OnNeu()


		/// <summary>
		/// After the permission and button checks the customizing hook may veto with "Löschen"; a
		/// current group box then gets the command without a CanExecuteCommand check.
		/// </summary>
		private void OnLöschen() // Löschen
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if (!PermSet.Delete || !buLöschen.Enabled || !buLöschen.Visible)
				return;

			if (!InitializeSynapse( "Löschen" ))
				return;

            if (this.currentFocusableGroupBox != null)
            {
                this.currentFocusableGroupBox.ExecuteCommand(ControlCommand.Löschen);
            }
            else
            {
                Löschen();
            }

		} //private void OnLöschen()

		/// <summary>
		/// A current group box gets the command; otherwise the edit page is shown before Bearbeiten
		/// runs.
		/// </summary>
		private void OnBearbeiten()        // Bearbeiten (F4)
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if (!PermSet.Edit || !buBearbeiten.Enabled || !buBearbeiten.Visible)
				return;

            if (this.currentFocusableGroupBox != null)
            {
                this.currentFocusableGroupBox.ExecuteCommand(ControlCommand.Bearbeiten);
            }
            else
            {
                BearbeitungsseiteAnzeigen();

                Bearbeiten();
            }
		} //private void OnBearbeiten()

		
		/// <summary>
		/// Saving requires the Edit right; the result of Speichern is not used here.
		/// </summary>
		private void OnSpeichern() // Speichern (F2)
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if (!PermSet.Edit || !buSpeichern.Enabled || !buSpeichern.Visible)
                return;
			
			Speichern();
		} //private void OnSpeichern()


		private void OnVerwerfen()		// Verwerfen
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if ( !PermSet.Edit || !this.buVerwerfen.Enabled || !this.buVerwerfen.Visible )
				return;

			Verwerfenabfrage();
		} //private void OnVerwerfen()


		private void OnÄnderungsHistorie()
		{
			ÄnderungsHistorie();
		}


		/// <summary>
		/// Überschreibt der Entwickler diese Methode kann er die Historie prüfen.
		/// </summary>
		protected virtual void ÄnderungsHistorie()
		{
		}


		private void OnÄnderungsÜbersicht()
		{
			ÄnderungsÜbersicht();
		}

        public static bool Schnelldruck
        {
            get
            {
                return FenvitoBaseForm.bSchnelldruck;
            }
            set
            {
                FenvitoBaseForm.bSchnelldruck = value;
            }
        }

        private static bool bSchnelldruckVorschauDisabled = false;
        public static bool SchnelldruckVorschauDisabled
        {
            get
            {
                return bSchnelldruckVorschauDisabled;
            }
            set
            {
                bSchnelldruckVorschauDisabled = value;
            }
        }


		/// <summary>
		/// Überschreibt der Entwickler diese Methode kann er die Änderungshistorie prüfen.
		/// </summary>
		protected virtual void ÄnderungsÜbersicht()
		{
		}

		//Refresh-Button
		private void OnNeuladen()
		{
			// Refresh checks only the button state, not the permission set.
			if (buRefresh.Enabled && buRefresh.Visible)
				Neuladen();
		}


		/// <summary>
		/// The print button is disabled while printing and re-enabled in finally, so a second click
		/// during printing has no effect.
		/// </summary>
		private void OnDrucken() // Drucken (F9)
		{
			// Ausführung nur, wenn entsprechende Rechte vorhanden sind.
			if (!PermSet.Read || !this.buDrucken.Enabled || !this.buDrucken.Visible)
				return;

			try
			{
				this.buDrucken.Enabled = false;
                // GetKeyState sets the high-order bit 0x8000 while a key is down, so holding Ctrl
                // during the click selects quick print.
                if ((Win32.GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000)
                {
                    try
                    {
                        this.Schnelldrucken();
                    }
                    catch (NotImplementedException)
                    {
                        // Quick print not implemented: run the normal print with bSchnelldruck set
                        // so Drucken can act as quick print; finally clears the flag in both
                        // cases.
                        FenvitoBaseForm.bSchnelldruck = true;
                        this.Drucken();
                    }
                    finally
                    {
                        FenvitoBaseForm.bSchnelldruck = false;
                    }
                }
                else
                {
                    FenvitoBaseForm.bSchnelldruck = false;
                    Drucken();
                }
                
            }
			finally
			{
				this.buDrucken.Enabled = true;
			}
		} //private void OnDrucken()

        /// <summary>
        /// Same as the Ctrl branch of OnDrucken, without reading the key state.
        /// </summary>
        private void OnSchnelldrucken() // Drucken (F9)
        {
            // Ausführung nur, wenn entsprechende Rechte vorhanden sind.
            if (!PermSet.Read || !this.buDrucken.Enabled || !this.buDrucken.Visible)
                return;

            try
            {
                this.buDrucken.Enabled = false;
                    try
                    {
                        this.Schnelldrucken();
                    }
                    catch (NotImplementedException)
                    {
                        FenvitoBaseForm.bSchnelldruck = true;
                        this.Drucken();
                    }
                    finally
                    {
                        FenvitoBaseForm.bSchnelldruck = false;
                    }
               
            }
            finally
            {
                this.buDrucken.Enabled = true;
            }
        } //private void OnSchnelldrucken()

        /// <summary>
        /// Moving focus to the helper checkbox and back makes WinForms raise the validation events
        /// of the focused control, so its pending value and error provider state are settled before
        /// save, new or print.
        /// </summary>
        private void AktivesControlValidieren()
		{
		    Control curFoc = this.ActiveControl;
			//this.checkbox einfügen, damit das control das error provider kriegt
			this.focusdummycontrol.Focus();
			this.ActiveControl = curFoc;
		} //private void AktivesControlValidieren()


        
		/// <summary>
		/// Handles every toolbar command between transaction and cache checks; only
		/// NotImplementedException from a command is caught and reported.
		/// </summary>
		protected virtual void OnToolbarButtonClick(System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            User.Current.Datenbankverbindung.TestTransactionComplete();
            FenvitoEvents.TestCacheIsDisabled();
            
			if (e == null || e.Button != this.buVerwerfen) // Soll wohl im Kontext der Verwerfenmethode, die Maske nicht validieren => Füllt sonst wohl die Fehlerliste			
				AktivesControlValidieren(); // aktives Control Validieren


			bool bNeedsUpdate = true;
            try
            {
                 if (e.Button == buNeu)
                    OnNeu();
                else if (e.Button == buSpeichern)
                    OnSpeichern();
                else if (e.Button == buBearbeiten)
                    OnBearbeiten();
                else if (e.Button == buLöschen)
                    OnLöschen();
                else if (e.Button == buVerwerfen)
                {
                    // Raised only for the duration of OnVerwerfen so Verwerfenabfrage skips
                    // OnAutoLeaveEditmode for this toolbar path.
                    buVerwerfengeclickt = true;
                    OnVerwerfen();
                    buVerwerfengeclickt = false;
                }

                else if (e.Button == buKopieren)
                    OnKopieren();
                else if (e.Button == buRefresh)
                    OnNeuladen();
                else if (e.Button == buÄnderungen)
                {
                    // The history button opens the record history when that menu item is enabled,
                    // otherwise the change overview.
                    if (miDatensatzÄnderungen.Enabled)
                        OnÄnderungsHistorie();
                    else
                        OnÄnderungsÜbersicht();
                }
                else if (e.Button == buHilfe)
                    OnHilfe();
                else if (e.Button == buDrucken)
                    OnDrucken();
                else if (e.Button == buBeenden)
                {
                    // Beenden returns right after Close and skips the button update.
                    this.Close();
                    return;
                }

                else
                    bNeedsUpdate = false;

                if (bNeedsUpdate)
                    UpdateButtons();
            }
            catch (NotImplementedException nix)
            {
                FenvitoEvents.Notification(nix);
            }
            finally
            {
                User.Current.Datenbankverbindung.TestTransactionComplete();
                FenvitoEvents.TestCacheIsDisabled();
            }
		} //protected virtual void OnToolbarButtonClick(System.Windows.Forms.ToolBarButtonClickEventArgs e)


		/// <summary>
		/// Ctrl+click on help shows the permission set, or "Unbekannt" when none exists, instead of
		/// opening help.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == buHilfe && (Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				MessageBox.Show(this, this.dsPermSet == null ? "Unbekannt" : this.dsPermSet.ToString(), Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
				OnToolbarButtonClick(e);
		} //private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		

		/// <summary>
		/// Expanded: restores full width, adds the toolbar above the search panel, aligns the right
		/// side with the panel top and clears AcceptButton so Enter does not close the dialog.
		/// Collapsed: cuts the form at the right side's X, removes the toolbar, moves the panel
		/// back up and makes OK the accept button. Needs dsPermSet and SuchPanel.
		/// </summary>
		public virtual void SetTabControlAnzeigen(bool anzeigen)
		{
            Control ctrl2Show = RechteSeite ?? MyTabControl; 		

			this.anzeigen = anzeigen;

			// Without Query_Read the expanded view is never shown and the toggle button
			// disappears.
			if (!dsPermSet.Query_Read)
			{
				buErweitern.Visible = false;
				this.anzeigen = false;
			}
			if (this.anzeigen)
			{
				buErweitern.Text = "<<";
                
				Width = maxwidth;
				// The toolbar is added only when missing, so a repeated expand does not move and
				// shrink the panel twice.
				if (!this.Controls.Contains(toolBar))
				{
					Point loc = SuchPanel.Location;
					SuchPanel.Location = new Point(loc.X, loc.Y + toolBar.Height);
					SuchPanel.Height-=toolBar.Height;
					Size sz = toolBar.ButtonSize;
					this.Controls.Add(toolBar);
					toolBar.BringToFront();
					// Assigns a temporary size and then the saved size back, leaving ButtonSize
					// unchanged while making the re-added toolbar apply it anew.
					toolBar.ButtonSize = new Size(10, 10);
					toolBar.ButtonSize = sz;
				}
				Point p = ctrl2Show.Location;
                ctrl2Show.Location = new Point(p.X, SuchPanel.Location.Y);
				ctrl2Show.Width = origTabControlWidth;
				AcceptButton = null;
			}
			else
			{
				buErweitern.Text = ">>";
				Point p = ctrl2Show.Location;
				// The form ends where the right side begins; a tab control at X 410 gives a form
				// 410 pixels wide.
				Width = p.X;

				this.Controls.Remove(toolBar);

				Point p1 = SuchPanel.Location;
				// The panel moves up only while it is below the toolbar height, so a second
				// collapse does not move it above the top.
				if(p1.Y > toolBar.Height)
				SuchPanel.Location = new Point(p1.X, p1.Y - toolBar.Height);

				p1 = ctrl2Show.Location;
				// The panel regains the toolbar height only if it then still leaves more than 16
				// pixels of client area below.
				if (SuchPanel.Height + toolBar.Height < ClientSize.Height - 16)
					SuchPanel.Height +=toolBar.Height;
				ctrl2Show.Location = new Point(p1.X, SuchPanel.Location.Y);
                
                AcceptButton = buOK;
			}
		}

        private void buErweitern_Click(object sender, EventArgs e)
        {
            anzeigen = !anzeigen;
            SetTabControlAnzeigen(anzeigen);
        }

        /// <summary>
        /// When expanded, draws a 2-pixel etched line right below the toolbar, ending 5 pixels
        /// before the right edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (anzeigen)
            {
                Color aussen = ControlPaint.LightLight(SystemColors.Control);
                Color innen = ControlPaint.Dark(SystemColors.Control);
                int breite = this.Width - 5; // Damit man ein Stück vom Control noch sieht

                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, toolBar.Height, breite, 2),
                                        innen, 1, ButtonBorderStyle.Solid,
                                        innen, 1, ButtonBorderStyle.Solid,
                                        aussen, 1, ButtonBorderStyle.Solid,
                                        aussen, 1, ButtonBorderStyle.Solid);

            }
        }

		/// <summary>
		/// In a search dialog, activating an entry confirms with OK when the right side is hidden
		/// or the search panel is extended; otherwise, and in edit forms, the edit page is shown.
		/// </summary>
		private void lv_ItemActivate(object sender, EventArgs e)
		{
			if (suchDialogModus )
			{
				if (!anzeigen || SuchPanel.Extended)
				{
					DialogResult = DialogResult.OK;
					Close();
					return;
				} //if (!anzeigen || suchPanel.Extended)
			} //if (suche)

            BearbeitungsseiteAnzeigen();
		} //private void lv_ItemActivate(object sender, EventArgs e)

        /// <summary>
        /// Expands the form (effective only in search dialogs, see Erweitern), then calls
        /// SuchPanel.Erweitern when the panel reports Extended.
        /// </summary>
        private void BearbeitungsseiteAnzeigen()
        {
            if (!Extended)
                Erweitern();

            if (SuchPanel != null && SuchPanel.Extended )
                SuchPanel.Erweitern();

        }

        private void FenvitoBaseForm_Resize(object sender, EventArgs e)
        {
        }
		/// <summary>
		/// Merkt sich den aktuellen Zustand des Formulars.
		/// </summary>
		private void FenvitoBaseForm_Deactivate(object sender, EventArgs e)
		{
			this.fwsOnDeactivate = this.WindowState;
		}//private void FenvitoBaseForm_Deactivate(object sender, EventArgs e)

        /// <summary>
        /// Any progress dialog is closed first, then the user is asked to save; a false answer
        /// (Cancel, a failed save or an exception) cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            ProgressDialogAsync.DisposeProgressbar();
            isClosing = true;
            if (!Speicherabfrage())
            {
                e.Cancel = true;
            }
            isClosing = false;
        }

		/// <summary>
		/// Order: release the record lock, store settings and tab order outside the designer, log,
		/// run the base handlers, then remove all permission set instances for this form and
		/// license. Errors while clearing tooltips are ignored.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
            OnAutoLeaveEditmode();
			// speichern des aktuellen Fensters
            if (!this.DesignMode)
            {
                BenutzereinstellungenSpeichern();
                if (toolTip != null)
                {
                    try
                    {
                        toolTip.RemoveAll();

                    }
                    catch
                    {
                    }
                }
            }

            FenvitoBaseForm2.PerfLogger(this, 'C'); 
            base.OnClosed(e);

            DatensatzPermSet.RemoveAllInstances(this, this.lizenzTyp);
		} //protected override void OnClosed(EventArgs e)

		protected virtual void OnAutoLeaveEditmode()
		{
            (Datensatz as ILockableDatensatz)?.LeaveEditmode();
		}

		protected virtual string KeyPrefix()
		{
            if (suchDialogModus)
			    return "searchmode/";

            return "";
		} //private string KeyPrefix()
        
        /// <summary>
        /// Skipped for the update user. Stores window values, mode, panel extension and expand
        /// state per form type; tab order only for an exact FenvitoTabControl.
        /// </summary>
        protected virtual void BenutzereinstellungenSpeichern()
        {
			if ( User.Current.UpdateUser )
				return;

			bool suchpanelGrösse = false;
			if (suchPanel != null)
				suchpanelGrösse = suchPanel.Extended;

            User.Current.SetWindowValues(this.GetType(), this, this.suchDialogModus, suchpanelGrösse, this.anzeigen);

            if (MyTabControl != null && MyTabControl.GetType() == typeof(FenvitoTabControl))
            {
				SaveTabControlOrder();
            } //if (MyTabControl != null && ...)

        } //private void BenutzereinstellungenSpeichern()

        /// <summary>
        /// anzeigen is reset before reading so a missing entry leaves it false; the stored panel
        /// flag is applied inverted to suchPanel.Extended, and outside search mode anzeigen is
        /// always true.
        /// </summary>
        protected virtual void BenutzereinstellungenLaden()
        {

			if ( User.Current.UpdateUser )
				return;

			bool suchpanelGrösse = false;
			this.anzeigen = false;

            User.Current.GetWindowValues(this.GetType(), this, ref this.suchDialogModus, ref suchpanelGrösse, ref this.anzeigen);
            
			if (suchPanel != null)
				suchPanel.Extended = !suchpanelGrösse;
            if (!suchDialogModus)
                anzeigen = true;

            if (MyTabControl != null && MyTabControl.GetType() == typeof(FenvitoTabControl))
            {
			    LoadTabControlOrder();
            } //if (MyTabControl != null && ...)
        } //private void BenutzereinstellungenLaden()
		
		/// <summary>
		/// Uses the current Record as context object.
		/// </summary>
		public bool InitializeSynapse( string MethodenInfo)
		{
            return InitializeSynapse( MethodenInfo, Record);
        }

        /// <summary>
        /// Without customizing every action is allowed. The caller is identified by the module name
        /// up to its last dot, for example "Lager.dll" gives "Lager", plus the form's type name.
        /// </summary>
        public bool InitializeSynapse( string MethodenInfo, object aktuellesObjekt )
        {
            if ( this.Customizing == null )
                return true;

			Type t = this.GetType();
			System.Reflection.Module m = t.Module;
			return this.Customizing.InitializeSynapse( m.ToString().Substring( 0, m.ToString().LastIndexOf(".") ), t.Name, MethodenInfo, aktuellesObjekt);
		} //public virtual bool InitializeSynapse()


        /// <summary>
        /// Hier kann der Entwickler eigenständig die TastenKombinationen für die Fenvito Basis Toolbar definieren.
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {           
            // On Tab from a list view that has items but no selection, the first item is selected
            // and focused before normal tab handling runs.
            if (keyData == System.Windows.Forms.Keys.Tab)
            {
                System.Windows.Forms.Control ctl = this.ActiveControl;
                if (ctl is System.Windows.Forms.ListView)
                {
                    System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)ctl;
                    if (lv.Items.Count != 0 && lv.SelectedItems.Count == 0)
                    {
                        lv.Items[0].Selected = true;
                        lv.Items[0].Focused = true;
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        } //protected override bool ProcessDialogKey(Keys keyData)

        #region Commando-Pattern-Handling

        /// <summary>
        /// Group boxes inside a search panel, at any nesting depth, are not registered and so never
        /// receive commands.
        /// </summary>
        public void RegisterEditableListView(FocusableGroupBox fgb)
        {
            // ListView in Suchpanels regestrieren wir nicht
            for (Control c = fgb; c != null; c = c.Parent)
            {
                if (c is SuchPanel)
                    return;
            }

            fgb.ActivatedChanged += new EventHandler(fgb_ActivatedChanged);
        }

        /// <summary>
        /// The previous box is always unhooked first, so only one StateChanged subscription exists.
        /// A box becomes current only when activated in edit mode; otherwise none is current and
        /// UpdateButtons restores the normal states.
        /// </summary>
        private void fgb_ActivatedChanged(object sender, EventArgs e)
        {
            FocusableGroupBox fgb = (FocusableGroupBox)sender;
            if (this.currentFocusableGroupBox != null)
            {
                this.currentFocusableGroupBox.StateChanged -= new EventHandler(currentFocusableGroupBox_StateChanged);
            }

            if (fgb.Activated && this.editiermodus)
            {
                this.currentFocusableGroupBox = fgb;
                this.currentFocusableGroupBox.StateChanged += new EventHandler(currentFocusableGroupBox_StateChanged);
                this.UpdateCommandableControlButtons();
            }
            else
            {
                this.currentFocusableGroupBox = null;
                this.UpdateButtons();
            }
        }

        private void currentFocusableGroupBox_StateChanged(object sender, EventArgs e)
        {
            UpdateCommandableControlButtons();
        }

        /// <summary>
        /// Button states come straight from the group box, overriding the permission-based states
        /// while it is current.
        /// </summary>
        private void UpdateCommandableControlButtons()
        {
            this.buNeu.Enabled = this.currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Neu);
            this.buBearbeiten.Enabled = this.currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Bearbeiten);
            this.buLöschen.Enabled = this.currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Löschen);
        }
        #endregion


        #region Contextmenu-Handling

        /// <summary>
        /// Right click, the Apps key and a double click with no selection open the combined context
        /// menu.
        /// </summary>
        public void RegisterListView(ListView lv)
        {
            lv.KeyDown += new KeyEventHandler(ActiveListView_KeyDown);
            lv.MouseUp += new MouseEventHandler(ActiveListView_MouseUp);
            lv.DoubleClick += new EventHandler(ActiveListView_DoubleClick);
        }

        #region Folgende Methoden setzen nur bei FocusableGroupBoxen das IsActive

        private void ActiveListView_MouseUp(object sender, MouseEventArgs e)
        {
            FenvitoListView lv = (FenvitoListView)sender;

            if (e.Button == MouseButtons.Right)
                this.BeforeShowContextMenu(lv);
        }

        private void ActiveListView_KeyDown(object sender, KeyEventArgs e)
        {
            FenvitoListView lv = (FenvitoListView)sender;
            if (e.KeyData == Keys.Apps)
                this.BeforeShowContextMenu(lv);
        }

        private void ActiveListView_DoubleClick(object sender, EventArgs e)
        {
            FenvitoListView lv = (FenvitoListView)sender;

            if (lv.SelectedItems.Count == 0)
                this.BeforeShowContextMenu(lv);
        }

        #endregion

        /// <summary>
        /// Contextmenu wird dynamisch im Hintergrund neu erstellt
        /// </summary>
        /// <param name="lv"></param>
        protected virtual void BeforeShowContextMenu(FenvitoListView lv)
        {
            // With no selection the menu holds only Neu; otherwise the full set, each item copying
            // its toolbar button's visibility and enablement.
            if (lv.SelectedIndices.Count == 0)
            {
                this.miNeu.Visible = buNeu.Visible;
                this.miNeu.Enabled = buNeu.Enabled;

                this.itemMenu.MenuItems.Clear();

                // Add returns the new item's index 0, so the user insertion point becomes 1, right
                // after Neu.
                this.benutzerMenüItemIndex = this.itemMenu.MenuItems.Add(this.miNeu);
                this.benutzerMenüItemIndex++;

            }
            else
            {
                this.miLöschen.Visible = buLöschen.Visible;
                this.miBearbeiten.Visible = buBearbeiten.Visible;
                this.miKopieren.Visible = buKopieren.Visible;
                this.miNeu.Visible = buNeu.Visible;
                this.miDrucken.Visible = buDrucken.Visible;

                this.miLöschen.Enabled = buLöschen.Enabled;
                this.miBearbeiten.Enabled = buBearbeiten.Enabled;
                this.miKopieren.Enabled = buKopieren.Enabled;
                this.miNeu.Enabled = buNeu.Enabled;
                this.miDrucken.Enabled = buDrucken.Enabled;

                this.itemMenu.MenuItems.Clear();

                this.itemMenu.MenuItems.Add(this.miNeu);
                this.itemMenu.MenuItems.Add(this.miSeparator1);
                this.itemMenu.MenuItems.Add(this.miBearbeiten);
                this.itemMenu.MenuItems.Add(this.miSeparator2);

                // The insertion point is right after the second separator: Neu, separator,
                // Bearbeiten, separator give index 3, so it becomes 4.
                benutzerMenüItemIndex = this.miSeparator2.Index;
                benutzerMenüItemIndex++;

                this.itemMenu.MenuItems.Add(this.miKopieren);
                this.itemMenu.MenuItems.Add(this.miDrucken);
                this.itemMenu.MenuItems.Add(this.miSeparator3);
                this.itemMenu.MenuItems.Add(this.miLöschen);

                //falls eine Seperator-Leiste zwei mal hintereinander angezeigt wird den vordersten Ausblenden
                bool s = true;
                // s is true at the start and after a separator until a visible item follows; a
                // separator met while s is true is hidden. With Bearbeiten hidden, Neu, separator,
                // Bearbeiten, separator hides the second separator.
                foreach (System.Windows.Forms.MenuItem bm in this.itemMenu.MenuItems)
                {
                    if (bm.Text == "-" & s)
                        bm.Visible = false;
                    if (bm.Text == "-")
                        s = true;
                    else if (bm.Visible)
                        s = false;
                }                            
            }

            // The subclass hook runs after the built-in items and before merging, so it can insert
            // at BenutzerContextMenüItemIndex.
            this.OnContextMenuAnpassen(lv);

            // ContextMenu vom spezifischen listview und normales erweitert mergen
            if (lv.ContextMenu == null)
                lv.ContextMenu = oldMenu;

            // The list view's own menu, or the one remembered from the last call, is merged in and
            // then detached while itemMenu is shown; ContextMenuWiederherstellen is queued via
            // BeginInvoke and runs after Show returns.
            if (lv.ContextMenu != null)
                this.itemMenu.MergeMenu(lv.ContextMenu);
            this.lv = lv;
            oldMenu = lv.ContextMenu;
            lv.ContextMenu = null;

            this.itemMenu.Show(lv, lv.PointToClient(Cursor.Position));
            lv.BeginInvoke(new MethodInvoker(ContextMenuWiederherstellen));
        }

        /// <summary>
        /// Reattaches the remembered menu when the list view has none; when a menu is attached
        /// again, an Enter key press is sent instead.
        /// </summary>
        private void ContextMenuWiederherstellen()
        {
            if (lv.ContextMenu == null)
                lv.ContextMenu = oldMenu;
            else
                SendKeys.Send("{enter}");
        }

        protected int BenutzerContextMenüItemIndex
        {
            get
            {
                return benutzerMenüItemIndex;
            }
        }

        protected virtual void OnContextMenuAnpassen(FenvitoListView lv)
        {

        }

        /// <summary>
        /// Any sender other than the five built-in items raises NotImplementedException, which is
        /// reported like an unimplemented command.
        /// </summary>
        private void ContextMenuClick(object sender)
        {
            User.Current.Datenbankverbindung.TestTransactionComplete();
            
            try
            {
                if (sender == miNeu)
                    OnNeu();
                else if (sender == miBearbeiten)
                    OnBearbeiten();
                else if (sender == miLöschen)
                    OnLöschen();
                else if (sender == miDrucken)
                    OnDrucken();
                else if (sender == miKopieren)
                    OnKopieren();
                else
                    throw new System.NotImplementedException();
            }
            catch (System.NotImplementedException nix)
            {
                FenvitoEvents.Notification(nix);
            }
            finally
            {
                User.Current.Datenbankverbindung.TestTransactionComplete();
            }
        }

        private void miNeu_Click(object sender, System.EventArgs e)
        {
            ContextMenuClick(sender);
        }

        private void miBearbeiten_Click(object sender, System.EventArgs e)
        {
            ContextMenuClick(sender);
        }

        private void miLöschen_Click(object sender, System.EventArgs e)
        {
            ContextMenuClick(sender);
        }

        private void miKopieren_Click(object sender, System.EventArgs e)
        {
            ContextMenuClick(sender);
        }

        private void miDrucken_Click(object sender, System.EventArgs e)
        {
            ContextMenuClick(sender);
        }

        /// <summary>
        /// Labels are rebuilt at every popup with a tab before the current shortcut, so changed key
        /// bindings show up.
        /// </summary>
        private void itemMenu_Popup(object sender, System.EventArgs e)
        {
            this.miNeu.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("Neu\t{0}", FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Neu));
            this.miBearbeiten.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("Bearbeiten\t{0}", FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Bearbeiten));
            this.miLöschen.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("Löschen\t{0}", FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Löschen));
            this.miKopieren.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("Kopieren\t{0}", FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Kopieren));
            this.miDrucken.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("Drucken\t{0}", FenvitoTastenBelegung.GetKeyString(FenvitoKeyActions.Drucken));
        }

        #endregion

        /// <summary>
        /// Only the print button counts; opening its drop-down stores whether Ctrl is held in the
        /// shared quick-print flag.
        /// </summary>
        private void toolBar_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
          if (e.Button != buDrucken)
             return;

          bSchnelldruck = (Win32.GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000;
        }

        public bool TcOrderWasChanged
        {
            get { return this.tcOrderWasChanged; }
            set { this.tcOrderWasChanged = value; }
        }
        /// <summary>
        /// Slot x receives the existing page whose Name equals orderarray[x]; a slot without a
        /// match keeps a new empty page titled with that name. Pages are then assigned by index and
        /// the previous selection restored. orderarray needs at least TabCount entries.
        /// </summary>
        private void SetTabPageOrder(string[] orderarray)
        {
            System.Windows.Forms.TabPage orgselected = this.MyTabControl.SelectedTab;

            System.Windows.Forms.TabPage[] tpArray = new System.Windows.Forms.TabPage[MyTabControl.TabCount];
            for (int i = 0; i < orderarray.Length; i++)
                tpArray[i] = new System.Windows.Forms.TabPage(orderarray[i]);

            for (int x = 0; x < MyTabControl.TabCount; x++)
            {
                foreach (System.Windows.Forms.TabPage p in MyTabControl.TabPages)
                {
                    if (p.Name == orderarray[x])
                        tpArray[x] = p;
                }
            }



            for (int x = 0; x < MyTabControl.TabCount; x++)
            {
                MyTabControl.TabPages[x] = tpArray[x];

            }

            MyTabControl.SelectedTab = orgselected;
        }

        /// <summary>
        /// Writes only after a change. When fewer rows exist for this form type and profile than
        /// there are tabs, one row per tab is inserted with index and page Name; otherwise existing
        /// rows are updated index by index.
        /// </summary>
        protected virtual void SaveTabControlOrder()
        {
            if (!tcOrderWasChanged)
                return;

            if (Int32.Parse(dbConn.gettext(@"SELECT COUNT(*) FROM tabcontrolorder t, profiles p WHERE t.aTabControlGuid=? AND t.ProfileID=p.ProfileID AND p.ProfileID=" + user.ProfileID.ToString(),
                                            new DatabaseLibrary.Parameter("aTabControlGuid", this.GetType().FullName))) < MyTabControl.TabPages.Count)
            {
                for (int i = 0; i < MyTabControl.TabPages.Count; i++)
                {
                    this.dbConn.InsertValues("tabcontrolorder",
                        new DatabaseLibrary.Parameter("aTabControlGuid", this.GetType().FullName),
                        new DatabaseLibrary.Parameter("ProfileID", user.ProfileID),
                        new DatabaseLibrary.Parameter("Tabindex", i),
                        new DatabaseLibrary.Parameter("aTabPage", MyTabControl.TabPages[i].Name)
                    );
                }
            }
            else
            {
                //update
                for (int i = 0; i < MyTabControl.TabPages.Count; i++)
                {
                    this.dbConn.UpdateValues("tabcontrolorder", "ProfileID=" + User.Current.ProfileID.ToString() + " AND aTabControlGuid='" + this.GetType().FullName + "' AND TabIndex=" + i.ToString(),
                        new DatabaseLibrary.Parameter("aTabPage", MyTabControl.TabPages[i].Name)
                        );
                }
            } //else: if (Int32.Parse(dbConn.gettext( ...
        } //protected virtual void SaveTabControlOrder()

        /// <summary>
        /// Reads stored page names in TabIndex order. A count different from the current tab count,
        /// or names matching no page, discards the stored order, which also marks it changed so it
        /// is rewritten on close.
        /// </summary>
        private void LoadTabControlOrder()
        {
            DB_Connection dbconn = User.Current.Datenbankverbindung;

            System.Collections.IList il = dbconn.getSingleColumn_Raw("SELECT DISTINCT aTabPage FROM " +
                "tabcontrolorder WHERE aTabControlGuid=? AND ProfileID=" + User.Current.ProfileID.ToString() +
                " ORDER BY TabIndex", new DatabaseLibrary.Parameter("aTabControlGuid", this.GetType().FullName));

            if (il.Count == 0)
                return;

            //checken ob die Anzahl Tabpages noch gleich ist
            if (il.Count != MyTabControl.TabCount)
            {
                DeleteTabControlOrder();
                return;
            }
            int i = 0;
            int m = 0;
            foreach (string s in il)
            {
                foreach (Object o in MyTabControl.TabPages)
                {
                    if (((System.Windows.Forms.TabPage)o).Name.Equals(s))
                        m++;


                }
            }


            // m counts name matches; with unique page names it reaches il.Count only when every
            // stored name still exists.
            if (m < il.Count)
            {
                DeleteTabControlOrder();
                return;
            }


            string[] orderarray = new string[MyTabControl.TabCount];
            i = 0;
            foreach (string s in il)
            {
                orderarray[i] = s;
                i++;
            }
            SetTabPageOrder(orderarray);
        }

        /// <summary>
        /// A failed delete is reported and the connection rolled back; the order still counts as
        /// changed.
        /// </summary>
        private void DeleteTabControlOrder()
        {
            this.tcOrderWasChanged = true;

            try
            {
                dbConn.DeleteMultipleRows("tabcontrolorder", "ProfileID=" + User.Current.ProfileID.ToString() + " AND aTabControlGuid='" + this.GetType().FullName + "'");
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
                dbConn.Rollback();
            }
        }

        /// <summary>
        /// With one tab or none the entry is added disabled, since there is nothing to reorder.
        /// </summary>
        private void ContextMenuHinzufügen()
        {
            tabPageContextMenu = new ContextMenu();
            MyTabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabControl_MouseUp);

            if (MyTabControl.TabCount > 1)
                tabPageContextMenu.MenuItems.Add("Karteikarten anordnen", new System.EventHandler(this.TabControl_Anpassen));
            else
            {
                MenuItem emptyItem = new MenuItem(Sprachtools.Translate("Karteikarten anordnen"));
                emptyItem.Enabled = false;
                tabPageContextMenu.MenuItems.Add(emptyItem);
            }
        }

        /// <summary>
        /// Finds the tab header under the mouse using each GetTabRect, left and top inclusive,
        /// right and bottom exclusive. When a header was hit the menu is rebuilt so it follows the
        /// current tab count; the menu opens on any right click in the control.
        /// </summary>
        private void TabControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            helppage = null;
            for (int i = 0; i < MyTabControl.TabCount; i++)
            {
                if (MyTabControl.GetTabRect(i).X <= e.X)
                {
                    if (MyTabControl.GetTabRect(i).X + MyTabControl.GetTabRect(i).Width > e.X)
                    {
                        if (MyTabControl.GetTabRect(i).Y <= e.Y)
                        {
                            if (MyTabControl.GetTabRect(i).Y + MyTabControl.GetTabRect(i).Height > e.Y)
                            {
                                helppage = (System.Windows.Forms.TabPage)MyTabControl.GetControl(i); break;
                            }
                        }
                    }
                }
            }

            if (helppage != null)
            {
                tabPageContextMenu.MenuItems.Clear();
                if (MyTabControl.TabCount > 1)
                    tabPageContextMenu.MenuItems.Add("Karteikarten anordnen", new System.EventHandler(this.TabControl_Anpassen));
                else
                {
                    MenuItem emptyItem = new MenuItem(Sprachtools.Translate("Karteikarten anordnen"));
                    emptyItem.Enabled = false;
                    tabPageContextMenu.MenuItems.Add(emptyItem);
                }

            }
            if (e.Button == MouseButtons.Right)
                tabPageContextMenu.Show(MyTabControl, new Point(e.X, e.Y));
        }

        private void TabControl_Anpassen(object sender, System.EventArgs e)
        {
            TabControlEditor tabControlEditor = new TabControlEditor(MyTabControl);
            if (tabControlEditor.ShowDialog() == DialogResult.OK)
            {
                SetTabPageOrder(tabControlEditor.PageOrderArray);
                tcOrderWasChanged = true;
            }
        }
        /// <summary>
        /// Translation runs after the base Load handlers have run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Sprachtools.ControlÜbersetzen(this);
        }

        private void miDatensatzÄnderungen_Click(object sender, EventArgs e)
        {
            OnÄnderungsHistorie();
        }

        private void miÄnderungsübersicht_Click(object sender, EventArgs e)
        {
            OnÄnderungsÜbersicht();
        }

        /// <summary>
        /// Each role and page pair removes the page when the role is given and lacks read
        /// permission; a null role leaves its page untouched.
        /// </summary>
        protected void TabPagesAnzeigeAnpassen(FenvitoTabControl tcFormular, string rolle1, string rolle2, string rolle3, string rolle4, string rolle5, string rolle6,
                                               TabPage tp1, TabPage tp2, TabPage tp3, TabPage tp4, TabPage tp5, TabPage tp6)
        {
            if (rolle1 != null && !User.Current.RolePermission(rolle1, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp1);
            if (rolle2 != null && !User.Current.RolePermission(rolle2, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp2);
            if (rolle3 != null && !User.Current.RolePermission(rolle3, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp3);
            if (rolle4 != null && !User.Current.RolePermission(rolle4, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp4);
            if (rolle5 != null && !User.Current.RolePermission(rolle5, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp5);
            if (rolle6 != null && !User.Current.RolePermission(rolle6, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp6);
        }

        /// <summary>
        /// With a list, edit is enabled only when the current role may write, an item is selected
        /// and the permission set allows Edit; a null button is skipped. Without a list the
        /// overload below applies the same rule minus the selection.
        /// </summary>
        protected void ButtonsAnpassen(FenvitoListView ActiveList, ToolBarButton buBearb)
        {
            if (ActiveList != null)
            {
                if (buBearb != null)
                    buBearb.Enabled = User.Current.RolePermission(aktRolle, RoleAccess.Write) && ActiveList.SelectedItems.Count > 0 && dsPermSet != null && dsPermSet.Edit;
            }
            else
                ButtonsAnpassen(buBearb);
        }

        protected void ButtonsAnpassen(ToolBarButton buBearb)
        {
            buBearb.Enabled = User.Current.RolePermission(aktRolle, RoleAccess.Write) && dsPermSet.Edit;
        }

        /// <summary>
        /// Picks the first of rolle1 to rolle6 the user may read and that is not null, falling back
        /// to Rolle.
        /// </summary>
        protected void RolleBeimStartFestlegen(string Rolle, string rolle1, string rolle2, string rolle3, string rolle4, string rolle5, string rolle6)
        {
            if (User.Current.RolePermission(rolle1, RoleAccess.Read) && rolle1 != null)
                aktRolle = rolle1;
            else if (User.Current.RolePermission(rolle2, RoleAccess.Read) && rolle2 != null)
                aktRolle = rolle2;
            else if (User.Current.RolePermission(rolle3, RoleAccess.Read) && rolle3 != null)
                aktRolle = rolle3;
            else if (User.Current.RolePermission(rolle4, RoleAccess.Read) && rolle4 != null)
                aktRolle = rolle4;
            else if (User.Current.RolePermission(rolle5, RoleAccess.Read) && rolle5 != null)
                aktRolle = rolle5;
            else if (User.Current.RolePermission(rolle6, RoleAccess.Read) && rolle6 != null)
                aktRolle = rolle6;
            else
                aktRolle = Rolle;

        }


        /// <summary>
        /// Both arguments must be non-empty. Returns a fixed 70x36 button with image on top, text
        /// at the bottom and Magenta as transparent color.
        /// </summary>
        public System.Windows.Forms.ToolStripButton NewToolStripButton(string VariablenName, string Buttontext)
        {
            if (String.IsNullOrEmpty(VariablenName))
                throw new ArgumentException(WindowsControlLibrary.Globalization.Sprachtools.Translate("Der Parameter 'VariablenName' ist ungültig."));
            if (String.IsNullOrEmpty(Buttontext))
                throw new ArgumentException(WindowsControlLibrary.Globalization.Sprachtools.Translate("Der Parameter 'Buttontext' ist ungültig."));
            return new System.Windows.Forms.ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                ImageAlign = ContentAlignment.TopCenter,
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = Color.Magenta,
                Name = VariablenName,
                Size = new System.Drawing.Size(70, 36),
                Text = Buttontext,
                TextAlign = ContentAlignment.BottomCenter,
                TextImageRelation = TextImageRelation.Overlay
            };

        }
        #region start

        private void FenvitoBaseForm_Load(object sender, EventArgs e)
        {
        }

        #endregion
        public int FormNr
        {
            set { formNr = value; }
            get { return formNr; }
        }

		/// <summary>
		/// Ressourcen bereinigen
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            // The permission set is released on every call, also when disposing is false;
            // components and the tooltip only when disposing. A garbage collection is forced after
            // base disposal.
            FenvitoBaseForm2.PerfLogger(this, 'D');

            if (dsPermSet != null)
            {
                dsPermSet.Dispose();
                dsPermSet = null;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }

                DisposeMenuItems();
            } //if (disposing)

			base.Dispose (disposing);
			HC_Support.ForceGC();
		} //protected override void Dispose(bool disposing)

#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenvitoBaseForm));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.buRefresh = new System.Windows.Forms.ToolBarButton();
            this.buNeu = new System.Windows.Forms.ToolBarButton();
            this.buBearbeiten = new System.Windows.Forms.ToolBarButton();
            this.buKopieren = new System.Windows.Forms.ToolBarButton();
            this.buSpeichern = new System.Windows.Forms.ToolBarButton();
            this.buVerwerfen = new System.Windows.Forms.ToolBarButton();
            this.buLöschen = new System.Windows.Forms.ToolBarButton();
            this.buÄnderungen = new System.Windows.Forms.ToolBarButton();
            this.menuÄnderungen = new System.Windows.Forms.ContextMenu();
            this.miDatensatzÄnderungen = new System.Windows.Forms.MenuItem();
            this.miÄnderungsübersicht = new System.Windows.Forms.MenuItem();
            this.buDrucken = new System.Windows.Forms.ToolBarButton();
            this.buHilfe = new System.Windows.Forms.ToolBarButton();
            this.buBeenden = new System.Windows.Forms.ToolBarButton();
            this.buAbbrechen = new System.Windows.Forms.Button();
            this.buOK = new System.Windows.Forms.Button();
            this.buErweitern = new System.Windows.Forms.Button();
            this.itemMenu = new System.Windows.Forms.ContextMenu();
            this.miNeu = new System.Windows.Forms.MenuItem();
            this.miBearbeiten = new System.Windows.Forms.MenuItem();
            this.miKopieren = new System.Windows.Forms.MenuItem();
            this.miDrucken = new System.Windows.Forms.MenuItem();
            this.miLöschen = new System.Windows.Forms.MenuItem();
            this.miSeparator1 = new System.Windows.Forms.MenuItem();
            this.miSeparator2 = new System.Windows.Forms.MenuItem();
            this.miSeparator3 = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.focusdummycontrol = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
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
            this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.buRefresh,
            this.buNeu,
            this.buBearbeiten,
            this.buKopieren,
            this.buSpeichern,
            this.buVerwerfen,
            this.buLöschen,
            this.buÄnderungen,
            this.buDrucken,
            this.buHilfe,
            this.buBeenden});
            this.toolBar.ButtonSize = new System.Drawing.Size(80, 40);
            this.toolBar.Divider = false;
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imageList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(808, 50);
            this.toolBar.TabIndex = 3;
            this.toolBar.Wrappable = false;
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // buRefresh
            // 
            this.buRefresh.ImageIndex = 19;
            this.buRefresh.Name = "buRefresh";
            this.buRefresh.Text = "Auswerten";
            this.buRefresh.ToolTipText = "Wertet die Daten aus";
            this.buRefresh.Visible = false;
            // 
            // buNeu
            // 
            this.buNeu.ImageIndex = 0;
            this.buNeu.Name = "buNeu";
            this.buNeu.Text = "Neu";
            this.buNeu.ToolTipText = "Erstellt einen neuen Datensatz";
            // 
            // buBearbeiten
            // 
            this.buBearbeiten.ImageIndex = 2;
            this.buBearbeiten.Name = "buBearbeiten";
            this.buBearbeiten.Text = "Bearbeiten";
            this.buBearbeiten.ToolTipText = "Den ausgewählten Datensatz bearbeiten";
            // 
            // buKopieren
            // 
            this.buKopieren.ImageIndex = 1;
            this.buKopieren.Name = "buKopieren";
            this.buKopieren.Text = "Kopieren";
            this.buKopieren.ToolTipText = "Erstellt eine Kopie des ausgewählten Datensatzes";
            this.buKopieren.Visible = false;
            // 
            // buSpeichern
            // 
            this.buSpeichern.ImageIndex = 3;
            this.buSpeichern.Name = "buSpeichern";
            this.buSpeichern.Text = "Speichern";
            this.buSpeichern.ToolTipText = "Den ausgewählten Datensatz speichern";
            // 
            // buVerwerfen
            // 
            this.buVerwerfen.ImageIndex = 4;
            this.buVerwerfen.Name = "buVerwerfen";
            this.buVerwerfen.Text = "Verwerfen";
            this.buVerwerfen.ToolTipText = "Verwirft alle Änderungen seit dem letzten Speichern";
            // 
            // buLöschen
            // 
            this.buLöschen.ImageIndex = 6;
            this.buLöschen.Name = "buLöschen";
            this.buLöschen.Text = "Löschen";
            this.buLöschen.ToolTipText = "Den ausgewählten Datensatz löschen";
            // 
            // buÄnderungen
            // 
            this.buÄnderungen.DropDownMenu = this.menuÄnderungen;
            this.buÄnderungen.ImageIndex = 18;
            this.buÄnderungen.Name = "buÄnderungen";
            this.buÄnderungen.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.buÄnderungen.Text = "Historie";
            this.buÄnderungen.ToolTipText = "Zeigt alle Änderungen dieses Datensatzes an";
            this.buÄnderungen.Visible = false;
            // 
            // menuÄnderungen
            // 
            this.menuÄnderungen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDatensatzÄnderungen,
            this.miÄnderungsübersicht});
            // 
            // miDatensatzÄnderungen
            // 
            this.miDatensatzÄnderungen.Enabled = false;
            this.miDatensatzÄnderungen.Index = 0;
            this.miDatensatzÄnderungen.Text = "Änderungen akt. Datensatz";
            this.miDatensatzÄnderungen.Click += new System.EventHandler(this.miDatensatzÄnderungen_Click);
            // 
            // miÄnderungsübersicht
            // 
            this.miÄnderungsübersicht.Index = 1;
            this.miÄnderungsübersicht.Text = "Änderungsübersicht";
            this.miÄnderungsübersicht.Click += new System.EventHandler(this.miÄnderungsübersicht_Click);
            // 
            // buDrucken
            // 
            this.buDrucken.ImageIndex = 8;
            this.buDrucken.Name = "buDrucken";
            this.buDrucken.Text = "Drucken";
            this.buDrucken.ToolTipText = "Den ausgewählten Datensatz ausdrucken";
            this.buDrucken.Visible = false;
            // 
            // buHilfe
            // 
            this.buHilfe.ImageIndex = 9;
            this.buHilfe.Name = "buHilfe";
            this.buHilfe.Text = "Hilfe";
            this.buHilfe.ToolTipText = "Ruft die Hilfe zu diesem Modul auf";
            // 
            // buBeenden
            // 
            this.buBeenden.ImageIndex = 10;
            this.buBeenden.Name = "buBeenden";
            this.buBeenden.Text = "Beenden";
            this.buBeenden.ToolTipText = "Beendet dieses Modul";
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.CausesValidation = false;
            this.buAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buAbbrechen.Location = new System.Drawing.Point(184, 352);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(72, 23);
            this.buAbbrechen.TabIndex = 45;
            this.buAbbrechen.Text = "Abbrechen";
            // 
            // buOK
            // 
            this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buOK.Location = new System.Drawing.Point(104, 352);
            this.buOK.Name = "buOK";
            this.buOK.Size = new System.Drawing.Size(72, 23);
            this.buOK.TabIndex = 43;
            this.buOK.Text = "OK";
            // 
            // buErweitern
            // 
            this.buErweitern.Location = new System.Drawing.Point(264, 352);
            this.buErweitern.Name = "buErweitern";
            this.buErweitern.Size = new System.Drawing.Size(32, 23);
            this.buErweitern.TabIndex = 44;
            this.buErweitern.Text = ">>";
            this.buErweitern.Click += new System.EventHandler(this.buErweitern_Click);
            // 
            // itemMenu
            // 
            this.itemMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNeu,
            this.miBearbeiten,
            this.miKopieren,
            this.miDrucken,
            this.miLöschen});
            this.itemMenu.Popup += new System.EventHandler(this.itemMenu_Popup);
            // 
            // miNeu
            // 
            this.miNeu.Index = 0;
            this.miNeu.Text = "<Neu>";
            this.miNeu.Click += new System.EventHandler(this.miNeu_Click);
            // 
            // miBearbeiten
            // 
            this.miBearbeiten.Index = 1;
            this.miBearbeiten.Text = "<Bearbeiten>";
            this.miBearbeiten.Click += new System.EventHandler(this.miBearbeiten_Click);
            // 
            // miKopieren
            // 
            this.miKopieren.Index = 2;
            this.miKopieren.Text = "<Kopieren>";
            this.miKopieren.Click += new System.EventHandler(this.miKopieren_Click);
            // 
            // miDrucken
            // 
            this.miDrucken.Index = 3;
            this.miDrucken.Text = "<Drucken>";
            this.miDrucken.Click += new System.EventHandler(this.miDrucken_Click);
            // 
            // miLöschen
            // 
            this.miLöschen.Index = 4;
            this.miLöschen.Text = "<Löschen>";
            this.miLöschen.Click += new System.EventHandler(this.miLöschen_Click);
            // 
            // miSeparator1
            // 
            this.miSeparator1.Index = -1;
            this.miSeparator1.Text = "-";
            // 
            // miSeparator2
            // 
            this.miSeparator2.Index = -1;
            this.miSeparator2.Text = "-";
            // 
            // miSeparator3
            // 
            this.miSeparator3.Index = -1;
            this.miSeparator3.Text = "-";
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 0;
            this.toolTip.ShowAlways = true;
            // 
            // focusdummycontrol
            // 
            this.focusdummycontrol.Location = new System.Drawing.Point(24, 8);
            this.focusdummycontrol.Name = "focusdummycontrol";
            this.focusdummycontrol.Size = new System.Drawing.Size(176, 24);
            this.focusdummycontrol.TabIndex = 46;
            this.focusdummycontrol.Text = "<bitte nicht verwenden!>";
            // 
            // FenvitoBaseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(808, 381);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.buAbbrechen);
            this.Controls.Add(this.buOK);
            this.Controls.Add(this.buErweitern);
            this.Controls.Add(this.focusdummycontrol);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FenvitoBaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.FenvitoBaseForm_Deactivate);
            this.Load += new System.EventHandler(this.FenvitoBaseForm_Load);
            this.Resize += new System.EventHandler(this.FenvitoBaseForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

		} //private void InitializeComponent()
#endregion
    } //public class FenvitoBaseForm : System.Windows.Forms.Form, IBaseForm
} //namespace WindowsControlLibrary.Base
