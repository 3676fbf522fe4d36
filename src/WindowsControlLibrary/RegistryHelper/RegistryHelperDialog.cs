/*
 * A form whose Regkopieren exports selected connection settings from the current user's registry
 * to a .reg file in the application's startup folder. Three helpers each read a fixed list of
 * value names from one subkey through RegUtils.ReadValue. Each returns a section header followed
 * by name=value lines. Regkopieren joins the sections with blank-line markers, and Speichern
 * writes the file and reports the outcome in a message box.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.RegistryHelper
{
	public class RegistryHelperDialog : Form
	{
		private System.ComponentModel.IContainer components = null;

		public RegistryHelperDialog()
		{
			InitializeComponent();
			// Without a logged-in user the form stays untranslated, since translation is skipped.
			if (User.Current == null)
				return;
			Sprachtools.ControlÜbersetzen(this);
		}

		#region Ereignissteuerung

		#region Kopieren

		/// <summary>
		/// Writes the connection settings under the current user's Fenvito key, its Mandant subkey
		/// and its MySQL_Direct subkey to one .reg file.
		/// </summary>
		public void Regkopieren()
		{
			// Only these names are exported; values not listed here stay out of the file.
			ArrayList alSchlüssel = new ArrayList();
			alSchlüssel.Add("User");
			alSchlüssel.Add("Path");
			alSchlüssel.Add("Port");
			alSchlüssel.Add("Password");
			alSchlüssel.Add("Database");
			alSchlüssel.Add("Interface");
			alSchlüssel.Add("Server");

			ArrayList alMandant = new ArrayList();
			alMandant.Add("Password");
			alMandant.Add("Mandant");

			ArrayList alMySqlDirect = new ArrayList();
			alMySqlDirect.Add("Option");
			alMySqlDirect.Add("Compress");
			alMySqlDirect.Add("Connection Timeout");
			alMySqlDirect.Add("CR_Driver");

			ArrayList alFenvito = new ArrayList();
			alFenvito.AddRange(getRegistryeinträgeFenvito(alSchlüssel));
			// A lone newline entry is a marker that Speichern writes as an empty line between
			// sections.
			alFenvito.Add("\n");
			alFenvito.AddRange(getRegistryeinträgeMand(alMandant));
			alFenvito.Add("\n");
			alFenvito.AddRange(getRegistryeinträgeMySqlDirect(alMySqlDirect));
			Speichern(alFenvito);
		}

		private ArrayList getRegistryeinträgeFenvito(ArrayList Schlüssel)
		{
			ArrayList Ergebnis = new ArrayList();
			// The enum name is used verbatim, giving a header such as
			// [HKEY_CURRENT_USER\Software\Valnefen\Fenvito].
			Ergebnis.Add("[" + RegUtils.RegistryRootKeys.HKEY_CURRENT_USER.ToString() + "\\Software\\Valnefen\\Fenvito]");

			for (int i = 0; i < Schlüssel.Count; i++)
			{
				string Schl = Schlüssel[i].ToString();
				object Wert = new object();
				// The empty-string default means a missing key or value is exported with an empty
				// quoted value.
				Wert = "";
				string WertTemp = Convert.ToString(RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, "Software\\Valnefen\\Fenvito", Schl, Wert));

				// Backslashes and quotes are escaped in .reg syntax, so C:\Data "x" becomes
				// "C:\\Data \"x\"". Every value, whatever its registry type, is written as a
				// string value.
				Ergebnis.Add("\"" + Schl + "\"=\"" + WertTemp.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
			}
			return Ergebnis;
		}

		private ArrayList getRegistryeinträgeMand(ArrayList Schlüssel)
		{
			ArrayList Ergebnis = new ArrayList();
			Ergebnis.Add("[" + RegUtils.RegistryRootKeys.HKEY_CURRENT_USER.ToString() + "\\Software\\Valnefen\\Fenvito\\Mandant]");

			for (int i = 0; i < Schlüssel.Count; i++)
			{
				string Schl = Schlüssel[i].ToString();
				object EintragsWert = new object();
				EintragsWert = "";
				string Eintragsergebnis = Convert.ToString(RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, "Software\\Valnefen\\Fenvito\\Mandant", Schl, EintragsWert));

				Ergebnis.Add("\"" + Schl + "\"=\"" + Eintragsergebnis.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
			}
			return Ergebnis;
		}

		private ArrayList getRegistryeinträgeMySqlDirect(ArrayList Schlüssel)
		{
			ArrayList Ergebnis = new ArrayList();
			Ergebnis.Add("[" + RegUtils.RegistryRootKeys.HKEY_CURRENT_USER.ToString() + "\\Software\\Valnefen\\Fenvito\\MySQL_Direct]");

			for (int i = 0; i < Schlüssel.Count; i++)
			{
				string Schl = Schlüssel[i].ToString();
				object EintragsWert = new object();
				EintragsWert = "";
				string Eintragsergebnis = Convert.ToString(RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, "Software\\Valnefen\\Fenvito\\MySQL_Direct", Schl, EintragsWert));

				Ergebnis.Add("\"" + Schl + "\"=\"" + Eintragsergebnis.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
			}
			return Ergebnis;
		}

		private void Speichern(ArrayList Ergebnis)
		{
			string NeuerName = Path.Combine(Application.StartupPath, "Zephirregistry.reg");
			try
			{
				// The file is overwritten, not appended, and written in the system's default ANSI
				// code page.
				using (StreamWriter wr = new StreamWriter(NeuerName, false, Encoding.Default))
				{
					// This header line is what the Windows registry editor expects at the top of a
					// version 5 .reg file.
					wr.WriteLine("Windows Registry Editor Version 5.00");
					wr.WriteLine();
					for (int i = 0; i < Ergebnis.Count; i++)
					{
						if (Ergebnis[i].ToString() == "\n")
							wr.WriteLine();
						else
							wr.WriteLine(Ergebnis[i].ToString());
					}
					wr.Close();
				}
			}
			catch (Exception ex)
			{
				// On failure only the error message is shown, and the success message is skipped.
				MessageBox.Show(this, Sprachtools.Translate("Fehler beim Schreiben der Datei '") + NeuerName + "': " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			MessageBox.Show(this, Sprachtools.Translate("Export erfolgreich beendet"));
		}

		#endregion Kopieren

		#endregion Ereignissteuerung

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "RegistryHelperDialog";
			this.Text = "Registry";
			this.ResumeLayout(false);
		}
	}
}
