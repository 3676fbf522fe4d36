using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using WindowsControlLibrary.Globalization;

namespace DatabaseLibrary.JSON
{
	/// <summary>
	/// A text in several languages, stored in one column as a JSON object keyed by the ISO 639-2/B
	/// code: {"ger":"Miete","eng":"Rent"} (written without blanks, so that LIKE '%"ger":"Miete"%'
	/// finds it). The language given at construction is the one GetString()/SetString(text) use.
	/// A text that isn't JSON counts as the text of that language.
	/// </summary>
	public class ZJson
	{
		/// <summary>The key of a text that stands for every language.</summary>
		public const string Joker = "*";

		private readonly string lang;
		private readonly Dictionary<string, string> dict = new Dictionary<string, string>();

		/// <summary>Texts may carry a Joker entry, which GetString() falls back to.</summary>
		public static bool HasJoker
		{
			get { return true; }
		}

		public ZJson(ISOcode lang)
		{
			this.lang = lang == null ? "" : lang.ToString();
		}

		public ZJson(ISOcode lang, string jsonOrText)
			: this(lang)
		{
			Set(jsonOrText);
		}

		/// <summary>A text with the ID of its row (an item of a combo box).</summary>
		public ZJson(ISOcode lang, string jsonOrText, int id)
			: this(lang, jsonOrText)
		{
			ID = id;
		}

		public ZJson(string jsonOrText, ISOcode lang)
			: this(lang, jsonOrText)
		{
		}

		public int ID { get; private set; }

		/// <summary>The object as JSON; setting it replaces all texts (a text that isn't JSON becomes the text of the language).</summary>
		public string JSON
		{
			get { return Serialize(this.dict); }
			set
			{
				this.dict.Clear();
				Set(value);
			}
		}

		private void Set(string jsonOrText)
		{
			if (string.IsNullOrEmpty(jsonOrText))
				return;
			Dictionary<string, string> parsed = Parse(jsonOrText);
			if (parsed != null)
				foreach (KeyValuePair<string, string> kv in parsed)
					this.dict[kv.Key] = kv.Value;
			else
				this.dict[this.lang] = jsonOrText;
		}

		public Dictionary<string, string> JsonDict
		{
			get { return this.dict; }
		}

		public List<string> Keys
		{
			get { return new List<string>(this.dict.Keys); }
		}

		public List<string> Values
		{
			get { return new List<string>(this.dict.Values); }
		}

		/// <summary>The languages that have a text.</summary>
		public List<ISOcode> IsoCodeKeys
		{
			get { return this.dict.Keys.Select(k => new ISOcode(k)).ToList(); }
		}

		/// <summary>A text to show when the wanted language has none: the object's language, the Joker, German, else the first text.</summary>
		public string GetTempString()
		{
			return GetString() ?? GetString(ISOcode.GER) ?? (this.dict.Count > 0 ? this.Values[0] : "");
		}

		/// <summary>
		/// A LIKE pattern that finds the text as the whole text of the language (of any language
		/// when lang is null) in a column holding ZJson objects.
		/// </summary>
		public static string SubSearchString(ISOcode lang, string text)
		{
			string t = (text ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
			return lang == null ? "%\"" + t + "\"%" : "%\"" + lang + "\":\"" + t + "\"%";
		}

		/// <summary>True when no language has a text.</summary>
		public bool IsEmpty
		{
			get
			{
				foreach (string v in this.dict.Values)
					if (!string.IsNullOrEmpty(v))
						return false;
				return true;
			}
		}

		/// <summary>The text of the object's language, else the Joker text; null when neither exists.</summary>
		public string GetString()
		{
			return GetString(this.lang) ?? GetString(Joker);
		}

		/// <summary>The text of a language; null when it has none.</summary>
		public string GetString(ISOcode lang)
		{
			return lang == null ? null : GetString(lang.ToString());
		}

		/// <summary>The text under a key (a language code or the Joker); null when there is none.</summary>
		public string GetString(string key)
		{
			string v;
			return key != null && this.dict.TryGetValue(key, out v) ? v : null;
		}

		public void SetString(string text)
		{
			this.dict[this.lang] = text;
		}

		public void SetString(ISOcode lang, string text)
		{
			this.dict[lang.ToString()] = text;
		}

		public void SetString(string key, string text)
		{
			this.dict[key] = text;
		}

		public void Clear()
		{
			this.dict.Clear();
		}

		/// <summary>The text of the object's language (as GetString()), "" when there is none.</summary>
		public override string ToString()
		{
			return GetString() ?? "";
		}

		/// <summary>Whether the text is a JSON object.</summary>
		public static bool IsJSON(string text)
		{
			return Parse(text) != null;
		}

		/// <summary>
		/// The ID of the row of table whose JSON text column holds the given text in the language
		/// (or in any language); the text may itself be JSON. -1 when no row has it.
		/// </summary>
		public static int FindID(DB_Connection db, ISOcode lang, string table, string idCol, string textCol, string text)
		{
			string wanted = IsJSON(text) ? new ZJson(lang, text).GetString() : text;
			if (string.IsNullOrEmpty(wanted))
				return -1;
			int any = -1;
			using (DataReaderEx rd = db.getResultReaderEx("SELECT " + idCol + "," + textCol + " FROM " + table))
				while (rd.Read())
				{
					ZJson z = new ZJson(lang, rd.GetString(1));
					if (string.Equals(z.GetString(), wanted, StringComparison.OrdinalIgnoreCase))
						return rd.GetInt32(0);
					if (any < 0 && z.Values.Exists(v => string.Equals(v, wanted, StringComparison.OrdinalIgnoreCase)))
						any = rd.GetInt32(0);
				}
			return any;
		}

		/// <summary>Reads an object of type T from JSON (public fields and properties by name).</summary>
		public static T DeserializeObject<T>(string json)
		{
			return new JavaScriptSerializer().Deserialize<T>(json);
		}

		private static Dictionary<string, string> Parse(string text)
		{
			if (text == null)
				return null;
			string t = text.Trim();
			if (t.Length < 2 || t[0] != '{' || t[t.Length - 1] != '}')
				return null;
			try
			{
				Dictionary<string, object> raw = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(t);
				Dictionary<string, string> d = new Dictionary<string, string>();
				foreach (KeyValuePair<string, object> kv in raw)
					d[kv.Key] = kv.Value == null ? null : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
				return d;
			}
			catch (ArgumentException)
			{
				return null;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		/// <summary>Writes the texts compactly; only what JSON requires is escaped.</summary>
		private static string Serialize(Dictionary<string, string> d)
		{
			StringBuilder sb = new StringBuilder("{");
			foreach (KeyValuePair<string, string> kv in d)
			{
				if (sb.Length > 1)
					sb.Append(',');
				Quote(sb, kv.Key);
				sb.Append(':');
				if (kv.Value == null)
					sb.Append("null");
				else
					Quote(sb, kv.Value);
			}
			return sb.Append('}').ToString();
		}

		private static void Quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}
