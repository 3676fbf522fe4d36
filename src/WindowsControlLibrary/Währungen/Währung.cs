/*
 * Währung is one row of the waehrung table: a currency with a label, a short label, a rate against
 * the Mandant currency, decimal places, a key code and two dates. Each property setter reports the
 * old and new value to a lazily created WährungHistory before storing the new one; Save and Delete
 * wrap the row change and the history change in one transaction on the connection taken from the
 * User. Existing rows are opened only through the static accessors. These build a fresh object on
 * each call or, while CacheDataFromDB_Währung is on, reuse one instance per requested ID from a
 * static table. The static conversion helpers compute amounts through each currency's rate against
 * the Mandant currency.
 */
using System;
using System.Collections;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Base.UserControls;
using WindowsControlLibrary.Änderungsverfolgung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.ToolClasses;
using Fenvito.Dal.Schema;
using ErrorHandling;
using WindowsControlLibrary.Base.Helper;

namespace WindowsControlLibrary.Währungen
{
    public class Währung : IDatensatz, IDatabaseRow
    {
        public decimal Tag;

        /// <summary>
        /// Der Kurs der Mandantenwährung zu dieser Währung
        /// </summary>
        private decimal kursmandantenWährung;

        private DB_Connection dbConn;
        History history;
        private DateTime referenzdatum;
        private FenvitoDate aktualisierungsdatum;
        private string bezeichnung = "";
        private string kurzbez = "";
        private string wKZ = "";
        private bool isnew;
        private bool deleted;
        private bool modified;
        private int währungID;
        private int nachkommastellen;
        private User user;

        /// <summary>
        /// Null means caching is off; keys are the requested IDs and values the loaded instances,
        /// shared by every caller in the process.
        /// </summary>
        private static Hashtable ht_cache;

        #region Konstruktoren

        public static readonly int KursNKS = 6;

        /// <summary>
        /// Neue Währung erstellen
        /// </summary>
        /// <param name="User">User mit dem die Operation getätigt werden soll</param>
        public Währung(User User)
        {
            // The ID is reserved before any row exists; the row itself is inserted only by the
            // first Save, which checks isnew.
            try
            {
                user = User;
                isnew = true;
                dbConn = user.Datenbankverbindung;
                währungID = dbConn.NextAvailableID("waehrung", "WaehrungID");
                History.LogCreation();
            }
            catch (Exception e)
            {
                dbConn.Rollback();
                throw e;
            }
        }

        /// <summary>
        /// Festehende Währung mit der ID ID öffnen
        /// </summary>        
        /// <param name="User">User mit dem die Operation getätigt werden soll</param>
        /// <param name="WährungsID">ID der zu öffnenden Währung</param>
        private Währung(User User, int WährungsID)
        {

            try
            {
                user = User;
                dbConn = user.Datenbankverbindung;

                // History is switched off while the row is read, and the finally block turns it
                // back on even when the lookup fails.
                History.Enabled = false;

                if (WährungsID == 0)
                {
                    // ID 0 opens the Mandant's own currency, looked up through User.Current rather
                    // than the User passed in.
                    währungID = User.Current.Mandant.WährungID;
                }
                else
                {
                    währungID = WährungsID;
                }

                using (IDataReaderEx reader = dbConn.getResultReaderEx($"SELECT {dbConn.Functions.SQL_Cache.ExpressionString} * FROM waehrung WHERE WaehrungID={währungID}"))
                {

                    // A missing row throws; the catch below turns every failure into an
                    // ApplicationException that keeps only the message, which the nullSafe
                    // accessors catch.
                    if (!reader.Read())
                    {
                        throw new Exception(Sprachtools.Translate("Der Datensatz \"{0}\" konnte nicht gefunden werden", währungID));
                    }

                    bezeichnung = reader.GetString("aWaehrung");
                    kurzbez = reader.GetString("aKuerzel");
                    kursmandantenWährung = reader.GetDecimal("fpKurs");
                    nachkommastellen = reader.GetInt32("Nachkommastellen");
                    wKZ = reader.GetString("aWKZ");
                    referenzdatum = reader.GetDateTime("dateRefDatum");
                    aktualisierungsdatum = (FenvitoDate)reader.GetDateTime("dateAktDatum");
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                History.Enabled = true;
            }
        }

        public History History
        {
            get
            {
                if (this.history == null)
                {
                    // Created on first use, also from the public constructor's LogCreation call.
                    this.history = new WährungHistory(this);
                }

                return this.history;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Aktualisierungsdatum des Kurses dieser Währung
        /// </summary>
        public FenvitoDate Aktualisierungsdatum
        {
            get
            {
                return this.aktualisierungsdatum;
            }
            set
            {
                // Setters only log and assign; they never set the modified flag, which changes
                // only through SetModified.
                History.OnUpdateValue(Sprachtools.Translate("Aktualisierungsdatum"), this.aktualisierungsdatum, value);
                this.aktualisierungsdatum = value;
            }
        }

        /// <summary>
        /// Referenzdatum
        /// </summary>
        public DateTime Referenzdatum
        {
            get
            {
                return this.referenzdatum;
            }
            set
            {
                History.OnUpdateValue(Sprachtools.Translate("Referenzdatum"), referenzdatum, value);
                referenzdatum = value;
            }
        }

        /// <summary>
        /// Bezeichnung dieser Währung (z.B.: Österreische Schillinge) 
        /// </summary>
        public string Bezeichnung
        {
            get
            {
                // The getter returns the translated text while Save writes the raw field, so the
                // stored value stays untranslated.
                return Sprachtools.TranslateVar(this.bezeichnung);
            }
            set
            {
                this.History.OnUpdateValue(Sprachtools.Translate("Bezeichnung"), this.bezeichnung, value);
                this.bezeichnung = value;
            }
        }

        /// <summary>
        /// Kurzbezeichnung dieser Währung (z.B.: ATS) 
        /// </summary>
        public string Kurzbez
        {
            get
            {
                return Sprachtools.TranslateVar(this.kurzbez);
            }
            set
            {
                this.History.OnUpdateValue(Sprachtools.Translate("Kurzbezeichnung"), this.kurzbez, value);
                this.kurzbez = value;
            }
        }
        /// <summary>
        /// Kurs in der Mandantenwährung
        /// </summary>
        public decimal KursmandantenWährung
        {
            get
            {
                // A stored rate of 0 reads as 1, which keeps the divisions below from dividing by
                // zero through this getter; because Save writes this getter, a new currency whose
                // rate was never set is stored with rate 1.
                if (kursmandantenWährung == 0)
                {
                    return 1;
                }
                else
                {
                    return kursmandantenWährung;
                }
            }
            set
            {
                this.History.OnUpdateValue(Sprachtools.Translate("Kurs Mandantenwährung"), this.kursmandantenWährung, value);
                this.kursmandantenWährung = value;
            }
        }

        public decimal FremdwährungsKurs
        {
            // Reciprocal of the rate: 1.25 gives 0.8. The setter bypasses History, and assigning 0
            // throws DivideByZeroException.
            get { return 1 / KursmandantenWährung; }
            set { kursmandantenWährung = 1 / value; }
        }

        /// <summary>
        /// Eindeutigen Referenzschlüssel für diese Währung zurückgeben bzw. setzen, der von externen Programmen zur Identifizierung verwendet wird (z.B. ISO-Währungs-Code "EUR") 
        /// </summary>
        public string WKZ
        {
            get
            {
                // An empty key code falls back to the translated Kurzbez; Save writes the raw
                // field, so the fallback is never stored.
                if (!String.IsNullOrEmpty(this.wKZ))
                {
                    return this.wKZ;
                }
                else
                {
                    return Kurzbez;
                }
            }
            set
            {
                this.History.OnUpdateValue(Sprachtools.TranslateDom(Domain.Fibu, "Kennzeichen"), this.wKZ, value);
                this.wKZ = value;
            }
        }

        public int ID
        {
            get { return währungID; }
        }

        public int Nachkommastellen
        {
            get
            {
                return this.nachkommastellen;
            }
            set
            {
                History.OnUpdateValue(Sprachtools.Translate("Nachkommastellen"), nachkommastellen, value);
                this.nachkommastellen = value;
            }
        }

        public bool IsNew
        {
            get { return isnew; }
        }

        public bool Deleted
        {
            get { return deleted; }
        }

        public bool Modified
        {
            get { return modified; }
        }

        public User User
        {
            get { return user; }
            // Only the field changes; the connection chosen in the constructor stays in use for
            // Save and Delete.
            set { user = value; }
        }
        #endregion

        #region IDatensatz-Implementierug

        /// <summary>
        /// Währung löschen, zugehörige Datensätze bleiben hängen
        /// </summary>
        public void Delete()
        {
            try
            {
                dbConn.BeginTransaction();

                // The deleted flag is set only after the commit succeeds; on failure the
                // transaction is rolled back and the exception is rethrown.
                dbConn.nonquery($"DELETE FROM waehrung WHERE WaehrungID={währungID}");

                History.Delete();
                dbConn.Commit();
                deleted = true;
            }
            catch (Exception e)
            {
                dbConn.Rollback();
                throw e;
            }
        }


        /// <summary>
        /// Währung verwerfen
        /// </summary>
        public void Reject()
        {
            // For a new currency this also runs Delete, removing any row under the reserved ID
            // together with its history.
            if (isnew) Delete();

            modified = false;
            History.Reject();
        }


        /// <summary>
        /// Änderungen an der Währung übernehmen
        /// </summary>
        public void Save()
        {
            try
            {
                dbConn.BeginTransaction();

                if (isnew)
                {
                    // The key row has to exist first, because the UpdateValues call that follows
                    // always targets the row by WaehrungID.
                    dbConn.nonquery($"INSERT INTO waehrung (WaehrungID) VALUES ({währungID})");
                }

                dbConn.UpdateValues("waehrung",
                    $"WaehrungID={währungID}",
                    new Parameter("aWaehrung", bezeichnung),
                    new Parameter("aKuerzel", kurzbez),
                    new Parameter("fpKurs", KursmandantenWährung),
                    new Parameter("NachkommaStellen", Nachkommastellen),
                    new Parameter("aWKZ", wKZ),
                    new Parameter("dateAktDatum", Aktualisierungsdatum),
                    new Parameter("dateRefDatum", Referenzdatum)
                );

                History.Save();
                dbConn.Commit();

                // Flags change only after the commit; when the commit fails they keep their values
                // and Save can be called again.
                modified = false;
                isnew = false;
            }
            catch (Exception e)
            {
                dbConn.Rollback();
                throw e;
            }
        }

        /// <summary>
        /// Setzt das Änderungsflag auf true, damit gespeichert wird
        /// </summary>
        public void SetModified()
        {
            modified = true;
        }

        /// <summary>
        /// Kurzbezeichnung zurückgeben
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Kurzbez;
        }
        #endregion

        #region Static
        /// <summary>
        /// Schaltet den Cache für Währungen ein oder aus
        /// </summary>
        public static bool CacheDataFromDB_Währung
        {
            set
            {
                // Switching off discards every cached instance; switching on while already on
                // keeps the existing ones.
                if (value == false && ht_cache != null)
                {
                    ht_cache = null;
                    return;
                }
                if (value == true && ht_cache == null)
                {
                    ht_cache = new Hashtable();
                }
            }
            get { return ht_cache != null; }
        }

        /// <summary>
        /// Liefert eine ArrayList von allen Währungen die in diesem Mandanten existieren
        /// </summary>
        /// <returns></returns>
        public static System.Collections.ArrayList GetAlleWährungen()
        {
            System.Collections.ArrayList ar = new System.Collections.ArrayList();

            // ID 0 is left out, and each currency is loaded with a separate query that bypasses
            // the cache.
            using (IDataReaderEx read = User.Current.Datenbankverbindung.getResultReaderEx("SELECT WaehrungID FROM waehrung WHERE WaehrungID <>0"))
            {
                while (read.Read())
                {
                    Währung w = new Währung(User.Current, read.GetInt32("WaehrungID"));
                    ar.Add(w);
                }
            }
            return ar;
        }

        /// <summary>
        /// Holt eine Währung über die übergebene ID. Ist der Cache nicht eingeschaltet,
        /// wird jedes Mal ein neues Objekt erzeugt und nicht aus dem Cache genommen.
        /// </summary>
        /// <param name="währungID">ID der Währung</param>
        /// <returns></returns>
        public static Währung GetByID(int währungID)
        {
            if (ht_cache == null)
            {
                // Without the cache, every call returns an independent object, so edits on one are
                // not seen through another.
                return new Währung(User.Current, währungID);
            }
            if (ht_cache.ContainsKey(währungID))
            {
                // Entries are keyed by the requested ID, so ID 0 and the Mandant currency's own ID
                // are separate keys for the same row.
                return (Währung)ht_cache[währungID];
            }
            Währung w = new Währung(User.Current, währungID);
            if (ht_cache != null && !ht_cache.ContainsKey(währungID))
            {
                ht_cache.Add(währungID, w);
            }
            return w;
        }

        /// <summary>
        /// Liefert eine Währung anhand einer ID, und wenn diese nicht gefunden wird, wird die Hauptwährung genommen
        /// </summary>
        /// <param name="währungID">ID der Währung</param>
        /// <returns></returns>
        public static Währung GetByIDnullSafe(int währungID)
        {
            if (ht_cache == null)
            {
                try
                {
                    // Any failure here, such as a missing row or a database error, yields the
                    // Mandant currency instead of an exception.
                    return new Währung(User.Current, währungID);
                }
                catch
                {
                    return User.Current.Mandant.Währung;
                }
            }
            if (ht_cache.ContainsKey(währungID))
            {
                return (Währung)ht_cache[währungID];
            }
            Währung w;
            try
            {
                w = new Währung(User.Current, währungID);
            }
            catch
            {
                // The company currency is returned but not cached under the requested ID.
                return User.Current.Mandant.Währung;
            }
            if (ht_cache != null && !ht_cache.ContainsKey(währungID))
            {
                ht_cache.Add(währungID, w);
            }
            return w;
        }

        /// <summary>
        /// Liefert eine Währung anhand der Kurzbezeichnung, ist im Prinzip sowas wie LoadBy
        /// </summary>
        /// <param name="kurzBez"></param>
        /// <returns></returns>
        public static Währung GetByTag(string kurzBez)
        {
            var conn = User.Current.Datenbankverbindung;
            var likeCI = conn.Functions.Like_CI.ExpressionString;
            // The connection supplies a case-insensitive LIKE, and the same input is bound twice
            // to match either the short label or the label. getScalar yields the first matching
            // ID, and the query sets no order among several matches.
            object o = conn.getScalar($"SELECT {conn.Functions.SQL_Cache.ExpressionString} WaehrungID FROM waehrung WHERE aKuerzel {likeCI} ? OR aWaehrung {likeCI} ?",
                new Parameter("aKuerzel", kurzBez),
                new Parameter("aWaehrung", kurzBez));
            if (o != null)
            {
                return new Währung(User.Current, Convert.ToInt32(o));
            }
            return null;

        }

        public static Währung LoadByKurzbez(string wkz, bool nullSafe)
        {
            // Unlike GetByTag, this is an exact comparison on aKuerzel only; a null or empty code
            // skips the query.
            if (!String.IsNullOrEmpty(wkz))
            {
                string fKundeWhere = "SELECT WaehrungID FROM waehrung WHERE aKuerzel=?";
                using (IDataReaderEx r = User.Current.Datenbankverbindung.getResultReaderEx(fKundeWhere, new Parameter("aKuerzel", wkz)))
                {
                    if (r.Read())
                    {
                        return new Währung(User.Current, r.GetInt32(0));
                    }
                }
            }
            // With no match, nullSafe true returns the Mandant currency and false returns null.
            return nullSafe ? User.Current.Mandant.Währung : (Währung)null;
        }

        /// <summary>
        /// Rechnet von Euro in eine andere währungseinheit um
        /// </summary>
        /// <param name="Kurzbez"></param>
        /// <param name="EuroKurs"></param>
        /// <param name="KursmandantenwährungEuro"></param>
        /// <returns></returns>
        public static decimal Mandantenwährungskursausgabe(string Kurzbez, decimal EuroKurs, decimal KursmandantenwährungEuro)
        {
            decimal kurs;
            kurs = 0;

            // A zero rate gives 1. Otherwise, with EuroKurs 2 and KursmandantenwährungEuro 0.5,
            // "EUR" gives 1/2 = 0.5 and any other short label gives 2/0.5 = 4; a zero third
            // argument throws DivideByZeroException.
            if (EuroKurs == 0)
            {
                kurs = 1;
            }
            else
            {
                kurs = (Kurzbez == "EUR") ? kurs = 1 / EuroKurs : EuroKurs / KursmandantenwährungEuro;
            }

            return kurs;
        }

        /// <summary>
        /// Preis von der übergebenen Währung nach Mandantenwährung umrechnen
        /// </summary>
        /// <param name="währung"></param>
        /// <param name="preis"></param>
        /// <returns></returns>
        public static decimal InMandantenWährungUmrechnen(Währung währung, decimal preis)
        {
            // Object identity decides, not ID: a separately loaded instance of the Mandant
            // currency is still divided by its rate, which leaves the price unchanged only when
            // that rate reads as 1. Example: price 100 at rate 1.25 gives 80.
            if (!ReferenceEquals(währung, User.Current.Mandant.Währung))
            {
                return preis / währung.KursmandantenWährung;
            }
            return preis;
        }

        /// <summary>
        /// Umrechnung des Wertes von einer Waehrungseinheit in eine andere
        /// </summary>
        /// <param name="Quelle">Waehrung in der der Wert aktuell vorliegt</param>
        /// <param name="Ziel">Waehrung in der der Wert umgerechnet werden soll</param>
        /// <param name="Wert">Wert der aktuell in der Waehrungseinheit vorliegt</param>
        /// <returns>Der umgerechnete Wert der Ziel-Waehrung</returns>
        public static decimal QuellWährung_in_ZielWährung_umrechnen(Währung Quelle, Währung Ziel, decimal Wert)
        {
            // Currencies are compared by ID here. Example: a source at rate 2 and a target at rate
            // 4 turn 10 into 10 / 2 * 4 = 20, so a rate counts the units of that currency per one
            // Mandant unit.
            Währung mandantenwährung = User.Current.Mandant.Währung;

            // Selbe Währung, Wert wird nicht umgerechnet
            if (Quelle.ID == Ziel.ID)
            {
                return Wert;
            }

            // Umrechnung von Mandantenwährung nach fremder Währung
            if (Quelle.ID == mandantenwährung.ID)
            {
                return Wert * Ziel.KursmandantenWährung;
            }

            // Umrechnung von fremder Währunge in Mandantenwährung
            if (Ziel.ID == mandantenwährung.ID)
            {
                return Wert / Quelle.KursmandantenWährung;
            }

            // Umrechnung von fremder Währung nach fremder Währung
            return Wert / Quelle.KursmandantenWährung * Ziel.KursmandantenWährung;
        }
        #endregion
    }

    /// <summary>
    /// A plain holder of values passed in the constructor; nothing is checked or saved by it.
    /// </summary>
    public class UpdateWährung
    {
        public String WährungBezeichnung;
        public String Kurzbezeichnung;
        public Decimal KursEuro;
        public Decimal KursMandantenwährung;
        public String WährungsLand;

        public UpdateWährung(String Kürzel, Decimal KursneuEuro, String Bezeichnung, String Land, Decimal KursneuMandantenwährung)
        {
            WährungBezeichnung = Bezeichnung;
            Kurzbezeichnung = Kürzel;
            KursEuro = KursneuEuro;
            WährungsLand = Land;
            KursMandantenwährung = KursneuMandantenwährung;
        }
    }


    public class WährungHistory : WindowsControlLibrary.Änderungsverfolgung.History
    {
        /// <summary>
        /// A new parameter object is built on each access.
        /// </summary>
        private static EntityParams WährungEntityParams
        {
            get
            {
                return new EntityParams { 
                    EntityBezeichnung = "Währung", 
                    Tabelle = Tables.Waehrung, 
                    EntityGeschlecht = Geschlecht.Weiblich };

            }
        }

        /// <summary>
        /// The history base receives the currency table and the link table's two columns that
        /// connect each currency to its history entries.
        /// </summary>
        public WährungHistory(Währung währung)
            : base(währung, WährungEntityParams, Tables.Waehrunghistoryzuordnung.WaehrungID, Tables.Waehrunghistoryzuordnung.HistoryID)
        { }
    }
}
