/*
 * Represents one entry in a record's change history, stored in the History table. A new entry
 * takes the current user's ID and name and the database's current time. It can also take a source
 * record whose text becomes the stored value on save. A loaded entry takes all of these from a
 * reader row. Saving writes field, value, status, time and user. For a new entry it also inserts a
 * row into the link table named by the History object, joining the parent record to the entry's
 * ID. Änderungsgrund builds a German description from status, field and value for display.
 */
using System;

namespace WindowsControlLibrary.Änderungsverfolgung
{
	/// <summary>
	/// Ein Eintrag in der Änderungshistorie eines Datensatzes.
	/// </summary>
	public class HistoryEntry : Fenvito.Base.FenvitoDatenklasse
	{
		private int userID;
		private ÄnderungsStatus status;
		private History history;
		private DatabaseLibrary.JSON.ZJson ursprungsDatensatz;
		public string Bezeichnung;
		public string Modul;
		private string username = "";
		/// <summary>
		/// The default time comes from the database connection, not the local clock. For entries
		/// read from a reader, LoadFields replaces it with the stored dateZeit.
		/// </summary>
		private DateTime zeit = Benutzerverwaltung.User.Current.Datenbankverbindung.GetDateTime();
		private string feld = "";
		private string wert = "";

		internal HistoryEntry(DatabaseLibrary.Base.IDatensatz parent, History history)
			: base(parent)
		{
			this.history = history;
			userID = Benutzerverwaltung.User.Current.ID;
			username = Benutzerverwaltung.User.Current.VollName;
		}

		internal HistoryEntry(DatabaseLibrary.Base.IDatensatz parent, History history, DatabaseLibrary.JSON.ZJson ursprungsDatensatz)
			: this(parent, history)
		{
			this.ursprungsDatensatz = ursprungsDatensatz;
		}

		/// <summary>
		/// The ID comes from the HistoryID column. User ID and name are not taken from the current
		/// user here; LoadFields reads them from the row.
		/// </summary>
		internal HistoryEntry(DatabaseLibrary.Base.IDatensatz parent, DatabaseLibrary.IDataReaderEx rd, History history)
			: base(parent, rd, rd.GetInt32("HistoryID"))
		{
			this.history = history;
		}

		protected override void CreateEntityParameter(WindowsControlLibrary.Base.Helper.EntityParams parms)
		{
			parms.Tabelle = Fenvito.Dal.Schema.Tables.History;
			parms.EntityGeschlecht = WindowsControlLibrary.Base.Helper.Geschlecht.Weiblich;
		}

		protected override DatabaseLibrary.Parameter[] GetSaveFields()
		{
			// When a source record was supplied, its ToString text is assigned through the Wert
			// setter. It is flattened and cut to 300 characters before being saved, so Wert shows
			// that text afterwards as well.
			return new DatabaseLibrary.Parameter[]
			{
				new DatabaseLibrary.Parameter("aFeld", Feld),
				new DatabaseLibrary.Parameter("aWert", ursprungsDatensatz == null ? Wert : (Wert = ursprungsDatensatz.ToString())),
				new DatabaseLibrary.Parameter("eStatus", status),
				new DatabaseLibrary.Parameter("dateZeit", Zeit),
				new DatabaseLibrary.Parameter("UserID", userID)
			};
		}

		protected override void LoadFields(DatabaseLibrary.IDataReaderEx rd)
		{
			feld = rd.GetString("aFeld");
			wert = rd.GetString("aWert");
			zeit = rd.GetDateTime("dateZeit");
			status = ÄnderungsStatus.GetByID(rd.GetInt32("eStatus"));
			userID = rd.GetInt32("UserID");
			// The Username column is read alongside the History columns, so the query feeding this
			// reader must supply it.
			username = rd.GetString("Username");
		}

		protected override void SaveAdditionalData()
		{
			// The link row is written only for new entries. It pairs the parent record with this
			// entry's ID in the columns named by history.DatensatzFK and history.HistoryFK.
			if (IsNew)
			{
				Db.InsertValues(history.HistoryFK.Table.TableName, new DatabaseLibrary.Parameter[]
				{
					new DatabaseLibrary.Parameter(history.DatensatzFK.ColumnName, Parent),
					new DatabaseLibrary.Parameter(history.HistoryFK.ColumnName, ID)
				});
			}
		}

		public string UserName
		{
			get { return username; }
		}

		public DateTime Zeit
		{
			get { return zeit; }
		}

		internal string Feld
		{
			get { return feld; }
			set { feld = value; }
		}

		internal string Wert
		{
			get
			{
				// The getter also normalises the stored text and writes it back, so values loaded
				// from the database are cleaned on first read. A 350-character text becomes its
				// first 300 characters plus "...", 303 in all. Later reads keep those same 303
				// characters, because the cut takes the same first 300.
				if (wert == null || wert == "")
					return "";
				if (wert.Length > 300)
					wert = wert.Substring(0, 300) + "...";
				return wert = wert.Replace('\n', ' ').Replace("\r", "").Replace('\t', ' ');
			}
			set
			{
				if (value == null || value == "")
				{
					wert = "";
					return;
				}
				// Line breaks and tabs are replaced before the length check, so the 300-character
				// limit applies to the flattened text.
				wert = value.Replace('\n', ' ').Replace("\r", "").Replace('\t', ' ');
				if (wert.Length > 300)
					wert = wert.Substring(0, 300) + "...";
			}
		}

		internal ÄnderungsStatus ÄnderungsStatus
		{
			get { return status; }
			set { status = value; }
		}

		public string Änderungsgrund
		{
			get
			{
				// DatensatzErstellt with a non-empty value means the record was created as a copy
				// of that value. Without a History object the entity name falls back to
				// "Datensatz". A status not matched by any branch throws
				// InvalidOperationException.
				if (ÄnderungsStatus == ÄnderungsStatus.DatensatzErstellt && string.IsNullOrEmpty(Wert))
					return (history == null ? "Datensatz" : history.EntityParams.EntityBezeichnung) + " wurde erstellt";
				if (ÄnderungsStatus == ÄnderungsStatus.DatensatzErstellt && !string.IsNullOrEmpty(Wert))
					return (history == null ? "Datensatz" : history.EntityParams.EntityBezeichnung) + " wurde als Kopie von " + Wert + " erstellt";
				if (ÄnderungsStatus == ÄnderungsStatus.DatensatzGelöscht)
					return (history == null ? "Datensatz" : history.EntityParams.EntityBezeichnung) + " wurde gelöscht";
				if (ÄnderungsStatus == ÄnderungsStatus.DatensatzKopiert)
					return (history == null ? "Datensatz" : history.EntityParams.EntityBezeichnung) + " wurde kopiert (Original: " + Wert + ")";
				if (ÄnderungsStatus == ÄnderungsStatus.FeldGeändert)
					return Feld + " wurde auf '" + Wert + "' gesetzt";
				if (ÄnderungsStatus == ÄnderungsStatus.UnbekannteÄnderung)
					return Feld + " wurde geändert";
				if (ÄnderungsStatus == ÄnderungsStatus.ItemGelöscht)
					return Feld + " '" + Wert + "' wurde gelöscht";
				if (ÄnderungsStatus == ÄnderungsStatus.ItemHinzugefügt)
					return Feld + " '" + Wert + "' wurde hinzugefügt";
				if (ÄnderungsStatus == ÄnderungsStatus.ItemGeändert)
					return Feld + " '" + Wert + "' wurde geändert";
				throw new InvalidOperationException("Unbekannter Änderungsstatus");
			}
		}
	}
}
