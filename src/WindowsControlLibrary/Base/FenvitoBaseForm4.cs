/*
 * Provides a Windows Forms base window for record-editing modules: it builds a standard toolbar
 * (new, edit, copy, save, discard, delete, history, print, help, exit), a list context menu and a
 * keyboard dispatcher, and routes all of them through the same On… methods that check permissions
 * and button state before calling virtual hooks such as Neu, Speichern or Löschen that derived
 * forms override. A derived form calls InitFenvitoBaseClass with its search panel and tab control.
 * That call creates the DatensatzPermSet, picks the manual type from the licence and loads stored
 * window values and tab order, so the permission checks and layout only take effect after it. The
 * fields editiermodus, isLoading and pageflag are shared state that decide whether control changes
 * mark the current record as modified. Closing asks whether to save, leaves edit mode and writes
 * the user settings back to the database. A static PerfLogger writes lifecycle events for each
 * form when a registry switch is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using DatabaseLibrary.Tools;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Misc;
using CallaTia;

namespace WindowsControlLibrary.Base
{
    /// <summary>
    /// Derived forms supply the record through the Datensatz override and their behaviour through
    /// the virtual hooks; with no current user the constructors stop early, and the form then has
    /// no connection, user or permission set.
    /// </summary>
    public class FenvitoBaseForm4 : Form, IBaseForm, IPerfLogger, WindowsControlLibrary.Interfaces.IFenvitoBaseForm, IDatensatzPermSet
    {
        #region Ereignisse

        // Alle Konstruktoren
        #region Konstruktoren
        public FenvitoBaseForm4()
        {
            Measure.StartSequence("FormStart", this, (Control)null);
            this.InitializeComponent();

            // Without a logged-in user the form is left as InitializeComponent built it, for
            // example when a designer creates it; user, dbConn and rolle stay unset and PermSet
            // returns null.
            if (User.Current == null) return;

            // ToolstripLayout setzen
            this.toolStripBase.RenderMode = ToolStripRenderMode.Professional;
            this.toolStripBase.Renderer = new ColorRenderer();
            // 'Inhaltlose' Lizenz setzen
            this.lizenzTyp = 0;
            this.lizenzTypen = new LizenzTyp[1];
            this.rolle = Rolle.Null;
            this.user = User.Current;
            this.dbConn = User.Current.Datenbankverbindung;

            // The 'O' tag is the one that makes PerfLogger give this form its sequence number, so
            // it must run before any other PerfLogger call for the form.
            PerfLogger(this, 'O');
            this.Load += this.FenvitoBaseForm4_Load;
        }

        /// <summary>
        /// Wraps the single licence in an array and turns the role name into a Rolle through
        /// Rolle.Converter before delegating to the main constructor.
        /// </summary>
        public FenvitoBaseForm4(LizenzTyp Lizenztyp, string Role) : this(new LizenzTyp[] { Lizenztyp }, Benutzerverwaltung.Rolle.Converter(Role))
        {
        }

        public FenvitoBaseForm4(LizenzTyp Lizenztyp, Rolle Rolle) : this(new LizenzTyp[] { Lizenztyp }, Rolle)
        {
        }

        public FenvitoBaseForm4(LizenzTyp[] Lizenztypen, string Role) : this(Lizenztypen, Benutzerverwaltung.Rolle.Converter(Role))
        {
        }

        /// <summary>
        /// Main constructor; every other licence constructor ends here, and the order matters
        /// because GetLizenzTyp reads lizenzTypen and User.Current, which are only valid after the
        /// early return.
        /// </summary>
        public FenvitoBaseForm4(LizenzTyp[] Lizenztypen, Rolle Rolle)
        {
            Measure.StartSequence("FormStart", this, (Control)null);
            this.InitializeComponent();

            if (User.Current == null) return;

            // ToolstripLayout setzen
            this.toolStripBase.RenderMode = ToolStripRenderMode.Professional;
            this.toolStripBase.Renderer = new ColorRenderer();

            // A single click on Beenden only starts a close timer, while a double click stops that
            // timer and closes at once, so both clicks of a double click don't trigger two
            // separate close paths.
            this.tsBeenden.Click += this.tsBeenden_Click;
            this.tsBeenden.DoubleClickEnabled = true;
            this.tsBeenden.DoubleClick += this.tsBeenden_DoubleClick;

            this.lizenzTypen = (Lizenztypen);
            // For terminal-server users this can throw a LicenseException, which then escapes the
            // constructor and the form is never shown.
            this.lizenzTyp = this.GetLizenzTyp();
            // A null role is replaced by Rolle.Null so later code such as Form_Legacy_Rolle and
            // the permission set never receive null.
            this.rolle = Rolle != null ? Rolle : Rolle.Null;
            this.user = User.Current;
            this.dbConn = User.Current.Datenbankverbindung;

            PerfLogger(this, 'O');
            this.Load += this.FenvitoBaseForm4_Load;
        }

        /// <summary>
        /// The user argument is not stored; the form takes its user and connection from
        /// User.Current like every other constructor.
        /// </summary>
        public FenvitoBaseForm4(User user, LizenzTyp Lizenztyp, string Role) : this(new LizenzTyp[] { Lizenztyp }, Benutzerverwaltung.Rolle.Converter(Role))
        {
        }

        public FenvitoBaseForm4(User User, LizenzTyp Lizenztyp, Rolle Rolle) : this(new LizenzTyp[] { Lizenztyp }, Rolle)
        {
        }
        #endregion
        #endregion

        // Alle Properties
        #region Properties

        private static Form mainWindow;

        /// <summary>
        /// Stays null until InitializeCustomizing is called; InitializeSynapse then returns true
        /// without asking anything, and LeereMaskeLaden skips RecordVoided.
        /// </summary>
        public Customizing.Base Customizing
        {
            get { return this._customizing; }
        }

        private Customizing.Base _customizing = null;

        public Base.Helper.HandBuchTyp HandBuchTyp
        {
            get { return this.handBuchTyp; }
            set { this.handBuchTyp = value; }
        }

        /// <summary>
        /// Returns the right-hand panel when a derived form has set RechteSeite, otherwise the tab
        /// control passed to InitFenvitoBaseClass, which may also be null.
        /// </summary>
        public Control TabControlOderPanel
        {
            get
            {
                return this.RechteSeite == null ? this.myTabControl : this.RechteSeite;
            }
        }

        public TabControl MyTabControl
        {
            get { return this.myTabControl; }
        }

        public SuchPanel MySuchPanel
        {
            get { return this.mySuchPanel; }
            set { this.mySuchPanel = value; }
        }

        public Button ButtonErweitern
        {
            get { return this.buErweitern; }
        }

        protected LizenzTyp LizenzTyp
        {
            get { return this.lizenzTyp; }
        }

        protected Rolle Form_Rolle
        {
            get { return rolle; }
        }

        /// <summary>
        /// Creates the permission set lazily when InitFenvitoBaseClass has not yet done so; in that
        /// case the search flag is true only when the form is in search-dialog mode and
        /// SecurityLevel is 2. A disposed form or a missing user yields null, so callers in the On…
        /// methods need a live, logged-in form.
        /// </summary>
        public DatensatzPermSet PermSet
        {
            get
            {
                if (this.IsDisposed) return null;

                if (this.dsPermSet == null && User.Current != null)
                {
                    this.dsPermSet = new DatensatzPermSet(this.rolle, this.lizenzTypen, suchDialogModus && SecurityLevel == 2, this);
                }
                return this.dsPermSet;
            }
        }

        public virtual IDatabaseRow Record
        {
            get
            {
                return this.Datensatz;
            }
        }

        /// <summary>
        /// Returns null by default; DatensatzWurdeVerändert, Speicherabfrage, BearbeitenVerlassen
        /// and the discard key all treat null as having no record to save or mark.
        /// </summary>
        protected virtual IDatensatz Datensatz { get { return null; } }

        public static Form MainWindow
        {
            get { return mainWindow; }
            set { mainWindow = value; }
        }

        /// <summary>
        /// The setter only writes when the value differs; nothing in this class reads the value
        /// apart from the getter.
        /// </summary>
        public virtual FormWindowState FwsOnDeactivate
        {
            get { return (this.fwsOnDeactivate); }
            set
            {
                if (this.fwsOnDeactivate != value) this.fwsOnDeactivate = value;
            }
        }

        public virtual WindowsControlLibrary.FenvitoListView ActiveListView
        {
            get { return (this.mySuchPanel != null) ? this.mySuchPanel.ActiveListView : null; }
        }

        /// <summary>
        /// The setter writes anzeigen2 even for FenvitoBaseForm3 instances, where the getter
        /// ignores it, so setting the value has no visible effect on those forms.
        /// </summary>
        protected bool anzeigen
        {
            get
            {
                // Forms of type FenvitoBaseForm3 derive the display state from their window state.
                // Only other forms use the stored anzeigen2 field.
                var zbf3 = this as FenvitoBaseForm3;
                if (zbf3 == null) return this.anzeigen2;
                return (zbf3.GetZWFS() != FenvitoFormWindowState.SucheDialogOhneToolbar);
            }
            set { if (this.anzeigen2 != value) this.anzeigen2 = value; }
        }

        /// <summary>
        /// Exposes anzeigen publicly; ProcessFenvitoKeys uses it to decide whether the save key
        /// confirms a search dialog.
        /// </summary>
        public bool Extended
        {
            get { return this.anzeigen; }
        }

        public bool IgnoreVerwerfenLeaveEditmode
        {
            get { return this.ignoreVerwerfen; }
            set { this.ignoreVerwerfen = value; }
        }

        public bool IsEditiermodus
        {
            get { return this.editiermodus; }
        }

        public bool IsLoading
        {
            get { return this.isLoading; }
            set { this.isLoading = value; }
        }

        /// <summary>
        /// When false, Editiermodus(false) keeps the lock of a lockable record instead of calling
        /// LeaveEditmode on it.
        /// </summary>
        public bool AutoLeaveEditiermodus { get; set; } = true;

        /// <summary>
        /// Read only by the lazy PermSet getter; a value of 2 combined with search-dialog mode
        /// creates the permission set in search mode.
        /// </summary>
        protected int SecurityLevel { get; set; } = 1;

        /// <summary>
        /// Static, so the flag is shared by all open forms; OnDrucken and OnSchnelldrucken set it
        /// to true only while a fallback Drucken runs and reset it in finally.
        /// </summary>
        public static bool Schnelldruck { get; set; } = false;
        public static bool SchnelldruckVorschauDisabled { get; set; } = false;

        protected bool SuchDialogModus
        {
            get { return suchDialogModus; }
        }

        protected int BenutzerContextMenüItemIndex
        {
            get { return this.benutzerMenüItemIndex; }
        }

        /// <summary>
        /// Assigned by PerfLogger from a process-wide counter when a form is opened with logging
        /// enabled; it stays 0 otherwise.
        /// </summary>
        public int FormNr { get => formNr; set => formNr = value; }

        /// <summary>
        /// Lower-cases the control name and removes every "formular", e.g. "ArtikelFormular" gives
        /// "artikelformular" and then "artikel"; SprungMarkeAuslesen builds help anchors from it.
        /// </summary>
        private string FormularName
        {
            get { return this.Name.ToLower().Replace("formular", ""); }
        }

        /// <summary>
        /// Reads a non-public Control property by reflection; if the runtime lacks that property
        /// GetProperty returns null and the call throws a NullReferenceException.
        /// </summary>
        public bool IsLayoutSuspended
        {
            get
            {
                return (bool)typeof(Control).GetProperty("IsLayoutSuspended", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this, null);
            }
        }
        #endregion

        #region Private

        #region Variablen
        /// <summary>
        /// A shared key-binding instance; the lookups in this class go through the static
        /// FenvitoTastenBelegung.GetKey rather than through this field.
        /// </summary>
        public static readonly FenvitoTastenBelegung TastenBelegung = new FenvitoTastenBelegung();

        /// <summary>
        /// counter numbers forms for the performance log across all instances; lckObj makes the
        /// increment and the FormNr assignment one step.
        /// </summary>
        private static int counter = 0;
        private static Object lckObj = new object();

        private IContainer components;
        /// <summary>
        /// A checkbox that only receives focus briefly in AktivesControlValidieren so the
        /// previously focused control loses focus and runs its validation.
        /// </summary>
        private CheckBox focusdummycontrol;
        public Button buAbbrechen;
        public Button buErweitern;
        public Button buOK;

        protected MenuItem miBearbeiten;
        protected MenuItem miDrucken;
        protected MenuItem miKopieren;
        protected MenuItem miLöschen;
        protected MenuItem miNeu;
        protected MenuItem miSeparator1;
        protected MenuItem miSeparator2;
        protected MenuItem miSeparator3;

        protected ContextMenu itemMenu;
        protected ImageList imageList;
        protected internal ToolTip toolTip;

        protected ToolStrip toolStripBase;
        protected ToolStripButton tsNeu;
        protected ToolStripButton tsBearbeiten;
        protected ToolStripButton tsSpeichern;
        protected ToolStripButton tsLöschen;
        protected ToolStripButton tsHilfe;
        protected ToolStripButton tsBeenden;
        protected ToolStripButton tsRefresh;
        protected ToolStripButton tsKopieren;
        protected ToolStripButton tsDrucken;
        protected ToolStripButton tsVerwerfen;
        protected ToolStripSplitButton tsÄnderungen;
        protected ToolStripMenuItem miDatensatzÄnderungen;
        protected ToolStripMenuItem miÄnderungsübersicht;
        protected Panel buttonpanel;

        /// <summary>
        /// Created on the first single click on Beenden and reused afterwards; it belongs to
        /// components, so Dispose releases it.
        /// </summary>
        private System.Windows.Forms.Timer timerFormClose;
        /// <summary>
        /// Cache filled by AktuellerDruckButton; once set, it is not searched again even if the
        /// toolbar changes.
        /// </summary>
        private ToolStripItem printToolStripItem;
        /// <summary>
        /// lv and oldMenu carry the list view and its own context menu from BeforeShowContextMenu
        /// to the deferred ContextMenuWiederherstellen.
        /// </summary>
        private ListView lv;
        private ContextMenu oldMenu;
        /// <summary>
        /// True only while the Verwerfen toolbar button is being handled, so Verwerfenabfrage can
        /// tell a button click apart from other callers.
        /// </summary>
        private bool tsVerwerfengeclickt;
        /// <summary>
        /// Index in itemMenu where menu items that derived forms insert in OnContextMenuAnpassen
        /// should start; BeforeShowContextMenu sets it each time the menu is rebuilt.
        /// </summary>
        private int benutzerMenüItemIndex;
        private int formNr;
        /// <summary>
        /// Filled by ControlÜbersetzen in OnLoad; SprungMarkeAuslesen prefers the text stored here
        /// for a tab page over its translated Text when building help anchors.
        /// </summary>
        private ZDictionary<object, string> dictCtrlText = new ZDictionary<object, string>();
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Builds the fixed set of controls: a toolbar whose item order defines the button order, a
        /// bottom panel with OK, Abbrechen and a hidden "&gt;&gt;" button, the list context menu
        /// with its three unattached separators, and the focus dummy. Refresh, copy, history and
        /// print start hidden, and derived forms show them as needed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new ImageList(this.components);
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
            this.toolStripBase = new System.Windows.Forms.ToolStrip();
            this.tsRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsNeu = new System.Windows.Forms.ToolStripButton();
            this.tsBearbeiten = new System.Windows.Forms.ToolStripButton();
            this.tsKopieren = new System.Windows.Forms.ToolStripButton();
            this.tsSpeichern = new System.Windows.Forms.ToolStripButton();
            this.tsVerwerfen = new System.Windows.Forms.ToolStripButton();
            this.tsLöschen = new System.Windows.Forms.ToolStripButton();
            this.tsÄnderungen = new System.Windows.Forms.ToolStripSplitButton();
            this.miDatensatzÄnderungen = new System.Windows.Forms.ToolStripMenuItem();
            this.miÄnderungsübersicht = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDrucken = new System.Windows.Forms.ToolStripButton();
            this.tsHilfe = new System.Windows.Forms.ToolStripButton();
            this.tsBeenden = new System.Windows.Forms.ToolStripButton();
            this.buttonpanel = new System.Windows.Forms.Panel();
            this.toolStripBase.SuspendLayout();
            this.buttonpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.CausesValidation = false;
            this.buAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buAbbrechen.Location = new System.Drawing.Point(182, 6);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(75, 23);
            this.buAbbrechen.TabIndex = 45;
            this.buAbbrechen.Text = "Abbrechen";
            // 
            // buOK
            // 
            this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buOK.Location = new System.Drawing.Point(104, 6);
            this.buOK.Name = "buOK";
            this.buOK.Size = new System.Drawing.Size(72, 23);
            this.buOK.TabIndex = 43;
            this.buOK.Text = "OK";
            // 
            // buErweitern
            // 
            this.buErweitern.Location = new System.Drawing.Point(263, 6);
            this.buErweitern.Name = "buErweitern";
            this.buErweitern.Size = new System.Drawing.Size(32, 23);
            this.buErweitern.TabIndex = 44;
            this.buErweitern.Text = ">>";
            this.buErweitern.Visible = false;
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
            // The tooltip timer of Mono refuses an autopop delay (10 x this) of 0; 500 is the default.
            this.toolTip.AutomaticDelay = 500;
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
            // toolStripBase
            // 
            this.toolStripBase.AutoSize = false;
            this.toolStripBase.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.toolStripBase.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRefresh,
            this.tsNeu,
            this.tsBearbeiten,
            this.tsKopieren,
            this.tsSpeichern,
            this.tsVerwerfen,
            this.tsLöschen,
            this.tsÄnderungen,
            this.tsDrucken,
            this.tsHilfe,
            this.tsBeenden});
            this.toolStripBase.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripBase.Location = new System.Drawing.Point(0, 0);
            this.toolStripBase.Name = "toolStripBase";
            this.toolStripBase.Size = new System.Drawing.Size(808, 45);
            this.toolStripBase.TabIndex = 47;
            this.toolStripBase.Text = "toolStripBase";
            this.toolStripBase.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripBase_ItemClicked);
            // 
            // tsRefresh
            // 
            this.tsRefresh.AutoSize = false;
            this.tsRefresh.Image = global::WindowsControlLibrary.Properties.Resources.Fernglas;
            this.tsRefresh.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRefresh.Name = "tsRefresh";
            this.tsRefresh.Size = new System.Drawing.Size(70, 36);
            this.tsRefresh.Text = "Auswerten";
            this.tsRefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsRefresh.ToolTipText = "Wertet die Daten aus";
            this.tsRefresh.Visible = false;
            // 
            // tsNeu
            // 
            this.tsNeu.AutoSize = false;
            this.tsNeu.Image = global::WindowsControlLibrary.Properties.Resources.neu2;
            this.tsNeu.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsNeu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsNeu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNeu.Name = "tsNeu";
            this.tsNeu.Size = new System.Drawing.Size(70, 36);
            this.tsNeu.Text = "Neu";
            this.tsNeu.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsNeu.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsNeu.ToolTipText = "Erstellt einen neuen Datensatz";
            // 
            // tsBearbeiten
            // 
            this.tsBearbeiten.AutoSize = false;
            this.tsBearbeiten.Image = global::WindowsControlLibrary.Properties.Resources.bearbeiten1;
            this.tsBearbeiten.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsBearbeiten.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBearbeiten.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBearbeiten.Name = "tsBearbeiten";
            this.tsBearbeiten.Size = new System.Drawing.Size(70, 36);
            this.tsBearbeiten.Text = "Bearbeiten";
            this.tsBearbeiten.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsBearbeiten.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsBearbeiten.ToolTipText = "Den ausgewählten Datensatz bearbeiten";
            // 
            // tsKopieren
            // 
            this.tsKopieren.AutoSize = false;
            this.tsKopieren.Image = global::WindowsControlLibrary.Properties.Resources.kopieren2;
            this.tsKopieren.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsKopieren.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsKopieren.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsKopieren.Name = "tsKopieren";
            this.tsKopieren.Size = new System.Drawing.Size(70, 36);
            this.tsKopieren.Text = "Kopieren";
            this.tsKopieren.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsKopieren.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsKopieren.ToolTipText = "Erstellt eine Kopie des ausgewählten Datensatzes";
            this.tsKopieren.Visible = false;
            // 
            // tsSpeichern
            // 
            this.tsSpeichern.AutoSize = false;
            this.tsSpeichern.Image = global::WindowsControlLibrary.Properties.Resources.Diskette_grau;
            this.tsSpeichern.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsSpeichern.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSpeichern.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSpeichern.Name = "tsSpeichern";
            this.tsSpeichern.Size = new System.Drawing.Size(70, 36);
            this.tsSpeichern.Text = "Speichern";
            this.tsSpeichern.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsSpeichern.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsSpeichern.ToolTipText = "Den ausgewählten Datensatz speichern";
            // 
            // tsVerwerfen
            // 
            this.tsVerwerfen.AutoSize = false;
            this.tsVerwerfen.Image = global::WindowsControlLibrary.Properties.Resources.abbrechen;
            this.tsVerwerfen.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsVerwerfen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsVerwerfen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsVerwerfen.Name = "tsVerwerfen";
            this.tsVerwerfen.Size = new System.Drawing.Size(70, 36);
            this.tsVerwerfen.Text = "Verwerfen";
            this.tsVerwerfen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsVerwerfen.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsVerwerfen.ToolTipText = "Verwirft alle Änderungen seit dem letzten Speichern";
            // 
            // tsLöschen
            // 
            this.tsLöschen.AutoSize = false;
            this.tsLöschen.Image = global::WindowsControlLibrary.Properties.Resources.Löschen2;
            this.tsLöschen.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsLöschen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsLöschen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLöschen.Name = "tsLöschen";
            this.tsLöschen.Size = new System.Drawing.Size(70, 36);
            this.tsLöschen.Text = "Löschen";
            this.tsLöschen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsLöschen.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsLöschen.ToolTipText = "Den ausgewählten Datensatz löschen";
            // 
            // tsÄnderungen
            // 
            this.tsÄnderungen.AutoSize = false;
            this.tsÄnderungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDatensatzÄnderungen,
            this.miÄnderungsübersicht});
            this.tsÄnderungen.Image = global::WindowsControlLibrary.Properties.Resources.Historie;
            this.tsÄnderungen.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsÄnderungen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsÄnderungen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsÄnderungen.Name = "tsÄnderungen";
            this.tsÄnderungen.Size = new System.Drawing.Size(81, 36);
            this.tsÄnderungen.Text = "Historie";
            this.tsÄnderungen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsÄnderungen.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsÄnderungen.ToolTipText = "Zeigt alle Änderungen dieses Datensatzes an";
            this.tsÄnderungen.Visible = false;
            // 
            // miDatensatzÄnderungen
            // 
            this.miDatensatzÄnderungen.BackColor = System.Drawing.SystemColors.Control;
            this.miDatensatzÄnderungen.Enabled = false;
            this.miDatensatzÄnderungen.Name = "miDatensatzÄnderungen";
            this.miDatensatzÄnderungen.Size = new System.Drawing.Size(221, 22);
            this.miDatensatzÄnderungen.Text = "Änderungen akt. Datensatz";
            this.miDatensatzÄnderungen.Click += new System.EventHandler(this.miDatensatzÄnderungen_Click);
            // 
            // miÄnderungsübersicht
            // 
            this.miÄnderungsübersicht.BackColor = System.Drawing.SystemColors.Control;
            this.miÄnderungsübersicht.Name = "miÄnderungsübersicht";
            this.miÄnderungsübersicht.Size = new System.Drawing.Size(221, 22);
            this.miÄnderungsübersicht.Text = "Änderungsübersicht";
            this.miÄnderungsübersicht.Click += new System.EventHandler(this.miÄnderungsübersicht_Click);
            // 
            // tsDrucken
            // 
            this.tsDrucken.AutoSize = false;
            this.tsDrucken.Image = global::WindowsControlLibrary.Properties.Resources.drucker;
            this.tsDrucken.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsDrucken.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsDrucken.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDrucken.Name = "tsDrucken";
            this.tsDrucken.Size = new System.Drawing.Size(70, 36);
            this.tsDrucken.Text = "Drucken";
            this.tsDrucken.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsDrucken.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsDrucken.ToolTipText = "Den ausgewählten Datensatz ausdrucken";
            this.tsDrucken.Visible = false;
            // 
            // tsHilfe
            // 
            this.tsHilfe.AutoSize = false;
            this.tsHilfe.Image = global::WindowsControlLibrary.Properties.Resources.help;
            this.tsHilfe.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsHilfe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsHilfe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsHilfe.Name = "tsHilfe";
            this.tsHilfe.Size = new System.Drawing.Size(70, 36);
            this.tsHilfe.Text = "Hilfe";
            this.tsHilfe.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsHilfe.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsHilfe.ToolTipText = "Ruft die Hilfe zu diesem Modul auf";
            // 
            // tsBeenden
            // 
            this.tsBeenden.AutoSize = false;
            this.tsBeenden.Image = global::WindowsControlLibrary.Properties.Resources.exit;
            this.tsBeenden.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsBeenden.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBeenden.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBeenden.Name = "tsBeenden";
            this.tsBeenden.Size = new System.Drawing.Size(70, 36);
            this.tsBeenden.Text = "Beenden";
            this.tsBeenden.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsBeenden.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsBeenden.ToolTipText = "Beendet dieses Modul";
            // 
            // buttonpanel
            // 
            this.buttonpanel.Controls.Add(this.buErweitern);
            this.buttonpanel.Controls.Add(this.buOK);
            this.buttonpanel.Controls.Add(this.buAbbrechen);
            this.buttonpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonpanel.Location = new System.Drawing.Point(0, 345);
            this.buttonpanel.Name = "buttonpanel";
            this.buttonpanel.Size = new System.Drawing.Size(808, 36);
            this.buttonpanel.TabIndex = 48;
            // 
            // FenvitoBaseForm4
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(808, 381);
            this.Controls.Add(this.buttonpanel);
            this.Controls.Add(this.toolStripBase);
            this.Controls.Add(this.focusdummycontrol);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "FenvitoBaseForm4";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.FenvitoBaseForm4_Load);
            this.Resize += new System.EventHandler(this.FenvitoBaseForm4_Resize);
            this.toolStripBase.ResumeLayout(false);
            this.toolStripBase.PerformLayout();
            this.buttonpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Protected

        #region Variablen
        /// <summary>
        /// Default manual type; InitFenvitoBaseClass overwrites it from the upper bits of the
        /// licence type and OnHilfe passes it to the help window.
        /// </summary>
        protected Base.Helper.HandBuchTyp handBuchTyp = Base.Helper.HandBuchTyp.Admin;
        /// <summary>
        /// Remembers that the user cancelled or a save failed in Speicherabfrage; the next call
        /// then returns false once and clears the flag without asking again.
        /// </summary>
        private bool abgebrochen = false;
        protected bool editiermodus = false;
        /// <summary>
        /// Set while Nächster or Voriger moves the list selection, so loading the next record
        /// neither marks it modified nor makes BearbeitenVerlassen leave edit mode.
        /// </summary>
        protected bool pageflag = false;
        /// <summary>
        /// When true, the delete key triggers OnLöschen even if the active list view does not have
        /// focus.
        /// </summary>
        protected bool löschenPassthrough;

        /// <summary>
        /// Optional right-hand container; when a derived form sets it, it replaces the tab control
        /// in TabControlOderPanel and as the height source for the search panel.
        /// </summary>
        protected Control RechteSeite;
        protected User user;
        protected DB_Connection dbConn;

        protected TabControl myTabControl;
        protected SuchPanel mySuchPanel;

        protected bool isClosing = false;
        protected bool isLoading = false;
        public int StandardButtonsYSpace = 28;
        protected bool ignoreVerwerfen = false;

        public bool aktiv;
        /// <summary>
        /// Set by Control_MouseClick for at most one FenvitoBaseForm4 among the MDI children;
        /// clicking another registered form clears it on the others.
        /// </summary>
        public bool focused;
        public bool Showdialogmodus;
        /// <summary>
        /// Set when the user reorders tabs or a stored order is found invalid; SaveTabControlOrder
        /// only writes to the database when it is true.
        /// </summary>
        public bool TcOrderWasChanged;
        /// <summary>
        /// origTabControlWidth records the tab control width and maxwidth the form width at the
        /// time of InitFenvitoBaseClass.
        /// </summary>
        protected int clientsizewidth;
        protected int maxwidth;
        protected int origTabControlWidth;

        private ContextMenu tabPageContextMenu;
        protected FormWindowState fwsOnDeactivate = FormWindowState.Normal;
        protected LizenzTyp lizenzTyp;
        /// <summary>
        /// The licence types the form needs; GetLizenzTyp picks lizenzTyp from it, and the
        /// permission set and RemoveAllInstances receive the whole array.
        /// </summary>
        protected LizenzTyp[] lizenzTypen = new LizenzTyp[1];
        protected Rolle rolle;
        protected DatensatzPermSet dsPermSet;
        protected bool suchDialogModus = false;
        private BaseControls.FocusableGroupBox currentFocusableGroupBox;

        /// <summary>
        /// The role that ButtonsAnpassen checks for write permission; RolleBeimStartFestlegen and
        /// InitFenvitoBaseClass set it.
        /// </summary>
        protected Rolle AktRolle;
        #endregion

        #region Methoden
        public void ToolTips_übersetzten()
        {
            Globalization.Sprachtools.ToolTips_übersetzten(ref this.toolTip);
        }

        public void UpdateToolbarButtons()
        {
            this.UpdateButtons();
        }

        /// <summary>
        /// Empty hook that derived forms override to enable or disable their buttons; it is called
        /// after nearly every command, after mode changes and after a handled key.
        /// </summary>
        protected virtual void UpdateButtons()
        {
        }

        /// <summary>
        /// Only valid while currentFocusableGroupBox is set; the group box then decides alone
        /// whether new, edit and delete are enabled.
        /// </summary>
        private void UpdateCommandableControlButtons()
        {
            this.tsNeu.Enabled = this.currentFocusableGroupBox.CanExecuteCommand(BaseControls.ControlCommand.Neu);
            this.tsBearbeiten.Enabled = this.currentFocusableGroupBox.CanExecuteCommand(BaseControls.ControlCommand.Bearbeiten);
            this.tsLöschen.Enabled = this.currentFocusableGroupBox.CanExecuteCommand(BaseControls.ControlCommand.Löschen);
        }

        /// <summary>
        /// Prefixes the tooltip with the key text, e.g. "Erstellt einen neuen Datensatz" with "F7"
        /// becomes the translated "F7 - " followed by the translated original. A tooltip that
        /// already contains a hyphen is left alone, so repeated initialisation does not add a
        /// second prefix.
        /// </summary>
        protected void UpdateToolTip(ToolStripButton C, string Text)
        {
            if (C.ToolTipText.IndexOf("-") == -1)
                C.ToolTipText = Globalization.Sprachtools.Translate("{0} - ", Text) + Globalization.Sprachtools.TranslateVar(C.ToolTipText);
        }

        protected bool ValidateAllControls(Control C)
        {
            return FenvitoDialogHelper.ValidateAllControls(C);
        }

        protected void SetEditable(Control C, bool Editable)
        {
            FenvitoDialogHelper.SetEditable(C, Editable);
        }

        /// <summary>
        /// Combines the current button state with the permissions by AND, so it can only disable
        /// buttons and never re-enables one that a derived form has turned off.
        /// </summary>
        public void PrepareButtons(bool Suche)
        {
            // Before InitFenvitoBaseClass no permission set exists, so the buttons are left
            // unchanged.
            if (this.dsPermSet == null) return;

            // Search mode uses the Query_ permissions of the permission set and edit mode the
            // plain ones; copy counts as creating and discard as editing.
            if (Suche)
            {
                this.tsNeu.Enabled &= this.dsPermSet.Query_New;
                this.tsKopieren.Enabled &= this.dsPermSet.Query_New;
                this.tsDrucken.Enabled &= this.dsPermSet.Query_Read;
                this.tsBearbeiten.Enabled &= this.dsPermSet.Query_Edit;
                this.tsVerwerfen.Enabled &= this.dsPermSet.Query_Edit;
                this.tsLöschen.Enabled &= this.dsPermSet.Query_Delete;
            }
            else
            {
                this.tsNeu.Enabled &= this.dsPermSet.New;
                this.tsKopieren.Enabled &= this.dsPermSet.New;
                this.tsDrucken.Enabled &= this.dsPermSet.Read;
                this.tsBearbeiten.Enabled &= this.dsPermSet.Edit;
                this.tsVerwerfen.Enabled &= this.dsPermSet.Edit;
                this.tsLöschen.Enabled &= this.dsPermSet.Delete;
            }
        }

        /// <summary>
        /// Produces a button with the same size, image placement and text layout as the
        /// designer-made toolbar buttons; the caller must add it to a toolbar and set an image
        /// itself.
        /// </summary>
        public ToolStripButton NewToolStripButton(string VariablenName, string Buttontext)
        {
            if (string.IsNullOrEmpty(VariablenName))
                throw new ArgumentException(Globalization.Sprachtools.Translate("Der Parameter 'VariablenName' ist ungültig."));
            if (string.IsNullOrEmpty(Buttontext))
                throw new ArgumentException(Globalization.Sprachtools.Translate("Der Parameter 'Buttontext' ist ungültig."));

            return new ToolStripButton()
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                ImageAlign = ContentAlignment.TopCenter,
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = Color.Magenta,
                Name = VariablenName,
                Size = new Size(70, 36),
                Text = Buttontext,
                TextAlign = ContentAlignment.BottomCenter,
                TextImageRelation = TextImageRelation.Overlay
            };
        }

        /// <summary>
        /// Walks from the given type up through its base types and takes the first icon stored
        /// under "$this.Icon" in that type's resources. Exceptions from missing resource files are
        /// swallowed so the search continues with the base type; when no type up to Object has an
        /// icon it throws.
        /// </summary>
        protected int AddImageToImageList(Type Type)
        {
            for (Type t = Type; t != null; t = t.BaseType)
            {
                ResourceManager rm = new ResourceManager(t);
                try
                {
                    Icon icon = rm.GetObject("$this.Icon") as Icon;
                    if (icon != null) return this.AddImageToImageList(icon.ToBitmap());
                }
                catch { }
            }
            throw new FenvitoIllegalOperationException(Globalization.Sprachtools.Translate("Achtung! Die aufzurufende Formularklasse besitzt kein eigenes Icon."));
        }

        /// <summary>
        /// Returns the index of the added image, e.g. 0 for an empty list and 3 after three earlier
        /// images.
        /// </summary>
        protected int AddImageToImageList(Image Img)
        {
            this.imageList.Images.Add(Img);
            return this.imageList.Images.Count - 1;
        }

        /// <summary>
        /// Moving focus to the dummy checkbox forces the active control to lose focus and run its
        /// validation and leave handlers before a command uses its value. Focus is then given back,
        /// and if there was no active control the resulting exception is only traced.
        /// </summary>
        private void AktivesControlValidieren()
        {
            Control aktiv = this.ActiveControl;
            this.focusdummycontrol.Focus();
            try
            {
                if (!aktiv.IsDisposed) this.ActiveControl = aktiv;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Searches the toolbar for the first item whose name starts with "tsDrucken". When none
        /// exists, an unattached button with Available set to false stands in, so
        /// OnSchnelldrucken's Available check fails and quick print does nothing.
        /// </summary>
        private ToolStripItem AktuellerDruckButton()
        {
            if (this.printToolStripItem == null)
            {
                foreach (ToolStripItem item in this.toolStripBase.Items)
                {
                    if (item.Name.StartsWith("tsDrucken"))
                    {
                        this.printToolStripItem = item;
                        break;
                    }
                }
            }
            if (this.printToolStripItem == null)
            {
                this.printToolStripItem = new ToolStripButton();
                this.printToolStripItem.Available = false;
            }
            return this.printToolStripItem;
        }

        /// <summary>
        /// String overload; each role name goes through Rolle.Converter before the Rolle overload
        /// decides which pages to remove.
        /// </summary>
        protected void TabPagesAnzeigeAnpassen(BaseControls.FenvitoTabControl TCFormular, string Rolle1, string Rolle2, string Rolle3, string Rolle4, string Rolle5, string Rolle6, TabPage TP1, TabPage TP2, TabPage TP3, TabPage TP4, TabPage TP5, TabPage TP6)
        {
            this.TabPagesAnzeigeAnpassen(TCFormular, Benutzerverwaltung.Rolle.Converter(Rolle1), Benutzerverwaltung.Rolle.Converter(Rolle2), Benutzerverwaltung.Rolle.Converter(Rolle3), Benutzerverwaltung.Rolle.Converter(Rolle4), Benutzerverwaltung.Rolle.Converter(Rolle5), Benutzerverwaltung.Rolle.Converter(Rolle6), TP1, TP2, TP3, TP4, TP5, TP6);
        }

        /// <summary>
        /// Removes each tab page whose role the current user may not read; a null role keeps its
        /// page, and without a current user nothing is removed.
        /// </summary>
        protected void TabPagesAnzeigeAnpassen(BaseControls.FenvitoTabControl TCFormular, Rolle Rolle1, Rolle Rolle2, Rolle Rolle3, Rolle Rolle4, Rolle Rolle5, Rolle Rolle6, TabPage TP1, TabPage TP2, TabPage TP3, TabPage TP4, TabPage TP5, TabPage TP6)
        {
            if (User.Current == null) return;

            if (Rolle1 != null && !User.Current.RolePermission(Rolle1, RoleAccess.Read)) TCFormular.TabPages.Remove(TP1);
            if (Rolle2 != null && !User.Current.RolePermission(Rolle2, RoleAccess.Read)) TCFormular.TabPages.Remove(TP2);
            if (Rolle3 != null && !User.Current.RolePermission(Rolle3, RoleAccess.Read)) TCFormular.TabPages.Remove(TP3);
            if (Rolle4 != null && !User.Current.RolePermission(Rolle4, RoleAccess.Read)) TCFormular.TabPages.Remove(TP4);
            if (Rolle5 != null && !User.Current.RolePermission(Rolle5, RoleAccess.Read)) TCFormular.TabPages.Remove(TP5);
            if (Rolle6 != null && !User.Current.RolePermission(Rolle6, RoleAccess.Read)) TCFormular.TabPages.Remove(TP6);
        }

        /// <summary>
        /// The first of Rolle1 to Rolle6, in that order, for which the user has read permission
        /// becomes the active role; Rolle0 is the fallback when none qualifies.
        /// </summary>
        protected void RolleBeimStartFestlegen(string Rolle0, string Rolle1, string Rolle2, string Rolle3, string Rolle4, string Rolle5, string Rolle6)
        {
            if (User.Current.RolePermission(Rolle1, RoleAccess.Read) && Rolle1 != null)
                this.aktRolle = Rolle1;
            else if (User.Current.RolePermission(Rolle2, RoleAccess.Read) && Rolle2 != null)
                this.aktRolle = Rolle2;
            else if (User.Current.RolePermission(Rolle3, RoleAccess.Read) && Rolle3 != null)
                this.aktRolle = Rolle3;
            else if (User.Current.RolePermission(Rolle4, RoleAccess.Read) && Rolle4 != null)
                this.aktRolle = Rolle4;
            else if (User.Current.RolePermission(Rolle5, RoleAccess.Read) && Rolle5 != null)
                this.aktRolle = Rolle5;
            else if (User.Current.RolePermission(Rolle6, RoleAccess.Read) && Rolle6 != null)
                this.aktRolle = Rolle6;
            else
                this.aktRolle = Rolle0;
        }

        protected void RolleBeimStartFestlegen(Rolle Rolle0, Rolle Rolle1, Rolle Rolle2, Rolle Rolle3, Rolle Rolle4, Rolle Rolle5, Rolle Rolle6)
        {

            if (User.Current.RolePermission(Rolle1, RoleAccess.Read) && Rolle1 != null) this.AktRolle = Rolle1;
            else if (User.Current.RolePermission(Rolle2, RoleAccess.Read) && Rolle2 != null) this.AktRolle = Rolle2;
            else if (User.Current.RolePermission(Rolle3, RoleAccess.Read) && Rolle3 != null) this.AktRolle = Rolle3;
            else if (User.Current.RolePermission(Rolle4, RoleAccess.Read) && Rolle4 != null) this.AktRolle = Rolle4;
            else if (User.Current.RolePermission(Rolle5, RoleAccess.Read) && Rolle5 != null) this.AktRolle = Rolle5;
            else if (User.Current.RolePermission(Rolle6, RoleAccess.Read) && Rolle6 != null) this.AktRolle = Rolle6;
            else this.AktRolle = Rolle0;
        }

        /// <summary>
        /// Requires both write permission for the active role and Edit in the permission set, so it
        /// must only be called after InitFenvitoBaseClass has created dsPermSet.
        /// </summary>
        protected void ButtonsAnpassen(ToolStripButton BtnBearb)
        {
            BtnBearb.Enabled = User.Current.RolePermission(this.AktRolle, RoleAccess.Write) && this.dsPermSet.Edit;
        }

        /// <summary>
        /// With a list view, editing additionally needs at least one selected item; without a list
        /// view it falls back to the single-button overload.
        /// </summary>
        protected void ButtonsAnpassen(WindowsControlLibrary.FenvitoListView ActiveList, ToolStripButton BtnBearb)
        {
            if (ActiveList == null)
            {
                this.ButtonsAnpassen(BtnBearb);
                return;
            }
            if (BtnBearb == null) return;

            BtnBearb.Enabled = User.Current.RolePermission(this.AktRolle, RoleAccess.Write) &&
                ActiveList.SelectedItems.Count > 0 &&
                (this != null ? this.dsPermSet.Edit : false);
        }

        /// <summary>
        /// Connects the list to the right-click, Apps key and double-click handlers, all of which
        /// open the standard context menu through BeforeShowContextMenu.
        /// </summary>
        public void RegisterListView(System.Windows.Forms.ListView LV)
        {
            LV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActiveListView_KeyDown);
            LV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ActiveListView_MouseUp);
            LV.DoubleClick += new System.EventHandler(this.ActiveListView_DoubleClick);
        }

        /// <summary>
        /// Walks up the parent chain and ignores group boxes that sit inside a search panel, so
        /// only boxes on the edit side can take over the new, edit and delete buttons.
        /// </summary>
        public void RegisterEditableListView(BaseControls.FocusableGroupBox FGB)
        {
            for (Control Ctrl = FGB; Ctrl != null; Ctrl = Ctrl.Parent)
            {
                if (Ctrl is SuchPanel) return;
            }
            FGB.ActivatedChanged += this.fgb_ActivatedChanged;
        }

        /// <summary>
        /// Accepts either a Rolle or a role name; any other value, including null, is ignored and
        /// the active role stays unchanged.
        /// </summary>
        protected object aktRolle
        {
            get { return this.AktRolle; }
            set
            {
                if (value is Rolle)
                    this.AktRolle = value as Rolle;
                else if (value is string)
                    this.AktRolle = Benutzerverwaltung.Rolle.Converter(value as string);
                else return;
            }
        }

        protected string Form_Legacy_Rolle
        {
            get { return this.rolle.LegacyName; }
        }

        #endregion

        #region Ereignisbehandler
        /// <summary>
        /// Rebuilds the item texts each time the menu opens so they show the current key bindings;
        /// the tab character puts the key name in the shortcut column.
        /// </summary>
        private void itemMenu_Popup(object sender, System.EventArgs e)
        {
            this.miNeu.Text = Globalization.Sprachtools.Translate("Neu\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu).ToString());
            this.miBearbeiten.Text = Globalization.Sprachtools.Translate("Bearbeiten\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten).ToString());
            this.miLöschen.Text = Globalization.Sprachtools.Translate("Löschen");
            this.miLöschen.Shortcut = Shortcut.Del;
            this.miKopieren.Text = Globalization.Sprachtools.Translate("Kopieren");
            this.miKopieren.Shortcut = Shortcut.ShiftF5;
            this.miDrucken.Text = Globalization.Sprachtools.Translate("Drucken\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Drucken).ToString());
        }

        /// <summary>
        /// The bottom panel is shown only when at least one of OK, Abbrechen or "&gt;&gt;" is
        /// visible; outside search mode InitFenvitoBaseClass hides OK and Abbrechen before this
        /// runs.
        /// </summary>
        protected void FenvitoBaseForm4_Load(object sender, System.EventArgs e)
        {
            PerfLogger(this, 'L');
            this.buttonpanel.Visible = this.buOK.Visible || this.buAbbrechen.Visible || this.buErweitern.Visible;
        }

        private void FenvitoBaseForm4_Resize(object sender, System.EventArgs e)
        {
        }

        protected virtual void MaskenLaden()
        {
            //Code für das Laden der Felder
        }

        protected virtual void Bearbeiten()
        {
        }

        /// <summary>
        /// Derived forms return true on a successful save; Speicherabfrage and
        /// SpeicherabfrageOhneVerwerfen treat false as a failed save and keep the form open.
        /// </summary>
        protected virtual bool Speichern()
        {
            //Code für das Speichern
            return false;
        }

        protected virtual void Drucken()
        {
            //Drucken
        }

        /// <summary>
        /// Throwing NotImplementedException is the signal that OnDrucken and OnSchnelldrucken catch
        /// to fall back to Drucken with Schnelldruck set to true.
        /// </summary>
        protected virtual void Schnelldrucken()
        {
            throw new NotImplementedException();
        }

        protected virtual void Kopieren()
        {
            //Code für das Kopieren
        }

        protected virtual void Neu()
        {
            //Code für das Anlegen
        }

        protected virtual void Löschen()
        {
        }

        protected virtual void Verwerfen()
        {
            //Code für das Verwerfen
        }

        /// <summary>
        /// Restarts the search in the search panel; without a search panel nothing happens.
        /// </summary>
        protected virtual void Neuladen()
        {
            this.mySuchPanel?.SucheBeginnen();
        }

        /// <summary>
        /// In a search dialog, activating a list item closes the dialog with OK when the form is
        /// not in display mode or the search panel is extended; in every other case it opens the
        /// edit page.
        /// </summary>
        protected virtual void lv_ItemActivate(object sender, System.EventArgs e)
        {
            if (suchDialogModus)
            {
                if (!this.anzeigen || this.mySuchPanel.Extended)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
            }
            this.BearbeitungsseiteAnzeigen();
        }

        /// <summary>
        /// A double click on an empty area of the list, with nothing selected, opens the context
        /// menu, which then offers only the new entry.
        /// </summary>
        private void ActiveListView_DoubleClick(object sender, EventArgs e)
        {
            var listView = (WindowsControlLibrary.FenvitoListView)sender;
            if (listView.SelectedItems?.Count == 0)
            {
                this.BeforeShowContextMenu(listView);
            }
        }

        private void ActiveListView_KeyDown(object sender, KeyEventArgs e)
        {
            var listView = (WindowsControlLibrary.FenvitoListView)sender;
            if (e.KeyData == Keys.Apps)
            {
                this.BeforeShowContextMenu(listView);
            }
        }

        private void ActiveListView_MouseUp(object sender, MouseEventArgs e)
        {
            var listView = (WindowsControlLibrary.FenvitoListView)sender;
            if (e.Button == MouseButtons.Right)
            {
                this.BeforeShowContextMenu(listView);
            }
        }

        /// <summary>
        /// Only the first click after losing the flag does anything: it focuses this form and
        /// clears the flag on all other FenvitoBaseForm4 MDI children of MainWindow, which must be
        /// set for this to work.
        /// </summary>
        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.focused) return;

            this.focused = true;
            this.Focus();
            if (MainWindow.MdiChildren.Length > 1)
            {
                foreach (Form child in MainWindow.MdiChildren)
                {
                    if (child != this && child is FenvitoBaseForm4)
                        ((FenvitoBaseForm4)child).focused = false;
                }
            }
        }

        /// <summary>
        /// Always detaches from the previous group box first. A box is adopted only when it becomes
        /// active while the form is in edit mode; otherwise control goes back to the form's own
        /// UpdateButtons.
        /// </summary>
        private void fgb_ActivatedChanged(object sender, EventArgs e)
        {
            BaseControls.FocusableGroupBox fgb = (BaseControls.FocusableGroupBox)sender;
            if (this.currentFocusableGroupBox != null)
                this.currentFocusableGroupBox.StateChanged -= this.currentFocusableGroupBox_StateChanged;
            if (fgb.Activated && this.editiermodus)
            {
                this.currentFocusableGroupBox = fgb;
                this.currentFocusableGroupBox.StateChanged += this.currentFocusableGroupBox_StateChanged;
                this.UpdateCommandableControlButtons();
                return;
            }
            this.currentFocusableGroupBox = null;
            this.UpdateButtons();
        }

        #endregion

        #endregion

        #region Public

        #region Methoden
        public virtual void Archivieren() { }

        /// <summary>
        /// Connects every input control below the container to DatensatzWurdeVerändert; removing it
        /// later works because delegates for the same instance and method compare equal.
        /// </summary>
        public void ChangedHandlerInstallieren(Control Container)
        {
            WindowsControlLibrary.Misc.FenvitoDialogHelper.ChangedHandlerInstallieren(Container, new EventHandler(this.DatensatzWurdeVerändert));
        }

        public void ChangedHandlerDeinstallieren(Control Container)
        {
            WindowsControlLibrary.Misc.FenvitoDialogHelper.ChangedHandlerDeinstallieren(Container, new EventHandler(this.DatensatzWurdeVerändert));
        }

        public void DatensatzWurdeVerändert(object sender, EventArgs e)
        {
            this.DatensatzWurdeVerändert();
        }

        /// <summary>
        /// Marks the record only on the change from unmodified to modified, and only while the form
        /// is editing, not loading, not paging and not being disposed, so programmatic filling of
        /// the mask never counts as a user change.
        /// </summary>
        protected virtual void DatensatzWurdeVerändert()
        {
            if (this.Datensatz != null && !this.Datensatz.Modified && !this.isLoading && this.editiermodus && !this.pageflag && !this.Disposing)
            {
                this.Datensatz.SetModified();
                this.UpdateButtons();
            }
        }

        /// <summary>
        /// Attaches the handler to the control and recursively to every child that exists at this
        /// moment; controls added later are not covered.
        /// </summary>
        public void GotFocusHandlerInstallieren(Control Ctrl, EventHandler EventHandler)
        {
            Ctrl.GotFocus += EventHandler;
            foreach (Control cc in Ctrl.Controls)
                this.GotFocusHandlerInstallieren(cc, EventHandler);
        }

        public void LostFocusHandlerInstallieren(Control Ctrl, EventHandler EventHandler)
        {
            Ctrl.LostFocus += EventHandler;
            foreach (Control cc in Ctrl.Controls)
                this.LostFocusHandlerInstallieren(cc, EventHandler);
        }

        public void ClickHandlerInstallieren(Control Ctrl)
        {
            Ctrl.MouseClick += this.Control_MouseClick;
            foreach (Control cc in Ctrl.Controls)
                this.ClickHandlerInstallieren(cc);
        }

        /// <summary>
        /// Hides Form.ShowDialog, so only calls through this type get the owner logic. An existing
        /// live owner wins; otherwise the given owner is used when it is a live form or sits in a
        /// live parent form, and failing both the dialog opens without an explicit owner.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window DlgOwner)
        {
            Measure.StartSequence("FormShow", this, (Control)null);
            this.Showdialogmodus = true;

            if (this.Owner?.IsDisposed == false) return base.ShowDialog(null);

            if (this.Owner == null && DlgOwner != null)
            {
                if ((DlgOwner as Form)?.IsDisposed == false) return base.ShowDialog(DlgOwner);

                Form parentForm = (DlgOwner as ContainerControl)?.ParentForm;
                if (parentForm != null && !parentForm.IsDisposed) return base.ShowDialog(DlgOwner);
            }
            return base.ShowDialog();
        }
        #endregion
        #endregion

        #region Protected
        #region Methoden
        /// <summary>
        /// Leaves edit mode unless a paging move is running; afterwards a lockable record's lock is
        /// released even when pageflag prevented the mode change.
        /// </summary>
        protected virtual void BearbeitenVerlassen(bool Setprotected)
        {
            if (!this.pageflag)
            {
                if (Setprotected || this.Datensatz != null)
                    this.Editiermodus(false);
            }

            (this.Datensatz as ILockableDatensatz)?.LeaveEditmode();

            this.UpdateButtons();
        }

        protected virtual void BearbeitungsseiteAnzeigen()
        {
        }

        protected virtual void OnContextMenuAnpassen(WindowsControlLibrary.FenvitoListView LV)
        {
        }

        /// <summary>
        /// With no selection only the new entry is offered; with a selection the full menu is
        /// rebuilt from the toolbar's current visibility and enabled state. The loop then hides
        /// each separator that comes first or follows another separator, counting only visible
        /// items. For example, with new hidden and edit visible, the first separator is hidden and
        /// the second stays.
        /// </summary>
        protected virtual void BeforeShowContextMenu(WindowsControlLibrary.FenvitoListView LV)
        {
            try
            {
                if (LV.SelectedIndices.Count == 0)
                {
                    this.miNeu.Visible = this.tsNeu.Visible;
                    this.miNeu.Enabled = this.tsNeu.Enabled;

                    itemMenu.MenuItems.Clear();
                    // MenuItems.Add returns the new item's index, 0 here, so entries from derived
                    // forms are meant to start at index 1.
                    this.benutzerMenüItemIndex = this.itemMenu.MenuItems.Add(this.miNeu) + 1;
                }
                else
                {
                    this.miNeu.Visible = this.tsNeu.Visible;
                    this.miDrucken.Visible = this.tsDrucken.Visible;
                    this.miLöschen.Visible = this.tsLöschen.Visible;
                    this.miKopieren.Visible = this.tsKopieren.Visible;
                    this.miBearbeiten.Visible = this.tsBearbeiten.Visible;


                    this.miNeu.Enabled = this.tsNeu.Enabled;
                    this.miDrucken.Enabled = this.tsDrucken.Enabled;
                    this.miLöschen.Enabled = this.tsLöschen.Enabled;
                    this.miKopieren.Enabled = this.tsKopieren.Enabled;
                    this.miBearbeiten.Enabled = this.tsBearbeiten.Enabled;

                    this.itemMenu.MenuItems.Clear();
                    this.itemMenu.MenuItems.Add(this.miNeu);
                    this.itemMenu.MenuItems.Add(this.miSeparator1);
                    this.itemMenu.MenuItems.Add(this.miBearbeiten);
                    this.itemMenu.MenuItems.Add(this.miSeparator2);
                    // Entries that derived forms add are meant to go directly after the second
                    // separator, between edit and copy.
                    this.benutzerMenüItemIndex = this.miSeparator2.Index + 1;
                    this.itemMenu.MenuItems.Add(this.miKopieren);
                    this.itemMenu.MenuItems.Add(this.miDrucken);
                    this.itemMenu.MenuItems.Add(this.miSeparator3);
                    this.itemMenu.MenuItems.Add(this.miLöschen);

                    bool first = true;
                    foreach (MenuItem mi in this.itemMenu.MenuItems)
                    {
                        if (((mi.Text == "-") && first))
                        {
                            mi.Visible = false;
                        }

                        if (mi.Text == "-")
                        {
                            first = true;
                        }
                        else if (mi.Visible)
                        {
                            first = false;
                        }
                    }
                }
                this.OnContextMenuAnpassen(LV);

                Console.WriteLine("lv.ContextMenu==null");
                if (LV.ContextMenu == null)
                {
                    LV.ContextMenu = this.oldMenu;
                }

                // MergeMenu appends the list's own items after the standard entries; a list
                // without a menu (and none stored) shows the standard entries alone.
                // benutzerMenüItemIndex marks where entries added by derived forms begin.
                if (LV.ContextMenu != null)
                    this.itemMenu.MergeMenu(LV.ContextMenu);

                // The list's own menu is detached while the merged menu shows, so the list does
                // not also open its menu on the same right click. The restore is posted with
                // BeginInvoke so it runs only after the modal Show has returned.
                this.lv = LV;
                this.oldMenu = this.lv.ContextMenu;
                this.lv.ContextMenu = null;

                if (lv.Visible == true)
                {
                    this.itemMenu.Show(this.lv, this.lv.PointToClient(Cursor.Position));
                }
                this.lv.BeginInvoke(new MethodInvoker(this.ContextMenuWiederherstellen));
            }
            catch { }
        }

        /// <summary>
        /// Puts the stored menu back when the list still has none; if a menu has been assigned
        /// meanwhile, it sends an Enter keystroke instead and leaves that menu in place.
        /// </summary>
        private void ContextMenuWiederherstellen()
        {
            if (this.lv.ContextMenu == null)
            {
                this.lv.ContextMenu = this.oldMenu;
                return;
            }

            SendKeys.Send("{enter}");
        }

        /// <summary>
        /// Hooks the tab header right click; with a single tab page the reorder entry is added
        /// disabled because there is nothing to reorder.
        /// </summary>
        protected void ContextMenuHinzufügen()
        {
            this.tabPageContextMenu = new ContextMenu();
            this.myTabControl.MouseUp += new MouseEventHandler(this.TabControl_MouseUp);
            if (this.myTabControl.TabCount > 1)
            {
                this.tabPageContextMenu.MenuItems.Add(Globalization.Sprachtools.Translate("Karteikarten anordnen"), new EventHandler(this.TabControl_Anpassen));
                return;
            }
            MenuItem mi = new MenuItem(Globalization.Sprachtools.Translate("Karteikarten anordnen"));
            mi.Enabled = false;
            this.tabPageContextMenu.MenuItems.Add(mi);
        }

        protected virtual void BenutzereinstellungenLaden()
        {
            this.BenutzereinstellungenLaden(this.GetType(), null);
        }

        /// <summary>
        /// Nothing is loaded while the user object is being updated; GetWindowValues restores size
        /// and state, and tab order is loaded only for tab controls of exactly type
        /// FenvitoTabControl, not subclasses.
        /// </summary>
        protected virtual void BenutzereinstellungenLaden(Type FormType, int? Default1)
        {
            if (User.Current.UpdateUser == true) return;

            bool Maximized = false;
            bool Minimized = false;

            // The stored search dialog mode can overwrite suchDialogModus here, after
            // InitFenvitoBaseClass has set it.
            User.Current.GetWindowValues(FormType, this, ref this.suchDialogModus, ref Maximized, ref Minimized);

            if (this.myTabControl != null &&
                this.myTabControl.GetType() == typeof(WindowsControlLibrary.BaseControls.FenvitoTabControl))
            {
                this.LoadTabControlOrder();
            }
        }

        /// <summary>
        /// Stored order rows are used only when they match the current pages. A count different
        /// from TabCount, or a stored name without a matching page, deletes the stored rows. For
        /// example, 3 rows for 4 pages are deleted, while 4 matching names reorder the pages in
        /// stored TabIndex order.
        /// </summary>
        private void LoadTabControlOrder()
        {
            DB_Connection dbconn = User.Current.Datenbankverbindung;
            string sqlquery = "SELECT DISTINCT aTabPage FROM tabcontrolorder WHERE aTabControlGuid=? AND ProfileID=" + User.Current.ProfileID.ToString() + " ORDER BY TabIndex";
            IList tabpageOrder = dbconn.getSingleColumn_Raw(sqlquery, new Parameter("aTabControlGuid", this.GetType().FullName));
            if (tabpageOrder.Count == 0) return;

            if (tabpageOrder.Count != this.myTabControl.TabCount)
            {
                this.DeleteTabControlOrder();
                return;
            }

            int found = 0;
            foreach (string name in tabpageOrder)
            {
                foreach (TabPage tp in this.myTabControl.TabPages)
                {
                    if (tp.Name.Equals(name))
                        found++;
                }
            }

            if (found < tabpageOrder.Count)
            {
                DeleteTabControlOrder();
                return;
            }

            string[] loadorder = new string[this.myTabControl.TabCount];
            int i = 0;
            foreach (string name in tabpageOrder)
            {
                loadorder[i] = name;
                i++;
            }
            this.SetTabPageOrder(loadorder);
        }

        /// <summary>
        /// Setting TcOrderWasChanged makes SaveTabControlOrder rewrite the order on close. A failed
        /// delete is reported and the open transaction is rolled back instead of raising an error.
        /// </summary>
        private void DeleteTabControlOrder()
        {
            this.TcOrderWasChanged = true;
            try
            {
                this.dbConn.DeleteMultipleRows("tabcontrolorder", "ProfileID=" + User.Current.ProfileID.ToString() + " AND aTabControlGuid=" + DbTools.ValueToDBValue(this.GetType().FullName));
            }
            catch (Exception Ex)
            {
                FenvitoEvents.Notification(Ex);
                this.dbConn.Rollback();
            }
        }

        protected virtual void BenutzereinstellungenSpeichern()
        {
            this.BenutzereinstellungenSpeichern(this.GetType());
        }

        /// <summary>
        /// Mirrors the loading: skipped while the user is being updated, and tab order is written
        /// only for an exact FenvitoTabControl.
        /// </summary>
        protected virtual void BenutzereinstellungenSpeichern(Type FormType)
        {
            if (User.Current.UpdateUser == true) return;

            User.Current.SetWindowValues(FormType, this, this.suchDialogModus, false, true);
            if (this.myTabControl != null &&
                this.myTabControl.GetType() == typeof(WindowsControlLibrary.BaseControls.FenvitoTabControl))
            {
                this.SaveTabControlOrder();
            }
        }

        /// <summary>
        /// Writes only after a change. With fewer stored rows than pages, e.g. 0 after a delete and
        /// 4 pages, it inserts rows for TabIndex 0 to 3; otherwise it updates the page name of each
        /// existing TabIndex row in place.
        /// </summary>
        protected virtual void SaveTabControlOrder()
        {

            if (this.TcOrderWasChanged)
            {
                int countfound = int.Parse(this.dbConn.gettext("SELECT COUNT(*) FROM tabcontrolorder t, profiles p WHERE t.aTabControlGuid=? AND t.ProfileID=p.ProfileID AND p.ProfileID=" + user.ProfileID.ToString(), new Parameter("aTabControlGuid", this.GetType().FullName)));
                if (countfound < this.myTabControl.TabPages.Count)
                {
                    for (int i = 0; i < this.myTabControl.TabPages.Count; i++)
                    {
                        this.dbConn.InsertValues("tabcontrolorder", new Parameter("aTabControlGuid", this.GetType().FullName), new Parameter("ProfileID", this.user.ProfileID), new Parameter("Tabindex", i), new Parameter("aTabPage", this.myTabControl.TabPages[i].Name));
                    }
                }
                else
                {
                    string wherestr = "ProfileID=" + User.Current.ProfileID.ToString() + " AND aTabControlGuid=" + DbTools.ValueToDBValue(this.GetType().FullName) + " AND TabIndex=";
                    for (int i = 0; i < this.myTabControl.TabPages.Count; i++)
                    {
                        this.dbConn.UpdateValues("tabcontrolorder", wherestr + i.ToString(), new Parameter("aTabPage", this.myTabControl.TabPages[i].Name));
                    }
                }
            }
        }

        /// <summary>
        /// The editor works on the live tab control, and its result is applied only when the dialog
        /// ends with OK; the using block disposes the editor in both cases.
        /// </summary>
        private void TabControl_Anpassen(object sender, EventArgs e)
        {
            using (TabControlEditor TCE = new TabControlEditor(this.myTabControl))
            {
                if (TCE.ShowDialog(this) == DialogResult.OK)
                {
                    this.SetTabPageOrder(TCE.PageOrderArray);
                    this.TcOrderWasChanged = true;
                }
            }
        }

        /// <summary>
        /// The menu is rebuilt only when the mouse is over a tab header, but a right click anywhere
        /// on the tab control shows the menu as last built.
        /// </summary>
        private void TabControl_MouseUp(object sender, MouseEventArgs e)
        {
            TabPage TP = null;
            for (int i = 0; i < this.myTabControl.TabCount; i++)
                if (this.myTabControl.GetTabRect(i).Contains(e.Location)) { TP = (TabPage)this.myTabControl.GetControl(i); break; }

            //ContextMenu zuweisen
            if (TP != null)
            {
                this.tabPageContextMenu.MenuItems.Clear();
                if (this.myTabControl.TabCount > 1)
                    this.tabPageContextMenu.MenuItems.Add(Globalization.Sprachtools.Translate("Karteikarten anordnen"), new EventHandler(this.TabControl_Anpassen));
                else
                {
                    MenuItem mi = new MenuItem(Globalization.Sprachtools.Translate("Karteikarten anordnen"));
                    mi.Enabled = false;
                    this.tabPageContextMenu.MenuItems.Add(mi);
                }
            }

            //ContextMenu bei Rechtsklick zeigen
            if (e.Button == MouseButtons.Right)
                this.tabPageContextMenu.Show(this.myTabControl, new Point(e.X, e.Y));

        }

        /// <summary>
        /// Precondition: Orderarray has at least TabCount entries, which LoadTabControlOrder and
        /// the editor provide. Names without a matching page keep a new empty placeholder page in
        /// their slot. The previously selected tab is selected again after reordering.
        /// </summary>
        private void SetTabPageOrder(string[] Orderarray)
        {
            TabPage MerkFormular = this.myTabControl.SelectedTab;

            //Tabpagearray
            TabPage[] O = new TabPage[myTabControl.TabCount];
            for (int i = 0; i < Orderarray.Length; i++)
            {
                O[i] = new TabPage(Orderarray[i]);
            }

            //Tabpages in Array schieben
            for (int i = 0; i < this.myTabControl.TabCount; i++)
            {
                foreach (TabPage tp in this.myTabControl.TabPages)
                {
                    if (tp.Name == Orderarray[i])
                        O[i] = tp;
                }
            }

            //Reihenfolge setzen
            FenvitoTabControl.Anordnen(this.myTabControl.TabPages, O);

            this.myTabControl.SelectedTab = MerkFormular;
        }

        /// <summary>
        /// The button must be enabled, visible and available, so hiding the new button also
        /// disables the key and context menu paths to it.
        /// </summary>
        private void OnNeu()
        {
            if (this.PermSet.New && this.tsNeu.Enabled && this.tsNeu.Visible && this.tsNeu.Available)
            {
                OnNeuBeide();
            }
        }

        /// <summary>
        /// An active group box in edit mode that can create an entry handles it; otherwise the edit
        /// page is shown first and then the form's own Neu runs.
        /// </summary>
        protected void OnNeuBeide()
        {
            if ((this.currentFocusableGroupBox != null && currentFocusableGroupBox.CanExecuteCommand(BaseControls.ControlCommand.Neu) && this.editiermodus) == false)
            {
                this.BearbeitungsseiteAnzeigen();
                this.Neu();
            }
            else
            {
                currentFocusableGroupBox.ExecuteCommand(BaseControls.ControlCommand.Neu);
            }
        }

        /// <summary>
        /// Returns "searchmode/" in search-dialog mode and an empty string otherwise, so derived
        /// forms can keep separate settings keys for the two modes.
        /// </summary>
        protected virtual string KeyPrefix()
        {
            if (this.suchDialogModus == false) return "";

            return "searchmode/";
        }

        private void currentFocusableGroupBox_StateChanged(object sender, EventArgs e)
        {
            this.UpdateCommandableControlButtons();
        }

        public virtual void UpdateButtonLocation()
        {
        }

        /// <summary>
        /// Like OnNeu, a hidden or disabled edit button blocks every path; an active group box
        /// takes the command without the edit page being shown.
        /// </summary>
        public void OnBearbeiten()
        {
            if (this.PermSet.Edit && this.tsBearbeiten.Enabled && this.tsBearbeiten.Visible && this.tsBearbeiten.Available)
            {
                if (this.currentFocusableGroupBox != null)
                {
                    this.currentFocusableGroupBox.ExecuteCommand(BaseControls.ControlCommand.Bearbeiten);
                }
                else
                {
                    this.BearbeitungsseiteAnzeigen();
                    this.Bearbeiten();
                }
            }
        }

        /// <summary>
        /// InitializeSynapse is the last condition, so the customizing hook is only asked when
        /// permissions and button state already allow deleting.
        /// </summary>
        private void OnLöschen()
        {
            if (this.PermSet.Delete && this.tsLöschen.Enabled && this.tsLöschen.Visible && this.tsLöschen.Available && InitializeSynapse("Löschen"))
            {
                if (this.currentFocusableGroupBox != null)
                {
                    this.currentFocusableGroupBox.ExecuteCommand(BaseControls.ControlCommand.Löschen);
                }
                else
                {                    
                    this.Löschen();                    
                }
            }
        }

        private void OnKopieren()
        {
            if (this.PermSet.New && this.tsKopieren.Enabled && this.tsKopieren.Visible && this.tsKopieren.Available)
            {
                this.Kopieren();
            }
        }

        public void OnSpeichern()
        {
            if (this.PermSet.Edit && this.tsSpeichern.Enabled && this.tsSpeichern.Visible && this.tsSpeichern.Available)
            {
                this.Speichern();
            }
        }

        private void OnVerwerfen()
        {
            if (this.PermSet.Edit && this.tsVerwerfen.Enabled && this.tsVerwerfen.Visible && this.tsVerwerfen.Available)
            {
                this.Verwerfenabfrage();
            }
        }

        /// <summary>
        /// The print button is disabled while printing so a second click cannot start another
        /// print, and finally enables it again. When the key state of key code 17 has its high bit
        /// set, quick print is tried, and a NotImplementedException falls back to Drucken with
        /// Schnelldruck set.
        /// </summary>
        public void OnDrucken()
        {
            if (this.PermSet.Read && this.tsDrucken.Enabled)
            {
                try
                {
                    this.tsDrucken.Enabled = false;
                    if ((WindowsControlLibrary.Interop.Win32.GetKeyState(17) & 0x8000) == 0x8000)
                    {
                        try
                        {
                            this.Schnelldrucken();
                        }
                        catch (NotImplementedException)
                        {
                            Schnelldruck = true;
                            this.Drucken();
                        }
                        finally
                        {
                            Schnelldruck = false;
                        }
                    }
                    else
                    {
                        Schnelldruck = false;
                        this.Drucken();
                    }
                }
                finally
                {
                    this.tsDrucken.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same fallback as OnDrucken, but without the key check, and additionally needs the print
        /// button found by AktuellerDruckButton to be available.
        /// </summary>
        private void OnSchnelldrucken()
        {
            if (this.PermSet.Read && this.tsDrucken.Enabled && this.AktuellerDruckButton().Available)
            {
                try
                {
                    this.tsDrucken.Enabled = false;
                    try
                    {
                        this.Schnelldrucken();
                    }
                    catch (NotImplementedException)
                    {
                        Schnelldruck = true;
                        this.Drucken();
                    }
                    finally
                    {
                        Schnelldruck = false;
                    }
                }
                finally
                {
                    this.tsDrucken.Enabled = true;
                }
            }
        }

        protected virtual void OnHilfe()
        {
            if (this.tsHilfe.Enabled && this.tsHilfe.Visible && this.tsHilfe.Available)
            {
                Base.Helper.HilfeToolkit.HilfeForm(this, this.handBuchTyp, this.SprungMarkeAuslesen());
            }
        }

        private void OnÄnderungsHistorie()
        {
            this.ÄnderungsHistorie();
        }

        private void OnÄnderungsÜbersicht()
        {
            this.ÄnderungsÜbersicht();
        }

        protected virtual void OnAutoLeaveEditmode()
        {
            (this.Datensatz as ILockableDatensatz)?.LeaveEditmode();
        }

        private void OnNeuladen()
        {
            if (this.tsRefresh.Enabled && this.tsRefresh.Visible)
            {
                Neuladen();
            }
        }

        /// <summary>
        /// Returns false when there is no list, the list itself has focus, or a multiline text box
        /// or rich text box has focus, so the key keeps its normal meaning there. pageflag brackets
        /// the selection change so the record loaded for the new selection is not marked modified.
        /// </summary>
        protected virtual bool Nächster()
        {
            var listView = this.ActiveListView;
            if (listView == null || listView.Focused || this.TextBoxFokussiert()) return false;

            this.pageflag = true;
            listView.SelectNextItem();
            this.pageflag = false;
            return true;
        }

        protected virtual bool Voriger()
        {
            var listView = this.ActiveListView;
            if (listView == null || listView.Focused || this.TextBoxFokussiert()) return false;

            this.pageflag = true;
            listView.SelectPrevItem();
            this.pageflag = false;
            return true;
        }

        /// <summary>
        /// isLoading is set and edit mode is switched off while the fields are cleared, so the
        /// change handlers don't mark the record; the previous edit mode is restored afterwards.
        /// </summary>
        protected virtual void LeereMaskeLaden(Control Container)
        {
            this.isLoading = true;

            bool Editiermodus = this.editiermodus;
            this.editiermodus = false;
            WindowsControlLibrary.Misc.FenvitoDialogHelper.LeereMaskeLaden(Container);
            this.editiermodus = Editiermodus;

            this.Customizing?.RecordVoided();

            this.isLoading = false;
        }

        /// <summary>
        /// Nothing happens when the container itself carries the excluded name; otherwise the
        /// helper clears it while skipping the excluded control.
        /// </summary>
        protected virtual void LeereMaskeLaden(Control container, string Ausnahme)
        {
            if (container.Name != Ausnahme)
            {
                this.isLoading = true;

                bool Editiermodus = this.editiermodus;
                this.editiermodus = false;
                WindowsControlLibrary.Misc.FenvitoDialogHelper.LeereMaskeLaden(container, Ausnahme);
                this.editiermodus = Editiermodus;

                this.Customizing?.RecordVoided();

                this.isLoading = false;
            }
        }

        public virtual void MaskeNeuladen()
        {
            this.MaskenLaden();
            this.UpdateButtons();
        }

        /// <summary>
        /// Returns true when the caller may go on. Without a modified record it returns true at
        /// once; "yes" returns the save result, "no" discards and returns true, and "cancel"
        /// returns false. A failed save or a cancel also sets abgebrochen, so the next call returns
        /// false once without asking. Exceptions are reported and count as false.
        /// </summary>
        protected virtual bool Speicherabfrage()
        {
            if (this.abgebrochen)
            {
                this.abgebrochen = false;
                return false;
            }

            try
            {
                if (this.Datensatz?.Modified ?? false)
                {
                    switch (System.Windows.Forms.MessageBox.Show(this, Globalization.Sprachtools.Translate("Möchten Sie die vorgenommenen Änderungen speichern?"), Globalization.Sprachtools.S_Speichern, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        case DialogResult.Yes:
                            this.abgebrochen = !this.Speichern();
                            return !this.abgebrochen;
                        case DialogResult.No:
                            this.Verwerfen();
                            return true;
                        case DialogResult.Cancel:
                            this.abgebrochen = true;
                            return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
                return false;
            }
        }

        /// <summary>
        /// Like Speicherabfrage but offers only OK and Cancel: OK returns the save result, anything
        /// else returns false, and a null or unmodified record returns true without a prompt.
        /// </summary>
        protected bool SpeicherabfrageOhneVerwerfen()
        {
            if (this.Datensatz == null) return true;
            if (this.Datensatz.Modified == false) return true;

            switch (System.Windows.Forms.MessageBox.Show(this, Globalization.Sprachtools.Translate("Möchten Sie die vorgenommenen Änderungen speichern?"), Globalization.Sprachtools.S_Speichern, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                case DialogResult.OK: return this.Speichern();
                case DialogResult.Cancel: return false;
                default: return false;
            }
        }

        /// <summary>
        /// The default button is "no". After a confirmed discard with a record, the mask is
        /// reloaded and the list focused, and edit mode is left automatically unless
        /// IgnoreVerwerfenLeaveEditmode is set or the discard came from the toolbar button.
        /// </summary>
        protected virtual void Verwerfenabfrage()
        {
            if (System.Windows.Forms.MessageBox.Show(this, Globalization.Sprachtools.Translate("Möchten Sie Ihre Änderungen wirklich verwerfen?"), Globalization.Sprachtools.S_Verwerfen, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.Verwerfen();
                if (this.Datensatz != null)
                {
                    this.MaskenLaden();
                    this.ActiveListView?.Focus();
                    if (!this.IgnoreVerwerfenLeaveEditmode && !this.tsVerwerfengeclickt)
                    {
                        this.OnAutoLeaveEditmode();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the help anchor from the focused area. Focus in the search panel gives "Suche",
        /// or, for one journal form, "Suche" plus the name of the selected inner tab. Otherwise it
        /// is FormularName plus the lower-case tab caption, e.g. "kunden" and "Konditionen" give
        /// "kundenkonditionen". Two such results are refined when a nested tab control has its
        /// second page selected.
        /// </summary>
        protected virtual string SprungMarkeAuslesen()
        {
            string Result;
            if (this.mySuchPanel != null && this.mySuchPanel.ContainsFocus)
            {
                Control _control;
                try
                {
                    // Reaches a control by fixed child positions; if any level has too few
                    // children, the exception leaves _control null and the plain "Suche" anchor is
                    // used.
                    _control = this.Controls[0].Controls[0].Controls[0].Controls[17];
                }
                catch
                {
                    _control = null;
                }
                if (this.Name == "BuchungsjournalFormular" && this.Controls[0].Name == "ucSuchPanelJournal" && _control != null && _control is BaseControls.FenvitoTabControl && _control.ContainsFocus && (_control as BaseControls.FenvitoTabControl).SelectedTab != null)
                {
                    Result = "Suche" + ((BaseControls.FenvitoTabControl)this.Controls[0].Controls[0].Controls[0].Controls[17]).SelectedTab.Name;
                }
                else
                {
                    Result = "Suche";
                }
            }
            else
            {
                if (this.myTabControl != null && this.myTabControl.SelectedTab != null)
                {
                    string Beschriftung = this.dictCtrlText[this.myTabControl.SelectedTab] != null ? this.dictCtrlText[this.myTabControl.SelectedTab] : this.myTabControl.SelectedTab.Text;
                    Result = this.FormularName + Beschriftung.ToLower();
                    if (Result == "kundenkonditionen")
                    {
                        if (this.myTabControl.SelectedTab != null && this.myTabControl.SelectedTab.Controls.Count > 0)
                        {
                            foreach (Control searchControl in this.myTabControl.SelectedTab.Controls)
                            {
                                foreach (Control anotherControl in searchControl.Controls)
                                {
                                    foreach (Control myControl in anotherControl.Controls)
                                    {
                                        if (myControl is TabControl && (myControl as TabControl).SelectedIndex == 1)
                                        {
                                            Result = "kundenkonditionenkonditionszuordnungstabelle";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (Result == "lieferantenkonditionen")
                    {
                        if (this.myTabControl.SelectedTab != null && this.myTabControl.SelectedTab.Controls.Count > 0)
                        {
                            foreach (Control myControl in this.myTabControl.SelectedTab.Controls)
                            {
                                if (myControl is TabControl && (myControl as TabControl).SelectedIndex == 1)
                                {
                                    Result = "lieferantenkonditionenkonditionszuordnungstabelle";
                                }
                            }
                        }
                    }
                }
                else
                {
                    Result = this.FormularName;
                }
            }
            return Base.Helper.HilfeToolkit.SprungmarkeAufräumen(Result);
        }

        protected virtual void ÄnderungsHistorie() { }

        protected virtual void ÄnderungsÜbersicht() { }
        #endregion

        #region Ereignisbehandler
        #region ContextMenu
        /// <summary>
        /// Checks the transaction state before and after the command, even when it fails; an
        /// unknown sender raises NotImplementedException, which is reported instead of propagating.
        /// </summary>
        private void ContextMenuClick(object sender)
        {
            User.Current.Datenbankverbindung.TestTransactionComplete();
            try
            {
                if (sender == this.miNeu)
                {
                    this.OnNeu();
                }
                else if (sender == this.miBearbeiten)
                {
                    this.OnBearbeiten();
                }
                else if (sender == this.miLöschen)
                {
                    this.OnLöschen();
                }
                else if (sender == this.miDrucken)
                {
                    this.OnDrucken();
                }
                else if (sender == this.miKopieren)
                {
                    this.OnKopieren();
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            catch (NotImplementedException ex)
            {
                FenvitoEvents.Notification(ex);
            }
            finally
            {
                User.Current.Datenbankverbindung.TestTransactionComplete();
            }
        }

        private void miBearbeiten_Click(object sender, System.EventArgs e)
        {
            this.ContextMenuClick(sender);
        }

        private void miDrucken_Click(object sender, System.EventArgs e)
        {
            this.ContextMenuClick(sender);
        }

        private void miKopieren_Click(object sender, System.EventArgs e)
        {
            this.ContextMenuClick(sender);
        }

        private void miLöschen_Click(object sender, System.EventArgs e)
        {
            this.ContextMenuClick(sender);
        }

        protected virtual void miNeu_Click(object sender, System.EventArgs e)
        {
            this.ContextMenuClick(sender);
        }

        private void miÄnderungsübersicht_Click(object sender, System.EventArgs e)
        {
            this.OnÄnderungsÜbersicht();
        }

        private void miDatensatzÄnderungen_Click(object sender, System.EventArgs e)
        {
            this.OnÄnderungsHistorie();
        }
        #endregion

        #region Toolstrip
        /// <summary>
        /// Every click except discard first validates the active control, so discarding does not
        /// run the validation of input that is about to be thrown away. Unknown items skip
        /// UpdateButtons, and exit returns before it; transaction and cache checks run again in
        /// finally.
        /// </summary>
        protected virtual void OnToolstripItemClick(ToolStripItemClickedEventArgs e)
        {
            User.Current.Datenbankverbindung.TestTransactionComplete();
            FenvitoEvents.TestCacheIsDisabled();

            if (e == null || e.ClickedItem != this.tsVerwerfen) this.AktivesControlValidieren();

            bool updateButtons = true;
            try
            {
                switch (this.SelectToolStripItemClickedCase(e.ClickedItem))
                {
                    case eIC_ZBF_4.tsNeu:
                        this.OnNeu();
                        break;
                    case eIC_ZBF_4.tsSpeichern:
                        this.OnSpeichern();
                        break;
                    case eIC_ZBF_4.tsBearbeiten:
                        this.OnBearbeiten();
                        break;
                    case eIC_ZBF_4.tsLöschen:
                        this.OnLöschen();
                        break;
                    case eIC_ZBF_4.tsVerwerfen:
                        this.tsVerwerfengeclickt = true;
                        this.OnVerwerfen();
                        this.tsVerwerfengeclickt = false;
                        break;
                    case eIC_ZBF_4.tsKopieren:
                        this.OnKopieren();
                        break;
                    case eIC_ZBF_4.tsRefresh:
                        this.OnNeuladen();
                        break;
                    case eIC_ZBF_4.tsÄnderungen:
                        // Only a click on the button part reacts: the record history when that
                        // menu entry is enabled, otherwise the change overview; the drop-down
                        // entries have their own handlers.
                        if (this.tsÄnderungen.ButtonPressed)
                        {
                            if (this.miDatensatzÄnderungen.Enabled)
                                this.OnÄnderungsHistorie();
                            else
                                this.OnÄnderungsÜbersicht();
                        }
                        break;
                    case eIC_ZBF_4.tsHilfe:
                        this.OnHilfe();
                        break;
                    case eIC_ZBF_4.tsDrucken:
                        this.OnDrucken();
                        break;
                    case eIC_ZBF_4.tsBeenden:
                        return;
                    default:
                        updateButtons = false;
                        break;
                }
                if (updateButtons) this.UpdateButtons();
            }
            catch (NotImplementedException ex)
            {
                FenvitoEvents.Notification(ex);
            }
            finally
            {
                User.Current.Datenbankverbindung.TestTransactionComplete();
                FenvitoEvents.TestCacheIsDisabled();
            }
        }

        /// <summary>
        /// Maps the clicked item to the enum by reference comparison; items added by derived forms
        /// map to None.
        /// </summary>
        private eIC_ZBF_4 SelectToolStripItemClickedCase(ToolStripItem IC)
        {
            if (IC == this.tsNeu) return eIC_ZBF_4.tsNeu;
            if (IC == this.tsSpeichern) return eIC_ZBF_4.tsSpeichern;
            if (IC == this.tsBearbeiten) return eIC_ZBF_4.tsBearbeiten;
            if (IC == this.tsLöschen) return eIC_ZBF_4.tsLöschen;
            if (IC == this.tsVerwerfen) return eIC_ZBF_4.tsVerwerfen;
            if (IC == this.tsKopieren) return eIC_ZBF_4.tsKopieren;
            if (IC == this.tsRefresh) return eIC_ZBF_4.tsRefresh;
            if (IC == this.tsÄnderungen) return eIC_ZBF_4.tsÄnderungen;
            if (IC == this.tsHilfe) return eIC_ZBF_4.tsHilfe;
            if (IC == this.tsDrucken) return eIC_ZBF_4.tsDrucken;
            if (IC == this.tsBeenden) return eIC_ZBF_4.tsBeenden;
            return eIC_ZBF_4.None;
        }

        /// <summary>
        /// Sets Schnelldruck from the high bit of the key state of key code 17 when the print item
        /// is the clicked item.
        /// </summary>
        private void toolStrip_ButtonDropDown(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == this.tsDrucken)
            {
                Schnelldruck = (WindowsControlLibrary.Interop.Win32.GetKeyState(17) & 0x8000) == 0x8000;
            }
        }

        /// <summary>
        /// Ctrl with the help button shows the permission set instead of the help. Exit is left out
        /// here because its own Click and DoubleClick handlers close the form.
        /// </summary>
        private void toolStripBase_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Measure.StartSequence("ToolStripClick", this, e.ClickedItem);
            if (e.ClickedItem == this.tsHilfe && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                System.Windows.Forms.MessageBox.Show(this, this.dsPermSet == null ? Globalization.Sprachtools.Translate("Unbekannt") : this.dsPermSet.ToString(), Globalization.Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (e.ClickedItem != this.tsBeenden)
            {
                this.OnToolstripItemClick(e);
            }
        }
        #endregion
        #endregion

        #region Overrides
        /// <summary>
        /// The record lock is released first, then settings are saved and tooltips removed while
        /// the user still exists; permission instances for this form are removed only after the
        /// base Closed event has run.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            this.OnAutoLeaveEditmode();
            if (User.Current != null)
            {
                this.BenutzereinstellungenSpeichern();
                if (this.toolTip != null)
                {
                    try { this.toolTip.RemoveAll(); }
                    catch { }
                }
            }
            PerfLogger(this, 'C');
            base.OnClosed(e);
            DatensatzPermSet.RemoveAllInstances(this, this.lizenzTypen);
        }

        internal void OnClosed()
        {
            this.OnClosed(new EventArgs());
        }

        /// <summary>
        /// isClosing is true only while the save prompt runs; a false result from Speicherabfrage
        /// cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            ProgressDialogAsync.DisposeProgressbar();
            this.isClosing = true;
            if (!this.Speicherabfrage()) e.Cancel = true;
            this.isClosing = false;
        }

        /// <summary>
        /// Translates the controls after the base Load event has run, which includes derived
        /// handlers, and records their source texts in dictCtrlText for help anchors.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Globalization.Sprachtools.ControlÜbersetzen(this, ref this.dictCtrlText);
            Globalization.Sprachtools.ToolTips_übersetzten(ref this.toolTip);
        }

        /// <summary>
        /// Only forms with a search panel get UpdateButtonLocation, and only when they become
        /// visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible && this.mySuchPanel != null)
            {
                this.UpdateButtonLocation();
            }
        }

        /// <summary>
        /// Calls UpdateButtons only for keys that ProcessFenvitoKeys reports as handled; a
        /// NotImplementedException from a command is reported and the key counts as unhandled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            FenvitoEvents.TestCacheIsDisabled();
            // The base result is ignored. Whether the key counts as handled depends only on
            // ProcessFenvitoKeys, so keys the base already handled are still passed on.
            base.ProcessCmdKey(ref msg, keyData);

            bool handled = false;
            try
            {
                handled = this.ProcessFenvitoKeys(keyData);
            }
            catch (NotImplementedException ex)
            {
                FenvitoEvents.Notification(ex);
            }
            finally
            {
                FenvitoEvents.TestCacheIsDisabled();
            }

            if (handled) this.UpdateButtons();
            return handled;
        }

        /// <summary>
        /// Tabbing while a non-empty list view without a selection is active selects and focuses
        /// its first item before normal tab handling moves on.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                ListView listView = this.ActiveControl as ListView;
                if (listView != null && listView.Items.Count != 0 && listView.SelectedItems.Count == 0)
                {
                    listView.Items[0].Selected = true;
                    listView.Items[0].Focused = true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Checks bindings in a fixed order, so if two actions share a key the earlier one wins.
        /// Closing actions return false after Close. Discard in edit mode with a record asks to
        /// save and leaves edit mode; otherwise it closes the form. The search key restarts the
        /// search but still returns false, and any other key may select a tab page by number.
        /// </summary>
        private bool ProcessFenvitoKeys(Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Q))
            {
                Base.Helper.HilfeToolkit.SprungMarkenTest(this.HandBuchTyp, this.FormularName, this.SprungMarkeAuslesen());
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe))
            {
                this.OnHilfe();
                return true;
            }
            if (keyData == (FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe) | Keys.Control))
            {
                System.Windows.Forms.MessageBox.Show(this, this.PermSet.ToString(), Globalization.Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.DialogResultOK))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return false;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern))
            {
                // In a search dialog the save key confirms the selection instead of saving, unless
                // the form is in display mode with editing disabled.
                if (this.suchDialogModus && (!this.Extended || this.tsBearbeiten.Enabled))
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return false;
                }
                this.AktivesControlValidieren();
                this.OnSpeichern();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
            {
                if (this.mySuchPanel == null) return false;
                this.mySuchPanel.SuchfeldFokussieren();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
            {
                this.OnBearbeiten();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Kopieren))
            {
                this.OnKopieren();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu) || keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.EinfügeModus))
            {
                this.AktivesControlValidieren();
                this.OnNeu();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Listenwechsel))
            {
                if (this.mySuchPanel == null) return false;
                this.mySuchPanel.Listenwechsel();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Drucken))
            {
                this.AktivesControlValidieren();
                this.OnDrucken();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Schnelldruck))
            {
                this.OnSchnelldrucken();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Verwerfen))
            {
                if (this.Datensatz != null && this.editiermodus)
                {
                    if (this.Speicherabfrage())
                    {
                        this.BearbeitenVerlassen(true);
                        this.ActiveListView?.Focus();
                    }
                    return true;
                }
                this.Close();
                return false;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Nächster))
            {
                return this.Nächster();
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Voriger))
            {
                return this.Voriger();
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Löschen))
            {
                // The delete key only deletes when the active list has focus or löschenPassthrough
                // is set, so in text fields it keeps deleting characters.
                if ((this.ActiveListView != null && this.ActiveListView.Focused) || this.löschenPassthrough)
                {
                    this.OnLöschen();
                    return true;
                }
                return false;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Erweitern))
            {
                this.Erweitern();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.ErweiterteSuche))
            {
                this.ErweiterteSuche();
                return true;
            }
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.SucheBeginnen))
            {
                this.Neuladen();
            }
            else
            {
                int tabIndex = FenvitoTastenBelegung.GetTabPageSelection(keyData);
                if (tabIndex != -1) FenvitoDialogHelper.SelectTabPage(this, tabIndex);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Entering edit mode needs approval from InitializeSynapse("Bearbeiten"); a refusal keeps
        /// the form read-only. Leaving releases a held record lock only when AutoLeaveEditiermodus
        /// is true.
        /// </summary>
        protected virtual void Editiermodus(bool Editiermodus)
        {
            if (editiermodus == false && Editiermodus == true) Editiermodus = this.InitializeSynapse("Bearbeiten");
            if (editiermodus == true && Editiermodus == false && this.AutoLeaveEditiermodus == true)
            {
                ILockableDatensatz lockable = this.Datensatz as ILockableDatensatz;
                if (lockable != null && lockable.Editiermodus) lockable.LeaveEditmode();
            }

            this.editiermodus = Editiermodus;
            this.SetEditable(this, Editiermodus);
            this.UpdateButtons();
        }

        public virtual void Erweitern()
        {
        }

        protected virtual void ErweiterteSuche()
        {
            if (this.mySuchPanel != null) this.mySuchPanel.Erweitern();
        }

        /// <summary>
        /// Multiline text boxes and rich text boxes count as text editing, where the paging keys
        /// must not move the list selection.
        /// </summary>
        private bool TextBoxFokussiert()
        {
            if ((this.ActiveControl as TextBox)?.Multiline ?? false) return true;
            return (this.ActiveControl as RichTextBox) != null;
        }

        /// <summary>
        /// Sets the fixed minimum size of 1008 by 729 and a normal window state, assigning each
        /// property only when it differs.
        /// </summary>
        public virtual void SetMinimumClientSizeWhenUsedAsDlg()
        {
            if (this.MinimumSize.Width != ZBF3_CLIENTSIZE_MIN_WIDTH || this.MinimumSize.Height != ZBF3_CLIENTSIZE_MIN_HEIGHT) this.MinimumSize = new Size(ZBF3_CLIENTSIZE_MIN_WIDTH, ZBF3_CLIENTSIZE_MIN_HEIGHT);
            if (this.WindowState != FormWindowState.Normal) this.WindowState = FormWindowState.Normal;
        }

        private bool anzeigen2;

        public const int RESTRICTED_WINDOW_WIDTH = 1050;
        public const int ZBF3_CLIENTSIZE_MIN_WIDTH = 1008;
        public const int ZBF3_CLIENTSIZE_MIN_HEIGHT = 729;

        public DatabaseLibrary.Base.IDatensatz GetDatensatz()
        {
            return Datensatz;
        }

        /// <summary>
        /// Terminal users need TerminalServer in the list and a nonzero licence count for every
        /// listed type, and then get TerminalServer; each failed check throws a LicenseException.
        /// Other users get the first non-TerminalServer type, e.g. [TerminalServer, X] gives X, or
        /// the first element when all are TerminalServer. A null or empty list throws
        /// ArgumentNullException.
        /// </summary>
        protected CallaTia.LizenzTyp GetLizenzTyp()
        {
            if (lizenzTypen == null || lizenzTypen.Length == 0) throw new ArgumentNullException();
            if (User.IsTerminalUser(User.Current.Benutzertyp))
            {
                bool bTSModus = false;
                foreach (CallaTia.LizenzTyp lt in lizenzTypen)
                    if (lt == CallaTia.LizenzTyp.TerminalServer) bTSModus = true;
                if (!bTSModus)
                    throw new CallaTia.LicenseException(CallaTia.LizenzTyp.TerminalServer);
                foreach (CallaTia.LizenzTyp lizenztyp in lizenzTypen)
                    if (CallaTia.Lizenzen.GetLicenseCount(lizenztyp) == 0)
                        throw new CallaTia.LicenseException(lizenztyp);
                return CallaTia.LizenzTyp.TerminalServer;
            }
            else
            {
                foreach (CallaTia.LizenzTyp lt in lizenzTypen)
                    if (lt != CallaTia.LizenzTyp.TerminalServer) return lt;
                return lizenzTypen[0];
            }
        }
        #endregion

        /// <summary>
        /// Creates the customizing object only once; later calls with another table keep the first
        /// one.
        /// </summary>
        protected void InitializeCustomizing(Table Table)
        {
            if (this._customizing == null) this._customizing = new WindowsControlLibrary.Customizing.Base(this, Table);
        }

        public bool InitializeSynapse(string MethodenInfo)
        {
            return this.InitializeSynapse(MethodenInfo, this.Record);
        }

        /// <summary>
        /// Passes the module name up to its last dot, e.g. "Kunden.dll" gives "Kunden", with the
        /// form type name and the method label; a module name without a dot makes Substring throw.
        /// Without customizing the action is allowed.
        /// </summary>
        public bool InitializeSynapse(string MethodenInfo, object aktuellesObjekt)
        {
            if (this.Customizing == null) return true;
            return this.Customizing.InitializeSynapse(this.GetType().Module.ToString().Substring(0, this.GetType().Module.ToString().LastIndexOf(".")), this.GetType().Name, MethodenInfo, aktuellesObjekt);
        }


        /// <summary>
        /// Must be called by derived forms once their controls exist. It prefixes the tooltips,
        /// creates the permission set, picks the manual type, sets sizes, stores the panel and tab
        /// control, loads the user settings and then lays out search or edit mode. Loaded settings
        /// can change suchDialogModus after it has been set from Suche.
        /// </summary>
        protected virtual void InitFenvitoBaseClass(SuchPanel SP, TabControl TC, bool Suche, int? LocationNeuBerechnung = null)
        {
            this.buErweitern.Visible = false;

            this.UpdateToolTip(this.tsNeu, "F7");
            this.UpdateToolTip(this.tsHilfe, "F1");
            this.UpdateToolTip(this.tsRefresh, "F5");
            this.UpdateToolTip(this.tsDrucken, "F9");
            this.UpdateToolTip(this.tsSpeichern, "F2");
            this.UpdateToolTip(this.tsBearbeiten, "F4");
            this.UpdateToolTip(this.tsVerwerfen, "ESC");
            this.UpdateToolTip(this.tsKopieren, "Shift+F5");
            this.UpdateToolTip(this.tsLöschen, "Entf");
            this.UpdateToolTip(this.tsBeenden, "ESC");

            this.toolTip.SetToolTip(this.buOK, Globalization.Sprachtools.Translate("{0} oder Strg+Enter", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern).ToString()));
            this.toolTip.SetToolTip(this.buAbbrechen, Globalization.Sprachtools.Translate("ESC"));
            if (this.myTabControl != null)
                this.toolTip.SetToolTip(this.myTabControl, Globalization.Sprachtools.Translate("Verwenden Sie Strg+Zifferntaste um einzelne Tabpages auszuwählen."));

            this.dsPermSet = new DatensatzPermSet(this.rolle, this.lizenzTypen, Suche, this);
            this.aktRolle = this.rolle;

            // The upper 16 bits of the licence value choose the manual type, e.g. a value of
            // 0x00020005 shifted right by 16 gives 2 and selects FiBu; other values keep the
            // current type.
            switch ((uint)this.lizenzTyp >> 16)
            {
                case 1: this.handBuchTyp = Base.Helper.HandBuchTyp.WaWi; break;
                case 2: this.handBuchTyp = Base.Helper.HandBuchTyp.FiBu; break;
                case 3:
                case 4: this.handBuchTyp = Base.Helper.HandBuchTyp.PPS; break;
            }

            if (this.lizenzTyp == LizenzTyp.GemeindeArbeitsplatz)
            {
                this.handBuchTyp = Base.Helper.HandBuchTyp.WaWi;
            }

            if (Suche == false)
            {
                // In edit mode the current size becomes the minimum size only when no minimum has
                // been set yet.
                if (this.MinimumSize == Size.Empty) this.MinimumSize = this.Size;
            }
            else
            {
                // In search mode, forms of type FenvitoBaseForm3 get the fixed minimum dialog size
                // of 1008 x 729 and a normal window state.
                if (this is FenvitoBaseForm3) this.SetMinimumClientSizeWhenUsedAsDlg();
            }

            this.mySuchPanel = SP;
            this.suchDialogModus = Suche;

            this.myTabControl = TC;

            if (this.myTabControl != null && myTabControl.GetType() == typeof(WindowsControlLibrary.BaseControls.FenvitoTabControl))
            {
                this.ContextMenuHinzufügen();
            }

            if (this.mySuchPanel != null)
            {
                this.mySuchPanel.User = this.user;
            }

            this.maxwidth = this.Width;

            if (this.myTabControl != null)
            {
                this.origTabControlWidth = this.myTabControl.Width;
                // With LocationNeuBerechnung null or 1 the tab control is moved directly below the
                // toolbar, keeping its X position.
                if (LocationNeuBerechnung == 1 || LocationNeuBerechnung == null) this.myTabControl.Location = new Point(this.myTabControl.Location.X, this.toolStripBase.Location.Y + this.toolStripBase.Height);
            }

            this.BenutzereinstellungenLaden();
            if (Suche)
            {
                this.SetTabControlAnzeigen(this.anzeigen);

                this.MaximizeBox = false;

                if (LocationNeuBerechnung == null)
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                else
                {
                    // The reserved height below the search panel is 42 in display mode and 93
                    // otherwise. For example, a search panel of 700 in a 683 client area in
                    // display mode is shrunk to 641, and by another 42 if the buttons still don't
                    // fit.
                    int buttonpanelHeight = this.anzeigen ? 42 : 93; // 51 + 42
                    int searchpanelBottom = this.mySuchPanel.Bounds.Bottom;
                    int buttonTop = this.buOK.Bounds.Top;
                    string searchPanelName = this.mySuchPanel.GetType().Name;

                    // An OK button within 25 pixels of the bottom edge or below it makes the
                    // client area 683 high and fits the search panel to that height.
                    if (this.buOK.Location.Y + 25 > this.ClientSize.Height)
                    {
                        this.ClientSize = new Size(this.ClientSize.Width, 683);
                        this.mySuchPanel.Height = this.ClientSize.Height - buttonpanelHeight;
                    }
                    else if (this.mySuchPanel.Height + this.buOK.Height + 42 > this.ClientSize.Height)
                    {
                        this.mySuchPanel.Height = this.ClientSize.Height - buttonpanelHeight;

                        if (this.anzeigen == true && (this.mySuchPanel.Height + this.buOK.Height + 42 > this.ClientSize.Height))
                        {
                            this.mySuchPanel.Height -= 42;
                        }
                        else if (this.anzeigen == false &&
                            searchPanelName != "PersonalSuchPanel" &&
                            searchPanelName != "ArbeitsplatzSuchPanel" &&
                            searchPanelName != "LeiharbeiterSuchPanel" &&
                            searchPanelName != "SchichtModellSuchPanel" &&
                            searchPanelName != "KostenstellenSuchPanel")
                        {
                            this.mySuchPanel.Height += 42;
                        }
                    }
                }
            }
            else
            {
                // In edit mode the search panel takes the height of the right-hand panel or tab
                // control, and the dialog buttons are hidden.
                Control ForDockControl = (this.RechteSeite == null) ? (Control)this.myTabControl : (Control)this.RechteSeite;
                if (this.mySuchPanel != null && ForDockControl != null) this.mySuchPanel.Height = ForDockControl.Height;
                this.buOK.Visible = false;
                this.buAbbrechen.Visible = false;
            }

            // Focuses the search field and connects item activation of every list in the panel, so
            // lv_ItemActivate decides between confirming the dialog and editing.
            if (mySuchPanel != null)
            {
                mySuchPanel.SuchfeldFokussieren();
                foreach (object cc in mySuchPanel.ListViews)
                    ((WindowsControlLibrary.FenvitoListView)cc).ItemActivate += new System.EventHandler(this.lv_ItemActivate);
            }
        }

        public void ReloadSearchPanel()
        {
            if (this.mySuchPanel != null) this.mySuchPanel.Reload();
        }

        /// <summary>
        /// Runs the full initialisation first and only then sets ignoreVerwerfen, which
        /// Verwerfenabfrage reads.
        /// </summary>
        protected void InitFenvitoBaseClass(SuchPanel SP, TabControl TC, bool Suche, bool IgnoreOnAutoLeaveEditmode)
        {
            this.InitFenvitoBaseClass(SP, TC, Suche);
            this.ignoreVerwerfen = IgnoreOnAutoLeaveEditmode;
        }

        #region Ereignisbehandler
        #region Tab
        /// <summary>
        /// The first click creates and starts a 333 ms timer, and later clicks restart it when
        /// stopped; the form closes on the tick unless a double click has closed it first.
        /// </summary>
        public void tsBeenden_Click(object sender, System.EventArgs e)
        {
            if (timerFormClose == null)
            {
                timerFormClose = new System.Windows.Forms.Timer(this.components);
                timerFormClose.Tick += this.timerFormClose_Tick;
                timerFormClose.Interval = 333;
                timerFormClose.Start();
                return;
            }
            if (!timerFormClose.Enabled) timerFormClose.Start();
        }

        public void tsBeenden_DoubleClick(object sender, System.EventArgs e)
        {
            timerFormClose?.Stop();
            this.Close();
        }

        private void timerFormClose_Tick(object sender, System.EventArgs e)
        {
            timerFormClose?.Stop();
            this.Close();
        }

        public virtual void FenvitoBaseForm3_LayoutDeabonnieren()
        {
            // Default: nichts tun
        }

        public virtual void FenvitoBaseForm3_LayoutAbonnieren()
        {
            // Default: nichts tun
        }

        public virtual void SetTabControlAnzeigen(bool Anzeigen)
        {

        }
        #endregion
        #endregion

        /// <summary>
        /// Logs form lifecycle events ('O' open, 'L' load, 'C' closed, 'D' dispose) only when the
        /// registry value LogPerf is "1". Without a user it logs only for the start page type,
        /// reading the registry path from a thread data slot. Each line holds a timestamp, the form
        /// number as six hex digits, e.g. 26 as 00001A, the tag and the type name. Every tag except
        /// 'D' and '#' adds a handle count, and all exceptions are swallowed.
        /// </summary>
        public static void PerfLogger(object Obj, char Tag)
        {
            try
            {
                if (Obj == null || (User.Current == null && Obj.GetType().FullName != "Mainproject.StartSeite")) return;

                RegistryKey key = null;
                try
                {
                    string keyname;
                    object obj = null;

                    if (User.Current == null)
                    {
                        obj = Thread.GetData(Thread.GetNamedDataSlot("FENVITO Avenue"));
                    }
                    if (obj == null)
                    {
                        keyname = User.Current == null ? null : User.Current.RegistryBasePath;
                    }
                    else
                    {
                        // A data slot value of "FULL" selects the first fixed registry path, and
                        // any other value selects the second.
                        keyname = (obj.ToString() == "FULL") ? @"Software\Valnefen\FENVITO" : @"Software\Valnefen\FENVITO DEMO";
                    }

                    key = keyname == null ? null : Registry.CurrentUser.OpenSubKey(keyname);
                    if (key != null && key.GetValue("LogPerf", "0").ToString() == "1")
                    {
                        // IPerfLogger prüfen
                        IPerfLogger IForm = Obj as IPerfLogger;
                        // Only the open event numbers the form, so forms opened while logging was
                        // off keep FormNr 0 in later lines.
                        if (IForm != null && Tag == 'O')
                        {
                            lock (lckObj) { counter++; IForm.FormNr = counter; }
                        }
                        // Eintrag erstellen

                        string Message = null;
                        try { Message = Obj.GetType().ToString(); }
                        catch { }

                        if (Tag == 'L')
                        {
                            try
                            {
                                if (Obj is Form)
                                {
                                    string s = (Obj as Form).Text;
                                    if (!string.IsNullOrEmpty(s)) Message = Message + " '" + s + "' ";
                                }
                            }
                            catch { }
                        }
                        string LogString;
                        if (Tag == '#')
                        {
                            LogString = string.Format("{0:yyyy-MM-ddTHH:mm:ss.fff} {1:X6} {2} {3}",
                              DateTime.Now,
                              IForm == null ? 0 : IForm.FormNr,
                              Tag,
                              Message);
                        }
                        else
                        {
                            LogString = string.Format("{0:yyyy-MM-ddTHH:mm:ss.fff} {1:X6} {2} {3}; {4}",
                              DateTime.Now,
                              IForm == null ? 0 : IForm.FormNr,
                              Tag,
                              Message,
                              Tag == 'D' ? "" : WindowsControlLibrary.Misc.HC_Support.GetUserHandleCounter1());
                        }

                        DatabaseLibrary.Misc.Log.Logger(LogString);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("EXC: " + ex.Message, "PrefLog");
                }
                finally
                {
                    key?.Close();
                }

            }
            catch { }
        }

        #region Dispose
        /// <summary>
        /// The permission set is disposed even on finalizer calls where disposing is false, while
        /// components, tooltip and menu items are only released when disposing. A garbage
        /// collection is forced after the base class has finished.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            PerfLogger(this, 'D');

            if (this.dsPermSet != null)
            {
                this.dsPermSet.Dispose();
                this.dsPermSet = null;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (this.toolTip != null)
                {
                    this.toolTip.Dispose();
                    this.toolTip = null;
                }

                this.DisposeMenuItems();
            }
            base.Dispose(disposing);
            WindowsControlLibrary.Misc.HC_Support.ForceGC();
        }

        private void DisposeMenuItems()
        {
        }
        #endregion
    }
}
