using System;
using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Mandanten;

namespace Mainproject
{
	/// <summary>
	/// The start page: lists the mandants of the index server, asks for user name and password and logs in,
	/// then opens the main window.
	/// </summary>
	public class StartSeite : Form
	{
		readonly bool demo;
		readonly ComboBox cobMandant = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
		readonly TextBox tbUser = new TextBox { Width = 220 };
		readonly TextBox tbPasswort = new TextBox { Width = 220, UseSystemPasswordChar = true };
		readonly Button btnLogin = new Button { Text = "Anmelden", Width = 100 };
		FenvitoDataTable mandanten;

		public StartSeite(bool demo)
		{
			this.demo = demo;
			Text = "FENVITO Avenue - Anmeldung";
			ClientSize = new Size(360, 170);
			StartPosition = FormStartPosition.CenterScreen;
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
			table.Controls.Add(new Label { Text = "Mandant", AutoSize = true }, 0, 0);
			table.Controls.Add(cobMandant, 1, 0);
			table.Controls.Add(new Label { Text = "Benutzer", AutoSize = true }, 0, 1);
			table.Controls.Add(tbUser, 1, 1);
			table.Controls.Add(new Label { Text = "Passwort", AutoSize = true }, 0, 2);
			table.Controls.Add(tbPasswort, 1, 2);
			table.Controls.Add(btnLogin, 1, 3);
			Controls.Add(table);
			AcceptButton = btnLogin;
			btnLogin.Click += Anmelden;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			mandanten = MandantList.Generate(true, null, demo);
			if (mandanten == null)
			{
				Close();
				return;
			}
			for (mandanten.First(); !mandanten.EOF; mandanten.Next())
				cobMandant.Items.Add(mandanten.GetString("aName"));
			if (cobMandant.Items.Count > 0)
				cobMandant.SelectedIndex = 0;
		}

		void Anmelden(object sender, EventArgs e)
		{
			if (cobMandant.SelectedIndex < 0)
				return;
			mandanten.MoveTo(cobMandant.SelectedIndex);
			try
			{
				new User(mandanten.GetString("aDbName"), mandanten.GetString("aHostname_IP"), Convert.ToUInt32(mandanten["Port"]),
					mandanten.GetString("eInterface"), tbUser.Text, tbPasswort.Text);
			}
			catch (FenvitoWrongVersionException)
			{
				// The version message has been shown by the login.
				return;
			}
			catch (Exception ex) when (ex.GetType() == typeof(Exception) && ex.Message == new Exception().Message)
			{
				// A locked user or mandant, or an unknown user (a plain Exception without a message): the login has
				// shown its message. A refused database login comes with its message and is shown below.
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			using (var warte = new WarteWin(Sprachtools.Translate("Sprachen werden geprüft ...")))
			{
				if (User.Current.Profile.SprachCheck(warte, null) == -1)
				{
					User.Current.LogoutEx();
					Close();
					return;
				}
			}

			tbPasswort.Text = "";
			Hide();
			var main = new Hauptfenster();
			main.FormClosed += (s, a) => Close();
			main.Show();
		}
	}
}
