/*
 * Provides the shared base for record-editing windows and search dialogs. It builds a toolbar with
 * new, edit, copy, save, discard, delete, history, print, help and close buttons, plus OK, Cancel
 * and expand buttons. Toolbar clicks, context-menu clicks and keyboard shortcuts all pass through
 * permission-checked On… wrappers into virtual hooks such as Neu, Speichern, Löschen and Drucken,
 * which derived forms override. A derived form must call InitFenvitoBaseClass with its search
 * panel and tab control; that call builds the DatensatzPermSet, loads the stored window settings
 * and tab order, and lays out the form for search or normal mode. The editiermodus, isLoading and
 * pageflag fields decide together whether a control change marks the current record as modified.
 * When the form closes, it asks about saving, leaves edit mode on lockable records, and writes the
 * window settings and any changed tab order back through the current user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Misc;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Customizing;
using Fenvito.Globalization;
using CallaTia;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Derived forms expose the record being edited through the Datensatz property and supply
    /// behaviour through the protected virtual hooks; this class decides when those hooks may run
    /// and keeps the toolbar, context menu and keys in step with one another.
    /// </summary>
    public class FenvitoBaseForm : System.Windows.Forms.Form, IBaseForm
    {
        /// <summary>
        /// When true, Editiermodus(false) also calls LeaveEditmode on a lockable record that is
        /// still in edit mode; derived forms can switch this off through AutoLeaveEditiermodus and
        /// release the record themselves.
        /// </summary>
        private bool autoLeaveEditiermodus = true;
        /// <summary>
        /// A single instance is shared by every form; the key lookups in this class go through the
        /// static FenvitoTastenBelegung.GetKey rather than through this field.
        /// </summary>
        public static readonly FenvitoTastenBelegung TastenBelegung = new FenvitoTastenBelegung();

        /// <summary>
        /// Process-wide flag exposed as Schnelldruck. The print wrappers set it to true while
        /// Drucken runs as the fallback for a Schnelldrucken that throws NotImplementedException,
        /// and clear it afterwards. Drucken overrides can read it to choose the quick path.
        /// </summary>
        static bool bSchnelldruck = false;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The permission set is released whatever the value of disposing. Setting the field to
            // null lets the PermSet getter build a new one if the form is used after disposal.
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
                    this.components = null;
                }

                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }

                this.DisposeMenuItems();
            }

            base.Dispose(disposing);
            WindowsControlLibrary.Misc.HC_Support.ForceGC();
        }

        #region Vom Windows Form Designer generierter Code
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.Load += new System.EventHandler(this.FenvitoBaseForm_Load);
            this.Resize += new System.EventHandler(this.FenvitoBaseForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// kapselt den Zugriff auf die private Eigenschaft TabControl
        /// </summary>
        internal System.Windows.Forms.Control TabControlOderPanel
        {
            // RechteSeite, when a derived form sets it, takes precedence over TabControl as the
            // right-hand area. SetTabControlAnzeigen and the normal-mode branch of
            // InitFenvitoBaseClass make the same choice.
            get
            {
                if (RechteSeite != null)
                {
                    return RechteSeite;
                }

                return TabControl;
            }
        }

        /// <summary>
        /// Created once by InitializeCustomizing. While it is null, InitializeSynapse allows every
        /// action and LeereMaskeLaden skips the RecordVoided notice.
        /// </summary>
        private Customizing.Base _customizing;

        protected void InitializeCustomizing(DatabaseLibrary.Dal.Table table)
        {
            // Later calls keep the first instance, so a different table passed afterwards has no
            // effect.
            if (_customizing == null)
                _customizing = new Customizing.Base(this,table);
        }

        public Customizing.Base Customizing { get { return _customizing; } }

        /// <summary>
        /// While true, DatensatzWurdeVerändert does not mark the record as modified.
        /// LeereMaskeLaden sets it around clearing the mask, and derived forms can set it while
        /// they fill controls from a record.
        /// </summary>
        public bool IsLoading { get { return isLoading; } set { isLoading = value; } }


        public void ReloadSearchPanel()
        {
            if (suchPanel != null)
            {
                suchPanel.Reload();
            }
        }

        /// <summary>
        /// Walks from the given type up through its base types and uses the first "$this.Icon"
        /// resource it finds. A type without its own resource set throws inside the try, and the
        /// loop moves on to the base type. For example, a form class without an icon that derives
        /// from a form with one gets the parent's icon. The method returns the index that icon
        /// takes in imageList.
        /// </summary>
        protected int AddImageToImageList(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                // ResourceManager looks up resources under the type's full name, so each level of
                // the hierarchy is checked against its own resource set.
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(type);
                try
                {
                    Icon typeIcon = resources.GetObject("$this.Icon") as Icon;
                    if (typeIcon != null)
                    {
                        return this.AddImageToImageList(typeIcon.ToBitmap());
                    }
                }
                catch
                {
                }
            }

            // Reached only when no type in the chain, up to and including object, yields an icon.
            throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(Sprachtools.Translate("Achtung die aufzurufende Formularklasse besitzt kein eigenes Icon."));
        }

        /// <summary>
        /// Appends the image, so it always takes the last index. With the 21 designer images
        /// (indices 0 to 20), the first image added here gets index 21.
        /// </summary>
        protected int AddImageToImageList(System.Drawing.Image img)
        {
            imageList.Images.Add(img);
            return imageList.Images.Count - 1;
        }
        
		/// <summary>
		/// Selects the manual that HilfeToolkit opens. It starts as Admin, and InitFenvitoBaseClass
		/// may overwrite it from the license type.
		/// </summary>
		public HandBuchTyp HandBuchTyp
		{
			get
			{
				return this.handBuchTyp;
			}
            set
            {
                this.handBuchTyp = value;
            }
		}

        /// <summary>
        /// True while the right-hand side (RechteSeite or TabControl) is shown. It is backed by
        /// anzeigen, which buErweitern_Click and SetTabControlAnzeigen change.
        /// </summary>
        public bool Extended
        {
            get
            {
                return this.anzeigen;
            }
        }
         
		protected virtual SuchPanel SuchPanel
		{
			get
			{
				return suchPanel;
			}
		}


		/// <summary>
		/// Set from the suche argument of InitFenvitoBaseClass, after which the stored window
		/// values may still change it. It decides whether OK, the save key and item activation
		/// close the form as a dialog.
		/// </summary>
		protected bool SuchDialogModus
		{
			get
			{
				return suchDialogModus;
			}
		}


		/// <summary>
		/// Must be set before InitFenvitoBaseClass to have any effect. Level 2 together with search
		/// mode passes true as the third DatensatzPermSet argument.
		/// </summary>
		protected int SecurityLevel
		{
			get
			{
				return seclevel;
			}
			set
			{
				// Values outside 1 to 2 are ignored, so seclevel keeps its previous value; for
				// example, setting 3 leaves the default of 1.
				if (value >= 1 && value <= 2)                
					seclevel = value;
			}
		}

        /// <summary>
        /// Defines if editiermodus is left automatically if the active record (datensatz) is not null or if
        /// manual means should be used to leave the editiermodus (only for extending functionality!)
        /// </summary>
        public bool AutoLeaveEditiermodus 
        { 
            get 
            { 
                return autoLeaveEditiermodus; 
            } 
            set 
            { 
                autoLeaveEditiermodus = value; 
            } 
        }

        private SuchPanel suchPanel;
		/// <summary>
		/// Set only in the constructors, and only when a current user exists; otherwise it keeps
		/// the enum's default value of zero.
		/// </summary>
		private CallaTia.LizenzTyp lizenzTyp;
		/// <summary>
		/// The role id, or "00" when the caller passes null or an empty string. It stays null if no
		/// user was logged in at construction, and then the PermSet getter does not build a
		/// permission set.
		/// </summary>
		private string rolle;
        
        
        /// <summary>
        /// Captured from User.Current in the constructors, as is dbConn below; both stay null
        /// without a current user.
        /// </summary>
        protected Benutzerverwaltung.User user;
        protected DB_Connection dbConn;
        
        /// <summary>
        /// True only while OnClosing runs its save prompt. Overrides of Speicherabfrage or
        /// Speichern can check it to tell a close apart from other saves.
        /// </summary>
        protected bool isClosing;
        /// <summary>
        /// Changed through Editiermodus. LeereMaskeLaden clears it for a moment so that emptying
        /// the fields does not mark the record as modified.
        /// </summary>
        protected bool editiermodus;
		protected bool isLoading;
        protected DatensatzPermSet dsPermSet;
		public HandBuchTyp handBuchTyp = HandBuchTyp.Admin;
        /// <summary>
        /// The registered group box that was activated during edit mode. While it is set, the new,
        /// edit and delete commands go to it instead of to the form's own hooks.
        /// </summary>
        private FocusableGroupBox currentFocusableGroupBox;
		
		/// <summary>
		/// Set while Voriger or Nächster move the list selection. Changes caused by loading the
		/// next record are then neither counted as edits nor allowed to take the form out of edit
		/// mode in BearbeitenVerlassen.
		/// </summary>
		protected bool pageflag;
        /// <summary>
        /// Assigned in InitFenvitoBaseClass; null on forms without a tab control.
        /// </summary>
        internal System.Windows.Forms.TabControl TabControl;
        /// <summary>
        /// When true, UpdateButtonLocation uses the fixed x positions 162, 254 and 352 instead of
        /// aligning the buttons to the search panel's right edge.
        /// </summary>
        public bool StandardYKoordinateFürButtons;
        /// <summary>
        /// An optional control that derived forms set to take the place of TabControl as the area
        /// shown and hidden by the expand button.
        /// </summary>
        protected System.Windows.Forms.Control RechteSeite;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// AktivesControlValidieren focuses this checkbox for a moment so that the previously
        /// active control loses focus and runs its validation.
        /// </summary>
        private System.Windows.Forms.CheckBox focusdummycontrol;

        /// <summary>
		/// ToolTip    
		/// </summary>
        protected internal System.Windows.Forms.ToolTip toolTip;

        /// <summary>
		/// Imageliste welche die Icons der Buttons aufnimmt
		/// </summary>
		protected System.Windows.Forms.ImageList imageList;
		
		/// <summary>
		/// Toolbar die alle Buttons beinhaltet.
		/// </summary>
		protected System.Windows.Forms.ToolBar toolBar;
		
        /// <summary>
		/// ToolBarButton um einen Datensatz zu erstellen.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buNeu;
		
		/// <summary>
		/// ToolBarButton um einen Datensatz zu bearbeiten.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buBearbeiten;
		
		/// <summary>
		/// ToolBarButton um sämtliche Änderungen an einem Datensatz zuverwerfen.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buVerwerfen;
		
		/// <summary>
		/// ToolBarButton um einen Datensatz zu löschen.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buLöschen;
		
        /// <summary>
		/// ToolBarButton um das Formular zu schließen.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buBeenden;
		
		/// <summary>
		/// ToolBarButton um die Daten zu aktualisieren.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buRefresh;
		
		/// <summary>
		/// ToolBarButton um die Hilfe aufzurufen.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buHilfe;
        
		/// <summary>
		/// ToolBarButton um ein Datensatz zu sopeichern.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buSpeichern;
		
		/// <summary>
		/// ToolBarButton um den geöffneten Datensatz auszudrucken.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buDrucken;
		
		/// <summary>
		/// ToolBarButton um der geöffneten Datensatz zu kopieren.
		/// </summary>
		protected System.Windows.Forms.ToolBarButton buKopieren;

        protected System.Windows.Forms.ToolBarButton buÄnderungen;

        private System.Windows.Forms.ContextMenu menuÄnderungen;
        private System.Windows.Forms.MenuItem miÄnderungsübersicht;
        protected System.Windows.Forms.ContextMenu itemMenu;
        protected System.Windows.Forms.MenuItem miBearbeiten;
        protected System.Windows.Forms.MenuItem miDatensatzÄnderungen;
        protected System.Windows.Forms.MenuItem miDrucken;
        protected System.Windows.Forms.MenuItem miKopieren;
        protected System.Windows.Forms.MenuItem miLöschen;
        protected System.Windows.Forms.MenuItem miNeu;
        protected System.Windows.Forms.MenuItem miSeparator1;
        protected System.Windows.Forms.MenuItem miSeparator2;
        protected System.Windows.Forms.MenuItem miSeparator3;
        protected System.Windows.Forms.Button buAbbrechen;
        public System.Windows.Forms.Button buErweitern;
        public System.Windows.Forms.Button buOK;
        /// <summary>
        /// When true, confirming a discard in Verwerfenabfrage does not call OnAutoLeaveEditmode.
        /// </summary>
        private bool ignoreVerwerfen;
        /// <summary>
        /// True only while the discard toolbar button's handler runs. Verwerfenabfrage then skips
        /// OnAutoLeaveEditmode, so the toolbar discard does not leave edit mode by that route.
        /// </summary>
        private bool buVerwerfengeclickt;
        private bool suchDialogModus;
        /// <summary>
        /// Static, so one main window is shared by all forms in the process.
        /// </summary>
        private static System.Windows.Forms.Form mainWindow;

        protected int seclevel = 1;
        protected bool anzeigen;
        /// <summary>
        /// The form width at the time InitFenvitoBaseClass runs. SetTabControlAnzeigen restores it
        /// when the right side is shown again.
        /// </summary>
        protected int maxwidth;
        /// <summary>
        /// Width of the tab control when the form was initialized. It is reapplied when the right
        /// side becomes visible.
        /// </summary>
        protected int origTabControlWidth;
        
        /// <summary>
        /// Remembers a Cancel answer from Speicherabfrage. The next call returns false at once,
        /// without a prompt, and clears the flag.
        /// </summary>
        private bool abgebrochen;
        /// <summary>
        /// Position in itemMenu where OnContextMenuAnpassen should insert custom entries.
        /// BeforeShowContextMenu recomputes it on every popup.
        /// </summary>
        private int benutzerMenüItemIndex;
        /// <summary>
        /// Starts equal to rolle in InitFenvitoBaseClass. RolleBeimStartFestlegen may replace it,
        /// and ButtonsAnpassen checks write access against it.
        /// </summary>
        protected string aktRolle;
        
        
        #region Benutzer-/Rollenkonstruktor
        /// <summary>
        /// Without a current user, the license type and role stay unset and user and dbConn stay
        /// null.
        /// </summary>
        [Obsolete("bitte stattdessen den zephirbaseform base-konstruktor mit (LizenzTyp lizenzTyp, string rolle) aufrufen!")]
        public FenvitoBaseForm()
        {
            this.InitializeComponent();
            if (Benutzerverwaltung.User.Current != null)
            {
                this.lizenzTyp = LizenzTyp.Undefined;
                // Uses the fixed role "00", because this constructor takes no role argument.
                this.rolle = "00";
                user = User.Current;
                dbConn = User.Current.Datenbankverbindung;
            }
        }

        /// <summary>
        /// Takes the role and license that drive the permission set and help manual. Everything
        /// else is read from User.Current.
        /// </summary>
        public FenvitoBaseForm(LizenzTyp Lizenztyp, string Rolle)
        {
            this.InitializeComponent();

            if(Benutzerverwaltung.User.Current != null)
            {
                this.lizenzTyp = Lizenztyp;
                // A null or empty role becomes "00", so PermSet can still build a permission set.
                this.rolle = String.IsNullOrEmpty( Rolle ) ? "00" : Rolle ;
                user = User.Current;
                dbConn = User.Current.Datenbankverbindung;                
            }
        }

        /// <summary>
        /// The user argument is not stored; like the other constructors, the form takes
        /// User.Current.
        /// </summary>
        public FenvitoBaseForm(Benutzerverwaltung.User user, LizenzTyp lizenzTyp, string Rolle)
			: this(lizenzTyp, Rolle)
		{
		}

        /// <summary>
        /// Liefert den LizenzTyp dieses FenvitoBaseForms, der im Konstruktor übergeben wurde.
        /// </summary>
        protected LizenzTyp LizenzTyp
        {
            get { return lizenzTyp; }
        }

        /// <summary>
        /// Liefert die ID des RolleIds für dieses FenvitoBaseForm.
        /// </summary>
        protected string Rolle
        {
            get { return rolle; }
        }
        #endregion

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Buttons are repositioned only when a search panel exists, because
            // UpdateButtonLocation reads its bounds unless StandardYKoordinateFürButtons is set.
            if (Visible && SuchPanel != null)
            {
                UpdateButtonLocation();
            }
        }

        public virtual void UpdateButtonLocation()
        {
            // The buttons sit 28 pixels above the bottom of the client area; with a client height
            // of 381 that gives y = 353.
            int yPos = this.ClientSize.Height - 28;

            buErweitern.Size = new Size(32, 23);
            // Right-aligned to the search panel with 10-pixel gaps. With a panel right edge of
            // 500, the expand button (32 wide) goes to x = 468, Cancel to 500 - 74 - 32 - 10 =
            // 384, and OK to 500 - 74 - 74 - 32 - 20 = 300.
            buErweitern.Location = new Point(this.StandardYKoordinateFürButtons ? 352 : SuchPanel.Bounds.Right - buErweitern.Width, yPos);
            buAbbrechen.Size = new Size(74, 23);
            buAbbrechen.Location = new Point(this.StandardYKoordinateFürButtons ? 254 : SuchPanel.Bounds.Right - buAbbrechen.Width - buErweitern.Width - 10, yPos);
            buOK.Size = new Size(74, 23);
            buOK.Location = new Point(this.StandardYKoordinateFürButtons ? 162 : SuchPanel.Bounds.Right - buAbbrechen.Width - buOK.Width - buErweitern.Width - 20, yPos);
        }

        private void UpdateToolTip(System.Windows.Forms.ToolBarButton c, string text)
        {
            // Appends the shortcut only if the tooltip contains no "-" yet, so a second
            // InitFenvitoBaseClass call does not add it twice. A tooltip that already holds a
            // hyphen for another reason gets no shortcut at all.
            if (c.ToolTipText.IndexOf("-") == -1)
            {
                c.ToolTipText += Sprachtools.Translate("- {0}", text);
            }
        }

        /// <summary>
        /// Derived forms call this once their controls exist. The order matters. It builds the
        /// permission set from rolle and seclevel, picks the manual from the license type, and
        /// stores the tab control and search panel. It then captures the widths, loads the stored
        /// user settings, and toggles the search panel. Only after that does it lay out the form
        /// for search or normal mode.
        /// </summary>
        protected virtual void InitFenvitoBaseClass(SuchPanel suchPanel, System.Windows.Forms.TabControl tabControl, bool suche)
        {
            // These shortcut names are fixed text. The OK and expand tooltips below read the
            // current key assignment from FenvitoTastenBelegung instead.
            this.UpdateToolTip(buNeu, "F7");
            this.UpdateToolTip(buBearbeiten, "F4");
            this.UpdateToolTip(buLöschen, "Entf.");
            this.UpdateToolTip(buKopieren, "Shift + F5");
            this.UpdateToolTip(buDrucken, "F9");
            this.UpdateToolTip(buHilfe, "F1");
            this.UpdateToolTip(buBeenden, "Escape");
            this.UpdateToolTip(buVerwerfen, "Escape");
            this.UpdateToolTip(buSpeichern, "F2");
            this.UpdateToolTip(buRefresh, "F5");

            toolTip.SetToolTip(buOK, Sprachtools.Translate("{0} oder StrgEnter", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern).ToString()));
            toolTip.SetToolTip(buAbbrechen,     Sprachtools.Translate("Escape"));
            toolTip.SetToolTip(buErweitern,     Sprachtools.Translate("Blendet die rechte Seite des Formulars ein oder aus - {0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Erweitern).ToString()));
            if (tabControl != null)
            {
                toolTip.SetToolTip(tabControl, Sprachtools.Translate("Verwenden Sie StrgZifferntaste um einzelne Tabpages auszuwählen"));
            }

            // The third argument is true only for search dialogs at security level 2, so
            // SecurityLevel must already be set.
            this.dsPermSet = new DatensatzPermSet(rolle, lizenzTyp, ( suche && (seclevel == 2) ), this);
            this.aktRolle = rolle;
            

            // The upper 16 bits of the license value choose the manual. For example, 0x20005 >> 16
            // = 2 selects FiBu. Values whose upper part is not 1 to 4 keep the current
            // handBuchTyp, which is Admin by default.
            switch ((int)this.lizenzTyp >> 16)
            {
                case 1:
                    this.handBuchTyp = HandBuchTyp.WaWi;
                    break;
                case 2:
                    this.handBuchTyp = HandBuchTyp.FiBu;
                    break;
                case 3:
                case 4:
                    this.handBuchTyp = HandBuchTyp.PPS;
                    break;
            }

            // Fuer FENVITO150 HZ-Bewegungsdaten-Formular
            if (this.lizenzTyp == (CallaTia.LizenzTyp)16187465)
                this.handBuchTyp = WindowsControlLibrary.HandBuchTyp.WaWi;
			
			if (!suche)
			{
				// Normal forms may not shrink below their current size unless a minimum size was
				// already set. Search dialogs get a fixed border instead, which becomes
				// FixedDialog further down.
				if (this.MinimumSize == Size.Empty)
					this.MinimumSize = this.Size;
			}
			else
				this.FormBorderStyle = FormBorderStyle.FixedSingle;

			suchDialogModus = suche;

			this.TabControl = tabControl;

			// Only the exact FenvitoTabControl type gets the tab-order context menu. A subclass of
			// it does not, because the check compares types exactly.
			if (tabControl != null && tabControl.GetType() == typeof(FenvitoTabControl))
				this.ContextMenuHinzufügen();

			this.suchPanel = suchPanel;
			// The search panel receives the user captured at construction, which may be null if
			// nobody was logged in.
			if (SuchPanel != null)
				SuchPanel.User = user;
			
			// Captured before the stored settings are applied. SetTabControlAnzeigen widens the
			// form back to this value whenever the right side is shown.
			this.maxwidth = this.Width;     
			if (this.TabControl != null)
				this.origTabControlWidth = this.TabControl.Width;

			// Größe, Position und Zustand des Formulars wiederherstellen
			BenutzereinstellungenLaden();
			// der folgende Block muß nach dem Aufruf von BenutzereinstellungenLaden() stehen,
			// damit der Expand-Button (richtig) beschriftet wird
			if (SuchPanel != null)
			{
				// The toggle turns the inverted value written by BenutzereinstellungenLaden back
				// into the stored state.
				SuchPanel.Erweitern();
			}

			if (suche)
			{
				// In search mode the panel must not be null, because SetTabControlAnzeigen and the
				// sizing below read its location and bounds.
				SetTabControlAnzeigen(anzeigen);
				this.MaximizeBox = false;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;

				// The space the panel leaves free in the client area: 42 pixels when the right
				// side is shown, 93 when it is hidden.
				int y = anzeigen ? 42 : 93;

				Rectangle suchpanelBounds = SuchPanel.Bounds;
				int suchPanelBottom = suchpanelBounds.Bottom;
				int okButtonTop = buOK.Bounds.Top;

				string suchPanelTypeName = SuchPanel.GetType().Name;

				// If the OK button would reach past the client area, the dialog gets a client
				// height of 768 - 85 = 683. With the side hidden, the panel then becomes 683 - 93
				// = 590 pixels high.
				if (buOK.Location.Y + 25 > ClientSize.Height)
				{
					ClientSize = new Size(ClientSize.Width, 768 - 85);
					SuchPanel.Height = ClientSize.Height - y;
				}
				else if (SuchPanel.Height + buOK.Height + 42  > ClientSize.Height)
				{
					// If panel, OK button and 42 pixels together exceed the client height, the
					// panel shrinks to leave y free; a client height of 381 with the side shown
					// gives 339. With the side hidden, the panel instead grows back by 42, unless
					// its type name is one of the five listed.
					SuchPanel.Height = ClientSize.Height - y;
					if (anzeigen)
					{
						// With the side shown, if 339 + 23 + 42 = 404 still exceeds 381, the panel
						// loses another 42 pixels and ends up 297 high.
						if (SuchPanel.Height + buOK.Height + 42 > ClientSize.Height)
						{
							SuchPanel.Height = SuchPanel.Height - 42;
						}
					}
					else if (!anzeigen && 
						suchPanelTypeName != "SchichtModellSuchPanel" &&
						suchPanelTypeName != "ArbeitsplatzSuchPanel" &&
						suchPanelTypeName != "KostenstellenSuchPanel" &&
                        suchPanelTypeName != "PersonalSuchPanel" &&
						suchPanelTypeName != "LeiharbeiterSuchPanel")
						SuchPanel.Height = SuchPanel.Height + 42;
				}
			}
			else
			{
				Control tc;
                // Normal forms match the panel height to the right-hand area and hide the three
                // dialog buttons, which only search dialogs use.
                if (RechteSeite == null) tc = TabControl;
                else tc = RechteSeite;
				if (SuchPanel != null && tc != null)
					SuchPanel.Height = tc.Height;

				buAbbrechen.Visible = false;
				buOK.Visible = false;
				buErweitern.Visible = false;
			}

			// den Focus immer auf das Suchfeld setzen
			if (SuchPanel != null)
			{
				SuchPanel.SuchfeldFokussieren();		
				// Activating an item in any of the panel's lists either confirms the dialog or
				// opens the edit side, through lv_ItemActivate. Each call of this method adds
				// another subscription per list.
				foreach (FenvitoListView zlv in SuchPanel.ListViews)
				{
					zlv.ItemActivate += new EventHandler(lv_ItemActivate); 
				}
			} 
		}

        protected void InitFenvitoBaseClass(SuchPanel suchPanel, System.Windows.Forms.TabControl tabControl, bool suche, bool ignoreOnAutoLeaveEditmode)
        {
            InitFenvitoBaseClass(suchPanel, tabControl, suche);
            // Stored after the main initialization, so it applies to later discards.
            ignoreVerwerfen = ignoreOnAutoLeaveEditmode;
        }

        public bool IgnoreVerwerfenLeaveEditmode
        {
            get
            {
                return ignoreVerwerfen;
            }

            set
            {
                ignoreVerwerfen = value;
            }
        }


        public DatensatzPermSet PermSet
        {
            get
            {
                // Builds the permission set lazily when InitFenvitoBaseClass has not created one
                // or Dispose released it, provided a role and a current user exist. Otherwise it
                // returns null. OnNeu and the other wrappers read members of the result directly,
                // so they depend on those conditions.
                if (!String.IsNullOrEmpty(this.rolle) && dsPermSet == null && Benutzerverwaltung.User.Current != null)
                {
                    this.dsPermSet = new DatensatzPermSet(rolle,lizenzTyp, (this.suchDialogModus && (seclevel == 2)), this);
                }

                return dsPermSet;
            }
        }

        public IDatensatz GetDatensatz()
        {
            return this.Datensatz;
        }

        /// <summary>   
        /// Diese Methode gibt den aktuellen EditierDatensatz an die aufrufende
        /// Instanz zurück. Ist im aktuellen Kontext kein Datensatz bekannt wird null
        /// zurückgegeben.
        /// </summary>
        public virtual DatabaseLibrary.IDatabaseRow Record
        {
            get
            {
                return this.Datensatz;
            }
        }

        public bool IsEditiermodus { get { return editiermodus; } }

        /// <summary>
        /// Derived forms override this to expose the record being edited. The base returns null,
        /// which turns off the save prompts, change tracking and lock handling in this class.
        /// </summary>
        protected virtual IDatensatz Datensatz { get { return null; } }

        public void PrepareButtons(bool suche)
        {
            // Without a permission set, the buttons keep whatever state they already have.
            if (this.dsPermSet == null)
            {
                return;
            }

            // Only narrows: each button's Enabled is ANDed with a permission, so a button that is
            // already disabled stays disabled. Search dialogs use the Query_ permissions, and
            // other forms use the plain ones; copying needs the New permission.
            if (suche)
            {
                buNeu.Enabled &= dsPermSet.Query_New;
                buKopieren.Enabled &= dsPermSet.Query_New;
                buDrucken.Enabled &= dsPermSet.Query_Read;
                buBearbeiten.Enabled &= dsPermSet.Query_Edit;
                buVerwerfen.Enabled &= dsPermSet.Query_Edit;
                buLöschen.Enabled &= dsPermSet.Query_Delete;
            }
            else
            {
                buNeu.Enabled &= dsPermSet.New;
                buKopieren.Enabled &= dsPermSet.New;
                buDrucken.Enabled &= dsPermSet.Read;
                buBearbeiten.Enabled &= dsPermSet.Edit;
                buVerwerfen.Enabled &= dsPermSet.Edit;
                buLöschen.Enabled &= dsPermSet.Delete;
            }
        }

        /// <summary>
        /// Called after most actions and key presses; derived forms override it to enable or
        /// disable the toolbar to match the record state.
        /// </summary>
        protected virtual void UpdateButtons()
        {
        }

        public void UpdateToolbarButtons()
        { this.UpdateButtons(); }

        protected virtual void MaskenLaden()
        {
        }

        public virtual void MaskeNeuladen()
        {
            // Reloads the mask first, so that UpdateButtons sees the fresh record state.
            this.MaskenLaden();
            this.UpdateButtons();
        }

        /// <summary>
        /// Rekursives installieren des GotFocus-Events für das gegebene Control
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="eventHandler"></param>
        public void GotFocusHandlerInstallieren(Control ctrl, EventHandler eventHandler)
		{
			// Subscribes the control itself and then, depth first, every descendant. Controls
			// added later are not covered, and calling it twice subscribes twice.
			ctrl.GotFocus += eventHandler;

			foreach (System.Windows.Forms.Control ctrlChild in ctrl.Controls)
			{
				this.GotFocusHandlerInstallieren(ctrlChild, eventHandler);
			}
		}

        /// <summary>
        /// Rekursives installieren des LostFocus-Events für das gegebene Control
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="eventHandler"></param>
        public void LostFocusHandlerInstallieren(Control ctrl, EventHandler eventHandler)
		{
			// Same recursive walk as GotFocusHandlerInstallieren, for the LostFocus event.
			ctrl.LostFocus += eventHandler;

			foreach (Control ctrlChild in ctrl.Controls)
			{
                LostFocusHandlerInstallieren(ctrlChild, eventHandler);
			}
		}

		/// <summary>
		/// Static, so every form sees the same main window.
		/// </summary>
		public static Form MainWindow
		{
			get
			{
				return mainWindow;
			}
			set
			{
				mainWindow = value;
			}
		}

		protected bool SpeicherabfrageOhneVerwerfen()
		{
			// Same question as Speicherabfrage, but with only OK and Cancel. OK returns
			// Speichern's result and Cancel returns false. An absent or unmodified record returns
			// true without a prompt. Unlike Speicherabfrage, it neither discards changes nor sets
			// abgebrochen.
			if (this.Datensatz != null && this.Datensatz.Modified)
			{
				DialogResult result = System.Windows.Forms.MessageBox.Show( Sprachtools.Translate("Wollen Sie die vorgenommenen Änderungen speichern?"),
					Sprachtools.Translate("Speichern"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);
				
                switch (result)
				{
					case DialogResult.OK:
						return Speichern();
					case DialogResult.Cancel:
						return false;
				}
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// fragt nach dem Speichern und führt entsprechendes durch
		/// </summary>
		/// <returns>false bei Abbruch, ansonsten true</returns>
		protected virtual bool Speicherabfrage()
		{
			// After a Cancel answer, the next call returns false without a prompt and clears the
			// flag; only the call after that asks again.
			if (abgebrochen)
			{
				abgebrochen = false;
				return false;
			}

			try
			{
				// Suche zeitweise stoppen, während der Speicherabfrage sind auch keine Zugriffe auf Felder
				// der Maske erlaubt, da diese ggf. schon leergelaufen sind. Das kann, wenn die Maske unterhalb eines
				// ListView-Controls geöffnet wird zu einem "infite message loop" führen ("Segationsfehler" usw.)
				if (SuchPanel != null)
					SuchPanel.NoAutoFocus = true;

				if (this.Datensatz != null && this.Datensatz.Modified)
				{
					DialogResult result = System.Windows.Forms.MessageBox.Show( Sprachtools.Translate("Wollen Sie die vorgenommenen Änderungen speichern?"),
						Sprachtools.Translate("Speichern"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1);
				
					// Yes returns whatever Speichern returns, so false from a save also stops the
					// caller. No calls Verwerfen and lets the caller continue. Cancel sets
					// abgebrochen and stops it. With the base Speichern, answering Yes therefore
					// keeps the form open.
					switch (result)
					{
						case DialogResult.Yes:
							return Speichern();
						case DialogResult.No:
							this.Verwerfen();
							return true;
						case DialogResult.Cancel:
							abgebrochen = true;
							return false;
					}
				}
				// No record, or a record without modifications, lets the caller go ahead.
				return true;
			}
			finally
			{
				// Runs in finally, so an exception from Speichern or Verwerfen does not leave the
				// panel's auto-focus switched off.
				if (SuchPanel != null)
					SuchPanel.NoAutoFocus = false;
			}
		}

		protected virtual void Verwerfenabfrage()
		{
			// The default button is No (Button2), so pressing Enter at the prompt keeps the
			// changes.
			DialogResult result = System.Windows.Forms.MessageBox.Show(
				Sprachtools.Translate("Wollen Sie Ihre Änderungen wirklich verwerfen?"),
				Sprachtools.Translate(" Verwerfen"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Yes)
			{
				this.Verwerfen();
                // After discarding, the mask is reloaded from the record and focus returns to the
                // list. Edit mode is then left automatically unless IgnoreVerwerfenLeaveEditmode
                // is set or the call came from the discard toolbar button.
                if (Datensatz != null)
                {
                    MaskenLaden();
                    if (ActiveListView != null)
                        ActiveListView.Focus();
                    if (!IgnoreVerwerfenLeaveEditmode && !buVerwerfengeclickt)
                        OnAutoLeaveEditmode();
                }
			}
        }
        #region Toolbar button events
        [Obsolete("Methode bitte nicht mehr verwenden oder überschreiben. Bei Fragen bitte JB kontaktieren. Vorhandene override methoden zu dieser Methode bitte löschen.")]
        protected virtual void Hilfe()
        {
        }
				
        private string FormularName
        {
            get
            {
                // Lower-cases the form's Name and removes every occurrence of "formular"; for
                // example, "KundenFormular" becomes "kunden".
                return this.Name.ToLower().Replace("formular", "");
            }
        }

        protected virtual void OnHilfe()
        {
            // The button state is checked for the help key as well, so hiding or disabling buHilfe
            // also turns off the key.
            if (!this.buHilfe.Enabled || !this.buHilfe.Visible)
                return;

            WindowsControlLibrary.Base.HilfeToolkit.HilfeForm(this, this.handBuchTyp, SprungMarkeAuslesen());
        }
		
        protected virtual string SprungMarkeAuslesen()
        {
            string sText;

            // Chooses the help anchor. While focus is in the search panel but outside its list,
            // the anchor is "Suche". Otherwise it is the form name plus the lower-cased selected
            // tab text, for example "kunden" + "adresse" = "kundenadresse". Without a tab it is
            // the form name alone. The text then goes through HilfeToolkit.SprungmarkeAufräumen.
            if (SuchPanel != null && SuchPanel.ContainsFocus && !SuchPanel.ActiveListView.ContainsFocus)
            {
                sText = "Suche";

            }
            else if (TabControl != null && TabControl.SelectedTab != null)
            {
                string TabPage = TabControl.SelectedTab.Text.ToLower();
                sText = FormularName + TabPage;
            }
            else
            {
                sText = FormularName;
            }

            return  WindowsControlLibrary.Base.HilfeToolkit.SprungmarkeAufräumen( sText );
		}
		
        protected virtual void Drucken()
		{
        }

        protected virtual void Schnelldrucken()
        {
            // OnDrucken and OnSchnelldrucken catch this exception and fall back to Drucken with
            // Schnelldruck set. Overrides that support quick printing therefore must not call the
            // base.
            throw new NotImplementedException();
        }
		
        protected virtual void Kopieren()
		{
            //Kopiervorlage ist implementiert es bleibt Ihnen überlassen das Verhalten zu implementieren
        }

        private void OnKopieren()
        {
            // Copying requires the New permission, because it creates a record, plus a visible and
            // enabled copy button.
            if (!this.PermSet.New || !this.buKopieren.Enabled || !this.buKopieren.Visible)
                return;

            Kopieren();
        }

        protected virtual void Neuladen()
        {
            // Refreshing means starting the panel's search again; forms without a search panel do
            // nothing.
            if (SuchPanel != null)
                SuchPanel.SucheBeginnen();
		}

		protected virtual bool Speichern()
		{
			// The base reports that nothing was saved, so a save prompt answered with Yes stops
			// the caller until a derived form overrides this.
			return false;
		}

		protected virtual void Bearbeiten()
		{
		}

		protected virtual void BearbeitenVerlassen(bool setprotected)
		{
			// While pageflag is set, edit mode is kept. Otherwise the form leaves edit mode if
			// setprotected is true or a record exists. The lock release below runs even when the
			// mode change was skipped.
			if (!pageflag)
				if (setprotected || Datensatz != null)
					this.Editiermodus(false);
			
			if (Datensatz is ILockableDatensatz)
				((ILockableDatensatz)Datensatz).LeaveEditmode();

            UpdateButtons();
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

		protected virtual void Editiermodus(bool editable)
		{
			// Wenn wir einen Editierdatensatz haben (in den Editiermodus wollen) und der aktuelle angabe nicht im Editiermodus ist, dann müssen wird erst schaun ob wir den Datensatz bearbeiten dürfen
			if (!editiermodus && editable == true)
			{
				// Entering edit mode first asks the customizing whether "Bearbeiten" is allowed; a
				// refusal turns the request into editable = false. A form that is already in edit
				// mode skips the check.
				editable = this.InitializeSynapse("Bearbeiten");
			}

			// On leaving edit mode, the record lock is released only when auto-leave is on and the
			// record is lockable and still in edit mode.
			if (editiermodus == true && editable == false && this.autoLeaveEditiermodus == true)
			{
				ILockableDatensatz datensatz = this.Datensatz as ILockableDatensatz;
				if (datensatz != null && datensatz.Editiermodus == true)
					datensatz.LeaveEditmode();
			}

			this.editiermodus = editable;

			// FenvitoDialogHelper applies the new state to the form's controls before the buttons
			// are refreshed.
			SetEditable(this, editable);

			this.UpdateButtons();
		}
        #endregion
        #region OnEvents             

        private bool TextBoxFokussiert()
        {
            // True for a multiline TextBox or any RichTextBox as the active control. Voriger and
            // Nächster then leave the key to that box.
            TextBox tb = this.ActiveControl as TextBox;
            if (tb != null)
            {
                if (tb.Multiline)
                {
                    return (true);
                }
            }

            RichTextBox rtb = this.ActiveControl as RichTextBox;
            if (rtb != null)
            {
                return (true);
            }

            return (false);
        }

		protected virtual bool Voriger()
		{
			FenvitoListView lvItems = this.ActiveListView;

			// Returns false, leaving the key to normal processing, when there is no list, when the
			// list itself has focus, or when a multiline text box is active.
			if (lvItems == null)
				return false;

			if (lvItems.Focused)
				return false;

            if (this.TextBoxFokussiert() == true)
                return false;

			// pageflag brackets the selection change so that the record loaded by it is neither
			// marked modified nor taken out of edit mode.
			this.pageflag = true;

			lvItems.SelectPrevItem();

			this.pageflag = false;

			return true;
		}

		protected virtual bool Nächster()
		{
			// Mirrors Voriger, moving to the next list item instead of the previous one.
			FenvitoListView ziglv = this.ActiveListView;

			if (ziglv == null)
				return false;

			if (ziglv.Focused)
				return false;

            if (this.TextBoxFokussiert() == true)
                return false;

			this.pageflag = true;

			ziglv.SelectNextItem();

			this.pageflag = false;

			return true;
		}
		#endregion

        protected void SetEditable(Control c, bool editable)
        {
            FenvitoDialogHelper.SetEditable(c,editable);
        }

		/// <summary>
		/// Leert den Inhalt der Maske und meldet dies dem Customizing
		/// </summary>
		protected virtual void LeereMaskeLaden(Control container)
		{
			// isLoading and a cleared editiermodus keep the emptied fields from marking the record
			// modified. The previous edit mode is restored afterwards.
			this.isLoading = true;
			bool edMode = this.editiermodus;
			this.editiermodus = false;
                      
			FenvitoDialogHelper.LeereMaskeLaden(container);
			this.editiermodus = edMode;

            // The customizing is told that the record was voided only after the mask is empty.
            if (Customizing != null)
                Customizing.RecordVoided();

			this.isLoading = false;
		}

        /// <summary>
        /// Validiert rekursiv alle Controls des angegebenen([param]c[/param]) und aller unterliegenden Contols.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        protected bool ValidateAllControls(Control c)
        {
            return FenvitoDialogHelper.ValidateAllControls(c);
        }

        public void ChangedHandlerInstallieren(Control container)
        {
            // A new delegate is created on each call. Delegates for the same method and instance
            // compare equal, so ChangedHandlerDeinstallieren can remove what this method added.
            FenvitoDialogHelper.ChangedHandlerInstallieren(container,new System.EventHandler(DatensatzWurdeVerändert));
        }

        public void ChangedHandlerDeinstallieren(Control container)
        {
            FenvitoDialogHelper.ChangedHandlerDeinstallieren(container,new System.EventHandler(DatensatzWurdeVerändert));
        }

		public void DatensatzWurdeVerändert(object sender, System.EventArgs e)
		{
			DatensatzWurdeVerändert();
		}

		protected virtual void DatensatzWurdeVerändert()
		{
			// Marks the record only on its first change. A record that is already modified, or a
			// form that is loading, not editing or paging, skips this step, so UpdateButtons runs
			// once for each change from clean to modified.
			if (this.Datensatz != null && !this.Datensatz.Modified && !this.isLoading && this.editiermodus && !this.pageflag)
			{
                this.Datensatz.SetModified();
				this.UpdateButtons();
			}
		}

		//#####################################################################################
		//				Formularsteurung
		//#####################################################################################

        private bool ProcessFenvitoKeys(Keys keyData)
        {
            // Maps a key combination to an action and returns whether it counts as handled. The
            // first matching branch wins. The Ctrl plus help, start-search and tab-selection
            // branches, the close without an edited record, and delete outside the list all end
            // with false, so those keys also go on to normal processing.
            if (keyData == (Keys.Q | Keys.Control))
            {
                // help-test
                WindowsControlLibrary.Base.HilfeToolkit.SprungMarkenTest(HandBuchTyp, FormularName, SprungMarkeAuslesen());
                return true;
            }

            // An exact match on the help key alone lands here, so Ctrl plus the help key reaches
            // the next test.
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe))
            {
                // Help
                OnHilfe();
                return true;
            }

            if (keyData == (FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe) | Keys.Control))
            {
                // Shows the permission set as text; the result stays false.
                System.Windows.Forms.MessageBox.Show(this, PermSet.ToString(), Sprachtools.Translate("FENVITO Sicherheit"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.DialogResultOK))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern))
            {
                // Speichern
                if (this.SuchDialogModus)
                {
                        // In a search dialog, the save key confirms the selection and closes with
                        // OK. The exception is a dialog whose right side is shown while the edit
                        // button is disabled; that case falls through to validation and saving.
                        if (!Extended || (Extended && buBearbeiten.Enabled))
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                            return true;
                        }
                }

                // Moving focus away first makes the active field commit and validate its value
                // before Speichern reads the mask.
                this.AktivesControlValidieren();

                this.OnSpeichern();

                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
            {
                // Without a search panel the key is not handled, so the base processing can use
                // it.
                if (SuchPanel == null)
                    return false;

                SuchPanel.SuchfeldFokussieren();                    

                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
            {
                this.OnBearbeiten();
                return true;
            }
			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Kopieren)) 
			{
				this.OnKopieren();
				return true;
			}
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu))
            {
                // Neuen Datensatz
                this.AktivesControlValidieren();

                this.OnNeu();
                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Listenwechsel))
            {
                // Fokus zwischen Eingabefeld und Datensatzliste wechseln                
                if (SuchPanel == null)
                    return false;

                SuchPanel.Listenwechsel();

                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Drucken))
            {
                // Drucken
                this.AktivesControlValidieren();
                this.OnDrucken();
                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Schnelldruck))
            {
                this.OnSchnelldrucken();
                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Verwerfen))
            {
                // With an edited record, the key asks whether to save. Only after a Yes or No
                // answer does the form leave edit mode and return focus to the list; Cancel keeps
                // editing. Without an edited record, the key closes the form.
                if (this.Datensatz != null && this.editiermodus == true)
                {
                    if (this.Speicherabfrage())
                    {
                        this.BearbeitenVerlassen(true);
                        if (ActiveListView != null)
                            ActiveListView.Focus();
                    }
                    return true;
                }
                else
                {
                    this.Close();
                    return false;
                }
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Nächster))
            {
                // Go to next record
                return Nächster();
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Voriger))
            {
                // Go to previous record
                return Voriger();
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Löschen))
            {
                // Deletes only while the list has focus, so in input fields the key keeps its
                // usual editing meaning.
                if (this.ActiveListView != null && this.ActiveListView.Focused)
                {
                    this.OnLöschen();
                    return true;
                }
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Erweitern))
            {
                this.Erweitern();
                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.ErweiterteSuche))
            {
                this.ErweiterteSuche();
                return true;
            }
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.SucheBeginnen))
            {
                // Suche beginnen
                this.Neuladen();
            }
            else
            {
                // Any other key may select a tab page; GetTabPageSelection returns -1 for keys
                // that map to no page.
                int tabSelection = FenvitoTastenBelegung.GetTabPageSelection(keyData);

                if ( tabSelection != -1)
                {
                    FenvitoDialogHelper.SelectTabPage(this, tabSelection);
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            // User.Current must be set, because the connection check runs before and after every
            // key. A NotImplementedException from a hook becomes a notification instead of
            // escaping the message loop. UpdateButtons runs only for keys that ProcessFenvitoKeys
            // reports as handled.
            Benutzerverwaltung.User.Current.Datenbankverbindung.TestTransactionComplete();
            FenvitoEvents.TestCacheIsDisabled();
            // The base result is ignored. Whether the key counts as handled depends only on
            // ProcessFenvitoKeys.
            base.ProcessCmdKey(ref msg, keyData);

            bool bProzessed = false;

            try
            {
                bProzessed = ProcessFenvitoKeys(keyData);
            }
            catch (NotImplementedException ex)
            {
                FenvitoEvents.Notification(ex);
            }
            finally
            {
                Benutzerverwaltung.User.Current.Datenbankverbindung.TestTransactionComplete();
                FenvitoEvents.TestCacheIsDisabled();
            }

            if ( bProzessed )
            {
                UpdateButtons();
            }
                
            return bProzessed ;
        }

        public void Erweitern()
        {
            // Only search dialogs with an enabled expand button toggle; on normal forms this does
            // nothing.
            if ((suchDialogModus) && (buErweitern.Enabled))
                this.buErweitern_Click(this, null);
        }

        protected virtual void ErweiterteSuche()
        {
            if (SuchPanel != null)
                SuchPanel.Erweitern();
        }

         public virtual FenvitoListView ActiveListView
        {
            get
            {
                // Forms without a search panel have no active list, which makes the paging and
                // delete keys do nothing.
                if (SuchPanel != null)
                {
                    return SuchPanel.ActiveListView;
                }
                else
                {
                    return null;
                }
            }
        }

 
        private void DisposeMenuItems()
        {
        }

		private void OnNeu()
        {
            // Requires the New permission and a visible, enabled button. In edit mode, an active
            // group box that accepts Neu receives the command. Otherwise the edit side is shown
            // first and then the Neu hook runs.
            if (!this.PermSet.New || !this.buNeu.Enabled || !this.buNeu.Visible)
                return;


            if (currentFocusableGroupBox != null && currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Neu) && this.editiermodus)
            {
                currentFocusableGroupBox.ExecuteCommand(ControlCommand.Neu);
            }
            else
            {
                BearbeitungsseiteAnzeigen();
                Neu();
            }
		}

        private void OnLöschen()
        {
            // Also asks the customizing about "Löschen". An active group box receives the command
            // without the CanExecuteCommand check used in OnNeu; its buttons are kept in step by
            // UpdateCommandableControlButtons.
            if (!this.PermSet.Delete || !this.buLöschen.Enabled || !this.buLöschen.Visible)
                return;

            if (!this.InitializeSynapse("Löschen"))
                return;

            if (currentFocusableGroupBox != null)
            {
                currentFocusableGroupBox.ExecuteCommand(ControlCommand.Löschen);
            }
            else
            {
                Löschen();
            }
        }

        private void OnBearbeiten()
        {
            // The customizing is consulted later, in Editiermodus(true), not here. An active group
            // box takes the command instead of the form.
            if (!this.PermSet.Edit || !this.buBearbeiten.Enabled || !this.buBearbeiten.Visible)
                return;

            if (currentFocusableGroupBox != null)
            {
                currentFocusableGroupBox.ExecuteCommand(ControlCommand.Bearbeiten);
            }
            else
            {
                BearbeitungsseiteAnzeigen();
                Bearbeiten();
            }
        }

        private void OnSpeichern()
		{
			// Saving requires the Edit permission and a visible, enabled save button; the result
			// of Speichern is not used here.
			if (!this.PermSet.Edit || !this.buSpeichern.Enabled || !this.buSpeichern.Visible)
				return;

			this.Speichern();
		}

        private void OnVerwerfen()
		{
			// Discarding also requires the Edit permission; the confirmation and the reload happen
			// in Verwerfenabfrage.
			if (!this.PermSet.Edit || !this.buVerwerfen.Enabled || !this.buVerwerfen.Visible)
				return;

			this.Verwerfenabfrage();
        }

        private void OnÄnderungsHistorie()
        {
            this.ÄnderungsHistorie();
        }

        private void OnÄnderungsÜbersicht()
        {
            this.ÄnderungsÜbersicht();
        }
        /// <summary>
        /// Hook for the history of the current record, chosen by the history button when
        /// miDatensatzÄnderungen is enabled; that item starts disabled.
        /// </summary>
        protected virtual void ÄnderungsHistorie()
        {
        }

        /// <summary>
        /// Hook for the change overview, which the history button opens while the record-specific
        /// item is disabled.
        /// </summary>
        protected virtual void ÄnderungsÜbersicht()
        {
        }
        
        public static bool Schnelldruck
        {
            get
            {
                return bSchnelldruck;
            }
            set
            {
                bSchnelldruck = value;
            }
        }
		private void OnNeuladen()
		{
			// Refreshing checks only the button state, not the permission set.
			if (!this.buRefresh.Enabled || !this.buRefresh.Visible)
				return;

			this.Neuladen();
		}
		
		private void OnDrucken()
		{
            // prüfe ob ein druck überhaupt vorgesehen ist
			if (!this.PermSet.Read || !this.buDrucken.Enabled || !this.buDrucken.Visible)
				return;
            
			//handle double click
			try
			{
				// The print button is disabled during printing so that a second click cannot start
				// a second job. It is re-enabled in finally, which restores its earlier state
				// because the check above requires it to be enabled.
				this.buDrucken.Enabled = false;

				// The 0x8000 bit of GetKeyState is set while the given key is held down. In that
				// case the quick path runs. A NotImplementedException falls back to Drucken with
				// the flag set, and the flag is cleared afterwards either way.
				if ((Interop.Win32.GetKeyState(17) & 0x8000) == 0x8000)
				{
					try
					{
						try
						{
							this.Schnelldrucken();
						}
						catch(NotImplementedException)
						{
							bSchnelldruck = true;
							this.Drucken();
						}
					}
					finally
					{
						bSchnelldruck = false;
					}

					return;
				}

				// A normal print clears the flag first, overriding any value set by the drop-down
				// handler.
				bSchnelldruck = false;
				this.Drucken();
			}
			finally
			{
				this.buDrucken.Enabled = true;	
			}			
		}

        private void OnSchnelldrucken()
        {
            // Takes the same quick path as OnDrucken with the key held down, but without checking
            // the key state, and with the same double-click guard and fallback.
            if (!this.PermSet.Read || !this.buDrucken.Enabled || !this.buDrucken.Visible)
                return;

            //handle double click
            try
            {
                this.buDrucken.Enabled = false;

                try
                {
                    try
                    {
                        this.Schnelldrucken();
                    }
                    catch (NotImplementedException)
                    {
                        bSchnelldruck = true;
                        this.Drucken();
                    }
                }
                finally
                {
                    bSchnelldruck = false;
                }

            }
            finally
            {
                this.buDrucken.Enabled = true;
            }
        }

		private void AktivesControlValidieren() 
		{
			// Focusing the dummy checkbox and then the original control makes the original control
			// lose focus, so its validation and value commit run before the action reads the mask.
			Control ctrl = this.ActiveControl;

			this.focusdummycontrol.Focus();			
			this.ActiveControl = ctrl;		
		}

		protected virtual void OnToolbarButtonClick(ToolBarButtonClickEventArgs e)
		{
            Benutzerverwaltung.User.Current.Datenbankverbindung.TestTransactionComplete();
            FenvitoEvents.TestCacheIsDisabled();

            // Validation is skipped for the discard button, so an invalid entry cannot block
            // discarding it.
            if (e == null || e.Button != this.buVerwerfen)
                this.AktivesControlValidieren();

            bool processed = true;

            try
            {
                if (e.Button == this.buNeu)
                {
                    // Neuen Datensatz
                    OnNeu();
                }
                else if (e.Button == this.buSpeichern)
                {
                    // Speichern
                    OnSpeichern();
                }
                else if (e.Button == this.buBearbeiten)
                {
                    // Bearbeiten
                    OnBearbeiten();
                }
                else if (e.Button == this.buLöschen)
                {
                    // Löschen
                    OnLöschen();
                }
                else if (e.Button == this.buVerwerfen)
                {
                    // Verwerfen
                    this.buVerwerfengeclickt = true;
                    // The flag brackets the call so that Verwerfenabfrage knows the discard came
                    // from the toolbar.
                    OnVerwerfen();
                    this.buVerwerfengeclickt = false;
                }
                else if (e.Button == this.buKopieren)
                {
                    // Kopieren
                    OnKopieren();
                }
                else if (e.Button == this.buRefresh)
                {
                    // Refresh
                    OnNeuladen();
                }
                else if (e.Button == this.buÄnderungen)
                {
                    // The history button itself opens the record history when the record item is
                    // enabled, and the overview otherwise.
                    if (this.miDatensatzÄnderungen.Enabled)
                        OnÄnderungsHistorie();
                    else
                        OnÄnderungsÜbersicht();
                }
                else if (e.Button == this.buHilfe)
                {
                    // Hilfe
                    OnHilfe();
                }
                else if (e.Button == this.buDrucken)
                {
                    // Ausdrucken
                    OnDrucken();
                }
                else if (e.Button == this.buBeenden)
                {
                    // Schlieben
                    this.Close();
                    // Returns before UpdateButtons; the finally block still runs the checks.
                    return;
                }
                else
                {
                    processed = false;
                }

                if (processed)
                {
                    this.UpdateButtons();
                }
            }
            catch (NotImplementedException nie)
            {
                FenvitoEvents.Notification(nie);             
            }
			finally
			{
				Benutzerverwaltung.User.Current.Datenbankverbindung.TestTransactionComplete();
                FenvitoEvents.TestCacheIsDisabled();
            }
		}

        #region Toolbar button events


		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
            // Ctrl-clicking the help button shows the permission summary, or "Unbekannt" without a
            // permission set, instead of opening help.
            if (e.Button == this.buHilfe && (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Show the seclevel
                MessageBox.Show(this, (dsPermSet == null)? "Unbekannt": dsPermSet.ToString(), Sprachtools.Translate("FENVITO Sicherheit"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            this.OnToolbarButtonClick(e);
        }

        #endregion

		//#####################################################################################
		//				Einbau unterer Buttons
		//#####################################################################################
       

		public virtual void SetTabControlAnzeigen(bool anzeigen)
		{
            Control rechteSeite;
            // Shows or hides the right-hand area by resizing the form. Without the Query_Read
            // permission, the side stays hidden and the expand button disappears, whatever was
            // requested. dsPermSet must exist, which means InitFenvitoBaseClass has run.
            if (RechteSeite == null) rechteSeite = TabControl;
            else rechteSeite = RechteSeite;
			this.anzeigen = anzeigen;
			if (!dsPermSet.Query_Read)
			{
				this.buErweitern.Visible = false;
				this.anzeigen = false;
			}
			if (this.anzeigen)
			{
				// Showing the side restores maxwidth and puts the toolbar back above the search
				// panel, which moves down and shrinks by the toolbar height (50 from the
				// designer). Enter then no longer triggers OK.
				this.buErweitern.Text = "<<";				
				this.Width = this.maxwidth; 
				if (!this.Controls.Contains(this.toolBar))
				{
					Point loc = SuchPanel.Location;
					SuchPanel.Location = new Point(loc.X, loc.Y + toolBar.Height);
					SuchPanel.Height -= toolBar.Height;
					Size buSize = toolBar.ButtonSize;
					this.Controls.Add(this.toolBar);
					toolBar.BringToFront();
					// Assigning a different size and then the saved one makes the re-added toolbar
					// apply its button size again.
					toolBar.ButtonSize = new Size(10, 10);
					toolBar.ButtonSize = buSize;
				}
                Point tcLocation = rechteSeite.Location;
                rechteSeite.Location = new Point(tcLocation.X, SuchPanel.Location.Y);
                rechteSeite.Width = origTabControlWidth;
                AcceptButton = null;
            }
			else
			{
				this.buErweitern.Text = ">>";
				// Hiding the side makes the form as wide as the right area's x position, cutting
				// that area off; with the area at x = 400, the form becomes 400 wide. The toolbar
				// is removed and Enter triggers OK again.
				this.Width = rechteSeite.Location.X; 
				this.Controls.Remove(this.toolBar);
				Point suchLocation = this.SuchPanel.Location;
				if (suchLocation.Y > toolBar.Height)
				{
					SuchPanel.Location = new Point(suchLocation.X, suchLocation.Y - toolBar.Height);
				}
                Point tcLocation = rechteSeite.Location;
				// The panel grows only while panel plus toolbar stays below the client height
				// minus 16. With a client height of 381, a panel of up to 314 gains the 50 toolbar
				// pixels.
				if (SuchPanel.Height + toolBar.Height < this.ClientSize.Height - 20 + 4 /* Border */)
					SuchPanel.Height += toolBar.Height;
                rechteSeite.Location = new Point(tcLocation.X, SuchPanel.Location.Y);
                AcceptButton = buOK;
            }
		}

		private void buErweitern_Click(object sender, EventArgs e)
		{
			// Toggles the side; SetTabControlAnzeigen may still force it hidden without read
			// permission.
			anzeigen = !anzeigen;

			SetTabControlAnzeigen(this.anzeigen);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			// With the side shown, draws a 2-pixel etched line just below the toolbar across the
			// form width, dark on the top and left and light on the bottom and right.
			if (this.anzeigen)
			{
				Color upperLeftInnerColor = System.Windows.Forms.ControlPaint.LightLight(System.Drawing.SystemColors.Control);
				Color lowerRightOuterColor = System.Windows.Forms.ControlPaint.Dark(System.Drawing.SystemColors.Control); 

				System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, this.toolBar.Height, this.Width - 5, 2), lowerRightOuterColor /* Mittlere Farbe */, 1, ButtonBorderStyle.Solid /* TopLeft */, lowerRightOuterColor /* Mitte */, 1, ButtonBorderStyle.Solid /* TopRight */, upperLeftInnerColor /* Mitte */, 1, ButtonBorderStyle.Solid /* BottomLeft*/, upperLeftInnerColor, 1, ButtonBorderStyle.Solid /* BottomRight */);			
			}
		}

		/// <summary>
		/// In a search dialog, activating an item confirms with OK when the side is hidden, or when
		/// it is shown and the search panel is extended; otherwise the edit side opens. Normal
		/// forms always open the edit side.
		/// </summary>
		private void lv_ItemActivate(object sender, System.EventArgs e)
		{
			// 1. SuchDialogmodus
			if (SuchDialogModus)
			{				
				// 2. Nicht erweitert
				if (!anzeigen)
				{
                    DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					// 3. Erweitert, Suche ausgeklappt
                    if (SuchPanel.Extended)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        BearbeitungsseiteAnzeigen();
                    }
				}
			}
			else
			{
				// 4. Normaler Modus
				BearbeitungsseiteAnzeigen();				
			}
		}

        private void BearbeitungsseiteAnzeigen()
		{
			// Shows the right side, which works only in search dialogs through Erweitern, and
			// collapses an extended search panel, whose Erweitern call toggles it.
			if (!Extended)
			{
				Erweitern();
			}

			if (SuchPanel != null && SuchPanel.Extended)
				SuchPanel.Erweitern();
		}

		private void FenvitoBaseForm_Resize(object sender, System.EventArgs e)
		{
		}

        protected override void OnClosing(CancelEventArgs e)
        {
            // base.OnClosing runs first, so Closing subscribers see the event before the save
            // prompt. A Cancel answer, or false from Speichern, then cancels the close.
            base.OnClosing(e);

			// The progress dialog is disposed even when the close is then cancelled.
			ProgressDialogAsync.DisposeProgressbar();
			
            this.isClosing = true;

            if (!Speicherabfrage())
            {
                e.Cancel = true;
            }


            isClosing = false;
        }

		protected override void OnClosed(EventArgs e)
		{
            // Runs only once the close has gone through, since OnClosing may still cancel it.
            // Window settings and the tab order are saved only outside the designer.
            this.OnAutoLeaveEditmode();	// needs closed datensatz -> needs closed form (update script problem)
            
            if (!DesignMode)
            {
                BenutzereinstellungenSpeichern();

                if (toolTip != null)
                {
                    // Exceptions while removing tooltips are ignored, so they cannot stop the
                    // close.
                    try { toolTip.RemoveAll(); }
                    catch { }
                }
            }

			base.OnClosed (e);
		}

        protected virtual void OnAutoLeaveEditmode()
        {
            if(Datensatz is ILockableDatensatz)
				((ILockableDatensatz) Datensatz).LeaveEditmode();
        }
        
		/// <summary>
		/// Lets overrides keep separate setting keys for search-dialog use apart from normal-form
		/// use.
		/// </summary>
		protected virtual string KeyPrefix()
		{
			if (suchDialogModus)
				return "searchmode/";
			else
				return "";
		}

		protected virtual void BenutzereinstellungenSpeichern()
		{
			// Skipped for UpdateUser sessions, so neither window values nor tab order are written.
			if (User.Current.UpdateUser)
                return;

			bool isExtended = false;
            if (suchPanel != null)
            {
                isExtended = suchPanel.Extended;
            }
            // Window values are stored under the concrete form type, so each derived form has its
            // own size, mode and expansion state.
            User.Current.SetWindowValues(this.GetType(), this, suchDialogModus, isExtended, anzeigen);

            // The tab order is saved only for FenvitoTabControl.
            if (TabControl != null && TabControl.GetType() == typeof(FenvitoTabControl))
                SaveTabControlOrder();
		}

		protected virtual void BenutzereinstellungenLaden()
		{
			if (User.Current.UpdateUser)
                return;

			bool isExtended = false;
			// anzeigen is reset to false before the stored values may overwrite it. For normal
			// forms it is forced to true afterwards, so only search dialogs remember a hidden
			// right side.
			this.anzeigen = false;
			User.Current.GetWindowValues(this.GetType(), this, ref suchDialogModus, ref isExtended, ref anzeigen);
            if (suchPanel != null)
            {
                // The stored state is written inverted because SuchPanel.Erweitern() in
                // InitFenvitoBaseClass toggles it back. For example, a stored "extended = true"
                // becomes false here and true again after that toggle.
                suchPanel.Extended = !isExtended;
            }
			if (!this.suchDialogModus)
				this.anzeigen = true;

            // The tab order is loaded only for the exact FenvitoTabControl type, matching the
            // condition under which it is saved.
            if (TabControl != null && TabControl.GetType() == typeof(FenvitoTabControl))
                LoadTabControlOrder();
		}

        /// <summary>
        ///  Befragt das Customizing, ob die angegebene Methode für das aktuelle Objekt ausgeführt werden darf.
        ///  Ohne Customizing ist die Ausführung immer erlaubt.
        /// </summary>
        /// <param name="MethodenInfo"></param>
        public bool InitializeSynapse(string MethodenInfo)
        {
            // Uses Record, and therefore the derived form's Datensatz, as the object being
            // checked.
            return InitializeSynapse(MethodenInfo, Record);
        }
        public bool InitializeSynapse(string MethodenInfo, object aktuellesObjekt)
        {
            // Passes the module name up to its last dot, the form's class name, the action name
            // and the object. For example, a module "Kunden.dll" yields "Kunden".
            if (Customizing == null)
                return true;
            return Customizing.
                        InitializeSynapse(this.GetType().Module.ToString().Substring(0, this.GetType().Module.ToString().LastIndexOf(".")),
                                                      this.GetType().Name,
                                                      MethodenInfo,
                                                      aktuellesObjekt);
        }
        
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Before Tab is processed, an active ListView with items but no selection gets its
			// first item selected and focused; the base then handles Tab as usual.
			if (keyData == Keys.Tab)
			{
				Control ctrl = this.ActiveControl;

				if (ctrl is System.Windows.Forms.ListView)
				{
					ListView lv = (ListView)ctrl;
					if (lv.Items.Count > 0 && lv.SelectedItems.Count == 0)
					{
						lv.Items[0].Selected = true;
						lv.Items[0].Focused = true;
					}
				}
			}
			
			return base.ProcessDialogKey(keyData);
		}

		public void RegisterEditableListView(FocusableGroupBox fgb)
		{
			// Group boxes that sit inside a SuchPanel at any ancestor level are not registered, so
			// only group boxes outside the search panel can take over commands.
			for (Control ctrl = fgb; ctrl != null; ctrl = ctrl.Parent)
			{
				if (ctrl is SuchPanel)
					return;
			}

			fgb.ActivatedChanged += new EventHandler(fgb_ActivatedChanged);
		}

		private void fgb_ActivatedChanged(object sender, EventArgs e)
		{
			FocusableGroupBox fgb = (FocusableGroupBox) sender;
           
            // The StateChanged subscription moves with currentFocusableGroupBox. It is removed
            // from the old box first and added to the new one only if that box is activated during
            // edit mode. Otherwise the box is dropped and UpdateButtons recomputes the buttons.
            if (currentFocusableGroupBox != null)
            {
                currentFocusableGroupBox.StateChanged -= new EventHandler(currentFocusableGroupBox_StateChanged);
            }
            
			if (fgb.Activated && this.editiermodus)
			{
                currentFocusableGroupBox = fgb;
                currentFocusableGroupBox.StateChanged += new EventHandler(currentFocusableGroupBox_StateChanged);
                UpdateCommandableControlButtons();
			}
			else
			{
                currentFocusableGroupBox = null;
				UpdateButtons();
			}
        }

        void currentFocusableGroupBox_StateChanged(object sender, EventArgs e)
        {
            UpdateCommandableControlButtons();
        }

        private void UpdateCommandableControlButtons()
        {
            // While a group box is active, new, edit and delete follow its CanExecuteCommand
            // alone, not the permission set.
            buNeu.Enabled = currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Neu);
            buBearbeiten.Enabled = currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Bearbeiten);
            buLöschen.Enabled = currentFocusableGroupBox.CanExecuteCommand(ControlCommand.Löschen);
        }


		public void RegisterListView(System.Windows.Forms.ListView lv)
		{
			// The list must be a FenvitoListView, because all three handlers cast the sender to
			// that type.
			lv.KeyDown += new KeyEventHandler(ActiveListView_KeyDown);
			lv.MouseUp += new MouseEventHandler(ActiveListView_MouseUp);
			lv.DoubleClick += new EventHandler(ActiveListView_DoubleClick);
		}

		/// <summary>
		/// The list's own context menu, which is detached while itemMenu shows and restored by
		/// ContextMenuWiederherstellen.
		/// </summary>
		private ContextMenu oldMenu;

		private void ActiveListView_MouseUp(object sender, MouseEventArgs e)
		{
			FenvitoListView zlv = (FenvitoListView) sender;
			// A right-button release opens the combined menu; the Apps key and a double-click on
			// empty space below lead to the same place.
			if (e.Button == MouseButtons.Right)
			{
				BeforeShowContextMenu(zlv);
			}				
		}

		private void ActiveListView_KeyDown(object sender, KeyEventArgs e)
		{
			FenvitoListView zlv = (FenvitoListView) sender;
			if (e.KeyData == Keys.Apps)
			{
				BeforeShowContextMenu(zlv);
			}
		}
		private void ActiveListView_DoubleClick(object sender, EventArgs e)
		{
			FenvitoListView zlv = (FenvitoListView) sender;
			// A double-click that leaves no item selected opens the menu, which then offers only
			// Neu.
			if (zlv.SelectedItems.Count == 0)
			{
				BeforeShowContextMenu(zlv);
			}
		}

		protected virtual void BeforeShowContextMenu(FenvitoListView lv)
		{
			// With no selection, the menu holds only Neu, and custom entries go right after it.
			if (lv.SelectedIndices.Count == 0) 
			{
				miNeu.Visible = buNeu.Visible;
				miNeu.Enabled = buNeu.Enabled;
				
                itemMenu.MenuItems.Clear();
                // Add returns the new item's index, 0 here, so custom entries start at index 1.
                benutzerMenüItemIndex = itemMenu.MenuItems.Add(miNeu) + 1;
            }
			else
			{
				// The menu items copy the visibility and enabled state of their toolbar buttons,
				// so the menu offers only what the toolbar allows.
				miLöschen.Visible   = buLöschen.Visible;
                miBearbeiten.Visible = buBearbeiten.Visible;
                miKopieren.Visible  = buKopieren.Visible;
				miNeu.Visible       = buNeu.Visible;
				miDrucken.Visible   = buDrucken.Visible;

				miLöschen.Enabled   = buLöschen.Enabled;
				miBearbeiten.Enabled= buBearbeiten.Enabled;
				miKopieren.Enabled  = buKopieren.Enabled;
				miNeu.Enabled       = buNeu.Enabled;
				miDrucken.Enabled   = buDrucken.Enabled;

				itemMenu.MenuItems.Clear();
				itemMenu.MenuItems.Add(miNeu);
				itemMenu.MenuItems.Add(miSeparator1);
				itemMenu.MenuItems.Add(miBearbeiten);
				itemMenu.MenuItems.Add(miSeparator2);
                
                // Custom entries go after the second separator. With Neu, separator, Bearbeiten
                // and separator at index 3, the index is 4.
                benutzerMenüItemIndex = this.miSeparator2.Index + 1;
                
				itemMenu.MenuItems.Add(miKopieren);
				itemMenu.MenuItems.Add(miDrucken);
				itemMenu.MenuItems.Add(miSeparator3);
				itemMenu.MenuItems.Add(miLöschen);

				// Separatoren ausblenden, wenn nötig
				bool lastSeparator = true;
				// All three separators share the text "-". A separator is hidden when nothing
				// visible stands between it and the start of the menu or the previous separator.
				// For example, with Bearbeiten hidden, the order Neu, separator 1, Bearbeiten,
				// separator 2 hides separator 2.
				foreach (MenuItem separator in itemMenu.MenuItems)
				{
					if (separator.Text == miSeparator3.Text)
					{
						if (lastSeparator)
						{
							separator.Visible = false;
						}
					}
					if (separator.Text != miSeparator3.Text)
					{
						if (lastSeparator == false || separator.Visible == true)
						{
							lastSeparator = false;
						}
					}
					else
					{
						lastSeparator = true;
					}
				}
			}
					
			// Benutzerdefinierte ContextMenü-Einträge können überschrieben werden wegen benutzerMenüItemIndex
			OnContextMenuAnpassen(lv);
            System.Console.WriteLine("lv.ContextMenu==null");
            // If the list has no menu, for example because an earlier popup has not yet had its
            // menu restored, the remembered menu is put back before merging.
            if (lv.ContextMenu == null) lv.ContextMenu = oldMenu;
			// The list's own menu, if it has one, is merged into itemMenu. It is then detached
			// while itemMenu shows, so only one menu appears, and it is restored afterwards by a
			// posted call.
			if (lv.ContextMenu != null) itemMenu.MergeMenu(lv.ContextMenu);
            // Remembers the list so the posted restore call knows which control to reattach the
            // menu to.
            this.lv = lv;
			oldMenu = lv.ContextMenu;
			
			lv.ContextMenu = null;
			
			// The menu appears at the mouse position converted into the list's coordinates, which
			// also places it correctly for the Apps key.
			itemMenu.Show(lv, lv.PointToClient(Cursor.Position));
            // BeginInvoke posts the restore, so it runs only once control returns to the message
            // loop.
            lv.BeginInvoke(new MethodInvoker(ContextMenuWiederherstellen));
        }
        System.Windows.Forms.ListView lv;
        private void ContextMenuWiederherstellen()
        {
            // If the list still has no menu, the remembered one is reattached; if it already has
            // one again, an Enter key is sent instead.
            if (lv.ContextMenu == null) lv.ContextMenu = oldMenu;
            else SendKeys.Send("{enter}");
            System.Console.WriteLine("ContextMenuWiederherstellen()");
        }
		/// <summary>
		/// Gibt die Menüposition in [itemMenu] an, an der ein z.B. Benutzerdefiniertes Contextmenü angezeigt wird.
		/// Nützlich um die Position des benutzerdefinierten Contextmenüs auf [itemMenu] zu steuern:
		/// itemMenu.MenuItems.Insert(BenutzerContextMenüItemIndex, miMeinMenüpunkt);
		/// </summary>
		protected int BenutzerContextMenüItemIndex
		{
			get
			{
				return benutzerMenüItemIndex;
			}
		}

		/// <summary>
		/// Wird in BeforeShowContextMenu(lv) aufgerufen. Hier in Implementationsklasse eigene ContextMenü-Einträge einfügen,
		/// so dass kein überschreiben von BeforeShowContextMenu(lv) nötig ist.
        /// <example>
        /// <code>
        /// protected override void OnContextMenuAnpassen(FenvitoListView lv)
        /// {
        ///     if (this.Rolle.StartsWith("32"))
        ///     {
        ///         this.itemMenu.MenuItems.Insert(this.BenutzerContextMenüItemIndex, miZuordnen);
        ///     }
        /// }
        /// </code>
        /// </example>
		/// </summary>
		/// <param name="lv"></param>
		protected virtual void OnContextMenuAnpassen(FenvitoListView lv)
		{
		}

		private void ContextMenuClick(object sender)
		{
            // Menu clicks go to the same permission-checked wrappers as toolbar clicks. An unknown
            // sender raises NotImplementedException, which becomes a notification. Unlike the
            // toolbar path, this path runs no active-control validation and no UpdateButtons.
            Benutzerverwaltung.User.Current.Datenbankverbindung.TestTransactionComplete();

            try
            {
                if (sender == miNeu)
                {
                    OnNeu();
                }
                else if (sender == miBearbeiten)
                {
                    OnBearbeiten();
                }
                else if (sender == miLöschen)
                {
                    OnLöschen();
                }
                else if (sender == miDrucken)
                {
                    OnDrucken();
                }
                else if (sender == miKopieren)
                {
                    OnKopieren();
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            catch (NotImplementedException nie)
            {
                FenvitoEvents.Notification(nie);
            }
			finally
			{
				Benutzerverwaltung.User.Current.Datenbankverbindung.TestTransactionComplete();
			}
		}

		private void miNeu_Click(object sender, EventArgs e)
		{
			this.ContextMenuClick(sender);
		}

		private void miBearbeiten_Click(object sender, EventArgs e)
		{
			this.ContextMenuClick(sender);
		}

		private void miLöschen_Click(object sender, EventArgs e)
		{
			this.ContextMenuClick(sender);
		}

		private void miKopieren_Click(object sender, EventArgs e)
		{
			this.ContextMenuClick(sender);
		}

		private void miDrucken_Click(object sender, EventArgs e)
		{
			this.ContextMenuClick(sender);
		}

		private void itemMenu_Popup(object sender, EventArgs e)
		{
            // The texts are rebuilt on each popup from the current key assignment. The tab before
            // the key puts the shortcut in the menu's right-hand column.
            miNeu.Text = Sprachtools.Translate("Neu\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu));
            miBearbeiten.Text = Sprachtools.Translate("Bearbeiten\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten));
            miLöschen.Text = Sprachtools.Translate("Löschen\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Löschen));
            miKopieren.Text = Sprachtools.Translate("Kopieren\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Kopieren));
			miDrucken.Text = Sprachtools.Translate("Drucken\t{0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Drucken));
		}

		private void toolBar_ButtonDropDown(object sender, ToolBarButtonClickEventArgs e)
		{
			// Only the print button's drop-down sets the flag, from whether the key is held at
			// that moment.
			if (e.Button != this.buDrucken)
				return;

			bSchnelldruck = (Interop.Win32.GetKeyState(17) & 0x8000) == 0x8000;
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Translation runs after base.OnLoad, so the Load handlers of derived forms have
            // already set their texts.
            Sprachtools.ControlÜbersetzen(this);
        }

		private void miDatensatzÄnderungen_Click(object sender, EventArgs e)
		{
			this.OnÄnderungsHistorie();
		}

		private void miÄnderungsübersicht_Click(object sender, EventArgs e)
		{
			this.OnÄnderungsÜbersicht();
		}

        #region TabPage Order

        /// <summary>
        /// Legt die Reihenfolge der Tabpages mit ihren Indizes in [tpOrder] an die Reihenfolge
        /// fest, die in [orderarray] angegeben ist. Denn ein Austausch der TabPageCollection eines TabControls ist nicht möglich.
        /// Für die TabPages müssen Namen gesetzt werden. 
        /// </summary>
        /// <param name="orderarray">Array von TabPageNamen in gewünschter Reihenfolge</param>
        private void SetTabPageOrder(string[] orderarray)
        {
            // The selected page is remembered and selected again after reordering.
            TabPage selectedTab = this.TabControl.SelectedTab;

            // tabPages-Array erzeugen und auf jeden Knoten einen TabPage setzen, da array[n] keiner nicht gleich null sein darf.
            TabPage[] tabPages = new TabPage[TabControl.TabCount];
            // Placeholders named after each requested page fill the array first, so a name without
            // a matching page keeps a new, empty page in its slot.
            for (int i = 0; i < orderarray.Length; i++)
            {
                tabPages[i] = new System.Windows.Forms.TabPage(orderarray[i]);
            }
            
            // Übergebenes Array durchsteppen und vorhandene TabPage-Objekte in tabPages-Array an die jeweilige Stelle einfügen.
            for (int x = 0; x < TabControl.TabCount; x++)
            {
                // For each slot x, the page whose Name matches replaces the placeholder. For
                // example, orderarray {"b","a"} with pages a and b gives [b, a]. orderarray needs
                // at least TabCount entries.
                foreach (TabPage tp in TabControl.TabPages)
                {
                    if (tp.Name == orderarray[x])
                        tabPages[x] = tp;
                }
            }

            // Sortierten Array in TabControl einsetzen
            FenvitoTabControl.Anordnen(TabControl.TabPages, tabPages);
            // Nach Neuanordnung ausgewählte Seite anzeigen
            TabControl.SelectedTab = selectedTab;			
        }

        /// <summary>
        /// Tabpage-Namen in TabOrderTabelle schreiben, Basis ist der Formularklassenname(this.GetType().FullName), der als aTabControlGuid in die Tabelle geschrieben wird.
        /// </summary>
        protected virtual void SaveTabControlOrder()
        {
            // Tabcontrolorder wurde nicht geändert-Aktion abbrechen
            if (!TcOrderWasChanged)
                return;

            // Counts the rows stored for this form class and user. Fewer rows than pages inserts
            // one row per page index; otherwise each index's page name is updated. For 3 pages and
            // no rows, the rows (0,a), (1,b) and (2,c) are inserted.
            string SQL = "SELECT COUNT(*) from tabcontrolorder t, " + Benutzerverwaltung.User.Current.table + " u WHERE t.aTabControlGuid=? AND t.UserID=u.UserID AND u.UserID=?";
            // The count comes back as text and is parsed into an int.
            int count = int.Parse(this.dbConn.gettext(SQL, new DatabaseLibrary.Parameter("aTabControlGuid", this.GetType().FullName), new DatabaseLibrary.Parameter("UserID", this.user.ID)));

            // Tabpages-Anzahl in der Datenbank niedriger als tatsächliche Tabpage-Anzahl-->INSERT in TabellenOrder
            if (count < TabControl.TabPages.Count)
            {
                // Alle TabPages durchsteppen
                for (int x = 0; x < TabControl.TabPages.Count; x++)
                {
                    dbConn.InsertValues("TabControlOrder",
                                         new DatabaseLibrary.Parameter("aTabControlGuid", this.GetType().FullName),
                                         new DatabaseLibrary.Parameter("UserID", user.ID),
                                         new DatabaseLibrary.Parameter("Tabindex", x),
                                         new DatabaseLibrary.Parameter("aTabPage", TabControl.TabPages[x].Name)
                                       );
                }
            }
            // Tabpages-Anzahl gleich wie Tabpages-Anzahl in der Datenbank-->UPDATE in TabellenOrder durchführen
            else
            {
                for (int x = 0; x < TabControl.TabPages.Count; x++)
                {
                    // Updates the row for index x with the page now at that position.
                    dbConn.UpdateValues("TabControlOrder",
                                        "UserID=" + Benutzerverwaltung.User.Current.ID + " AND aTabControlGuid='" + GetType().FullName + "' AND TabIndex=" + x,
                                        new DatabaseLibrary.Parameter("aTabPage", TabControl.TabPages[x].Name));
                }
            }
        }

        /// <summary>
        /// Lade-Methode, TabPage-Namen werden als Liste von der Datenbank geladen
        /// </summary>
        private void LoadTabControlOrder()
        {
            // Reads the page names stored for this form class and user, in index order.
            IList AL = Benutzerverwaltung.User.Current.Datenbankverbindung.getSingleColumn_Raw("SELECT DISTINCT aTabPage FROM TabControlOrder WHERE aTabControlGuid=? AND UserID=? ORDER BY TabIndex", new DatabaseLibrary.Parameter("aTabControlGuid", this.GetType().FullName), new DatabaseLibrary.Parameter("UserID", Benutzerverwaltung.User.Current.ID));
            string[] tabPages;
            int i = 0, j = 0;

            // Without stored rows, the designer order stays as it is.
            if (AL.Count == 0)
            {
                return;
            }
            else if (AL.Count != TabControl.TabCount) // delete if changes to tabpage count, otherwise error....
            {
                // A stored count different from the current page count deletes the stored order.
                // The delete marks the order as changed, so SaveTabControlOrder finds 0 rows on
                // close and inserts the current order.
                DeleteTabControlOrder();
                return;
            }
            // die gecachten Datensätze enthalten teilweise noch veraltete TabPage-namen.
            else
            {
                // Counts stored names that match a current page. Stored {a,b,x} against pages
                // {a,b,c} gives j = 2 < 3, so the stale order is deleted.
                foreach (string s in AL)
                {
                    foreach (TabPage t in TabControl.TabPages)
                    {
                        if (t.Name.Equals(s))
                            ++j;

                    }
                }


                if (j < AL.Count)
                {
                    DeleteTabControlOrder();
                    return;
                }
            }

            // Array für Aufruf von SetTabPageOrder anlegen und mit den Informationen aus der Liste füllen
            tabPages = new string[TabControl.TabCount];
            i = 0;
            foreach (string tabControlName in AL)
            {
                tabPages[i] = tabControlName;
                ++i;
            }
            SetTabPageOrder(tabPages);

        }

        /// <summary>
        /// Löscht den gegebenen Tabpage-Eintrag in der TabelleTabOrder
        /// </summary>
        private void DeleteTabControlOrder()
        {
            // Marked as changed first, so the order is written again on close even if the delete
            // fails. A failure is reported and the connection's transaction is rolled back.
            TcOrderWasChanged = true;
            try
            {
                dbConn.DeleteMultipleRows("TabControlOrder", "userID=" + Benutzerverwaltung.User.Current.ID + " and aTabControlGuid='" + GetType().FullName + "'");
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
                dbConn.Rollback();
            }
        }
        #endregion

        /// <summary>
        /// Fügt dem aktuellen TabControl ein Context-Menü hinzu, um die Reihenfolger der TabPages zu sortieren.
        /// </summary>
        private void ContextMenuHinzufügen()
        {
            this.tabPageContextMenu = new ContextMenu();
            this.TabControl.MouseUp += new MouseEventHandler(TabControl_MouseUp);

            // The entry is active only with more than one page; with a single page, a disabled
            // entry is shown instead.
            if (this.TabControl.TabCount > 1)
                this.tabPageContextMenu.MenuItems.Add("Karteikarten anordnen", new EventHandler(TabControl_Anpassen));
            else
            {
                MenuItem mi = new MenuItem(Sprachtools.Translate("Karteikarten anordnen"));
                mi.Enabled = false;
                this.tabPageContextMenu.MenuItems.Add(mi);
            }
        }

        private void TabControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Finds the tab header under the mouse by testing each tab rectangle. Only a hit
            // rebuilds the menu, so the entry's state matches the current page count.
            this.helppage = null;
            for (int i = 0; i < this.TabControl.TabCount; i++)
            {
                if (this.TabControl.GetTabRect(i).X <= e.X)
                {
                    if ((this.TabControl.GetTabRect(i).X + this.TabControl.GetTabRect(i).Width) > e.X)
                    {
                        if (this.TabControl.GetTabRect(i).Y <= e.Y)
                        {
                            if ((this.TabControl.GetTabRect(i).Y + this.TabControl.GetTabRect(i).Height) > e.Y)
                            {
                                this.helppage = (TabPage)this.TabControl.GetControl(i);
								break;
                            }
                        }
                    }
                }
            }

            if (this.helppage != null)
            {
                this.tabPageContextMenu.MenuItems.Clear();
                if (this.TabControl.TabCount > 1)
                    this.tabPageContextMenu.MenuItems.Add("Karteikarten anordnen", new EventHandler(this.TabControl_Anpassen));
                else
                {
                    MenuItem mi = new MenuItem(Sprachtools.Translate("Karteikarten anordnen"));
                    mi.Enabled = false;
                    this.tabPageContextMenu.MenuItems.Add(mi);
                }
            }

            // The menu appears on any right click inside the tab control, including outside the
            // headers.
            if (e.Button == MouseButtons.Right)
                this.tabPageContextMenu.Show(this.TabControl, new Point(e.X, e.Y));
        }

        private void TabControl_Anpassen(object sender, EventArgs e)
        {
            // The editor returns the new order as page names. The order is applied at once and
            // marked for saving on close.
            TabControlEditor tabcontrolEditor = new TabControlEditor(this.TabControl);
            if (tabcontrolEditor.ShowDialog() == DialogResult.OK)
            {
                this.SetTabPageOrder(tabcontrolEditor.PageOrderArray);
                this.TcOrderWasChanged = true;
            }
        }

        /// <summary>
        /// ContextMenu für die Tabpage-Sortierung bei TabControls verwenden
        /// </summary>
        private ContextMenu tabPageContextMenu;
		/// <summary>
		/// The tab page under the last mouse-up; cleared on every mouse-up.
		/// </summary>
		private TabPage helppage;

        /// <summary>
        /// Set after the user reorders pages or after a stale stored order is deleted.
        /// SaveTabControlOrder writes nothing while it is false.
        /// </summary>
        public bool TcOrderWasChanged
        {
            get { return this.tcOrderWasChanged; }
            set { this.tcOrderWasChanged = value; }
        }

        private bool tcOrderWasChanged;

        /// <summary>
        /// TabPages eines Formulars auf die durch (authentifizierten) Benutzer zugreifbaren TabPages prüfen und unzugreifbare TabPages entfernen.  
        /// </summary>
        /// <param name="tcFormular">Gibt dem Namen des auszuwertendes TabControl an</param>
        /// <param name="rolle1">Gibt die RolleID der betreffenden TabPage an</param>
        /// <param name="rolle2">Analog zu rolle1</param>
        /// <param name="rolle3">Analog zu rolle1</param>
        /// <param name="rolle4">Analog zu rolle1</param>
        /// <param name="rolle5">Analog zu rolle1</param>
        /// <param name="rolle6">Analog zu rolle1</param>
        /// <param name="tp1">Enthält die dynamich zu überprüfenden TabPages</param>
        /// <param name="tp2">Analog zu tp1</param>
        /// <param name="tp3">Analog zu tp1</param>
        /// <param name="tp4">Analog zu tp1</param>
        /// <param name="tp5">Analog zu tp1</param>
        /// <param name="tp6">Analog zu tp1</param>
        protected void TabPagesAnzeigeAnpassen(FenvitoTabControl tcFormular, string rolle1, string rolle2, string rolle3, string rolle4, string rolle5, string rolle6, TabPage tp1, TabPage tp2, TabPage tp3, TabPage tp4, TabPage tp5, TabPage tp6)
        {

            // Each page whose role is given but not readable by the current user is removed, and a
            // null role keeps its page. The pages are checked independently; with only rolle2
            // unreadable, only tp2 is removed.
            if (rolle1 != null && !Benutzerverwaltung.User.Current.RolePermission(rolle1, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp1);
            if (rolle2 != null && !Benutzerverwaltung.User.Current.RolePermission(rolle2, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp2);
            if (rolle3 != null && !Benutzerverwaltung.User.Current.RolePermission(rolle3, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp3);
            if (rolle4 != null && !Benutzerverwaltung.User.Current.RolePermission(rolle4, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp4);
            if (rolle5 != null && !Benutzerverwaltung.User.Current.RolePermission(rolle5, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp5);
            if (rolle6 != null && !Benutzerverwaltung.User.Current.RolePermission(rolle6, RoleAccess.Read))
                tcFormular.TabPages.Remove(tp6);
        }

        /// <summary>
        /// Überprüft bei Aufruf die Bearbeiten-ToolbarButton-Bedienbarkeit, dabei werden auch die von den geladenen objekten[LV's] gehaltenen Rollen-Intentions berücksichtigt
        /// </summary>
        protected void ButtonsAnpassen(FenvitoListView ActiveList, System.Windows.Forms.ToolBarButton buBearb)
        {
            if (ActiveList != null)
            {
                // Enables the button only when the current role has write access, an item is
                // selected and the permission set allows editing. Without a list, the selection
                // check is dropped. dsPermSet must already exist.
                if (Benutzerverwaltung.User.Current.RolePermission(this.aktRolle, RoleAccess.Write) && ActiveList.SelectedItems.Count > 0 && dsPermSet.Edit)
                {
                    buBearb.Enabled = true;
                }
                else
                {
                    buBearb.Enabled = false;
                }
            }
            else
            {
                ButtonsAnpassen(buBearb);
            }
        }

        /// <summary>
        /// Überprüft bei Aufruf die Bearbeiten-ToolbarButton-Bedienbarkeit, dabei werden auch die von den geladenen objekten[LV's] gehaltenen Rollen-Intentions berücksichtigt
        /// </summary>
        protected void ButtonsAnpassen(ToolBarButton buBearb)
        {
            // The same check as the overload above, without a selection requirement.
            if (Benutzerverwaltung.User.Current.RolePermission(this.aktRolle, RoleAccess.Write) && dsPermSet.Edit)
                buBearb.Enabled = true;
            else
                buBearb.Enabled = false;
        }

        /// <summary>
        /// Überprüft bei Aufruf eines Suchdialoges mit geladenem Record, welche Rolle ausschlaggebend sein soll --> Wird 
        /// dann verwendet, wenn DatensatzPermSet nur mit der Auftragsrolle erstellt wird.
        /// Vergleich zwischen den geladenen Records und der anfänglichen Formularrolle
        /// </summary>
        /// <param name="Rolle">RolleID der Anfangsrolle</param>
        /// <param name="rolle1">RolleID, wenn ein bestimmter Customer geladen wird, dann greift diese RolleID als aktuelle Rolle</param>
        /// <param name="rolle2">Analog zu rolle1</param>
        /// <param name="rolle3">Analog zu rolle1</param>
        /// <param name="rolle4">Analog zu rolle1</param>
        /// <param name="rolle5">Analog zu rolle1</param>
        /// <param name="rolle6">Analog zu rolle1</param>
        protected void RolleBeimStartFestlegen(string Rolle, string rolle1, string rolle2, string rolle3, string rolle4, string rolle5, string rolle6)
        {
            // Takes the first of rolle1 to rolle6 that the user may read, or the start role if
            // none qualifies. RolePermission is evaluated before the null test, so it is also
            // called with null for empty slots.
            if (Benutzerverwaltung.User.Current.RolePermission(rolle1, RoleAccess.Read) && rolle1 != null)
                this.aktRolle = rolle1;
            else if (Benutzerverwaltung.User.Current.RolePermission(rolle2, RoleAccess.Read) && rolle2 != null)
                this.aktRolle = rolle2;
            else if (Benutzerverwaltung.User.Current.RolePermission(rolle3, RoleAccess.Read) && rolle3 != null)
                this.aktRolle = rolle3;
            else if (Benutzerverwaltung.User.Current.RolePermission(rolle4, RoleAccess.Read) && rolle4 != null)
                this.aktRolle = rolle4;
            else if (Benutzerverwaltung.User.Current.RolePermission(rolle5, RoleAccess.Read) && rolle5 != null)
                this.aktRolle = rolle5;
            else if (Benutzerverwaltung.User.Current.RolePermission(rolle6, RoleAccess.Read) && rolle6 != null)
                this.aktRolle = rolle6;
            else
                this.aktRolle = Rolle;
        }

        /// <summary>
        /// hilfsroutine standard toolbutonobjekt in bezug auf code standardisierung absolvieren
        /// </summary>
        /// <param name="VariablenName">Wird zur Erstellung eines Objektes verwendet</param>
        /// <param name="Buttontext">Text für den ToolStripButton</param>
        public ToolStripButton NewToolStripButton(string VariablenName, string Buttontext)
        {
            // Both names must be non-empty, and the variable name is checked first.
            if (String.IsNullOrEmpty(VariablenName))
            {
                throw new ArgumentException("Der Parameter 'VariablenName' ist ungültig.");
            }
            else if (String.IsNullOrEmpty(Buttontext))
            {
                throw new ArgumentException("Der Parameter 'Buttontext' ist ungültig.");
            }

            // Builds a fixed 70 x 36 button with the image at the top and the text centered at the
            // bottom. The image is not scaled, and magenta pixels are drawn transparent.
            ToolStripButton toolStripButton = new ToolStripButton();
            toolStripButton.AutoSize = false;
            toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            toolStripButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            toolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton.Name = VariablenName;
            toolStripButton.Size = new System.Drawing.Size(70, 36);
            toolStripButton.Text = Buttontext;
            toolStripButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            toolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            
            return (toolStripButton);
        }

        private void FenvitoBaseForm_Load(object sender, EventArgs e)
        {

        }
	}
}
