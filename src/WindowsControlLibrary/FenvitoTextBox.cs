/*
 * A WinForms text box that adds a protected (read-only, recoloured) mode, forwards text edits as
 * ContentChanged, remaps navigation keys in single-line mode, highlights itself while focused and,
 * once multiline and visible, gets a context menu with search, text modules, a signature stamp and
 * clipboard items. InitializeComponent, called by both constructors, wires TextChanged, GotFocus,
 * LostFocus and MultilineChanged to the private handlers below. The dlg field links OnSuchen to
 * dlg_Weitersuchen, and originalFarbe links the constructors to the LostFocus handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using Model;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public class FenvitoTextBox : System.Windows.Forms.TextBox, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IProtectedHelperMessageEnabled, IProtectableSperre, ITextBox
	{

		#region Attributes

		/// <summary>
		/// MultilineChanged swaps between these two limits only when the current MaxLength equals
		/// the other one, so a custom length such as 100 survives a mode switch while 60 becomes
		/// 65000.
		/// </summary>
		public const int MaxLength_SingleLine = 60;
		public const int MaxLength_MultiLine = 65000;
		/// <summary>
		/// Backing delegate for ContentChanged; only FireDirty invokes it.
		/// </summary>
		private EventHandler contentChangedHandler;
		/// <summary>
		/// While false, text changes raise no ContentChanged.
		/// </summary>
		public bool FireDirtyOn = true;
		/// <summary>
		/// Read only when the context menu is first built in OnVisibleChanged; changing it
		/// afterwards does not alter an existing menu.
		/// </summary>
		public bool ContextMenuReadOnly = false;

		#region Designer


		/// <summary>
		/// When true, the Protected setter forces ReadOnly to true, so assigning Protected = false
		/// cannot unlock the box.
		/// </summary>
		private bool protectableSperre = false;
		private bool suchenNachÄnderung = true;
		private bool sucheBeginnenBeiEnter = false;
		private bool tabForwardHandling = true;
		private ContextMenu contextMenu;
		private int originalFarbe;
		private string protectedHelperMessage = "";

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// The synchronized accessors lock on the instance while combining or removing delegates.
		/// </summary>
		public event EventHandler ContentChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				contentChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				contentChangedHandler -= value;
			}
		}

		#endregion

		#region Constructor

		public FenvitoTextBox()
		{
			InitializeComponent();

            // The colour at construction is what LostFocus restores, not
            // FenvitoColors.DefaultBackColor.
            originalFarbe = BackColor.ToArgb();
            MaxLength = MaxLength_SingleLine;
		}

		public FenvitoTextBox(int maxLength)
		{
			InitializeComponent();

            originalFarbe = BackColor.ToArgb();
            // The given length is kept as is; if it happens to equal 60 or 65000, a later
            // Multiline change may still swap it.
            MaxLength = maxLength;
		}

		#endregion

		#region Properties																					 

		#region Daten

		[DefaultValue(true)]
		public bool SucheNachÄnderung
		{
            get { return this.suchenNachÄnderung; }
            set { this.suchenNachÄnderung = value; }
		}

		[DefaultValue(false)]
		public bool ProtectedSperre 
		{
            get { return this.protectableSperre; }
            set { this.protectableSperre = value; }
		}

		[DefaultValue("")]
		public override string Text 
		{
            get { return base.Text; }
            set { base.Text = value; }
		}
		#endregion
		#region Design

		[DefaultValue(false)]
		public bool Protected 
		{
            // Protected is stored only as ReadOnly, so setting ReadOnly directly also changes
            // Protected but skips the colour and TabStop changes below.
            get { return this.ReadOnly; }
            set
            {
                if (protectableSperre)
                {
                    value = true;
                }
                this.ReadOnly = value;
                // A protected box leaves the tab order; unprotecting sets DefaultBackColor, which
                // need not match the colour that LostFocus later restores.
                if (value)
                {
                    TabStop = false;
                    BackColor = FenvitoColors.ProtectedBackColor;
                    ForeColor = FenvitoColors.ProtectedFontColor;
                }
                else
                {
                    TabStop = true;
                    BackColor = FenvitoColors.DefaultBackColor;
                    ForeColor = FenvitoColors.DefaultFontColor;
                }
            }
		}

		#endregion
		#region Verhalten

		[DefaultValue(true)]
		public bool TabForwardHandling
		{
            get { return this.tabForwardHandling; }
            set { this.tabForwardHandling = value; }
		}

		///Soll bei gedrückter Entertaste die Suche gestartet werden??
		///Wenn Multiline = true, wird automatisch kein Suchen standardmäßig beim Drücken der Enter-Taste gestartet!
		[DefaultValue(false)]
		public bool SucheBeginnenBeiEnter
		{
            get { return this.sucheBeginnenBeiEnter; }
            set { this.sucheBeginnenBeiEnter = value; }
		}

		[DefaultValue(MaxLength_SingleLine)] // 60 = MaxLength_SingleLine
		public override int MaxLength 
		{
			get
			{  
				 return base.MaxLength;
			}
			set
			{
				// The base setter is called only when the value actually changes.
				if (base.MaxLength != value)
				{
					base.MaxLength = value;
				}
			}
		}

		[DefaultValue("")]
		public string ProtectedHelperMessage
		{
			get
			{
				return protectedHelperMessage;
			}
			set
			{
				protectedHelperMessage = value;
			}
		}

		#endregion
		#endregion


		#region Events

		#region Events

		/// <summary>
		/// Builds the menu at most once: the null check stops rebuilds, and a box made multiline
		/// after it first became visible gets its menu at the next visibility change. With
		/// ContextMenuReadOnly only Kopieren and Alles Markieren are added, so the Ctrl+F, Ctrl+T
		/// and Ctrl+D shortcuts exist only when it is false.
		/// </summary>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged (e);

			if (Multiline && contextMenu == null)
			{
				contextMenu = new ContextMenu();

				MenuItem menuItemSuchen = new MenuItem(Sprachtools.Translate("Suchen.."), new System.EventHandler(OnSuchen));
				menuItemSuchen.Shortcut = System.Windows.Forms.Shortcut.CtrlF;

				MenuItem menuItemTextBaustein = new MenuItem(Sprachtools.Translate("Textbausteine.."), new System.EventHandler(OnTextbaustein));
				menuItemTextBaustein.Shortcut = System.Windows.Forms.Shortcut.CtrlT;

				MenuItem menuItemSignatur = new MenuItem(Sprachtools.Translate("Signatur"), new System.EventHandler(OnSignatur));
				menuItemSignatur.Shortcut = System.Windows.Forms.Shortcut.CtrlD;

				if (!ContextMenuReadOnly)
				{
					contextMenu.MenuItems.Add(menuItemSuchen);
					contextMenu.MenuItems.Add(menuItemTextBaustein);
					contextMenu.MenuItems.Add(menuItemSignatur);
					contextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("-")));
					contextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("Ausschneiden"), new System.EventHandler(OnAusschneiden)));
				}
				
				contextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("Kopieren"), new System.EventHandler(OnKopieren)));
				
				if (!ContextMenuReadOnly)
				{
					contextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("Einfügen"), new System.EventHandler(OnEinfügen)));
					contextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("Löschen"), new System.EventHandler(OnLöschen)));
					contextMenu.MenuItems.Add("-");
				}
				
				contextMenu.MenuItems.Add(new MenuItem(Sprachtools.Translate("Alles Markieren"), new System.EventHandler(OnAllesMarkieren)));
				ContextMenu = contextMenu;
			}   
		}

		private SucheInTextDlg dlg;

		/// <summary>
		/// Each call creates a new dialog that replaces dlg, owned by the form, seeded with the
		/// selected text and placed just above the box by subtracting its height and converting
		/// through the parent's coordinates. Its Weitersuchen event drives dlg_Weitersuchen, and
		/// resetting SelectionStart to 0 moves the start point for the next search to the top.
		/// </summary>
		private void OnSuchen(object sender, EventArgs e)
		{
			dlg = new SucheInTextDlg();
			this.FindForm().AddOwnedForm(dlg);
			dlg.SuchText = this.SelectedText;
			dlg.Show();
			dlg.Location = this.Parent.PointToScreen(new System.Drawing.Point(this.Location.X, this.Location.Y - dlg.Height));
			dlg.Weitersuchen+= new EventHandler(dlg_Weitersuchen);
			SelectionStart=0;
		}

		private void OnTextbaustein(object sender, EventArgs e)
		{
			if (this.Protected)
				return;
            // The text-module dialog is loaded by assembly and class name through ObjectLoader,
            // receiving the current user and true.
            WindowsControlLibrary.Interfaces.Dlls dlls = WindowsControlLibrary.Interfaces.Dlls.TextModul;
            string formName = "Textmodul.TextModulFormular";
            object[] classArgs = new object[] { User.Current, true };
            WindowsControlLibrary.Interfaces.ITextbausteinSuchDialog textbausteinDlg = 
                (WindowsControlLibrary.Interfaces.ITextbausteinSuchDialog)WindowsControlLibrary.Interfaces.ObjectSupport.ObjectLoader(dlls, formName, classArgs);
            int pos;
			if (((Form)textbausteinDlg).ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The caret position is saved because Text is reassigned; the module's RTF is
				// inserted as plain text at the caret without replacing any selection, and the
				// caret is then put back at pos.
				pos=SelectionStart;
                Text=Text.Insert(SelectionStart,Converter.ConvertRtfToText(textbausteinDlg.SelectedRtf));
				SelectionStart=pos;
				ScrollToCaret();
			}
		}

		private void OnKopieren(object sender, EventArgs e)
		{
			Copy();
		}

		private void OnEinfügen(object sender, EventArgs e)
		{
			Paste();
		}

		private void OnAusschneiden(object sender, EventArgs e)
		{
			Cut();
		}

		private void OnLöschen(object sender, EventArgs e)
		{
			if (this.Protected)
				return;
			this.Text=this.Text.Remove(this.SelectionStart,this.SelectionLength);
		}

		private void OnAllesMarkieren(object sender, EventArgs e)
		{
			Focus();
			SelectAll();
		}

		/// <summary>
		/// Runs the Validating handlers directly and reports false when any of them cancelled.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			OnValidating(e);
			return !e.Cancel;
		}

		#endregion

		private void FireDirty(object sender, EventArgs e)
		{
			// Edits to a protected box, or made while FireDirtyOn is false, raise no
			// ContentChanged.
			if(!this.Protected && FireDirtyOn && contentChangedHandler != null)
				contentChangedHandler(sender,e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Multiline boxes pass every key to the base, so Enter and Tab reach the text. In
			// single-line mode the search rewrite must come first: when SucheBeginnenBeiEnter is
			// set, a next-control key becomes the search key, no longer matches the forward check,
			// and reaches the base as the search key.
			if (!this.Multiline)
			{
				if (sucheBeginnenBeiEnter)
				{
					if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl1) || keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl2))
					{
						keyData = FenvitoTastenBelegung.GetKey(FenvitoKeyActions.SucheBeginnen);
					}
				}
				//Falls NächstesControl-Logik benutzt wird
				if (this.tabForwardHandling)
				{
					if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl1) || keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl2))
					{
						WindowsControlLibrary.Toolkit.Next(this);
						return true;
					}
				}


				//Falls VorigesControl-Logik benutzt wird
				if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.VorigesControl1) || keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.VorigesControl2))
				{
					WindowsControlLibrary.Toolkit.Prev(this);
					return true;
				}
			}

			return base.ProcessCmdKey (ref msg, keyData);
		}

		private void FenvitoTextBox_MultilineChanged(object sender, EventArgs e)
		{
			// Turning multiline on enables Return, Tab and both scroll bars and disables forward
			// handling; turning it off does not undo these settings.
			if(Multiline)
			{
				AcceptsReturn=true;
				AcceptsTab = true;
				ScrollBars=ScrollBars.Both;
				TabForwardHandling = false;
			}

			if(Multiline && MaxLength == MaxLength_SingleLine)
			{
				MaxLength = MaxLength_MultiLine;
			}
			else if(!Multiline && MaxLength == MaxLength_MultiLine)
			{
				MaxLength = MaxLength_SingleLine;
			}
		}

        private void FenvitoTextBox_GotFocus(object sender, EventArgs e)
        {
            if (this.Protected == false)
            {
                this.BackColor = FenvitoColors.FenvitoBackColor;
            }
        }

        private void FenvitoTextBox_LostFocus(object sender, EventArgs e)
        {
            if (this.Protected == false)
            {
                // Restores the colour captured at construction, not whatever BackColor was before
                // the box got focus.
                this.BackColor = Color.FromArgb(originalFarbe);
            }
        }

		#endregion

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);

			FenvitoControlHelper.ProtectedHelperMessage(this);
		}

		#region other Methods

		private void dlg_Weitersuchen(object sender, EventArgs e)
		{
			// HideSelection is switched off so the match stays highlighted while the search dialog
			// has focus.
			HideSelection = false;
			// Case-insensitive search starting after the current selection: in "abc abc" with
			// "abc" selected at 0..3, the search starts at 3, finds 4 and selects 4..7.
			int pos = Text.ToLower().IndexOf(dlg.SuchText.ToLower(), this.SelectionStart + this.SelectionLength);
			if (pos != -1)
			{
				this.SelectionStart = pos;
				this.SelectionLength = dlg.SuchText.Length;
				ScrollToCaret();
			}
			else
			{
				// With no further match the selection collapses to the start, so the next search
				// wraps round to the beginning.
				this.SelectionStart = 0;
				this.SelectionLength = 0;
				ScrollToCaret();
				FenvitoEvents.Notification(Sprachtools.Translate("Keine weiteren Übereinstimmungen gefunden."));
			}
		}

		private void OnSignatur(object sender, EventArgs e)
		{
			if (this.Protected)
				return;
			MarkerEinfügen();
		}

		private void ScrollToEnd()
		{
			// Puts the caret after the last character so SelectedText appends.
			Select(Text.Length,0);

			this.ScrollToCaret();
		}

		private void MarkerEinfügen()
		{
			ScrollToEnd();
			// A line break is added first unless the text is empty or already ends with CRLF, so
			// "Hallo" becomes "Hallo\r\n" before the stamp.
			if(!Text.EndsWith("\r\n") && Text != "")
			{
				this.SelectedText = "\r\n";
			}
			// The stamp is the database date and time plus the user's full name, ending with CRLF.
			SelectedText = User.Current.Datenbankverbindung.GetDateTime().ToShortDateString() + ", " +  User.Current.Datenbankverbindung.GetDateTime().ToShortTimeString()
						   +" "+ User.Current.VollName +"\r\n";
		}

		#endregion

		#region IDisposable-Implementierung

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion

		#region Vom Komponenten-Designer generierter Code

        private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.TextChanged += new System.EventHandler(this.FireDirty);
            this.GotFocus += new System.EventHandler(this.FenvitoTextBox_GotFocus);
            this.MultilineChanged += new System.EventHandler(this.FenvitoTextBox_MultilineChanged);
            this.LostFocus += new System.EventHandler(this.FenvitoTextBox_LostFocus);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
