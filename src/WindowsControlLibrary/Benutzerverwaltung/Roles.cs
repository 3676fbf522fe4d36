/*
 * Builds a sorted map from display names to role byte codes by reading the string fields of Role,
 * and turns permission bytes into display text. In a permission byte, bits 1, 2, 4 and 8 stand for
 * read, write, create and delete; Format also shows bits 16 to 128 as lowercase letters when the
 * matching low bit is clear. All three formatters share one static StringBuilder and reset it at
 * the start of each call. GetValidRole and GetRoleName read the map, and each SecurityExceptionEx
 * constructor words a message through GetRoleName or the role name and then throws a
 * SecurityException instead of finishing.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using WindowsControlLibrary;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Benutzerverwaltung
{
	/// <summary>
	/// Liste der Rollen und Formatierung der Rechte.
	/// </summary>
	public class Roles
	{
		/// <summary>
		/// Keyed by display name, sorted by key; each value is the role's byte code. Roles whose
		/// code is zero are never added.
		/// </summary>
		public static readonly SortedList list;

		/// <summary>
		/// Shared buffer for Format, Format_Granted, FormatEx and AddChar; the static constructor
		/// uses its own local buffer instead.
		/// </summary>
		static StringBuilder sb;

		static Roles()
		{
			sb = new StringBuilder(12);
			System.Reflection.FieldInfo[] fields = typeof(Role).GetFields();
			list = new SortedList(fields.Length);
			byte bRole;
			string strName = "";

			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				foreach(System.Reflection.FieldInfo fi in fields)
				{
					strName = fi.Name;

					// Each Role field must hold a hex string such as "1F"; text that is not hex
					// ends in the FormatException branch below.
					bRole = Convert.ToByte((string)fi.GetValue(0), 16);
					if (bRole == 0) continue;

					sb.Length = 0;
					// Builds the display name from the field name, e.g. a name "A_B" becomes "A /
					// B".
					sb.Append(fi.Name).Replace("se_si", "se si").Replace("te_La", "te La").Replace("OP_Bu", "OP-Bu").Replace("ägeGe", "äge ge").Replace("_"," / ");

					// SortedList.Add throws ArgumentException when the display name is already
					// present, which the first catch reports.
					list.Add(sb.ToString(), bRole);

				}

			}
			catch(ArgumentException)
			{
				throw new Exception(Sprachtools.Translate("Der Wert der Rolle '{0}' ist doppelt vorhanden!", new object[]{strName}));
			}
			catch(FormatException)
			{
				throw new Exception(Sprachtools.Translate("Der Wert der Rolle '{0}' hat ein falsches Format!", new object[]{strName}));
			}
		}


		/// <summary>
		/// Lowercase letters get a space on each side, the dot becomes " . ", and all other
		/// characters are appended bare.
		/// </summary>
		private static void AddChar(char C)
		{
			if (C == '·')
			{
				sb.Append(" . ");
			}
			else
			{
				if (Char.IsLower(C)) sb.Append(" " + C + " ");
				else sb.Append(C);
			}
		}

		// Formatiert die Sicherheits Zeichenfolge, so dass Sie hübsch dadt.
		// LSEX
		// L S E X
		// l-Lesen
		// s-Schreiben
		// e-Erstellen
		// x-Löschen
		public static string Format(byte Rechte)
		{
			sb.Length = 0;

			// PadRight(1) turns an empty translation into a space, so indexing [0] still finds a
			// character.
			if ((Rechte & 1) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "L").PadRight(1).ToUpper()[0]);
			else if ((Rechte & 16) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "L").PadRight(1).ToLower()[0]);
			else AddChar('·');

			if ((Rechte & 2) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "S").PadRight(1).ToUpper()[0]);
			else if ((Rechte & 32) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "S").PadRight(1).ToLower()[0]);
			else AddChar('·');

			if ((Rechte & 4) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "E").PadRight(1).ToUpper()[0]);
			else if ((Rechte & 64) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "E").PadRight(1).ToLower()[0]);
			else AddChar('·');

			if ((Rechte & 8) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "X").PadRight(1).ToUpper()[0]);
			else if ((Rechte & 128) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "X").PadRight(1).ToLower()[0]);
			else AddChar('·');

			// If the translations are L and S, the value 0x21 gives "L", " s ", " . " and " . ".
			// The two double-space passes and Trim turn this into "L s . .", while 0x0F gives
			// "LSEX".
			return sb.ToString().Replace("  ", " ").Replace("  ", " ").Trim();
		}

		// Formatiert die Sicherheits Zeichenfolge, so dass Sie hübsch dadt.
		// LSEX
		// L = Lesen 
		// S = Schreiben
		// E = Erstellen
		// X = Löschen
		public static string Format_Granted(byte Rechte)
		{
			sb.Length = 0;
			if ((Rechte & 1) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "L").ToUpper()[0]);
			if ((Rechte & 2) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "S").ToUpper()[0]);
			if ((Rechte & 4) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "E").ToUpper()[0]);
			if ((Rechte & 8) != 0) AddChar(Sprachtools.TranslateDom(Domain.Rechte, "X").ToUpper()[0]);
			return sb.ToString();
		}

		// Formatiert die Sicherheits Zeichenfolge, so dass Sie hübsch dadt.
		// LSEX
		// L = Lesen 
		// S = Schreiben
		// E = Erstellen
		// X = Löschen
		public static string FormatEx(byte Rechte)
		{
			sb.Length = 0;
			if ((Rechte & 1) != 0) sb.Append(Sprachtools.Translate("Lesen"));
			if ((Rechte & 2) != 0) 
			{
				if (sb.Length > 0) sb.Append(", ");
				sb.Append(Sprachtools.Translate("Schreiben"));
			}
			if ((Rechte & 4) != 0)
			{
				if (sb.Length > 0) sb.Append(", ");
				sb.Append(Sprachtools.Translate("Erstellen"));
			}
			if ((Rechte & 8) != 0)
			{
				if (sb.Length > 0) sb.Append(", ");
				sb.Append(Sprachtools.Translate("Löschen"));
			}
			// Reached when none of the low four bits is set; the high bits are ignored here.
			if (sb.Length == 0) return Sprachtools.Translate("Keine Rechte");

			return sb.ToString();
		}

		// Holt sich den Namen der Rolle anhand seines Wertes
		// ansonsten leeren String
		public static string GetRoleName(string Role)
		{
			int index = -1;

			try
			{
				// Hex text that does not parse to a byte is caught below, and the input string is
				// returned unchanged.
				byte R = Convert.ToByte(Role, 16);
				if (R == 0) return Sprachtools.Translate("Null-Rolle");
				
				// Takes the first display name whose code equals R, or -1 when no role has this
				// code.
				index = list.IndexOfValue(R);
			}
			catch
			{
			}

			if (index != -1) return (string) list.GetKey(index);
			return Role;
		}

		// Prüft ob der Benutzer die Rolle besitzt
		// und gibt die Rolle zurück. Falls nicht wird ein SecurityException ausgelöst
		public static string GetValidRole(params string[] Roles)
		{
			if (Roles != null)
			{
				User usr = User.Current;
				foreach(string Role in Roles)
				{
					// Returns the first listed role the current user holds, checked in argument
					// order.
					if (usr.IsInRole(Role)) return Role;
				}
				// The string[] constructor throws a SecurityException itself, so this line ends
				// the method when no role matched.
				new SecurityExceptionEx(Roles);
			}
			// Reached only when Roles is null.
			return "00";
		}
		
	} // Roles

	/// <summary>
	/// Zu verwendende Exception um SecurityException zu werfen da 
	/// SecurityException bei Marshalling in einen Proxy sich nicht serialisieren 
	/// lässt !
	/// </summary>
	public class SecurityExceptionEx : Exception
	{
		public SecurityExceptionEx(string Role)
		{
			throw new System.Security.SecurityException(Sprachtools.Translate("Fehlende Rolle: {0}", new object[]{Roles.GetRoleName(Role)}));
		}
		public SecurityExceptionEx(Rolle Rolle)
		{
			throw new System.Security.SecurityException(Sprachtools.Translate("Fehlende Rolle: {0}", new object[]{ Rolle.Name }));
		}
		public SecurityExceptionEx(string[] Rolen)
		{
			string msg = "";
			// An empty array leaves msg empty, so the thrown exception carries an empty message.
			if (Rolen.Length == 1) msg = Sprachtools.Translate("Fehlende Rolle: {0}", new object[]{Roles.GetRoleName(Rolen[0])});
			else if (Rolen.Length > 1) 
			{
				string sOr = Sprachtools.Translate("oder");
				StringBuilder sb = new StringBuilder();
				foreach(string Rolename in Rolen)	sb.AppendFormat("\"{0}\" {1} ", Roles.GetRoleName(Rolename), sOr);
				// Removes the trailing " oder " (the word plus two spaces); e.g. names A and B
				// give "\"A\" oder \"B\"".
				sb.Length -= (sOr.Length + 2);
				msg = Sprachtools.Translate("Fehlende Rollen: {0}", new object[]{sb.ToString()});
			}
			throw new System.Security.SecurityException(msg);
		}
		public SecurityExceptionEx(Rolle[] Rollen)
		{
			string msg = "";
			// Same message shape as the string[] overload, but it uses Rolle.Name directly instead
			// of looking up the code.
			if (Rollen.Length == 1) msg = Sprachtools.Translate("Fehlende Rolle: {0}", new object[]{Rollen[0].Name});
			else if (Rollen.Length > 1) 
			{
				string sOr = Sprachtools.Translate("oder");
				StringBuilder sb = new StringBuilder();
				foreach(Rolle Rolle in Rollen)	sb.AppendFormat("\"{0}\" {1} ", Rolle.Name, sOr);
				sb.Length -= (sOr.Length + 2);
				msg = Sprachtools.Translate("Fehlende Rollen: {0}", new object[]{sb.ToString()});
			}
			throw new System.Security.SecurityException(msg);
		}
	}
}
