using System.Collections.Generic;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// The key assignment of the forms and controls: which key triggers which action. Actions
	/// without a key answer Keys.None. Ctrl+1 … Ctrl+9 select the tab pages.
	/// </summary>
	public class FenvitoTastenBelegung
	{
		private static readonly Dictionary<FenvitoKeyActions, Keys> belegung = new Dictionary<FenvitoKeyActions, Keys>
		{
			{ FenvitoKeyActions.NächstesControl1, Keys.Return },
			{ FenvitoKeyActions.NächstesControl2, Keys.Down },
			{ FenvitoKeyActions.VorigesControl1, Keys.Shift | Keys.Return },
			{ FenvitoKeyActions.VorigesControl2, Keys.Up },
			{ FenvitoKeyActions.Hilfe, Keys.F1 },
			{ FenvitoKeyActions.Speichern, Keys.F2 },
			{ FenvitoKeyActions.Suchen, Keys.F3 },
			{ FenvitoKeyActions.ErweiterteSuche, Keys.Shift | Keys.F3 },
			{ FenvitoKeyActions.Bearbeiten, Keys.F4 },
			{ FenvitoKeyActions.SucheBeginnen, Keys.F5 },
			{ FenvitoKeyActions.Kopieren, Keys.Shift | Keys.F5 },
			{ FenvitoKeyActions.Neu, Keys.F7 },
			{ FenvitoKeyActions.NeuMenü, Keys.Shift | Keys.F7 },
			{ FenvitoKeyActions.EinfügeModus, Keys.Insert },
			{ FenvitoKeyActions.Drucken, Keys.F9 },
			{ FenvitoKeyActions.DruckMenü, Keys.Shift | Keys.F9 },
			{ FenvitoKeyActions.Schnelldruck, Keys.Control | Keys.F9 },
			{ FenvitoKeyActions.Erweitern, Keys.F11 },
			{ FenvitoKeyActions.Verwerfen, Keys.Escape },
			{ FenvitoKeyActions.Löschen, Keys.Delete },
			{ FenvitoKeyActions.Listenwechsel, Keys.Shift | Keys.PageDown },
			{ FenvitoKeyActions.Nächster, Keys.PageDown },
			{ FenvitoKeyActions.Voriger, Keys.PageUp },
			{ FenvitoKeyActions.DialogResultOK, Keys.Control | Keys.Return },
			{ FenvitoKeyActions.SuchDialog, Keys.Control | Keys.F },
		};

		public static Keys GetKey(FenvitoKeyActions Action)
		{
			Keys k;
			return belegung.TryGetValue(Action, out k) ? k : Keys.None;
		}

		/// <summary>
		/// The key as the user reads it, for example "Umschalttaste+F5".
		/// </summary>
		public static string GetKeyString(FenvitoKeyActions Action)
		{
			Keys k = GetKey(Action);
			if (k == Keys.None) return "";
			string s = "";
			if ((k & Keys.Control) != 0) s += Sprachtools.translCtrl;
			if ((k & Keys.Shift) != 0) s += Sprachtools.translShift;
			if ((k & Keys.Alt) != 0) s += Sprachtools.translAlt;
			return s + (k & Keys.KeyCode).ToString();
		}

		/// <summary>
		/// The zero-based tab page that the key selects, or -1.
		/// </summary>
		public static int GetTabPageSelection(Keys KeyData)
		{
			if (KeyData >= (Keys.Control | Keys.D1) && KeyData <= (Keys.Control | Keys.D9))
				return (int)(KeyData - (Keys.Control | Keys.D1));
			return -1;
		}
	}
}
