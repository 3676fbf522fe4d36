/*
 * Lets the user pick one User by number and shows that user's number and full name in two text
 * boxes. Setting UserID, validating typed text and the search dialog all end in the Mitarbeiter
 * setter. That setter stores the user, raises the selection-change notification, then refreshes
 * both boxes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary;
using CallaTia;
using DatabaseLibrary.SQL;
using DatabaseLibrary.Base;
using Benutzerverwaltung;
using Fenvito.Globalization;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung
{
	public class UserPicker : BasePicker
	{
		private System.ComponentModel.IContainer components;
		private User user;

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public int UserID
		{
			get 
			{
				if (user != null)
					return user.ID; 
				else
					return -1;
			}
			set 
			{
				// An ID that DatensatzToolkit rejects clears the picker instead of building a
				// User.
				Mitarbeiter = DatensatzToolkit.IsValidID(value) ? new User(this.User, value) : null;
			}
		}

		public override int DatensatzID
		{
			get	{ return UserID; }
			set { UserID = value; }
		}

		public UserPicker():base(false)
		{
			InitializeComponent();
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public User Mitarbeiter
		{
			get { return user; }
			set 
			{ 
				user = value;
				// This fires before the text boxes change, so handlers still see the previous
				// number and name in them.
				OnAuswahlGeändert();
				if (value != null)
				{
					tbCode.Text = value.UserNummer;
					tbBezeichnung.Text = value.VollName;
				}
				else
				{
					tbCode.Text = "";
					tbBezeichnung.Text = "";
				}
			}
		}

		protected override void PickerValidating()
		{
			if (tbCode.Text == "")
			{
				Mitarbeiter = null;
				return;
			}
			// The typed text is looked up as a user number, and whatever UserLaden returns becomes
			// the selection.
			Mitarbeiter = User.UserLaden(tbCode.Text);
		}
	
		protected override bool Suchen()
		{
			IBenutzerauswahl form;
			// Users with read permission get the full user management form, and others get the
			// selection dialog seeded with the current selection. Only OK changes the selection
			// and returns true.
			if (User.Current.Rechte.Permission(Access.UsrRead))
			{
				form = new BenutzerverwaltungsFormular(this.User, true);
			}
			else
			{
				form = new BenutzerauswahlDialog(Mitarbeiter);
			}
			if (form.ShowDialog() == DialogResult.OK)
			{
				Mitarbeiter = form.AusgewählterUser;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
			this.SuspendLayout();
			// 
			// buSuchen
			// 
			this.buSuchen.Size = new System.Drawing.Size(19, 20);
			this.toolTip.SetToolTip(this.buSuchen, "Suchen - F3");
			// 
			// tbBezeichnung
			// 
			this.tbBezeichnung.Size = new System.Drawing.Size(163, 21);
			// 
			// UserPicker
			// 
			this.Name = "UserPicker";
			this.Size = new System.Drawing.Size(280, 20);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
