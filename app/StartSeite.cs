using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mainproject
{
	/// <summary>
	/// The start page: lists the mandants, asks for user name and password and logs in.
	/// </summary>
	public class StartSeite : Form
	{
		readonly bool demo;
		readonly ComboBox cobMandant = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
		readonly TextBox tbUser = new TextBox { Width = 220 };
		readonly TextBox tbPasswort = new TextBox { Width = 220, UseSystemPasswordChar = true };
		readonly Button btnLogin = new Button { Text = "Anmelden", Width = 100 };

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
		}
	}
}
