using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Fenvito.Globalization;

using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Basis-Control zur Auswahl eines Datensatzes über Nummer bzw. Code mit Suchdialog.
	/// </summary>
	public class BasePicker : FenvitoUserControl, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IProtectedHelperMessageEnabled, IBasePicker
	{
		/// <summary>
		/// Event wird ausgelöst, wenn eine andere Auswahl getroffen wird.
		/// </summary>
		public event EventHandler AuswahlGeändert;

		private System.ComponentModel.IContainer components;
			
		/// <summary>
		/// zeigt Eingabefehler an
		/// </summary>
		protected ErrorProvider error = new System.Windows.Forms.ErrorProvider();
		private bool textboxVisible = true;
		
		private bool allowEmpty = true;
		private string protectedHelperMessage = "";

		private Benutzerverwaltung.User user;
		private bool allowAlpha;
		private bool inSuche;
		private bool ohneNummerneingabe;
		private bool vonUserGeändert;

		#region Konstruktor
		public BasePicker() : this (true) {
		}

		public BasePicker(bool allowAlpha) {
			InitializeComponent();
			// Without a current user (for example in the designer), the code/number swap is
			// skipped and both text boxes stay.
			if (User.Current == null)
				return;

			#region replacement of single textbox to code/nummer textbox
			// remove textbox and button from control, which add new after clean
			this.SuspendLayout();
			tbBezeichnung.Protected = true;
			this.Controls.Remove(tbBezeichnung);
			this.Controls.Remove(buSuchen);
			this.Controls.Remove(tbCode);
			this.Controls.Remove(tbNummer);

			this.allowAlpha = allowAlpha;
			// Exactly one input box survives. If allowAlpha is true, the free-text tbNummer is
			// kept; otherwise the integer-only tbCode is kept. Members that pick a box must follow
			// the same rule.
			if (allowAlpha) {
				tbCode = null;
			}
			else 
				tbNummer = null;

			// Controls are added again in docking order: Fill first, then the left-docked button
			// and input, so the input ends up leftmost.
			this.Controls.Add(tbBezeichnung);
			this.Controls.Add(buSuchen);
			if (tbCode != null)
				this.Controls.Add(tbCode);
			if (tbNummer != null)
				this.Controls.Add(tbNummer);
			this.ResumeLayout(false);
			this.PerformLayout();
			#endregion

			toolTip.SetToolTip(buSuchen, Sprachtools.Translate("Suchen - {0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen).ToString()));
		}

		#endregion

		#region Attribute

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] // wegen Java-/CS-Vererbungskonflikt
		[Browsable(false)]
		public virtual Benutzerverwaltung.User User {
			// The getter always returns the global current user. The value given to the setter is
			// only stored and never read back here.
			get { return Benutzerverwaltung.User.Current; }
			set { user = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] // wegen Java-/CS-Vererbungskonflikt
		[Browsable(false)]
		public virtual int DatensatzID {
			get { throw new NotImplementedException(Sprachtools.Translate("Muß in abgeleiteten Klassen überschrieben werden.")); }
			set { throw new NotImplementedException(Sprachtools.Translate("Muß in abgeleiteten Klassen überschrieben werden.")); }
		}

		/// <summary>
		/// Indicate a content change.
		/// </summary>
		protected void OnContentChanged (object sender, System.EventArgs e) {
			// Only changes typed into a focused, unprotected box mark the picker as modified.
			// Programmatic text changes still raise ContentChanged.
			if (((Control)sender).Focused && !Protected)
				modified = true;  // wird nur im Event 'OnVaildating' ausgewertet.
			if (ccEvent != null && FireDirtyOn)
				ccEvent(this, new EventArgs());
		}

		/// <summary>
		/// False while the program sets the value, so that it is not reported as a change.
		/// </summary>
		protected bool FireDirtyOn = true;

		/// <summary>
		/// execute the user's search
		/// </summary>
		public void PerformClick() {
			if (buSuchen.Enabled && buSuchen.Visible && !buSuchen.Protected)
				buSuchen.PerformClick();
		}
	
		[DefaultValue(true)]
		public bool BezeichnungVisible {
			get { return textboxVisible; }
			set {
				textboxVisible = value;
				tbBezeichnung.Visible = value;
			}
		}

		[DefaultValue(false)]
		protected bool OhneNummerneingabe {
			get {return ohneNummerneingabe; }
			set {
				ohneNummerneingabe = value;
				if (value) {
					BezeichnungVisible = true;
					if (tbNummer != null)
						tbNummer.Visible = false;
					else
						tbCode.Visible = false;
					buSuchen.Dock = DockStyle.Right;
					tbBezeichnung.Dock = DockStyle.Fill;
					tbBezeichnung.Protected = true;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] // wegen Java-/CS-Vererbungskonflikt
		public int TextBoxWidth {
			get { return (allowAlpha? tbNummer.Width : tbCode.Width); }
			set {
				if (User.Current == null) // wenn die Entwicklungsumgebung nicht vorhanden ist
					return;
				if (allowAlpha)
					tbNummer.Width = value;
				else
					tbCode.Width = value;
			}
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private void Assert() {
			if(this.DesignMode) return;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
		}

		[DefaultValue(false)]
		public virtual bool Protected {
			get {
				return isProtected;
			}
			set {
				// While ProtectedSperre is set, the control stays protected whatever value is
				// assigned.
				if (ProtectedSperre)  // überschreibt den Parameter, um gelöschte Werte in falscher Farbdarstellung zu schützen.
					value = true;
				isProtected = value;
				TabStop = !isProtected;
				
				buSuchen.Enabled = !isProtected;
				if (allowAlpha)
					tbNummer.Protected = isProtected;
				else
					tbCode.Protected = isProtected;
			}
		}

		protected void OnAuswahlGeändert () {
			if (AuswahlGeändert != null)
				AuswahlGeändert(this, new EventArgs());
		}
		#region Properties für Nummer und Bezeichnung
		[DefaultValue("")]
		public virtual string Nummer {
			get { return (tbNummer == null)? tbCode.Text : tbNummer.Text; }
			set { 
				if (User.Current == null) // wenn die Entwicklungsumgebung nicht vorhanden ist
					return;
				if (tbNummer != null)
					tbNummer.Text = value;
				else 
					tbCode.Text = value;
			}
		}
		#endregion
		#endregion
	
		private void buSuchen_Click(object sender, System.EventArgs e) {
			// The static flag is forced on only during the search and is restored in finally, even
			// if the search throws.
			bool tmp = EditableComboBox.CacheDataFromDB_GetSelectedValueDBKey;
			EditableComboBox.CacheDataFromDB_GetSelectedValueDBKey = true;
			try {
				OnSuchen();
			} finally {
				EditableComboBox.CacheDataFromDB_GetSelectedValueDBKey = tmp;
			}
		}
		
		/// <summary>
		/// search in database
		/// </summary>
		/// <returns>true Sucht wurde ausgelöst - false Suche wurde nicht ausgelöst</returns>
		protected virtual bool Suchen() {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Prüft gemachte Eingaben.
		/// </summary>
		protected virtual void PickerValidating() {
			throw new NotImplementedException();
		}

		#region Property AllowEmpty

		/// <summary>
		/// Darf der Wert leer sein?
		/// </summary>
		[DefaultValue(true)]
		public bool AllowEmpty {
			get { return allowEmpty; }
			set { allowEmpty = value; }
		}
		#endregion

		#region Property Bezeichnung
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] // wegen JavaC-CSC-Vererbungskonflikt
		[Browsable(false)]
		public virtual string Bezeichnung {
			get { return (this.tbBezeichnung.Text); }
		}
		#endregion
		#region Property VonUserGeändert
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] // wegen Java-/CS-Vererbungskonflikt
		[Browsable(false)]
		public bool VonUserGeändert {
			get { return vonUserGeändert; }
		}
		#endregion
		#region Property SuchenButton
		public FenvitoSuchButton SuchenButton {
			get { return buSuchen; }
		}
		#endregion

		/// <summary>
		/// override the genetic consistency check.
		/// wird auch ausgeführt bei Zugriff auf TabSheets z.B. bei Angebotsanzeige in der Sales.
		/// </summary>
		/// <param name="e">CalcelEventArg</param>
		protected override void OnValidating (CancelEventArgs e)
		{
			if (isProtected)  // idiotensichere Abfrage
				return;
			try {
				// A filled, unmodified value skips PickerValidating. An empty value fails only
				// when AllowEmpty is false.
				if (tbCode != null && tbCode.Text != "" || tbNummer != null && tbNummer.Text != "") {
					if (!modified) {
						base.OnValidating(e); // für genetische Consistenzprüfung
						return;  // bei nicht modifizierten Controls keine weiteren Prüfungen erforderlich ==> wichtig bei der Serialisierung in TabSheets in der Angebotsanzeige
					}
				}
				else if (!AllowEmpty)
						throw new Exception(Sprachtools.Translate("Sie müssen einen Wert eingeben."));

				if (modified)
					vonUserGeändert = true;
				PickerValidating();
				//alles ok...
				error.SetError(this, "");
				modified = false;
			} 
			catch (Exception ex) {
				// A failed check cancels focus change and shows the message. modified stays true,
				// so the next attempt validates again.
				e.Cancel = true;
				error.SetError(this, ex.Message);
			} finally {
				// vonUserGeändert is true only during PickerValidating, so derived checks can tell
				// user edits apart.
				vonUserGeändert = false;
			}
			base.OnValidating(e); // für genetische Consistenzprüfung
		}

		/// <summary>
		/// öffnet den Picker, wenn die Suchen-Taste gedrückt wird
		/// </summary>
		/// <param name="msg">Message</param>
		/// <param name="keyData">welche Tasten sind gedrückt worden</param>
		/// <returns>true, wenn Taste verarbeitet wird, sonst false</returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Returning false after the search lets the key continue through normal processing.
			if (!isProtected && keyData == ((Keys)FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))) {  // wenn nicht geschützt, öffne den Suchenformular
				OnSuchen();
				return false;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region In-Suche
		private void OnSuchen() {
			// The guard prevents re-entry while a search window is already open from this picker.
			if (inSuche)
				return;
			try {
				inSuche = true;
				vonUserGeändert = true;
				try {
					Suchen();
				}
				catch (System.ComponentModel.Win32Exception netFrameworkException) {
					//eine fehlerhafte .NET Funktion verursacht ab und zu Windows Massage 'A generic error occurred in GDI+.'
					if (netFrameworkException.NativeErrorCode == 14 && netFrameworkException.ErrorCode == -2147467259) {

						// For this specific Win32 error, the search is retried exactly once after
						// a forced garbage collection. Any other error is rethrown.
						Misc.GC_Support.ForceGC();
						Suchen();
					}
					else
						throw;
				}
				error.SetError(this, "");
			} catch(InvalidOperationException ex) { 
				// Invalid-operation errors from a search are shown as a notification instead of
				// reaching the caller.
				FenvitoEvents.Notification(ex);
			} finally {
				vonUserGeändert = false;
				inSuche = false;
			}
		}

		/// <summary>
		/// Invoked by containing plugin windows.
		/// </summary>
		/// <returns></returns>
		public bool ValidateAndAcceptChanges()
		{
			// A call made during a validation already in progress reports success without
			// validating again.
			if (isValidating)
				return true;
			isValidating = true;
			CancelEventArgs e = new CancelEventArgs();
			OnValidating(e);
			isValidating = false;
			return !e.Cancel;
		}

		private bool isValidating;

		#endregion

		#region Eigenschaften für das IContentChangeableControl
		private EventHandler ccEvent; // Speicher für Content-Change-EventHandler
		/// <summary>
		/// Signals: Content was changed.
		/// </summary>
		public event System.EventHandler ContentChanged {
			add { this.ccEvent += value; }
			remove { this.ccEvent -= value; }
		}
		#endregion

		#region Property modified für OnValidating
		private bool modified = false;
		#endregion
		#region Property isProtected
		private bool isProtected = false;
		#endregion
		#region PropertieOnlineHelp
		#region ProtectedHelperMessage
		[DefaultValue("")]
		public string ProtectedHelperMessage {
			get { return protectedHelperMessage; }
			set { protectedHelperMessage = value;}
		}
		#endregion
		protected override void OnEnter(EventArgs e) {
			base.OnEnter(e); // throws event

			FenvitoControlHelper.ProtectedHelperMessage(this);
		}
		#endregion

		/// <summary>
		/// gebrauchen wir, damit man eine bestimmte textbox-breite definieren kann
		/// </summary>
		/// <param name="width">breite der textbox</param>
		public virtual void SetTextboxNummerSize(int width) {	// der über-button wird nicht verkleinert
			if (tbNummer != null) 
				tbNummer.Size = new Size(width, tbNummer.Size.Height);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.buSuchen = new FenvitoSuchButton();
			this.tbBezeichnung = new FenvitoTextBox();
			this.tbNummer = new FenvitoTextBox();
			this.tbCode = new IntegerTextBox();
			this.SuspendLayout();
			// 
			// buSuchen
			// 
			this.buSuchen.CausesValidation = false;
			this.buSuchen.Dock = System.Windows.Forms.DockStyle.Left;
			this.buSuchen.Location = new System.Drawing.Point(100, 0);
			this.buSuchen.Name = "buSuchen";
			this.buSuchen.Size = new System.Drawing.Size(19, 21);
			this.buSuchen.TabIndex = 1;
			this.buSuchen.TabStop = false;
			this.buSuchen.Click += new System.EventHandler(this.buSuchen_Click);
			// 
			// tbBezeichnung
			// 
			this.tbBezeichnung.BackColor = System.Drawing.Color.Beige;
			this.tbBezeichnung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbBezeichnung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBezeichnung.Location = new System.Drawing.Point(117, 0);
			this.tbBezeichnung.Name = "tbBezeichnung";
			this.tbBezeichnung.ReadOnly = true;
			this.tbBezeichnung.Size = new System.Drawing.Size(115, 21);
			this.tbBezeichnung.TabIndex = 2;
			this.tbBezeichnung.TabStop = false;
			// 
			// tbNummer
			// 
			this.tbNummer.BackColor = System.Drawing.SystemColors.Window;
			this.tbNummer.Dock = System.Windows.Forms.DockStyle.Left;
			this.tbNummer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbNummer.Location = new System.Drawing.Point(50, 0);
			this.tbNummer.Name = "tbNummer";
			this.tbNummer.Size = new System.Drawing.Size(50, 21);
			this.tbNummer.TabIndex = 0;
			this.tbNummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbNummer.TextChanged += new System.EventHandler(this.OnContentChanged);
			// 
			// tbCode
			// 
			this.tbCode.BackColor = System.Drawing.SystemColors.Window;
			this.tbCode.Dock = System.Windows.Forms.DockStyle.Left;
			this.tbCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbCode.Location = new System.Drawing.Point(0, 0);
			this.tbCode.MaxLength = 11;
			this.tbCode.Name = "tbCode";
			this.tbCode.Size = new System.Drawing.Size(50, 21);
			this.tbCode.TabIndex = 0;
			this.tbCode.TextChanged += new System.EventHandler(this.OnContentChanged);
			// 
			// BasePicker
			// 
			this.Controls.Add(this.tbBezeichnung);
			this.Controls.Add(this.buSuchen);
			this.Controls.Add(this.tbNummer);
			this.Controls.Add(this.tbCode);
			this.Name = "BasePicker";
			this.Size = new System.Drawing.Size(232, 21);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		protected FenvitoSuchButton buSuchen;
		protected FenvitoTextBox tbNummer;
		protected FenvitoTextBox tbBezeichnung;
		protected IntegerTextBox tbCode;
	}

}
