using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using DatabaseLibrary.Dal;

namespace DatabaseLibrary
{
	/// <summary>Helpers for SQL text: literals, escaping, lists, cultures.</summary>
	public static class DbTools
	{
		public static readonly CultureInfo CI_de_DE = CultureInfo.GetCultureInfo("de-DE");
		public static readonly CultureInfo CI_fr_FR = CultureInfo.GetCultureInfo("fr-FR");
		public static readonly CultureInfo CI_es_CO = CultureInfo.GetCultureInfo("es-CO");

		/// <summary>English with the day before the month (en-GB).</summary>
		public static readonly CultureInfo CI_en_EU = CultureInfo.GetCultureInfo("en-GB");

		/// <summary>Escapes a text for use between single quotes in MySQL.</summary>
		public static string Escape(string s)
		{
			if (s == null)
				return null;
			StringBuilder sb = new StringBuilder(s.Length + 8);
			foreach (char c in s)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\'': sb.Append("\\'"); break;
					case '"': sb.Append("\\\""); break;
					case '\0': sb.Append("\\0"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\x1a': sb.Append("\\Z"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>Reverses Escape.</summary>
		public static string Unescape(string s)
		{
			if (s == null)
				return null;
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 == s.Length)
				{
					sb.Append(c);
					continue;
				}
				c = s[++i];
				switch (c)
				{
					case '0': sb.Append('\0'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 'Z': sb.Append('\x1a'); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>A value as a complete SQL literal ('text', 12.5, NULL, 0x…).</summary>
		public static string ValueToDBValue(this object value)
		{
			object v = ToDbValue(value);
			if (v is DBNull)
				return "NULL";
			if (v is string)
				return "'" + Escape((string)v) + "'";
			if (v is DateTime)
				return "'" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
			if (v is byte[])
			{
				byte[] b = (byte[])v;
				return b.Length == 0 ? "''" : "0x" + BitConverter.ToString(b).Replace("-", "");
			}
			if (v is IFormattable)
				return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
			return "'" + Escape(v.ToString()) + "'";
		}

		/// <summary>The date for a row of a DataSet (DBNull for DateTime.MinValue).</summary>
		public static object DateTimeToDBValue(DateTime value)
		{
			if (value == DateTime.MinValue)
				return DBNull.Value;
			return value;
		}

		/// <summary>A list as SQL tuple for IN: ('a','b') or (1,2); "" for an empty list, which callers test for.</summary>
		public static string Tuple2String<T>(this IEnumerable<T> items)
		{
			StringBuilder sb = new StringBuilder("(");
			foreach (T item in items)
			{
				if (sb.Length > 1)
					sb.Append(',');
				sb.Append(ValueToDBValue(item));
			}
			return sb.Length == 1 ? "" : sb.Append(')').ToString();
		}

		/// <summary>Notes that a user changed a table (table tablechanged), so that other clients reload it.</summary>
		public static void SetTableChanged(DB_Connection conn, int userId, string table)
		{
			conn.nonquery("INSERT INTO tablechanged (TableName,UserID,nVersion,datetimeChanged) VALUES (?,?,1,NOW())"
				+ " ON DUPLICATE KEY UPDATE UserID=VALUES(UserID),nVersion=nVersion+1,datetimeChanged=NOW()",
				new Parameter("TableName", table), new Parameter("UserID", userId));
		}

		/// <summary>
		/// The culture of a language: by culture name (de-DE …) when one is given, else by the
		/// ISO 639-2/B code (ger, eng, fre, spa); German when neither is known.
		/// </summary>
		public static CultureInfo GetCurrentCulture(string cultureOrIso, string cultureName)
		{
			foreach (string name in new string[] { cultureName, cultureOrIso })
			{
				if (string.IsNullOrEmpty(name))
					continue;
				switch (name.ToLowerInvariant())
				{
					case "de-de": case "ger": case "deu": return CI_de_DE;
					case "fr-fr": case "fre": case "fra": return CI_fr_FR;
					case "es-co": case "spa": case "esp": return CI_es_CO;
					case "en-eu": case "en-gb": case "eng": return CI_en_EU;
				}
				if (name.Length > 3)
				{
					try
					{
						return CultureInfo.GetCultureInfo(name);
					}
					catch (ArgumentException)
					{
					}
				}
			}
			return CI_de_DE;
		}

		/// <summary>The int ID of an object that has one (a record, an EnumWrapper …), else null.</summary>
		internal static int? IdOf(object o)
		{
			if (o is IDatabaseRow)
				return ((IDatabaseRow)o).ID;
			if (o is Base.IDatensatz)
				return ((Base.IDatensatz)o).ID;
			PropertyInfo p = o.GetType().GetProperty("ID", BindingFlags.Public | BindingFlags.Instance);
			if (p != null && p.GetIndexParameters().Length == 0 && (p.PropertyType == typeof(int) || p.PropertyType == typeof(short) || p.PropertyType == typeof(byte) || p.PropertyType == typeof(sbyte)))
				return Convert.ToInt32(p.GetValue(o, null));
			return null;
		}

		/// <summary>A value as it goes to the database: DBNull for null, records as their ID, flags as 1/0 …</summary>
		internal static object ToDbValue(object v)
		{
			if (v == null || v is DBNull)
				return DBNull.Value;
			if (v is string || v is byte[] || v is DateTime || v is decimal || v is int || v is long || v is short
				|| v is byte || v is double || v is float)
				return v;
			if (v is bool)
				return (bool)v ? 1 : 0;
			if (v is Enum)
				return Convert.ToInt32(v);
			if (v is sbyte)
				return (short)(sbyte)v;
			if (v is ushort)
				return (int)(ushort)v;
			if (v is uint)
				return (long)(uint)v;
			if (v is ulong)
				return (decimal)(ulong)v;
			if (v is char)
				return v.ToString();
			if (v is FenvitoDate)
				return ((FenvitoDate)v).Date;
			if (v is TimeSpan)
				return ((TimeSpan)v).ToString();
			if (v is Expression)
				return ToDbValue(((Expression)v).ExpressionValue);
			int? id = IdOf(v);
			if (id.HasValue)
				return id.Value;
			return v.ToString();
		}
	}

	/// <summary>Whether the program may keep query results between calls (a setting of the mandant).</summary>
	public static class DataCache
	{
		public static bool IsEnabled { get; set; }
	}
}
