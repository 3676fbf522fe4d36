/*
 * A Windows Forms base window that, once a current user exists, logs open, close and dispose
 * events through FenvitoBaseForm2.PerfLogger with the codes 'O', 'C' and 'D'. The role constructor
 * also builds a DatensatzPermSet and derives the help manual from the licence type. Key presses
 * are routed in ProcessCmdKey to help, closing or tab selection. For sizable border styles, window
 * placement is read from User.Current on first display and written back on close. The permission
 * set is released in OnClosed and disposed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using CallaTia;

namespace WindowsControlLibrary.Base
{
    /// <summary>
    /// Summary description for FenvitoBaseWindow.
    /// </summary>
    public class FenvitoBaseWindow : System.Windows.Forms.Form, IPerfLogger, IDatensatzPermSet
    {

        #region Variablen

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Hilfehandbuch
        /// </summary>
        private HandBuchTyp handBuchTyp;
        /// <summary>
        /// Stays null unless the role constructor ran while a current user existed; Dispose checks
        /// for that.
        /// </summary>
        private DatensatzPermSet dsPermSet;
        private LizenzTyp lizenzTyp;
        /// <summary>
        /// Set only after saved window values were read, so they are restored at most once per
        /// window.
        /// </summary>
        private bool wasCreated;
        private int formNr;

        #endregion Variablen

        #region Konstruktor / Destruktor

        [Obsolete("bitte den ctor mit HandBuchTyp verwenden")]
        public FenvitoBaseWindow()
        {
            //
            // Required for Designer support
            //
            InitializeComponent();

            if (User.Current == null)
                return;
            FenvitoBaseForm2.PerfLogger(this, 'O');
        }

        public FenvitoBaseWindow(HandBuchTyp HandBuchTyp)
        {
            InitializeComponent();

            // Without a current user the manual type is not stored, so help falls back to the
            // enum's default value.
            if (User.Current == null)
                return;
            handBuchTyp = HandBuchTyp;
            FenvitoBaseForm2.PerfLogger(this, 'O');
        }

        /// <summary>
        /// ctor aufgerufen von den WaWi- ... dialogen
        /// 
        /// Hier kann eine Rolle übergeben werden. Es wird sodann der PermissionSet erstellt
        /// </summary>
        public FenvitoBaseWindow(LizenzTyp LizenzTyp, String Rolle)
        {
            //
            // Required for Designer support
            //
            InitializeComponent();

            if (User.Current == null)
                return;

            FenvitoBaseForm2.PerfLogger(this, 'O');

            lizenzTyp = LizenzTyp;

            dsPermSet = new DatensatzPermSet(Rolle, LizenzTyp, false, this);
            // Masking clears the lower 16 bits, so only the upper word of the licence is compared
            // against the case values.
            switch (lizenzTyp & (LizenzTyp)(uint)0xFFFF0000)
            {
                case LizenzTyp.LTWaWi:
                    handBuchTyp = HandBuchTyp.WaWi;
                    break;
                case LizenzTyp.LTFiBu:
                    handBuchTyp = HandBuchTyp.FiBu;
                    break;
                case LizenzTyp.LTPPS:
                case LizenzTyp.LTDiesel:
                    handBuchTyp = HandBuchTyp.PPS;
                    break;
                // Any licence whose masked value matches none of the cases above, including one
                // with an empty upper word, uses the Admin manual.
                default:
                    handBuchTyp = HandBuchTyp.Admin;
                    break;
            }
        }

        #endregion Konstruktor / Destruktor

        #region Properties / Funktionen

        public DatensatzPermSet PermSet
        {
            get
            {
                return dsPermSet;
            }
        }

        public int FormNr
        {
            get
            {
                return formNr;
            }
            set
            {
                formNr = value;
            }
        }

        protected void Editiermodus(Boolean Editmode)
        {
            SetEditable(this, Editmode);
        }

        protected void Hilfe()
        {
            HilfeToolkit.HilfeForm(this, handBuchTyp, SprungMarkeAuslesen());
        }

        private bool SaveWindowPos()
        {
            // Only resizable frames have their position saved or restored.
            return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow;
        }

        protected void SetEditable(System.Windows.Forms.Control C, Boolean Editable)
        {
            FenvitoDialogHelper.SetEditable(C, Editable);
        }

        /// <summary>
        /// Hier bildet sich die Sprungmarke aus diesem Fenster und der Markierten TabPage (oder dem markierten Depot)
        /// </summary>
        /// <returns></returns>
        private String SprungMarkeAuslesen()
        {
            String sprungMarke;
            TabPage selPage = FenvitoDialogHelper.TabPageFinden(this);
            if (selPage != null)
            {
                String selName = selPage.Text;
                // For a form named "Kunde" with the tab "Adresse" selected, "Kunde-Adresse" is
                // cleaned and then lowercased.
                sprungMarke = Name + "-" + selName;
            }
            else
                sprungMarke = Name;
            return HilfeToolkit.SprungmarkeAufräumen(sprungMarke).ToLower();
        }

        #endregion Properties / Funktionen

        #region Overrides

        protected override void OnClosed(EventArgs e)
        {
            // Values are written only for sizable frames and only when a current user exists.
            if (SaveWindowPos())
            {
                if (User.Current != null)
                    User.Current.SetWindowValues(GetType(), this, false, false);
            }

            FenvitoBaseForm2.PerfLogger(this, 'C');
            base.OnClosed(e);
            // Runs after base.OnClosed, so Closed event handlers have already run when the
            // instances for this window and licence are removed.
            DatensatzPermSet.RemoveAllInstances(this, lizenzTyp);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Sprachtools.ControlÜbersetzen(this);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // If no user exists on the first show, wasCreated stays false and the read is retried
            // on later visibility changes.
            if (!wasCreated && Visible)
            {
                if (SaveWindowPos())
                {
                    if (User.Current != null)
                    {
                        Boolean visible = false;
                        Boolean minimized = false;
                        Boolean maximized = false;
                        User.Current.GetWindowValues(GetType(), this, ref visible, ref minimized, ref maximized);
                        wasCreated = true;
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Q checks the help anchor for this form instead of opening help.
            if (keyData == (Keys.Q | Keys.Control))
            {
                HilfeToolkit.SprungMarkenTest(handBuchTyp, Name, SprungMarkeAuslesen());
                return true;
            }

            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Hilfe))
            {
                Hilfe();
                return true;
            }

            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Verwerfen) ||
                keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.DialogResultOK))
            {
                Close();
                // Close is requested, but returning false leaves the key unhandled so normal
                // processing continues.
                return false;
            }

            // A return of -1 means the key is not mapped to a tab page.
            Int32 tpIndex = FenvitoTastenBelegung.GetTabPageSelection(keyData);
            if (tpIndex != -1)
            {
                FenvitoDialogHelper.SelectTabPage(this, tpIndex);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            FenvitoBaseForm2.PerfLogger(this, 'D');
            // The permission set is disposed whether or not disposing is true, and nulling it
            // prevents a second disposal on a repeated call.
            if (dsPermSet != null)
            {
                dsPermSet.Dispose();
                dsPermSet = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            // Runs after the base form has been disposed.
            HC_Support.ForceGC();
        }

        #endregion Overrides

        #region Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenvitoBaseWindow));
            this.SuspendLayout();
            //
            // FenvitoBaseWindow
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FenvitoBaseWindow";
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
