/*
 * Builds a fixed-size connection error dialog in code: an error label, five labelled text boxes
 * prefilled from the constructor arguments, and OK and Abbrechen buttons. After ShowDialog the
 * caller reads the edited values back through the read-only properties, all as text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Shown when a database connection fails: it names the error and lets the user correct
	/// server, port, login, password and database and try again (OK) or give up (Abbrechen).
	/// </summary>
	public class ConnectionErrorDialog : Form
	{
		private readonly TextBox tbServer = new TextBox();
		private readonly TextBox tbPort = new TextBox();
		private readonly TextBox tbLogin = new TextBox();
		private readonly TextBox tbPassword = new TextBox { UseSystemPasswordChar = true };
		private readonly TextBox tbDatabase = new TextBox();

		public ConnectionErrorDialog(Exception E, string Ziel, string Server, uint Port, string Login, string Password, string Database)
		{
			Text = Sprachtools.Translate("Verbindungsfehler");
			Label laFehler = new Label
			{
				Location = new Point(12, 12),
				Size = new Size(376, 60),
				Text = Sprachtools.Translate("Die Verbindung {0} konnte nicht hergestellt werden:", Ziel) + "\r\n" + E.Message
			};
			Controls.Add(laFehler);
			// Rows start below the 60-pixel-high error label and step 28 pixels each; after the
			// five rows y is 80 + 5 × 28 = 220, which places the buttons and sizes the form.
			int y = 80;
			foreach (var feld in new[] {
				Tuple.Create("Server", tbServer, Server), Tuple.Create("Port", tbPort, Port.ToString()),
				Tuple.Create("Benutzer", tbLogin, Login), Tuple.Create("Passwort", tbPassword, Password),
				Tuple.Create("Datenbank", tbDatabase, Database) })
			{
				Controls.Add(new Label { Location = new Point(12, y + 3), Size = new Size(100, 20), Text = Sprachtools.Translate(feld.Item1) });
				feld.Item2.Location = new Point(120, y);
				feld.Item2.Size = new Size(268, 20);
				feld.Item2.Text = feld.Item3;
				Controls.Add(feld.Item2);
				y += 28;
			}
			// Setting DialogResult on the buttons lets either click close the dialog with that
			// result without a handler; AcceptButton and CancelButton below map Enter and Escape
			// to them.
			Button buOK = new Button { Location = new Point(220, y + 8), Size = new Size(80, 24), Text = Sprachtools.Translate("OK"), DialogResult = DialogResult.OK };
			Button buAbbrechen = new Button { Location = new Point(308, y + 8), Size = new Size(80, 24), Text = Sprachtools.Translate("Abbrechen"), DialogResult = DialogResult.Cancel };
			Controls.Add(buOK);
			Controls.Add(buAbbrechen);
			AcceptButton = buOK;
			CancelButton = buAbbrechen;
			ClientSize = new Size(400, y + 44);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
		}

		public string Server => tbServer.Text;
		/// <summary>
		/// The port comes back as the typed text, not as the uint passed in, so the caller has to
		/// parse it and deal with input that is not a number.
		/// </summary>
		public string Port => tbPort.Text;
		public string Login => tbLogin.Text;
		public string Password => tbPassword.Text;
		public string Database => tbDatabase.Text;
	}
}
