/*
 * Base form for modal dialogs, giving a fixed-dialog look and set tooltip timings. It attaches the
 * main window as owner when shown without one, and restores and saves the window layout for
 * resizable dialogs. It also handles keys for help anchors, OK/save and tab selection, and
 * translates controls on load. Derived dialogs override Datensatz to supply their record, which
 * Record, GetDatensatz and the one-argument InitializeSynapse use. They call InitializeCustomizing
 * to enable customizing hooks; without it InitializeSynapse returns true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Fenvito.Collections;
using Fenvito.Globalization;

using Benutzerverwaltung.Rechtestruktur;

using WindowsControlLibrary.Base;
using WindowsControlLibrary.Misc;
using DatabaseLibrary.Dal;
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace WindowsControlLibrary
{
	public class FenvitoBaseDialog : System.Windows.Forms.Form, Customizing.IBaseForm
	{
		protected System.Windows.Forms.ToolTip			toolTip;
		/// <summary>
		/// Derived dialogs set this to stop saving and restoring the window layout.
		/// </summary>
		protected bool SupressAutoSave=false;
	
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				
				// The tooltip is disposed and nulled so OnVisibleChanged can create a new one if
				// the form is shown again.
				if(	toolTip!=null)
				{
					toolTip.Dispose();
					toolTip=null;
				}
			}
			base.Dispose( disposing );
		}




		#region Windows-Formular-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenvitoBaseDialog));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// toolTip
			// 
			// Windows keeps its default (ten times the double-click time) for 0; Mono's timer refuses a delay of 0.
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// FenvitoBaseDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(344, 261);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FenvitoBaseDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.FenvitoBaseDialog_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		private Customizing.Base customizing = null;

		protected void InitializeCustomizing(Table table)
		{
			// Customizing is created once; later calls with another table are ignored.
			if (this.customizing == null)
			{
                this.customizing = new Customizing.Base(this, table);
			}
		}

		/// <summary>
		/// Aufruf von InitializeSynapse für das Customizing- und Synapseframework
		/// für eine Methode, in der ein IDatensatz enthalten ist.
		/// </summary>
		/// <param name="MethodenInfo"></param>
		/// <returns></returns>
		public bool InitializeSynapse(string MethodenInfo)
		{
			return this.InitializeSynapse(MethodenInfo, this.Record);
		}
		/// <summary>
		/// Initialisiert das Synapseframework.
		/// </summary>
		/// <param name="aktuellesObjekt"></param>
		/// <param name="MethodenInfo"></param>
		/// <returns></returns>
		public bool InitializeSynapse(string MethodenInfo, object aktuellesObjekt)
		{
			if (this.Customizing == null)
			{
				return true;
			}		

			// Passes the module name without its last extension (e.g. "Dialoge.dll" gives
			// "Dialoge"), the dialog's class name, the method info and the object.
			return this.Customizing.InitializeSynapse(this.GetType().Module.ToString().Substring(0,this.GetType().Module.ToString().LastIndexOf(".")),this.GetType().Name,MethodenInfo,aktuellesObjekt);
		}
		
		public Customizing.Base Customizing
		{
			get
			{
				return customizing;
			}
		}

		/// <summary>
		/// IBaseForm.IsLoading implementation method
		/// </summary>
		bool Customizing.IBaseForm.IsLoading
		{
			get
			{
				// Dialogs never report a loading state to the customizing framework.
				return false;
			}
		}

		/// <summary>
		/// Not implemented; this function should be overwritten to update
		///  the fields containing the datarecords
		/// </summary>
		public void MaskeNeuladen()
		{}

		/// <summary>
		/// Not implemented; this function should be overwritten to update
		///  the content of the displayed search panel
		/// </summary>
		public void ReloadSearchPanel()
		{}
		#region Hilfe
		public FenvitoBaseDialog()
		{
			InitializeComponent();
		}
		private HandBuchTyp handbuchTyp;

		protected HandBuchTyp HandBuchTyp
		{
			get { return handbuchTyp; }
			set { handbuchTyp = value; }
		}
		#endregion

		private bool AutoSaveWindowPos
		{
			get
			{
				// Only sizable borders qualify, so the default FixedDialog border keeps layout
				// saving off unless a derived dialog changes it.
				return (this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.SizableToolWindow) && !SupressAutoSave;
			}
		}

		private bool wasCreated = false;
		private void FenvitoBaseDialog_Shown(object sender, System.EventArgs e)
		{
			// wasCreated limits restoring the stored layout to the first Shown event.
			if(!wasCreated &&  AutoSaveWindowPos && Benutzerverwaltung.User.Current!=null)
			{
				bool locationSaved = false;
				bool sizeSaved = false;
				bool windowStateSaved = false;

				Benutzerverwaltung.User.Current.GetWindowValues(this.GetType(), this, ref locationSaved, ref sizeSaved, ref windowStateSaved);

                wasCreated = true;
			}
		}

		/// <summary>
		/// These hide Form.ShowDialog, so they run only when called through this type. Errors while
		/// assigning the owner are swallowed so the dialog still opens.
		/// </summary>
		public new DialogResult ShowDialog()
		{
            try
            {
                if (Owner == null && FenvitoBaseForm.MainWindow != null)
				{
                    Owner = FenvitoBaseForm.MainWindow;
				}
            }
			catch{}

            return base.ShowDialog();
		}
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            try
            {
                // A null owner is replaced by the main window when one exists.
                if (owner == null && FenvitoBaseForm.MainWindow != null)
                {
                    this.Owner = FenvitoBaseForm.MainWindow;
                    owner = this.Owner;
                }
            }
            catch { }

            return base.ShowDialog(owner);
        }

		protected override void OnVisibleChanged(EventArgs e)
		{
			// An dieser Stelle liegt ein workaround von insgesamt 3 vor, damit der Designer 
			// funktioniert. Andernfalls gibt es einen Umfang, der größer als der eigentliche 
			// control ist, wenn ein Dialog im Designer geöffnet wird.
			#region

			base.OnVisibleChanged (e);

			// When the form becomes visible without a tooltip, one is created with the same
			// timings as in InitializeComponent.
			if(this.Visible && toolTip==null)
			{
				this.toolTip = new System.Windows.Forms.ToolTip(this.components);
				// Windows keeps its default (ten times the double-click time) for 0; Mono's timer refuses a delay of 0.
				this.toolTip.AutoPopDelay = 5000;
				this.toolTip.InitialDelay = 500;
				this.toolTip.ReshowDelay = 100;
			}
			#endregion
		}

		protected void SaveWindowValues()
		{
			// Needs a logged-in user; OnClosed checks for one before calling.
			Benutzerverwaltung.User.Current.SetWindowValues(this.GetType(), this, false, false);
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			if(AutoSaveWindowPos && Benutzerverwaltung.User.Current!=null)
			{
				SaveWindowValues();
			}
		}

		protected void Editiermodus(bool editmode)
		{
			this.SetEditable(this, editmode);
		}

		protected void SetEditable(System.Windows.Forms.Control c, bool editable)
		{
			FenvitoDialogHelper.SetEditable(c, editable);
		}

		protected bool ValidateAllControls(Control c)
		{
			// Depth-first: the first control whose validation fails gets focus and stops the walk.
			// Children of validatable controls are checked as well.
			foreach(Control ctl in c.Controls)
			{
				if(ctl is IValidatableControl && !((IValidatableControl)ctl).ValidateAndAcceptChanges())
				{
					ctl.Focus();
					return false;
				}
				if(!this.ValidateAllControls(ctl))
				{
					return false;
				}
			}

			return true;
		}

		#region Selection and Validation
		/// <summary>
		/// Derived dialogs return false to turn off the OK/save shortcut.
		/// </summary>
		protected virtual bool DialogResultOKAllowed{get{return true;}}
		#endregion

		#region Hilfe
		protected void Hilfe()
		{
			HilfeToolkit.HilfeForm(this, this.handbuchTyp, this.SprungMarkeAuslesen());
		}
		/// <summary>
		/// Builds the help anchor from the form name plus the selected tab page's text, e.g. form
		/// "KundeDialog" on tab "Adressen" gives "KundeDialog-Adressen" before cleaning and
		/// lower-casing.
		/// </summary>
		private string SprungMarkeAuslesen()
		{
			string sprunglabel;
			TabPage tabSeite = FenvitoDialogHelper.TabPageFinden(this);
			if (tabSeite != null)
			{
				string seite=tabSeite.Text;
				sprunglabel=this.Name+"-"+seite;
			}
			else
			{
				sprunglabel=this.Name;
			}
			
			var sprungmarke = HilfeToolkit.SprungmarkeAufräumen(sprunglabel).ToLower();
			return sprungmarke;
		}
		#endregion

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            #region Process press of Ctrl + Q
            // Ctrl+Q tests the help anchor for the current form and tab instead of opening help.
            if (keyData == (Keys.Q | Keys.Control))
			{
				HilfeToolkit.SprungMarkenTest(this.handbuchTyp, this.Name, this.SprungMarkeAuslesen());
				return true;
			}
            #endregion
            if(this.DialogResultOKAllowed)
			{
				// The OK or save key clicks the AcceptButton if there is one, or else sets
				// DialogResult to OK, which closes a modal dialog.
				if(keyData==FenvitoTastenBelegung.GetKey(FenvitoKeyActions.DialogResultOK) || keyData==FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Speichern))
				{
					if(this.AcceptButton!=null)
					{
						this.AcceptButton.PerformClick();
					}
					else
					{
						this.DialogResult=DialogResult.OK;
					}
					return true;
				}
			}
			int page;
			// GetTabPageSelection returns -1 for keys not mapped to a tab page.
			if((page=FenvitoTastenBelegung.GetTabPageSelection(keyData))!=-1)
			{
				FenvitoDialogHelper.SelectTabPage(this, page);
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested (hevent);
			Hilfe();
		}
		protected virtual IDatensatz Datensatz
		{
			get
			{
                if (DesignMode)
                {
                    return null;
                }
                else
                {
                    // Outside the designer this throws unless a derived dialog overrides it.
                    throw new NotImplementedException(Sprachtools.Translate("Überschreiben Sie diese Methode und geben Sie den aktuellen IDatensatz zurück"));
                }
			}
		}

        public IDatensatz GetDatensatz() //sets the Datensatz Variable accessible
		{
			return this.Datensatz;
		}

        public virtual IDatabaseRow Record { get { return Datensatz; } }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Runs after base.OnLoad has raised Load, so controls added by Load handlers are
			// translated too.
			Fenvito.Globalization.Sprachtools.ControlÜbersetzen(this);
		}
	}
}
