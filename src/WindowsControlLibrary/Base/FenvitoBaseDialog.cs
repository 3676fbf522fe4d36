/*
 * A WinForms base dialog that connects the modal form lifecycle to performance logging, per-user
 * window settings, control translation, context help and keyboard shortcuts. The constructor
 * starts a "FormStart" measurement, and when a user is logged in it logs code 'O'. OnClosed logs
 * 'C' and Dispose logs 'D'. Stored window values are read on the Shown event through
 * GetWindowValues and written in OnClosed through SaveWindowValues. OnLoad fills dictCtrlText,
 * which SprungMarkeAuslesen later reads to build help anchors for F1 and Ctrl+Q. Subclasses
 * override Datensatz to supply the current record behind Record and InitializeSynapse.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using DatabaseLibrary.Tools;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Properties;

namespace WindowsControlLibrary.Base
{
    public class FenvitoBaseDialog : Form, IBaseForm, IPerfLogger
    {
        public FenvitoBaseDialog()
        {
            // The "FormStart" sequence begins before InitializeComponent, so the measured span
            // includes building the controls.
            Measure.StartSequence("FormStart", this, null);
            InitializeComponent();
            // Performance logging with code 'O' happens only when User.Current is set.
            bool flag = User.Current == null;
            if (!flag)
            {
                FenvitoBaseForm2.PerfLogger(this, 'O');
            }
        }

        public WindowsControlLibrary.Customizing.Base Customizing
        {
            get
            {
                return customizing;
            }
        }

        /// <summary>
        /// This dialog always reports that it is not loading to IBaseForm callers.
        /// </summary>
        bool IBaseForm.IsLoading
        {
            get
            {
                return false;
            }
        }

        protected Helper.HandBuchTyp HandBuchTyp
        {
            [DebuggerStepThrough]
            get
            {
                return handbuchTyp;
            }
            set
            {
                handbuchTyp = value;
            }
        }

        /// <summary>
        /// In design mode this returns null so the designer can host the form. At runtime it throws
        /// unless a subclass overrides it to return the current record.
        /// </summary>
        protected virtual IDatensatz Datensatz
        {
            get
            {
                bool designMode = DesignMode;
                IDatensatz result;
                if (designMode)
                {
                    result = null;
                }
                else
                {
                    throw new NotImplementedException(Sprachtools.Translate("Überschreiben Sie diese Methode und geben Sie den aktuellen IDatensatz zurück"));
                }
                return result;
            }
        }

        /// <summary>
        /// Record reads Datensatz, so at runtime it throws the same exception unless Datensatz is
        /// overridden.
        /// </summary>
        public virtual IDatabaseRow Record
        {
            get
            {
                return Datensatz;
            }
        }

        /// <summary>
        /// This is true only for the two sizable border styles and only while SupressAutoSave is
        /// false. The FixedDialog default set in InitializeComponent makes it false, so persistence
        /// then depends on Benutzereinstellungspeichern alone.
        /// </summary>
        private bool AutoSaveWindowPos
        {
            get
            {
                return (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow) && !SupressAutoSave;
            }
        }

        public bool Benutzereinstellungspeichern
        {
            get
            {
                return benutzereinstellungspeichern;
            }
            set
            {
                benutzereinstellungspeichern = value;
            }
        }

        /// <summary>
        /// Subclasses return false to stop the OK and save shortcuts in ProcessCmdKey from
        /// accepting or closing the dialog.
        /// </summary>
        protected virtual bool DialogResultOKAllowed
        {
            get
            {
                return true;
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

        /// <summary>
        /// The 'D' log comes first. toolTip is disposed and nulled after the container. ForceGC
        /// runs after base disposal on both the disposing and the non-disposing path.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            FenvitoBaseForm2.PerfLogger(this, 'D');
            if (Disposing)
            {
                IContainer obj = components;
                if (obj != null)
                {
                    obj.Dispose();
                }
                bool flag = toolTip != null;
                if (flag)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }
            }
            base.Dispose(Disposing);
            HC_Support.ForceGC();
        }

        protected void Editiermodus(bool Editmode)
        {
            SetEditable(this, Editmode);
        }

        public IDatensatz GetDatensatz()
        {
            return Datensatz;
        }

        /// <summary>
        /// Window values are restored once per instance. wasCreated is set only after a successful
        /// read with a user present, so later Shown events do not move the window again. The three
        /// ref flags are filled by the call but never read here.
        /// </summary>
        protected virtual void GetWindowValues()
        {
            bool flag = wasCreated;
            if (!flag)
            {
                bool flag2 = AutoSaveWindowPos || Benutzereinstellungspeichern;
                if (flag2)
                {
                    bool flag3 = User.Current != null;
                    if (flag3)
                    {
                        bool flag4 = false;
                        bool flag5 = false;
                        bool flag6 = false;
                        User.Current.GetWindowValues(GetType(), this, ref flag4, ref flag5, ref flag6);
                        wasCreated = true;
                    }
                }
            }
        }

        protected void Hilfe()
        {
            Helper.HilfeToolkit.HilfeForm(this, handbuchTyp, SprungMarkeAuslesen());
        }

        /// <summary>
        /// The customizing object is created only once; later calls with any table leave it
        /// unchanged.
        /// </summary>
        protected void InitializeCustomizing(Table Table)
        {
            bool flag = customizing == null;
            if (flag)
            {
                customizing = new WindowsControlLibrary.Customizing.Base(this, Table);
            }
        }

        public bool InitializeSynapse(string MethodenInfo)
        {
            return InitializeSynapse(MethodenInfo, Record);
        }

        /// <summary>
        /// Without customizing this returns true. Otherwise the module name is cut at its last dot,
        /// so "WindowsControlLibrary.dll" becomes "WindowsControlLibrary", and it is passed with
        /// the runtime type name.
        /// </summary>
        public bool InitializeSynapse(string MethodenInfo, object AktuellesObjekt)
        {
            bool result;
            if (Customizing == null)
            {
                result = true;
            }
            else
            {
                result = Customizing.InitializeSynapse(GetType().Module.ToString().Substring(0, GetType().Module.ToString().LastIndexOf(".")), GetType().Name, MethodenInfo, AktuellesObjekt);
            }
            return result;
        }

        public void MaskeNeuladen()
        {
        }

        /// <summary>
        /// The base handler runs first, then help opens at the anchor for the currently selected
        /// tab.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs Hevent)
        {
            base.OnHelpRequested(Hevent);
            Hilfe();
        }

        public void ReloadSearchPanel()
        {
        }

        /// <summary>
        /// Values are keyed by the runtime type, so each subclass keeps its own stored settings.
        /// OnClosed calls this only after checking User.Current.
        /// </summary>
        protected virtual void SaveWindowValues()
        {
            User.Current.SetWindowValues(GetType(), this, false, false);
        }

        protected void SetEditable(Control C, bool Editable)
        {
            FenvitoDialogHelper.SetEditable(C, Editable);
        }

        /// <summary>
        /// When no owner is set and a main window exists, that window becomes the owner, so
        /// CenterParent centers on it. Any exception in that branch, including one raised while
        /// showing, is swallowed, and the dialog is then shown without an owner.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Measure.StartSequence("FormShow", this, null);
            try
            {
                bool flag = Owner == null && FenvitoBaseForm4.MainWindow != null;
                if (flag)
                {
                    Form mainWindow = FenvitoBaseForm4.MainWindow;
                    Owner = mainWindow;
                    return base.ShowDialog(mainWindow);
                }
            }
            catch
            {
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// An explicit DlgOwner takes precedence. The main window is used only when DlgOwner and
        /// Owner are both null, and the same swallow-and-fallback applies.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window DlgOwner)
        {
            Measure.StartSequence("FormShow", this, null);
            try
            {
                bool flag = DlgOwner == null && Owner == null && FenvitoBaseForm4.MainWindow != null;
                if (flag)
                {
                    Form mainWindow = FenvitoBaseForm4.MainWindow;
                    Owner = mainWindow;
                    return base.ShowDialog(mainWindow);
                }
            }
            catch
            {
            }
            return base.ShowDialog(DlgOwner);
        }

        /// <summary>
        /// The anchor is the form Name, plus "-" and the lowercased tab text when a tab page is
        /// found. The tab text comes from dictCtrlText, falling back to the tab's current Text. For
        /// example, Name "ArtikelDialog" with tab "Preise" gives "ArtikelDialog-preise" before
        /// cleanup and final lowercasing.
        /// </summary>
        private string SprungMarkeAuslesen()
        {
            TabPage tabPage = FenvitoDialogHelper.TabPageFinden(this);
            bool flag = tabPage != null;
            string text;
            if (flag)
            {
                string text2 = (dictCtrlText[tabPage] ?? tabPage.Text).ToLower();
                text = Name + "-" + text2;
            }
            else
            {
                text = Name;
            }
            return Helper.HilfeToolkit.SprungmarkeAufräumen(text).ToLower();
        }

        /// <summary>
        /// The check walks the control tree depth-first, including the children of validatable
        /// controls. The first control that fails validation gets focus, and false returns at once,
        /// so later controls stay unchecked. A control with no children yields true.
        /// </summary>
        protected bool ValidateAllControls(Control c)
        {
            foreach (object obj in c.Controls)
            {
                Control control = (Control)obj;
                bool flag = control as IValidatableControl != null;
                if (flag)
                {
                    bool flag2 = !((IValidatableControl)control).ValidateAndAcceptChanges();
                    if (flag2)
                    {
                        control.Focus();
                        return false;
                    }
                }
                bool flag3 = !ValidateAllControls(control);
                if (flag3)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closed handlers run in base.OnClosed before values are saved. 'C' is logged whether or
        /// not saving happened.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            bool flag = AutoSaveWindowPos || Benutzereinstellungspeichern;
            if (flag)
            {
                bool flag2 = User.Current != null;
                if (flag2)
                {
                    SaveWindowValues();
                }
            }
            FenvitoBaseForm2.PerfLogger(this, 'C');
        }

        /// <summary>
        /// Load handlers raised by base.OnLoad run before the controls are translated.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Sprachtools.ControlÜbersetzen(this, ref dictCtrlText);
        }

        /// <summary>
        /// A tooltip with the same delays as in InitializeComponent is created only when none
        /// exists and a user is logged in, for example after Dispose has cleared it.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            bool flag = User.Current != null && Visible && toolTip == null;
            if (flag)
            {
                toolTip = new ToolTip(components);
                toolTip.AutoPopDelay = 0;
                toolTip.InitialDelay = 500;
                toolTip.ReshowDelay = 100;
            }
        }

        /// <summary>
        /// Ctrl+Q runs the anchor test and consumes the key. OK and save keys click AcceptButton,
        /// or set DialogResult.OK when no button is found. Tab shortcuts select a page by index.
        /// Return, Escape and Space go to the base handling, and every other key returns false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool flag = keyData == (Keys.Q | Keys.Control);
            if (flag)
            {
                Helper.HilfeToolkit.SprungMarkenTest(handbuchTyp, Name, SprungMarkeAuslesen());
            }
            else
            {
                int num;
                bool flag2 = DialogResultOKAllowed && (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.DialogResultOK) || keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern));
                if (flag2)
                {
                    bool flag3 = AcceptButton == null;
                    if (flag3)
                    {
                        // The search covers all nested controls. The first Button named "buOK" is
                        // cached as AcceptButton, so later presses skip the search.
                        Control[] array = Controls.Find("buOK", true);
                        bool flag4 = array != null && array.Length != 0;
                        if (flag4)
                        {
                            foreach (Control control in array)
                            {
                                bool flag5 = control as Button != null;
                                if (flag5)
                                {
                                    AcceptButton = (Button)control;
                                    break;
                                }
                            }
                        }
                    }
                    bool flag6 = AcceptButton == null;
                    if (flag6)
                    {
                        // Setting DialogResult on a modal form closes it with that result.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        AcceptButton.PerformClick();
                    }
                }
                else
                {
                    // GetTabPageSelection returns -1 for keys that are not tab shortcuts.
                    bool flag7 = (num = FenvitoTastenBelegung.GetTabPageSelection(keyData)) != -1;
                    if (flag7)
                    {
                        FenvitoDialogHelper.SelectTabPage(this, num);
                    }
                    else
                    {
                        switch (keyData)
                        {
                            case Keys.Return:
                            case Keys.Escape:
                                break;
                            default:
                                {
                                    bool flag8 = keyData != Keys.Space;
                                    if (flag8)
                                    {
                                        // Returning false leaves the key unhandled, so normal
                                        // processing continues to the focused control.
                                        return false;
                                    }
                                    break;
                                }
                        }
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
            }
            return true;
        }

        private void FenvitoBaseDialog_Shown(object sender, EventArgs e)
        {
            GetWindowValues();
        }

        /// <summary>
        /// These are the designer defaults: a fixed dialog without minimize or maximize buttons,
        /// hidden from the taskbar and centered on its parent. The Shown handler that restores
        /// window values is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FenvitoBaseDialog));
            toolTip = new ToolTip(components);
            SuspendLayout();
            toolTip.AutoPopDelay = 0;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            ClientSize = new System.Drawing.Size(344, 261);
            Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FenvitoBaseDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += new EventHandler(FenvitoBaseDialog_Shown);
            ResumeLayout(false);
        }

        private WindowsControlLibrary.Customizing.Base customizing;

        private bool benutzereinstellungspeichern = false;

        /// <summary>
        /// Subclasses set this to stop position saving even when the border is sizable.
        /// </summary>
        protected bool SupressAutoSave;

        /// <summary>
        /// This guards GetWindowValues so stored values are applied only once.
        /// </summary>
        private bool wasCreated;

        private int formNr;

        private IContainer components;

        protected ToolTip toolTip;

        /// <summary>
        /// Sprachtools fills this in OnLoad, and SprungMarkeAuslesen reads it for tab text.
        /// </summary>
        private ZDictionary<object, string> dictCtrlText = new ZDictionary<object, string>();

        /// <summary>
        /// WaWi is the manual type used for help unless a subclass sets HandBuchTyp.
        /// </summary>
        private Helper.HandBuchTyp handbuchTyp = Helper.HandBuchTyp.WaWi;
    }
}
