using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DatabaseLibrary;
using DatabaseLibrary.Dal;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using Fenvito.Dal.Schema;

namespace WindowsControlLibrary.SpecialControls
{
	#region Mengen

	/// <summary>
	/// Klasse zum Sichern von mehrsprachigen Texten, wie Befunde und Artikelinformationen.
	/// </summary>
	public class MehrsprachenText : IDatabaseRow
	{
		/// <summary>
		/// Anwender
		/// </summary>
		[DatabaseLibrary.Misc.FenvitoNonSerialisable]
		public readonly User User;

		/// <summary>
		/// Texte der verschiedenen Sprachen
		/// </summary>
		public readonly List<SprachText> Texte;

		/// <summary>
		/// Enthält die zugrundeliegenden Daten
		/// </summary>
		internal FenvitoDataTable zdt;

		/// <summary>
		/// Enthält im ersten Eintrag ein leeren Template an DR
		/// </summary>
		private static FenvitoDataTable base_zdt = null;

		/// <summary>
		/// Editiermodus für diesen Furchtbaren Typen als Enumeration
		/// </summary>
		private eMehrsprachenTextModus mehrsprachenTextModus = eMehrsprachenTextModus.Rtf;

		/// <summary>
		/// ID des MG_Text-Eintrags mit allen Sprachen der letzten Auswahl
		/// </summary>
		private int id;

		/// <summary>
		/// Deafaultkonstruktor. Erzeugt einen leeren Text
		/// </summary>
		public MehrsprachenText()
			: this(true)
		{
		}

		/// <summary>
		/// Enthält ob Mandantensprache der Defaultmodus ist
		/// </summary>
		private bool mandantenspracheModus = true;

		/// <summary>
		/// /// Deafaultkonstruktor. Erzeugt einen leeren Text
		/// </summary>
		/// <param name="MandantenspracheModus">Zeigt an ob Mandantenmodus oder Basissprache als Defaultsprache benutzt werden soll</param>
		public MehrsprachenText(bool MandantenspracheModus)
		{
			User = WindowsControlLibrary.Benutzerverwaltung.User.Current;
			mandantenspracheModus = MandantenspracheModus;

			Init();
			Texte = new List<SprachText>();
			// The SprachText constructor adds itself to Texte, so the result needs no variable.
			new SprachText(this, PreferedSpracheID);
		}

		/// <summary>
		/// Kopierkonstruktor für neue Texte
		/// </summary>
		/// <param name="MehrsprachenText">Kopiertes Objekt</param>
		public MehrsprachenText(MehrsprachenText MehrsprachenText)
		{
			User = MehrsprachenText.User;
			// This sets the mode flag that decides the default language. It is copied before Init
			// and the construction of the entries.
			MandantenspracheModus = MehrsprachenText.MandantenspracheModus;

			Init();
			Texte = new List<SprachText>(MehrsprachenText.Texte.Count);
			foreach (SprachText St in MehrsprachenText.Texte)
			{
				// Each copy gets its own new row in zdt. Save then assigns a fresh TexteID to
				// every row because Init reset id to 0.
				new SprachText(this, St);
			}
			Save();
		}

		/// <summary>
		/// Erstellt ein neues Objekt für den aktuellen Anwender und lädt die kompletten Mehrsprachikeiten zu IDB_Texte mit einzelnen Klassen ein
		/// </summary>
		/// <param name="Id">Datebank-ID</param>
		public MehrsprachenText(int Id) : this(WindowsControlLibrary.Benutzerverwaltung.User.Current, Id, true)
		{
		}

		/// <summary>
		/// Erstellt ein neues Objekt und lädt die kompletten Mehrsprachikeiten zu IDB_Texte mit einzelnen Klassen ein
		/// </summary>
		/// <param name="User">Anwnender</param>
		/// <param name="Id">Datebank-ID</param>
		public MehrsprachenText(User User, int Id) : this(User, Id, true)
		{
		}

		/// <summary>
		/// Erstellt ein neues Objekt und lädt die kompletten Mehrsprachikeiten zu IDB_Texte mit einzelnen Klassen ein
		/// </summary>
		/// <param name="User">Anwnender</param>
		/// <param name="Id">IDB_Texte-ID</param>
		/// <param name="MandantenspracheModus">Zeigt an ob Mandantenmodus oder Basissprache als Defaultsprache benutzt werden soll</param>
		public MehrsprachenText(User User, int Id, bool MandantenspracheModus) : this(User, Id, MandantenspracheModus ? eMehrsprachenTextModus.Rtf : eMehrsprachenTextModus.Text)
		{
		}

		/// <summary>
		/// Erstellt ein neues Objekt und lädt die kompletten Mehrsprachikeiten zu IDB_Texte mit einzelnen Klassen ein
		/// </summary>
		/// <param name="User">Anwnender</param>
		/// <param name="Id">IDB_Texte-ID</param>
		/// <param name="MehrsprachenTextModus">Modus wie der Text gesichert werden kann</param>
		public MehrsprachenText(User User, int Id, eMehrsprachenTextModus MehrsprachenTextModus)
		{
			this.User = User;

			//Model
			mandantenspracheModus = MandantenspracheModus;
			mehrsprachenTextModus = MehrsprachenTextModus;

			Texte = new List<SprachText>();
			int DefaultSprache = PreferedSpracheID;
			// Id 0 means a new text: one empty entry in the preferred language, with the TexteID
			// set on the first Save.
			if (Id == 0)
			{
				Init();
				new SprachText(this, DefaultSprache);
				return;
			}
			id = Id;
			// Every language row stored under this TexteID is loaded; the key columns TexteID and
			// SprachID identify one row per language.
			zdt = new FenvitoDataTable(User.Datenbankverbindung, "sprachtext", "SELECT TexteID,SprachID,aText FROM sprachtext WHERE TexteID=" + id.ToString(), null, new string[] { "TexteID", "SprachID" });
			// TexteID values come from GenerateID and are written explicitly, so the table must
			// not number rows itself.
			zdt.AutoInc = false;
			// The row count is taken before any SprachText is created. A new SprachText for the
			// default language appends a row to zdt, so the loop below only visits the rows that
			// were loaded.
			int RowCount = zdt.RowCount;
			// The preferred language is added first so that it is always Texte[0]. DefaultText
			// falls back to Texte[0]. If the preferred language is not stored yet, an empty row is
			// added for it and is saved together with the rest.
			if (zdt.Locate("SprachID", DefaultSprache.ToString()))
			{
				new SprachText(this, zdt.CurrentDataRow);
			}
			else
			{
				new SprachText(this, DefaultSprache);
			}

			//Rest herren
			zdt.First();
			for (int i = 0; i < RowCount; i++)
			{
				// The default language was already added above; adding it again would give two
				// SprachText entries for one row.
				if (zdt.GetInt32("SprachID") != DefaultSprache)
				{
					new SprachText(this, zdt.CurrentDataRow);
				}
				zdt.Next();
			}
		}
		#endregion

		#region External Properties

		public bool MandantenspracheModus
		{
			get => mandantenspracheModus;
			set => mandantenspracheModus = value;
		}

		[DefaultValue(eMehrsprachenTextModus.Rtf)]
		public eMehrsprachenTextModus MehrsprachenTextModus
		{
			get => mehrsprachenTextModus;
			set => mehrsprachenTextModus = value;
		}

		[DefaultValue(false)]
		public bool JsonModus
		{
			get => mehrsprachenTextModus == eMehrsprachenTextModus.Json;
			set => mehrsprachenTextModus = value ? eMehrsprachenTextModus.Json : eMehrsprachenTextModus.Rtf;
		}

		[DefaultValue(true)]
		public bool RtfModus
		{
			get => mehrsprachenTextModus == eMehrsprachenTextModus.Rtf;
			// In JSON mode this setter does nothing, so RtfModus = false cannot change JSON into
			// plain text. Use MehrsprachenTextModus or JsonModus for that.
			set
			{
				if (mehrsprachenTextModus != eMehrsprachenTextModus.Json)
				{
					mehrsprachenTextModus = value ? eMehrsprachenTextModus.Rtf : eMehrsprachenTextModus.Text;
				}
			}
		}
		/// <summary>
		/// With no rows there is nothing that could be saved, so the text counts as unmodified.
		/// </summary>
		public bool Modified => zdt.RowCount != 0 && zdt.IsTableModified();

		/// <summary>
		/// Reports 0 until at least one row exists. A text with an assigned id but no rows
		/// therefore behaves as unsaved.
		/// </summary>
		public int ID => (zdt != null && zdt.RowCount != 0 ? id : 0);
		#endregion

		#region Client Properties
		/// <summary>
		/// When mandantenspracheModus is true, the tenant language is used. When it is false, the
		/// user's base language is used.
		/// </summary>
		private int PreferedSpracheID
		{
			get
			{
				if (!mandantenspracheModus)
				{
					return User.Sprache.BasisSprachID;
				}
				else
				{
					return User.Mandant.SprachID;
				}
			}
		}
		public string DefaultText
		{
			get
			{
				// This always looks up the current user's tenant language, not PreferedSpracheID.
				// If that language is missing or empty, the first entry is returned.
				string result = this[WindowsControlLibrary.Benutzerverwaltung.User.Current.Mandant.SprachID];
				return result == "" && Texte.Count > 0 ? Texte[0].Rtf : result;
			}
		}

		/// <summary>
		/// Verwaltet SprachseiDs auf SprachRtf
		/// </summary>
		/// <param name="SprachID">SprachID zu der ein Text gesucht wird</param>
		/// <returns>Ein Text der Sprache wird zurückgeliefert (im RTF-Format ;))</returns>		
		public string this[int SprachID]
		{
			get
			{
				foreach (SprachText i in Texte)
				{
					if (i.SprachID == SprachID)
					{
						return i.Rtf;
					}
				}
				return "";
			}
			set
			{
				foreach (SprachText item in Texte)
				{
					if (item.SprachID == SprachID)
					{
						item.Rtf = value;
						return;
					}
				}
				//Nicht gefunden
				SprachText st = new SprachText(this, SprachID);
				st.Rtf = value;
			}
		}

		/// <summary>
		/// Liefert zugriff auf ein Mehrsprachiges Objekt
		/// </summary>
		public string JSON_String
		{
			get
			{
				// This merges the single-key JSON objects of all entries into one object. For
				// example, {"ger":"a"} and {"eng":"b"} become {"ger":"a","eng":"b"}.
				StringBuilder result = new StringBuilder("{");

				Dictionary<string, object> keysAdded = new Dictionary<string, object>();
				//Einzeln hinzufügen
				foreach (SprachText i in Texte)
				{
					string json = i.JSON;
					// A JSON string of length 2 or less, such as "{}", has no key and is skipped.
					if (json != null && json.Length > 2)
					{
						ZJson jo = new ZJson(ISOcode.GER, json);
						// Only the first entry for each key is kept, so two languages with the
						// same ISO code do not produce a duplicate JSON key.
						if (!keysAdded.ContainsKey(jo.Keys[0]))
						{
							// The outer braces are cut off and a comma is appended. The last comma
							// is replaced by the closing brace below.
							result.Append(json.Substring(1, json.Length - 2)).Append(',');
							keysAdded.Add(jo.Keys[0], null);
						}
					}
				}

				//Komas am Ende entfernen
				if (result.Length == 1)
				{
					return "";
				}
				else
				{
					result[result.Length - 1] = '}';
					return result.ToString();
				}
			}
		}

		/// <summary>
		/// Liefert zugriff auf ein Mehrsprachiges Objekt
		/// </summary>
		public string JSON_String_Text()
		{
			return new ZJson(User.Current.ISO639_2B, JSON_String).GetString();
		}

		/// <summary>
		/// Liefert zugriff auf ein Mehrsprachiges Objekt in einer fixen Sprache
		/// </summary>
		/// <param name="IC">Flix(weil egal ob Neu/Alt (von mir aus wurscht) die Sprache wird eh ignoriert)</param>
		public string JSON_String_Text(ISOcode IC)
		{
			return new ZJson(User.Current.ISO639_2B, JSON_String).GetString(IC);
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Löscht den Text vollständig
		/// </summary>
		public void Delete()
		{
			// The textzuordnung row is deleted first. Each SprachText.Delete then removes itself
			// from Texte, which is why the loop always takes index 0 until the list is empty.
			User.Current.Datenbankverbindung.DeleteRow("textzuordnung", "TextzuordnungID=" + ID.ToString());
			while (Texte.Count != 0)
			{
				Texte[0].Delete();
			}
		}

		/// <summary>
		/// Initialisiert das Objekt
		/// </summary>
		private void Init()
		{
			DB_Connection dbc = User.Datenbankverbindung;
			id = 0;
			// The empty template table is loaded once and shared by all instances. Each instance
			// gets its own copy through CreateTemplate on the current connection.
			if (base_zdt == null)
			{
				base_zdt = new FenvitoDataTable(dbc, "sprachtext", "SELECT TexteID,SprachID,aText FROM sprachtext WHERE TexteID=0 AND SprachID=0", null, new string[] { "TexteID", "SprachID" });
				base_zdt.AutoInc = false;
			}
			zdt = base_zdt.CreateTemplate(dbc);
		}

		/// <summary>
		/// Prüft, ob der Text gesichert ist
		/// </summary>
		/// <returns>True, wenn der Text gesichert ist</returns>
		public bool IsSaved()
		{
			if (ID == 0)
			{
				return false;
			}
			else
			{
				using (IDataReaderEx Ds = User.Datenbankverbindung.getResultReaderEx("SELECT TextzuordnungID FROM textzuordnung WHERE TextzuordnungID=" + ID.ToString()))
				{
					return Ds.Read();
				}
			}
		}

		/// <summary>
		/// Setzt das Mehrsprachengeüött auf die nächte Standardsprache zurück .. behält aber die TextID
		/// </summary>
		public void Reset()
		{
			// This keeps the identity only as far as Init allows: Init sets id to 0, so the next
			// Save generates a new TexteID.
			Init();
			Texte.Clear();
		}

		/// <summary>
		/// Sichert den Text(die Texte) in die Datenbank
		/// </summary>
		public void Save()
		{
			// Nothing is written when there are no rows, when nothing changed, or in JSON mode.
			if (zdt.RowCount == 0 || !zdt.IsTableModified() || mehrsprachenTextModus == eMehrsprachenTextModus.Json)
			{
				return; //Nicht gespeichert sondern veränderbar somit nocmals nicht duplizierbar
			}
			try
			{
				// On the first save a TexteID is generated and written into column 0 (TexteID) of
				// every row before Update.
				if (id == 0)
				{ //neues Objekt
					id = GenerateID(User.Datenbankverbindung);
					zdt.First();
					while (!zdt.EOF)
					{
						zdt[0] = id;
						zdt.Next();
					}
				}
				zdt.Update();
			}
			catch (Exception Fehler)
			{
				// Any database error is wrapped with a translated message; the original exception
				// is kept as the inner exception.
				throw new ApplicationException("Fehler beim Speichern des Textes.".Translate(), Fehler);
			}
		}

		/// <summary>
		/// Feststellen ob eine Sprache vorhanden ist
		/// </summary>
		/// <param name="SprachID">Sprachid</param>
		/// <returns></returns>
		public bool SpracheVorhanden(int SprachID)
		{
			foreach (SprachText st in Texte)
			{
				if (st.SprachID == SprachID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Feststellen ob eine Sprache vorhanden ist
		/// </summary>
		/// <param name="SpracheiD">Liste mit Sprachids</param>
		/// <returns></returns>
		public bool SprachelISTEVorhanden(List<int> SpracheiD, out int id)
		{
			// The outer loop runs over Texte, so the first matching entry in Texte decides, not
			// the order of SpracheiD. If nothing matches, id is 0.
			foreach (SprachText st in Texte)
			{
				foreach (int leste in SpracheiD)
				{
					if (st.SprachID == leste)
					{
						id = leste;
						return true;
					}
				}
			}
			id = 0;
			return false;
		}

		/// <summary>
		/// wenn eine Sprache fehlt, wird sie von hier geholt
		/// </summary>
		/// <param name="SprachkürzelISO"></param>
		/// <param name="csvDefaultCultureNames"></param>
		/// <returns></returns>
		public int GrundSprache(string SprachkürzelISO, string csvDefaultCultureNames)
		{
			// Only the part before the first hyphen is used. For example, "de-AT" gives "de".
			string[] sp = csvDefaultCultureNames.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

			if (sp.Length > 0 && sp[0] != null)
			{
				string ersteTeil = sp[0];
				//resultat ist nicht vollständig. in sprache kann es mehrere ergebnis geben wegenn griechisch
				return Convert.ToInt32(WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.getScalar("SELECT " + User.Current.Datenbankverbindung.Functions.SQL_Cache.ExpressionString + " glSprachID FROM Sprache WHERE ISO639_2B=" + DbTools.ValueToDBValue(SprachkürzelISO) + " AND csvDefaultCultureNames=" + DbTools.ValueToDBValue(ersteTeil)));
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// wenn die sprache fehlt, wird hier eine aus sprache gesucht. mit dem gleichen iso639_2B kürzel.. aber nicht unbedingt die richtige
		/// sprache, kann etwas anderes sein .... aber eine nähe entsteht nur das auge macht den knchen nicht satt
		/// </summary>
		/// <param name="SprachkürzelISO"></param>
		/// <param name="csvDefaultCultureNames"></param>
		/// <returns></returns>
		public List<int> Naehesprache(string SprachkürzelISO, string csvDefaultCultureNames)
		{
			List<int> Liste = new List<int>();

			string[] sp = csvDefaultCultureNames.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

			if (sp.Length > 0 && sp[0] != null)
			{
				string ersteTeil = sp[0];
				//resultat ist nicht vollständig. in sprache kann es mehrere ergebnis geben wegenn griechisch
				int nGl;
				// The prefix match returns every language whose culture names start with the first
				// part. For example, "de" would match "de-AT" and "de-CH".
				using (IDataReaderEx rdr = WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx("SELECT glSprachID FROM sprache WHERE ISO639_2B=" + DbTools.ValueToDBValue(SprachkürzelISO) + " AND csvDefaultCultureNames LIKE " + DbTools.ValueToDBValue(ersteTeil + "%")))
				{
					while (rdr.Read())
					{
						nGl = rdr.GetNullsafeInt("glSprachID");
						Liste.Add(nGl);
					}
				}
			}
			return Liste;
		}
		#endregion

		#region Kopierfuntionen
		/// <summary>
		/// Dupliziert und sichert den Text, als Neuen Text. Der Text ist danach gesichert
		/// </summary>
		/// <param name="DbConn">Verwendete Datenbasisverbindung</param>
		/// <param name="TexteID">zu duplizierende TexteID</param>
		/// <returns>Texte ID des duplizierten Textes</returns>
		public static int Duplicate(DB_Connection DbConn, int TexteID)
		{
			// The new textzuordnung id and the copied sprachtext rows are created in one
			// transaction. Each copied row gets the new TexteID and keeps its SprachID and aText.
			DbConn.BeginTransaction();
			int Id = GenerateID(DbConn);
			DbConn.InsertSelect("sprachtext", "Sprachtext", "TexteID=" + TexteID.ToString(), new Parameter("TexteID", Id));
			DbConn.Commit();
			return Id;
		}

		/// <summary>
		/// Lässt Texte generieren
		/// </summary>
		/// <param name="DbConn">Datenbankverbindung</param>
		/// <returns>Id des generierten Textes</returns>
		private static int GenerateID(DB_Connection DbConn)
		{
			try
			{
				// Any failure is passed on to the caller; the DbConn parameter is not used for this insert.
				return User.Current.Datenbankverbindung.InsertValues_ID("Textzuordnung");
			}
			catch
			{
				throw;
			}
		}
		#endregion
	}

	#region SprachText
	/// <summary>
	/// Objekt für die verschiedenen Sprachen.
	/// </summary>
	public class SprachText
	{
		/// <summary>
		/// Eltern Objekt, welchem dieser Text mit anderen zugehörig ist
		/// </summary>
		private MehrsprachenText mst;

		/// <summary>
		/// Enthält den Bezügt auf das Resultset bei dem dieser Eintrag hineingehört
		/// </summary>
		internal FenvitoDataRow zdr;

		/// <summary>
		///Sprache oder das Sprachkürzel
		/// </summary>
		private string sprache;

		/// <summary>
		///Text nicht RTF
		/// </summary>
		private string text;

		/// <summary>
		/// ISOcode
		/// </summary>
		private ISOcode isoCode = ISOcode.Invalid;


		/// <summary>
		/// Kopierkonstruktor
		/// </summary>
		/// <param name="Mst">Eltern Objekt</param>
		/// <param name="Zdr">Resultetzlistenzeiger</param>
		public SprachText(MehrsprachenText Mst, FenvitoDataRow Zdr)
		{
			mst = Mst;
			// The new object cannot already be in the list, since this is a fresh reference and
			// SprachText does not override Equals. Adding it here registers it with the parent.
			if (mst.Texte.Contains(this))
			{
				throw new InvalidOperationException("Ein Sprachtext darf nur einmal existieren!".Translate());
			}
			mst.Texte.Add(this);
			zdr = Zdr;
		}

		/// <summary>
		/// Kopierkonstruktor
		/// </summary>
		/// <param name="Mst">Eltern Objekt</param>
		/// <param name="SprachID">SpracheIDB_Texte</param>
		public SprachText(MehrsprachenText Mst, int SprachID)
		{
			mst = Mst;
			if (mst.Texte.Contains(this))
			{
				throw new InvalidOperationException("Ein SprachText darf nur einmal existieren!".Translate());
			}

			mst.Texte.Add(this);
			// A new empty row is added to the parent table. Setting Text to "" stores an empty RTF
			// or plain text, depending on the mode.
			zdr = mst.zdt.AddDataRow();
			TexteID = mst.ID;
			this.SprachID = SprachID;
			Text = "";
		}

		/// <summary>
		/// Kopierkonstruktor
		/// </summary>
		/// <param name="Mst">Eltern Objekt</param>
		/// <param name="SprachID">SpracheIDB_Texte</param>
		/// <param name="Sprache">SprachenName im Klar</param>
		public SprachText(MehrsprachenText Mst, int SprachID, string Sprache) : this(Mst, SprachID)
		{
			sprache = Sprache;
		}

		/// <summary>
		/// Kopierkonstruktor
		/// </summary>
		/// <param name="Mst">Eltern Objekt</param>
		/// <param name="SprachText">Kopiertes Objekt</param>
		public SprachText(MehrsprachenText Mst, SprachText SprachText)
		{
			mst = Mst;
			if (mst.Texte.Contains(this))
			{
				throw new InvalidOperationException("Ein SprachText darf nur einmal existieren!".Translate());
			}

			mst.Texte.Add(this);
			zdr = mst.zdt.AddDataRow();
			TexteID = SprachText.TexteID;
			SprachID = SprachText.SprachID;
			Rtf = SprachText.Rtf;
			// Save is called right away, but it only writes when the row is modified.
			Save();
		}
		#region Properties
		public ISOcode ISOcode => isoCode;

		/// <summary>
		/// SprachenID des Textes
		/// </summary>
		public int SprachID
		{
			get
			{
				int Ergebnis = zdr.GetInt32("SprachID");
				// The ISO code is loaded lazily the first time a loaded row's SprachID is read.
				if (isoCode == ISOcode.Invalid)
				{
					ISOcode_laden(Ergebnis);
				}
				return Ergebnis;
			}
			set
			{
				zdr["SprachID"] = value;
				ISOcode_laden(value);
			}
		}

		/// <summary>
		/// TexteID des Textes
		/// </summary>
		public int TexteID
		{
			get
			{
				return zdr.GetInt32("TexteID");
			}
			set
			{
				zdr["TexteID"] = value;
			}
		}

		public string Rtf
		{
			get
			{
				return zdr.GetString("aText");
			}
			set
			{
				// The plain text is always derived from the given RTF. In RTF mode the RTF is
				// stored; otherwise the plain text is stored. A null value becomes an empty RTF
				// document or "".
				text = Converter.ConvertRtfToText(value);
				zdr["aText"] = mst.RtfModus ? (value == null ? Converter.ConvertTextToRtf("") : value) : value == null ? "" : text;
			}
		}

		public bool RtfModus => mst.RtfModus;

		/// <summary>
		/// Bezeichnung der Sprache
		/// </summary>
		public string Sprache
		{
			get
			{
				return sprache;
			}
			set
			{
				sprache = value;
			}
		}

		/// <summary>
		/// Text in Klar
		/// Falls die RTF-Property gesetzt wird, muss Text ebenfalls gesetzt werden.
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// Setting the same text again does not touch the stored value.
				if (text != value)
				{
					text = value;
					Rtf = Converter.ConvertTextToRtf(value);
				}
			}
		}

		public string JSON
		{
			get
			{
				return new ZJson(zdr.GetString("aText"), isoCode).JSON;
			}
		}
		#endregion
		#region Methoden
		/// <summary>
		/// Löscht den Text
		/// </summary>
		public void Delete()
		{
			mst.User.Datenbankverbindung.nonquery("DELETE FROM sprachtext WHERE TexteID=" + TexteID.ToString() + " AND SprachID=" + SprachID.ToString());
			mst.Texte.Remove(this);
			zdr.Delete();
		}

		/// <summary>
		///Sicher den Text, falls dieser Veränderung aufweist.
		/// </summary>
		public void Save()
		{
			if (!zdr.IsModified)
			{
				return;
			}
			// The text is stored as RTF in RTF mode and as plain text otherwise, matching the Rtf
			// setter.
			mst.User.Datenbankverbindung.nonquery("UPDATE sprachtext SET aText=? WHERE TexteID=" + TexteID.ToString() + " AND SprachID=" + SprachID.ToString(), new Parameter("aText", mst.RtfModus ? Rtf : text));
		}

		private void ISOcode_laden(int ID)
		{
			if (ID <= 0)
			{ //Standartwert
				isoCode = ISOcode.Invalid;
			}
			else
			{
				DB_Connection dbc = User.Current.Datenbankverbindung;
				string ISO639_2B = dbc.gettext("SELECT " + dbc.Functions.SQL_Cache.ExpressionString + " ISO639_2B FROM sprache WHERE glSprachID=" + ID.ToString());
				// Anything other than a 3-letter code is replaced by "@@@" before it is passed to
				// ISOcode.
				if (ISO639_2B == null || ISO639_2B.Length != 3)
				{
					ISO639_2B = "@@@";
				}
				isoCode = new ISOcode(ISO639_2B);
			}
		}
		#endregion
	}
	#endregion

	#region SprachTextXML
	/// <summary>
	/// Klasse für den Import und Export von Sprachtexten. Sollte aufgrund dem Sourcecode nur importiert werden
	/// </summary>
	public class SprachTextXML
	{
		#region Properties
		/// <summary>
		///TexteID des Textes
		/// </summary>
		public int TexteID;

		/// <summary>
		/// rtf
		/// </summary>
		public string aText = "";

		/// <summary>
		/// Bezeichnung der Sprache
		/// </summary>
		public string Sprache = "";
		#endregion

		/// <summary>
        /// Konstruktor infolge eines Datasets
        /// </summary>
        /// <param name="dt">ds.Tables[TableName]</param>
        /// <param name="index">Position der Daten im Resultset</param>
		public SprachTextXML(System.Data.DataTable dt, int index)
		{
			// The column types must be int for TexteID and string for the others, as AddSprachtext
			// creates them; otherwise the casts throw.
			TexteID = (int)dt.Rows[index][dt.Columns[ColName_TexteID]];
			Sprache = (string)dt.Rows[index][dt.Columns[ColName_Sprache]];
			aText = (string)dt.Rows[index][dt.Columns[ColName_aText]];
		}

		/// <summary>
		/// Generiert die Mehrsprachiketen von einer Sprache
		/// </summary>
		/// <param name="ds">Dataset</param>
		/// <param name="rtf">RTF</param>
		/// <param name="texteID">TexteID</param>
		/// <param name="sprache">Sprachkürzel ISO639_2B</param>
		public static void AddSprachtext(System.Data.DataSet ds, string rtf, int texteID, string sprache)
		{
			System.Data.DataTable dt;
			System.Data.DataColumn cTextID, cSprache, cText;
			// The table and its columns are created on the first call and reused afterwards, so
			// every call appends one row.
			if (ds.Tables.Contains(TableName))
			{
				dt = ds.Tables[TableName];
				cTextID = dt.Columns[ColName_TexteID];
				cSprache = dt.Columns[ColName_Sprache];
				cText = dt.Columns[ColName_aText];
			}
			else
			{
				dt = new System.Data.DataTable(TableName);
				cTextID = dt.Columns.Add(ColName_TexteID, typeof(int));
				cSprache = dt.Columns.Add(ColName_Sprache, typeof(string));
				cText = dt.Columns.Add(ColName_aText, typeof(string));
				ds.Tables.Add(dt);
			}
			System.Data.DataRow dr = dt.NewRow();
			dr[cTextID] = texteID;
			dr[cSprache] = sprache;
			dr[cText] = rtf;
			dt.Rows.Add(dr);
		}

		public static readonly string ColName_aText = Tables.Sprachtext.aText.ColumnName.ToUpper();
		/// <summary>
		/// This column holds the ISO639_2B language code rather than a database column, which is
		/// why its name has no Tables counterpart.
		/// </summary>
		public static readonly string ColName_Sprache = "_SPRACHE"; //Eigentlich Fremdname
		public static readonly string ColName_TexteID = Tables.Sprachtext.TexteID.ColumnName.ToUpper();
		public static readonly string TableName = ((Table)Tables.Sprachtext).TableName.ToUpper();
	}
	#endregion
}
