/*
 * Picks one of two fixed German permission-denied texts for the given Msg value and passes it
 * through Sprachtools.Translate. Any value other than Akt or Deakt returns an empty string and is
 * not translated.
 */
namespace CallaTia
{
	/// <summary>
	/// Meldungen bei fehlenden Rollenrechten.
	/// </summary>
	public class RollenRechte_Msg
	{
		private static string strAktivieren = "Sie besitzen nicht die nötige Berechtigung, um diese Funktion zu aktivieren.";
		private static string strDeaktivieren = "Sie besitzen nicht die nötige Berechtigung, um diese Funktion zu deaktivieren.";

		public enum Msg
		{
			Akt = 0,
			Deakt = 1,
		}

		public static string Message(Msg m)
		{
			string text;
			switch (m)
			{
				case Msg.Akt:
					text = strAktivieren;
					break;
				case Msg.Deakt:
					text = strDeaktivieren;
					break;
				default:
					return "";
			}
			return Fenvito.Globalization.Sprachtools.Translate(text);
		}
	}
}
