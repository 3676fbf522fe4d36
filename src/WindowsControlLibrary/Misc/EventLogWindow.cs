/*
 * Shows a block of text in a read-only, scrollable box inside a resizable, topmost dialog, with a
 * button that copies the text to the clipboard and up to three result buttons. The constructors
 * set the text, an optional title and, in the three-argument form, map a MessageBoxButtons value
 * onto the slots bu1, bu2 and bu3 through setButton. setButton hides unused slots and gives the
 * others translated labels. AppendText can add more text later and drops the oldest characters to
 * stay within the box's MaxLength of 65000. Escape always closes the dialog with Cancel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BaseControls;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Zeigt Meldungen des Eventloggers in einem entsprechenden
	/// Fenster an.
	/// </summary>
	public class EventLogWindow : FenvitoBaseDialog
	{
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Vars

		private IContainer components;
		/// <summary>
		/// Right-most result slot; it is the AcceptButton and gets the initial focus, so Enter
		/// returns whatever result this slot holds.
		/// </summary>
		private Button bu3;
		private Button buKopieren;
		private WindowsControlLibrary.BaseControls.FenvitoTextBox textbox;
		/// <summary>
		/// bu2 and bu1 start hidden and disabled; only the three-argument constructor can show
		/// them, through setButton.
		/// </summary>
		private Button bu2;
		private Button bu1;

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Konstruktoren

		/// <param name="Text">Der Text, welcher in den Eventlogger geschrieben werden soll.</param>
		public EventLogWindow(String Text)
		{
			InitializeComponent();

			// Dialog aus dem Designer?
			if (User.Current == null) return;
			
			textbox.ContextMenuReadOnly = true;

			textbox.Text = Text;

			// Focus starts on the right-most button; the text box has TabStop off and cannot take
			// focus by tabbing.
			ActiveControl = bu3;
		}

		/// <param name="Text">Der Text, welcher in den Eventlogger geschrieben werden soll.</param>
		/// <param name="Caption">Default-Text der Titelleiste</param>
		public EventLogWindow(String Text, String Caption)
		{
			InitializeComponent();

			// Dialog aus dem Designer?
			if (User.Current == null) return;
			
			// Replaces the title set in InitializeComponent.
			this.Text = Caption;
			textbox.ContextMenuReadOnly = true;

			textbox.Text = Text;

			ActiveControl = bu3;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="Text">Text</param>
		/// <param name="Caption">Titelzeile</param>
		/// <param name="Buttons">Buttons</param>
		public EventLogWindow(String Text, String Caption, MessageBoxButtons Buttons)
		{
			InitializeComponent();

			// Dialog aus dem Designer?
			if (User.Current == null) return;
			
			this.Text = Caption;
			textbox.ContextMenuReadOnly = true;

			textbox.Text = Text;

			// The last choice of each set always lands on bu3, for example RetryCancel leaves bu1
			// hidden, puts Retry on bu2 and Cancel on bu3, so Enter picks Cancel.
			if (Buttons == MessageBoxButtons.RetryCancel)
			{
				setButton(bu1, DialogResult.None);
				setButton(bu2, DialogResult.Retry);
				setButton(bu3, DialogResult.Cancel);
			}
			else if (Buttons == MessageBoxButtons.OKCancel)
			{
				setButton(bu1, DialogResult.None);
				setButton(bu2, DialogResult.Cancel);
				setButton(bu3, DialogResult.OK);				
			}
			else if (Buttons == MessageBoxButtons.AbortRetryIgnore)
			{
				setButton(bu1, DialogResult.Abort);
				setButton(bu2, DialogResult.Retry);
				setButton(bu3, DialogResult.Ignore);				
			}
			else if (Buttons == MessageBoxButtons.YesNoCancel)
			{
				setButton(bu1, DialogResult.Yes);
				setButton(bu2, DialogResult.No);
				setButton(bu3, DialogResult.Cancel);				
			}
			else if (Buttons == MessageBoxButtons.YesNo)
			{
				setButton(bu1, DialogResult.None);
				setButton(bu2, DialogResult.Yes);
				setButton(bu3, DialogResult.No);				
			}
			else
			{
				setButton(bu1, DialogResult.None);
				setButton(bu2, DialogResult.None);
				setButton(bu3, DialogResult.OK);				
			}			

			ActiveControl = bu3;
		}

		#endregion

		/// <summary>
		/// Appends Text, optionally after a line break and a blank line, trimming old text first.
		/// Example: with 64990 characters shown, a 20-character Text and both breaks, the reserve
		/// is 8, the total is 65018, and the 18 oldest characters are removed.
		/// </summary>
		public void AppendText(bool Zeilenumbruch, bool Leerzeile, String Text)
		{
			int MehrLaenge = 0;

			//Zeilenumbruch und / oder Leerzeile hinzufuegen

			if (Zeilenumbruch)
			{
				MehrLaenge += 4;

				if (Leerzeile) 
				{
					MehrLaenge += 4;
				}
			}

			// Wenn die Fehlermeldungen auszugeben sind und diese Fehlermeldungen den
			// Text über den MaxLenBereich schreiben würden dann fange sie ab
			// ( wie bei der Preisliste um den Memoinhalt auszugeben ).

			if (textbox.Text.Length + Text.Length + MehrLaenge > textbox.MaxLength)
			{				
				int AnzZuLoeschen = (textbox.Text.Length + Text.Length + MehrLaenge) - textbox.MaxLength;				

				// When the overflow reaches the whole current text, the box is cleared and the
				// rest is cut from the front of Text. Example: 10 shown, 65010 new, no breaks
				// gives an overflow of 20, so the box is emptied and 10 characters leave Text.
				// Math.Min keeps Remove within Text.
				if (AnzZuLoeschen >= textbox.Text.Length)
				{
					Text = Text.Remove(0, Math.Min(Text.Length, AnzZuLoeschen - textbox.Text.Length));
					textbox.Text = "";
				}
				else
				{
					textbox.Text = textbox.Text.Remove(0, AnzZuLoeschen);
				}
			}
			

			// Den Fehlerstring selbst einfügen

			if (Zeilenumbruch)
			{
				// Breaks are added after trimming, so they always sit between the kept old text
				// and the new text.
				textbox.Text += "\r\n";

				if (Leerzeile) 
				{
					textbox.Text += "\r\n";
				}
			}

			textbox.Text += Text;		
		}

		/// <summary>
		/// DialogResult.None hides and disables the button. Any other result shows it and sets a
		/// translated label. Abort and Cancel get the same label, and a result with no branch keeps
		/// the button's current text.
		/// </summary>
		private void setButton(Button BU, DialogResult Res)
		{
			BU.DialogResult = Res;

			if (Res == DialogResult.None)
			{
				BU.Enabled = false;
				BU.Visible = false;
			}
			else
			{
				BU.Enabled = true;
				BU.Visible = true;

				if (Res == DialogResult.OK)
				{
					BU.Text = Sprachtools.Translate("OK");
				}
				else if (Res == DialogResult.Cancel)
				{
					BU.Text = Sprachtools.Translate("Abbrechen");
				}
				else if (Res == DialogResult.Abort)
				{
					BU.Text = Sprachtools.Translate("Abbrechen");
				}
				else if (Res == DialogResult.Retry)
				{
					BU.Text = Sprachtools.Translate("Wiederholen");
				}
				else if (Res == DialogResult.Ignore)
				{
					BU.Text = Sprachtools.Translate("Ignorieren");
				}
				else if (Res == DialogResult.Yes)
				{
					BU.Text = Sprachtools.S_Ja;
				}
				else if (Res == DialogResult.No)
				{
					BU.Text = Sprachtools.S_Nein;
				}
			}
		}

		#region Button- und Key-Processing

		private void buKopieren_Click(object sender, System.EventArgs e)
		{
			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject(textbox.Text, true);
		}

		/// <summary>
		/// Escape-Verarbeitung
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			// Escape sets Cancel even when no visible button has that result, and returning true
			// stops further handling of the key.
			if (keyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
				return true;
			}
			return base.ProcessCmdKey (ref msg,keyData);
		}

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Dispose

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

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bu3 = new System.Windows.Forms.Button();
			this.buKopieren = new System.Windows.Forms.Button();
			this.textbox = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.bu2 = new System.Windows.Forms.Button();
			this.bu1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bu3
			// 
			this.bu3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
			this.bu3.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bu3.Location = new System.Drawing.Point(368, 184);
			this.bu3.Name = "bu3";
			this.bu3.Size = new System.Drawing.Size(88, 23);
			this.bu3.TabIndex = 4;
			this.bu3.Text = "OK";
			// 
			// buKopieren
			// 
			this.buKopieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
			this.buKopieren.Location = new System.Drawing.Point(4, 184);
			this.buKopieren.Name = "buKopieren";
			this.buKopieren.Size = new System.Drawing.Size(176, 23);
			this.buKopieren.TabIndex = 1;
			this.buKopieren.Text = "In Zwischenablage kopieren";
			this.buKopieren.Click += new System.EventHandler(this.buKopieren_Click);
			// 
			// textbox
			// 
			this.textbox.AcceptsReturn = true;
			this.textbox.AcceptsTab = true;
			this.textbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right))); 
			this.textbox.BackColor = System.Drawing.Color.Beige;
			this.textbox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textbox.Location = new System.Drawing.Point(0, 1);
			this.textbox.MaxLength = 65000;
			this.textbox.Multiline = true;
			this.textbox.Name = "textbox";
			this.textbox.Protected = true;
			this.textbox.ReadOnly = true;
			this.textbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textbox.Size = new System.Drawing.Size(459, 176);
			this.textbox.TabForwardHandling = false;
			this.textbox.TabIndex = 2;
			this.textbox.TabStop = false;
			// 
			// bu2
			// 
			this.bu2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
			this.bu2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bu2.Enabled = false;
			this.bu2.Location = new System.Drawing.Point(276, 184);
			this.bu2.Name = "bu2";
			this.bu2.Size = new System.Drawing.Size(88, 23);
			this.bu2.TabIndex = 3;
			this.bu2.Text = "Abbrechen";
			this.bu2.Visible = false;
			// 
			// bu1
			// 
			this.bu1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
			this.bu1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bu1.Enabled = false;
			this.bu1.Location = new System.Drawing.Point(184, 184);
			this.bu1.Name = "bu1";
			this.bu1.Size = new System.Drawing.Size(88, 23);
			this.bu1.TabIndex = 2;
			this.bu1.Text = "Wiederholen";
			this.bu1.Visible = false;
			// 
			// EventLogWindow
			// 
			this.AcceptButton = this.bu3;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(459, 215);
			this.Controls.Add(this.bu1);
			this.Controls.Add(this.bu2);
			this.Controls.Add(this.textbox);
			this.Controls.Add(this.buKopieren);
			this.Controls.Add(this.bu3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MinimumSize = new System.Drawing.Size(467, 242);
			this.Name = "EventLogWindow";
			this.Text = "Aufgetretene Ereignisse";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
