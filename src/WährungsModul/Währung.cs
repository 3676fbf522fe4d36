using System;
using System.Text;
using System.Collections;
using DatabaseLibrary;
using System.Data;
using System.Data.Common;

using DatabaseLibrary.Base;
using DatabaseLibrary.Connections;

namespace WährungsModul
{
	/// <summary>
	/// IDatensatz für Währungen
	/// ehemals Währungsbasis
	/// </summary>
    public class Währung : IDatensatz, IDatabaseRow
    {
		private Fenvito.Änderungsverfolgung.History history;

        private DatabaseLibrary.DB_Connection dbConn;
        bool modified;
        bool isnew;
		bool deleted;

        int währungID;
        string wKZ = "";
        decimal kurs;
        string bezeichnung = "";
        string kurzbez = "";
        int nachkommastellen;
		DateTime stand;
        public decimal Tag;
        string zwischenRunden = "";

		/// <summary>
		/// Neue Währung anlegen
		/// </summary>
		public Währung(DatabaseLibrary.DB_Connection dbConn)
		{
			try
			{
				this.dbConn =dbConn;
				this.isnew = true;
				// The ID is reserved up front; the row itself is inserted only on the first Save.
				this.währungID = dbConn.NextAvailableID("waehrung", "WaehrungID");

				this.History.LogCreation();
			}
			catch(Exception ex)
			{
				this.dbConn.Rollback();
				throw ex;
			}
		
		}

		/// <summary>
		/// Erzeugt eine neue Instanz der Währungsbasis<br/>
		/// und lädt Daten aus der Datenbank.
		/// </summary>
		/// <param name="dbConn"></param>
		/// <param name="WährungsID">Währung die geladen werden soll</param>
		private Währung(DatabaseLibrary.DB_Connection dbConn, int WährungsID)
		{
			try
			{
				this.dbConn =dbConn;
				// History is turned off while fields are set, so loading records no changes;
				// finally turns it back on even on error.
				History.Enabled = false;
				
				// ID 0 means the tenant's default currency.
				if ( WährungsID == 0)
				{
					währungID = Benutzerverwaltung.User.Current.Mandant.WährungID; 
				}
				else
				{
					währungID = WährungsID;
				}

				using (IDataReaderEx rd = dbConn.getResultReaderEx("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" * FROM waehrung WHERE WaehrungID="+währungID.ToString()))
				{
                    if (!rd.Read()) throw new Exception(Fenvito.Globalization.Sprachtools.Translate("Der Datensatz \"{0}\" konnte nicht gefunden werden", währungID));
					bezeichnung = rd.GetString("aWaehrung");
					kurzbez = rd.GetString("aKuerzel");
					kurs = rd.GetDecimal("fpKurs");
					nachkommastellen = rd.GetInt32("Nachkommastellen");
					zwischenRunden = rd.GetString("ZwischenRunden");
					// Goes through the WKZ setter, which is safe here only because history is
					// disabled at this point.
					WKZ = rd.GetString("aWKZ");
					stand = rd.GetDateTime("dateAktDatum");

				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				History.Enabled = true;
			}
        }

		/// <summary>
		/// Lädt die Währung mit der Angegebenen ID <br/>
		/// Falls sich die Währung schon im Cache befindet<br/>
		/// wird Sie von dort geholt. Falls nicht wird Sie<br/>
		/// in den Cache geladen<br/>
		/// </summary>
		/// <param name="währungID"></param>
		/// <returns></returns>
		public static Währung GetByID(int währungID)
		{
			// With caching off, every call reloads from the database.
			if ( ht_cache == null)
				return new Währung(Benutzerverwaltung.User.Current.Datenbankverbindung, währungID);

			if (ht_cache.ContainsKey(währungID))
				return (Währung)ht_cache[währungID];
			Währung w = new Währung(Benutzerverwaltung.User.Current.Datenbankverbindung, währungID);

			// A cache hit returns the same shared instance, so edits on it are visible to every
			// caller.
			if (ht_cache != null &&  !ht_cache.ContainsKey(währungID))
						ht_cache.Add(währungID,w);
			return w;
		}

        public static Währung LoadByKurzbez(string wkz, bool nullSafe)
        {
            using (IDataReaderEx rd = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx("SELECT waehrungid FROM waehrung WHERE aKuerzel='" + 
                DatabaseLibrary.DbTools.Escape(wkz) + "'"))
            {
                if (rd.Read())
                {
                    return new Währung(Benutzerverwaltung.User.Current.Datenbankverbindung, rd.GetInt32("waehrungid"));
                }
            }
            // nullSafe true returns the tenant currency when the code is not found; false returns
            // null.
            if (!nullSafe) return null;
            else return Benutzerverwaltung.User.Current.Mandant.Währung;
        }


		/// <summary>
		/// Wie Get byID nur das wenn die Währungsbasis nicht geladen werden kann
		/// die Standardwährungbasis zurückgegeben wird
		/// </summary>
		/// <param name="währungID"></param>
		/// <returns></returns>
		public static Währung GetByIDnullSafe(int währungID)
		{
			// Any load failure falls back to the tenant currency. That fallback is not
			// cached under the requested ID.
			if ( ht_cache == null)
				try
				{
                    return new Währung(Benutzerverwaltung.User.Current.Datenbankverbindung, währungID);
				}
				catch
				{
					return Benutzerverwaltung.User.Current.Mandant.Währung;
				}
			if (ht_cache.ContainsKey(währungID))
				return (Währung)ht_cache[währungID];
			Währung w;
				
			try
			{
				w = new Währung(Benutzerverwaltung.User.Current.Datenbankverbindung, währungID);
			}
			catch
			{
				return Benutzerverwaltung.User.Current.Mandant.Währung;
			}
			if (ht_cache != null &&  !ht_cache.ContainsKey(währungID))
						ht_cache.Add(währungID,w);
			return w;
		}
		static System.Collections.Hashtable ht_cache;

		/// <summary>
		/// Legt fest ob Standardwährungen im<br/>
		/// Cache zwischengespeichert werden.
		/// </summary>
		public static bool  CacheDataFromDB_Währung
		{
			get
			{
				return !(ht_cache == null);
			}
			set
			{
				// Switching the cache off discards all cached entries; switching it on starts with
				// an empty cache.
				if ( !value && ht_cache != null) ht_cache = null;
				else if ( value && ht_cache == null) ht_cache = new Hashtable();
			}
		}


		public static Währung GetByTag( string kurzBez)
		{
            var db = Benutzerverwaltung.User.Current.Datenbankverbindung;
            var comp = db.Functions.Like_CI.ExpressionString;
			// Case-insensitive match on either the short code or the name. getScalar returns the
			// first hit's ID, or null when there is none.
			object randomID = db.getScalar("SELECT "+db.Functions.SQL_Cache.ExpressionString+" WaehrungID FROM waehrung WHERE aKuerzel "+comp+" ? OR aWaehrung "+comp+" ?", 
				new Parameter("aKuerzel", kurzBez), new Parameter("aWaehrung", kurzBez));
			
			if (randomID != null) 
				return new Währung(db, Convert.ToInt32(randomID));
			else 
				return null;

		}

		/// <summary>
		/// Änderungsverfolgung der Währung
		/// </summary>
		public Fenvito.Änderungsverfolgung.History History
		{
			get
			{
				if ( history == null)
					history = new WährungHistory(this);
				return history;
			}
		}
		
		/// <summary>
		/// gibt die Bezeichnung zurück
		/// </summary>
        public string Bezeichnung
        {
            get
            {
                return bezeichnung;
            }
            set
            {
                this.History.OnUpdateValue("Bezeichnung", this.bezeichnung, value);
                this.bezeichnung = value;
            }
        }
		
		/// <summary>
		/// Gibt die Kurzbezeichnung zurück
		/// </summary>
		public string Kurzbez
		{
            get
            {
                return kurzbez;
            }
            set
            {
                this.History.OnUpdateValue("Kurzbeichnung", this.kurzbez, value);
                this.kurzbez = value;
            }
		}

		/// <summary>
		/// Kurs<br/>
		/// gibt den Kurs als decimal zurück
		/// </summary>
		public decimal Kurs
		{
            get
            {
                // A stored rate of 0 reads as 1, so conversions never multiply by zero. Save
                // therefore writes 1 in place of 0.
                if (kurs == 0) return 1;
                else return kurs;
            }
            set
            {
                this.History.OnUpdateValue("Kurs", this.kurs, value);
                this.kurs = value;
            }
		}

		/// <summary>
		/// Nachkommastellen
		/// </summary>
		public int Nachkommastellen
		{
            get
            {
                return nachkommastellen;
            }
            set
            {
                this.History.OnUpdateValue("Nachkommastellen", this.nachkommastellen, value);
                this.nachkommastellen = value;
            }
		}

		/// <summary>
		/// Stand<br/>
		/// letztes Änderungsdatum
		/// </summary>
		public DateTime Stand
		{
            get
            {
                return stand;
            }
            set
            {
                this.History.OnUpdateValue("Stand", this.stand, value);
                this.stand = value;
            }
		}
		
		/// <summary>
		/// Zwischenrunden
		/// </summary>
		public string ZwischenRunden
		{
            get
            {
                return zwischenRunden;
            }
            // Unlike the other setters, this one is not recorded in the history.
            set
            {
                this.zwischenRunden = value;
            }
		}
		
		/// <summary>
		/// Gibt das Währungskennzeichen zurück
		/// </summary>
		public string WKZ
		{
            get
            {
                // Falls back to Kurzbez when no WKZ is stored, so Save writes Kurzbez into aWKZ.
                if (!string.IsNullOrEmpty(wKZ)) return wKZ;
                else return this.Kurzbez;
            }
            set
            {
                this.History.OnUpdateValue("Kennzeichen", this.wKZ, value);
                this.wKZ = value;
            }
		}

		/// <summary>
		/// Gibt die WährungsID zurück
		/// </summary>
		public int ID
		{
			get
			{
				return this.währungID;
			}
		}

		/// <summary>
		/// Ob der Datensatz neu angelegt wurde.
		/// </summary>
		public bool IsNew
		{
			get
			{
				return this.isnew;
			}
		}

		/// <summary>
		/// Ob das Objekt gelöscht wurde
		/// </summary>
		public bool Deleted
		{
			get 
			{
				return this.deleted;
			}
		}

		/// <summary>
		/// Gibt ein bool zurück ob der Datensatz geändert wurde.
		/// </summary>
		public bool Modified
		{
			get 
			{
				return this.modified;
			}
		}

		/// <summary>
		/// Ändern-Status auf Modifiziert setzen.
		/// </summary>
		public void SetModified()
		{
			this.modified = true;
		}
		/// <summary>
		/// Datensatz in DB speichern
		/// </summary>
		public void Save()
		{
			try
			{
				dbConn.BeginTransaction();

				// A new record is first inserted with the ID only, then the UPDATE fills every
				// column in the same transaction.
				if (this.isnew) dbConn.nonquery("INSERT INTO waehrung (WaehrungID) VALUES (" + währungID + ")");
				dbConn.UpdateValues("waehrung", "WaehrungID=" + währungID,
					new Parameter("aWaehrung", Bezeichnung),
					new Parameter("aKuerzel", Kurzbez),
					new Parameter("fpKurs", Kurs),
					new Parameter("NachkommaStellen", Nachkommastellen),
					new Parameter("ZwischenRunden", ZwischenRunden),
					new Parameter("aWKZ", WKZ),
					new Parameter("dateAktDatum", Stand));

				this.History.Save();

				dbConn.Commit();
				// Flags are reset only after Commit, so a failed save leaves the record still new
				// and modified.
				this.modified = false;
				this.isnew = false;
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
		}

		/// <summary>
		/// Datensatz in DB löschen
		/// </summary>
		public void Delete()
		{
			try
			{
				dbConn.BeginTransaction();
				dbConn.nonquery("DELETE FROM waehrung WHERE WaehrungID="+währungID);
				this.History.Delete();
				dbConn.Commit();
				this.deleted = true;
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
		}

		/// <summary>
		/// Wird aufgerufen wenn der Datensatz nicht gespeichert werden soll
		/// </summary>
		public void Reject()
		{
			// For a new, never-saved currency, Delete affects no row but still logs history.
			if(isnew) 
				Delete();
			modified = false;
			this.History.Reject();
		}
		/// <summary>
		/// Gibt die Kurzbez zurück
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Kurzbez;
		}

	}


	/// <summary>
	/// Wird im Währungsmodul an den onUpdateCalcEventhandler übergeben<br/>
	/// Enthält Informationen die  auf bestimmbare Controls angewendet<br/>
	/// werden sollen.
	/// </summary>
	public class UpdateWährung
	{
		public string Currency;
		public decimal Rate;

		public UpdateWährung(string cur, decimal rate)
		{
			Currency = cur;
			Rate = rate;
		}
	}
}
