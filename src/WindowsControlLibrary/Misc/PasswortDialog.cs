/*
 * Asks for a service password and accepts it only if it matches one of the strings given to the
 * constructor. When the dialog closes with OK, OnClosing compares the entry with each allowed
 * string. On a mismatch it cancels the close and shows a notification, so the user can try again.
 * Any other dialog result closes without a check.
 */
using System;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using System.ComponentModel;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Fragt die Password Service-ID ab
	/// </summary>
	public class PasswortDialog : FenvitoDialog
	{
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Vars

		private WindowsControlLibrary.BaseControls.FenvitoLabel label1;
		/// <summary>
		/// Input is masked with '*'.
		/// </summary>
		private System.Windows.Forms.TextBox tbPassword;
		/// <summary>
		/// Allowed passwords; stays null when a constructor returns early because User.Current is
		/// null.
		/// </summary>
		private string[] passwords;
		private IContainer components;

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Konstruktoren

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="Password">Vergleichspassword</param>
		public PasswortDialog(String Password): base()
		{
			InitializeComponent();

			// Dialog aus dem Designer?
			if (User.Current == null) return;
			
			// Only null or whitespace-only input is rejected; the untrimmed value is stored, so
			// surrounding spaces must be typed too.
			if (Password == null || Password.Trim() == "")
			{
				throw new System.ArgumentException(Sprachtools.Translate("Das Kennwort darf nicht leer oder null sein."));
			}

			passwords = new string[1];
			passwords[0] = Password;

			// Enter submits through the base dialog's OK button.
			AcceptButton = OkButton;
			ActiveControl = tbPassword;
		}
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="Passwords">Vergleichsarray</param>
		public PasswortDialog(String[] Passwords) : base()
		{
			InitializeComponent();

			// Dialog aus dem Designer?
			if (User.Current == null) return;
			
			// Only a null or empty array is rejected; its elements are not checked.
			if (Passwords == null || Passwords.Length == 0)
			{
				throw new System.ArgumentException(Sprachtools.Translate("Die Kennwortliste darf nicht leer oder null sein."));
			}

			passwords = Passwords;

			AcceptButton = OkButton;
			ActiveControl = tbPassword;
		}
		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region OnClosing

		/// <summary>
		/// Methode, die beim Schließen des Fensters auf korrekte Eingabe prüft.
		/// </summary>
		protected override void OnClosing( CancelEventArgs e )
		{
			base.OnClosing( e );

			// Cancel or other results skip the check and close at once.
			if (DialogResult == DialogResult.OK) 
			{
				bool pw_ok = false;

				foreach (string password in passwords)
				{
					// Exact, case-sensitive comparison: with {"abc","xyz"}, the entry "XYZ" fails.
					if  (tbPassword.Text == password)
					{
						pw_ok = true;
						break;
					}
				}

				if (!pw_ok)
				{
					// Cancelling the close keeps the dialog open with the entry in place.
					e.Cancel = true;

					FenvitoEvents.Notification(Sprachtools.Translate("Das eingegebene Kennwort ist falsch. " +
						"Bitte fragen Sie Ihren FENVITO Avenue-Händler, wie Sie diese Funktion nutzen können.")); 
				}
			}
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
		#region Vom Designer erzeugter Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Geben Sie das Servicekennwort ein:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(16, 48);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(272, 21);
			this.tbPassword.TabIndex = 1;
			this.toolTip.SetToolTip(this.tbPassword, "Geben Sie hier das Kennwort ein.");
			// 
			// PasswortDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(306, 135);
			this.ControlBox = false;
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.label1);
			this.Name = "PasswortDialog";
			this.Text = "Keine Lizenz";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.tbPassword, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
