using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
	/// <summary>
	/// The folders of the document management of the user's mandant, each ending with a separator
	/// so that a record's ID can be appended. They lie below the document root of the settings
	/// (value "Dokumentenpfad" of the user's registry key; by default the folder Dokumente beside
	/// the program), in a folder per mandant database.
	/// </summary>
	public class DocPfad
	{
		private readonly string wurzel;

		public DocPfad(User user)
		{
			string root = null;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(user.RegistryBasePath))
				root = key?.GetValue("Dokumentenpfad") as string;
			if (string.IsNullOrEmpty(root))
				root = Path.Combine(Application.StartupPath, "Dokumente");
			wurzel = Path.Combine(root, user.Datenbankverbindung.Database);
		}

		private string Ordner(string Name) => Path.Combine(wurzel, Name) + Path.DirectorySeparatorChar;

		public string Artikel => Ordner("Artikel");
		public string Kunde => Ordner("Kunden");
		public string Lieferanten => Ordner("Lieferanten");
		public string Leihpersonal => Ordner("Leihpersonal");
		public string Personal => Ordner("Personal");
		public string Mandanten => Ordner("Mandant");
		public string Rechnungswesen => Ordner("Rechnungswesen");
	}
}
