/*
 * Stores typed settings as invariant-culture strings in the globalregistry table, keyed by name,
 * group and an optional user ID; a null ID selects the row that has no user. Reads and writes both
 * build their key condition with GetWhere.
 */
using DatabaseLibrary;
using DatabaseLibrary.Misc;
using System;
using System.Collections;
using System.Globalization;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.RegistryHelper
{
	public static class GlobalRegistryHelper
	{
		public static bool Exists(string Name, int? UserID, GlobalGroup Group) => GetRow(Name, UserID, Group) != null;

		/// <summary>
		/// Returns the first matching row or null; index 1 of a row is aValue, following the column
		/// order of the SELECT.
		/// </summary>
		private static IList GetRow(string Name, int? UserID, GlobalGroup Group)
		{
			IList Zeilen = User.Current.Datenbankverbindung.getmore($"SELECT aName, aValue, eGroup, UserID, DateTimeChanged FROM globalregistry WHERE {GetWhere(Name, UserID, Group)}");
			if (Zeilen.Count > 0)
				return (IList)Zeilen[0];
			return null;
		}

		/// <summary>
		/// When no row exists, the default is stored and then returned, so the next call reads it
		/// from the table.
		/// </summary>
		public static T GetValueOrSet<T>(string Name, int? UserID, GlobalGroup Group, T DefaultValue)
		{
			IList RowOrNull = GetRow(Name, UserID, Group);
			if (RowOrNull != null)
				return (T)Convert.ChangeType((string)RowOrNull[1], typeof(T), CultureInfo.InvariantCulture);
			else
			{
				SetValue(Name, UserID, Group, DefaultValue);
				return DefaultValue;
			}
		}

		public static T GetValue<T>(string Name, int? UserID, GlobalGroup Group) => (T)Convert.ChangeType((string)(GetRow(Name, UserID, Group) ?? throw new InvalidOperationException($"Entry '{(Name, UserID, Group)}' not exists in globalregistry."))[1], typeof(T), CultureInfo.InvariantCulture);

		/// <summary>
		/// Example: name O'Neil, UserID null and a group whose value is 2 give aName = 'O''Neil'
		/// AND eGroup = 2 AND UserID IS NULL; a null name gives aName = ''.
		/// </summary>
		private static string GetWhere(string Name, int? UserID, GlobalGroup Group)
		{
			string NameMaskiert = Name?.Replace("\\", "\\\\").Replace("'", "''");
			string Ergebnis = $"aName = '{NameMaskiert}' AND eGroup = {(int)Group}";
			if (UserID == null)
				Ergebnis += " AND UserID IS NULL";
			else
				Ergebnis += $" AND UserID = {UserID.Value}";
			return Ergebnis;
		}

		/// <summary>
		/// Updates aValue and DateTimeChanged when the key exists, otherwise inserts a full row;
		/// Value is converted with the invariant culture, so 1.5 is stored as 1.5 regardless of the
		/// user's locale.
		/// </summary>
		public static void SetValue<T>(string Name, int? UserID, GlobalGroup Group, T Value)
		{
			if (Exists(Name, UserID, Group))
				User.Current.Datenbankverbindung.UpdateValues("globalregistry", GetWhere(Name, UserID, Group), new Parameter("aValue", (string)Convert.ChangeType(Value, typeof(string), CultureInfo.InvariantCulture)), new Parameter("DateTimeChanged", DateTime.Now));
			else
				ConnectionHelper.CurrentDBConnection.InsertValues("globalregistry", new Parameter("aName", Name), new Parameter("aValue", (string)Convert.ChangeType(Value, typeof(string), CultureInfo.InvariantCulture)), new Parameter("eGroup", (int)Group), new Parameter("UserID", UserID), new Parameter("DateTimeChanged", DateTime.Now));
		}
	}
}
