/*
 * Holds one postal address row and keeps it in step with the Anschrift table, which is joined to
 * Land for the country name and code. Constructors either load a row by ID, copy another address,
 * or fill tenant defaults through CreateNew and usually insert at once through Save. Callers
 * change the public string fields and then call Save. Save resolves the country ID through
 * landidtemp, looks up the state's BundID by name, and then inserts or updates. When a History was
 * passed at load time, Save also logs the before and after address strings.
 * Formatierte_Komplettanschrift builds the printed address block, and GetAnschriftenFromDB finds
 * rows by exact field match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using DatabaseLibrary;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary
{
    public class Anschrift : IDatabaseRow
    {
        internal Benutzerverwaltung.User user;
        internal DB_Connection dbConn;
        /// <summary>
        /// landID and bundID mirror the row's foreign keys; they stay 0 until loaded or set, and
        /// bundID is resolved again by each Save.
        /// </summary>
        int anschriftID, landID, bundID;
        /// <summary>
        /// True from a creating constructor until Save runs; the loading constructors leave it
        /// false, and Reject deletes only while it is true.
        /// </summary>
        bool isnew;
        /// <summary>
        /// Set only by the loading constructor when a non-null History is passed; Save then reports
        /// the change to it.
        /// </summary>
        private WindowsControlLibrary.Änderungsverfolgung.History history;
        public string Land = "", Ländercode = "", Bundesland = "", Plz = "", Ort = "", Straße = "", Postfach = "";
        /// <summary>
        /// Country ID that Save writes: 0 means keep landID, anything else overrides landID. It is
        /// set by the LandID setter and by Übernehmen.
        /// </summary>
        public int landidtemp = 0;
        /// <summary>
        /// GetAsString snapshot taken right after loading, used as the old value in the History
        /// entry.
        /// </summary>
        string oldAnschriftString;

        public int AnschriftID { get { return anschriftID; } }
        /// <summary>
        /// Setting the country also sets the ID that Save writes (landidtemp); setting the state
        /// takes over its name, by which Save finds the state again.
        /// </summary>
        public int LandID { get { return landID; } set { landID = landidtemp = value; } }
        public int BundID { get { return bundID; } set { bundID = value; Bundesland = value > 0 ? new DataTableMap("bundesland", "BundID", "aBundname").GetName(value) : ""; } }
        public string Landname { get { return Land; } }

        /// <summary>
        /// Appends with one space, e.g. Straße "Hauptweg" plus "7" gives "Hauptweg 7"; a second
        /// call appends again, and an empty Straße yields a leading space.
        /// </summary>
        public void addHausNummer(string hausNummer)
        {
            Straße = Straße + " " + hausNummer;
        }

        /// <summary>
        /// Single-line form used for change tracking, e.g. Straße "Weg 1", Postfach "9", Plz
        /// "12345", Ort "Stadt", Bundesland "Land1", Land "Staat" gives "Weg 1 PF 9, 12345 Stadt,
        /// Land1 Staat".
        /// </summary>
        private string GetAsString()
        {
            string anschrift = "{0}{1}, {2} {3}, {4} {5}";
            return string.Format(anschrift, this.Straße,
                this.Postfach == "" ? "" : " PF " + this.Postfach,
                this.Plz, this.Ort, this.Bundesland, this.Land);
        }

        /// <summary>
        /// Liefert die Anschrift so wie Sie auf den Formularen gedruckt wird zurück.
        /// Mit Übernahmeparametern für die Kopfdaten der eigentlichen Anschrift.
        /// Diese können Optional gesetzt werden.
        /// </summary>
        /// <param name="Firma1"></param>
        /// <param name="Firma2"></param>
        /// <param name="Firma3"></param>
        /// <param name="Ansprechpartner"></param>
        /// <returns></returns>
        public string Formatierte_Komplettanschrift(string Firma1, string Firma2, string Firma3, string Ansprechpartner)
        {
            // Each non-empty heading gets its own line; null or empty headings leave no blank
            // line.
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Firma1))
            {
                sb.AppendLine(Firma1);
            }
            if (!string.IsNullOrEmpty(Firma2))
            {
                sb.AppendLine(Firma2);
            }
            if (!string.IsNullOrEmpty(Firma3))
            {
                sb.AppendLine(Firma3);
            }
            if (!string.IsNullOrEmpty(Ansprechpartner))
            {
                sb.AppendLine(Ansprechpartner);
            }
            // Street and post box share one line, and the line break after them is written even
            // when both are empty.
            if (!string.IsNullOrEmpty(this.Straße))
            {
                sb.Append(this.Straße);
            }
            if (!string.IsNullOrEmpty(this.Postfach))
            {
                sb.Append(Fenvito.Globalization.Sprachtools.Translate("Postfach ") + this.Postfach);
            }
            sb.AppendLine();
            // The domestic layout applies only when the current user's tenant address has code D
            // or A and this address has the same code. E.g. tenant D and address D gives "12345
            // Stadt" with no country line. Address code CH gives "12345 STADT" and then the
            // country name in upper case.
            string laeandercodeZeilenende = User.Current.Mandant.Anschrift.Ländercode;
            if ((laeandercodeZeilenende == "D" || laeandercodeZeilenende == "A") && this.Ländercode == laeandercodeZeilenende)
            {
                if (!string.IsNullOrEmpty(this.Plz))
                {
                    sb.AppendFormat("{0} ", this.Plz);
                }
                if (!string.IsNullOrEmpty(this.Ort))
                {
                    sb.Append(this.Ort);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.Plz))
                {
                    sb.AppendFormat("{0} ", this.Plz);
                }
                if (!string.IsNullOrEmpty(this.Ort))
                {
                    sb.Append(this.Ort.ToUpper());
                }
                sb.AppendLine();
                if (!string.IsNullOrEmpty(this.Land))
                {
                    sb.Append(this.Land.ToUpper());
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Erzeugt neue Anschrift mit Default-Werten
        /// </summary>
        public Anschrift()
        {
            // This constructor and the User overload always insert a row straight away, so the
            // object has an AnschriftID; the bool overloads can defer that.
            user = User.Current;
            dbConn = user.Datenbankverbindung;
            isnew = true;
            CreateNew();
            Save();
        }
        public Anschrift(User user)
        {
            this.user = user;
            dbConn = user.Datenbankverbindung;
            isnew = true;
            CreateNew();
            Save();
        }
        /// <summary>
        /// Passing false keeps the defaults in memory only, and isnew stays true until a later
        /// Save.
        /// </summary>
        public Anschrift(bool Save)
            : this(User.Current, Save)
        {
        }

        public Anschrift(User user, bool Save)
        {
            this.user = user;
            dbConn = user.Datenbankverbindung;
            isnew = true;
            CreateNew();
            if (Save)
            {
                this.Save();
            }
        }

        /// <summary>
        /// Erzeugt neue Anschrift mit Werten von einer Vorlage
        /// </summary>
        /// <param name="anschrift"></param>
        public Anschrift(Anschrift anschrift)
        {
            // The copy takes the template's connection and values but not its AnschriftID, so Save
            // inserts a new row. The template's landID becomes landidtemp, and BundID is resolved
            // again from the Bundesland name.
            dbConn = anschrift.dbConn;
            isnew = true;
            Übernehmen(anschrift);
            Save();
        }

        /// <summary>
        /// Lädt Anschrift aus der Datenbank
        /// </summary>
        /// <param name="anschriftID"></param>
        public Anschrift(int anschriftID, WindowsControlLibrary.Änderungsverfolgung.History history)
            : this(anschriftID, history, User.Current)
        {
        }
        public Anschrift(int anschriftID, WindowsControlLibrary.Änderungsverfolgung.History history, User user)
        {
            // A null user falls back to the current user.
            this.user = user == null ? User.Current : user;
            dbConn = this.user.Datenbankverbindung;
            this.anschriftID = anschriftID;
            // ID 0 means no row: tenant defaults are set, nothing is read or written, and a later
            // Save inserts.
            if (anschriftID == 0)
            {
                CreateNew();
                return;
            }

            var t_cr = Fenvito.Dal.Schema.Tables.Anschrift;
            var tl = Fenvito.Dal.Schema.Tables.Land;
            var sql = new Fenvito.Dal.SelectQuery();
            sql.Select(t_cr.All, tl.aLandname, tl.aKrzZeichen);
            sql.From(t_cr);
            sql.Join(tl, tl.LandID == t_cr.LandID);
            sql.Where(t_cr.AnschriftID == anschriftID);

            // If no row matches, every field keeps its empty initial value and both IDs stay 0.
            // Since landidtemp stays 0 here, Save keeps the loaded landID.
            using (IDataReaderEx rd = dbConn.getResultReaderEx(sql.QueryString))
            {
                if (rd.Read())
                {
                    bundID = rd.GetInt32(t_cr.BundeslandID.ColumnName);
                    landID = rd.GetInt32(t_cr.LandID.ColumnName);
                    Postfach = rd.GetString(t_cr.aPostfach.ColumnName);
                    Straße = rd.GetString(t_cr.aStrasse.ColumnName);
                    Plz = rd.GetString(t_cr.aPLZ.ColumnName);
                    Ort = rd.GetString(t_cr.aOrt.ColumnName);
                    Bundesland = rd.GetString(t_cr.aBundesland.ColumnName);
                    Land = rd.GetString(tl.aLandname.ColumnName);
                    Ländercode = rd.GetString(tl.aKrzZeichen.ColumnName);
                }
            }
            // Without a History no snapshot is taken and Save logs nothing.
            if (history != null)
            {
                this.history = history;
                this.oldAnschriftString = this.GetAsString();
            }
        }
        public Anschrift(int anschriftID)
            : this(anschriftID, null)
        {
        }

        /// <summary>
        /// Clone inserts a new row right away through the copy constructor.
        /// </summary>
        public Anschrift Clone()
        {
            return new Anschrift(this);
        }

        /// <summary>
        /// Erzeugt eine neue Anschrift und setzt alle Werte ein Standardwert(Grundeinstellung vom Mandant
        /// </summary>
        private void CreateNew()
        {
            // Without a tenant, Land is empty and landID stays 0, so Save throws unless LandID or
            // Übernehmen supplies a country first.
            if (user.Mandant != null)
            {
                // Looks up the tenant's default country name; LandID (and with it landidtemp,
                // which Save writes) becomes that country's ID.
                Land = new DataTableMap("land", "LandID",
                    "aLandname").GetName(user.Mandant.DefaultLandID);
                LandID = user.Mandant.DefaultLandID;

            }
            else
            {
                Land = "";
            }
            Plz = "";
            Ort = "";
            Bundesland = "";
            Straße = "";
            Postfach = "";
            Ländercode = "";
        }

        /// <summary>
        /// Neue Werte vorbereiten - mit Save übernehmen
        /// </summary>
        /// <param name="anschrift"></param>
        public void Übernehmen(Anschrift anschrift)
        {
            Land = anschrift.Land;
            Ländercode = anschrift.Ländercode;
            Bundesland = anschrift.Bundesland;
            Plz = anschrift.Plz;
            Ort = anschrift.Ort;
            Straße = anschrift.Straße;
            Postfach = anschrift.Postfach;
            landidtemp = anschrift.landID;
        }
        public void Save()
        {
            // The fallback name only appears in the error text below; Land itself is not written
            // to the table.
            if (String.IsNullOrEmpty(Land))
            {
                Land = "Deutschland";
            }
            // Example: after LandID = 5 both IDs are 5; after a load with landidtemp 0 and landID
            // 3, landidtemp becomes 3; with both at 0, Save throws.
            if (this.landidtemp == 0)
            {
                if (this.landID == 0) throw new Exception(Fenvito.Globalization.Sprachtools.Translate("Das Land [{0}] konnte nicht gefunden werden!", (object)Land));
                this.landidtemp = landID;
            }
            else
            {
                this.landID = landidtemp;
            }
            IList bl_list = dbConn.getSingleRow_Raw("SELECT " + dbConn.Functions.SQL_Cache.ExpressionString + " BundID FROM bundesland WHERE LandID=" + landID.ToString() + " AND aBundname=?",
                new Parameter("aBundname", Bundesland));
            // An unknown state name falls back to BundID 0, which must exist as a row or Save
            // throws; the stored aBundesland text still keeps the unmatched name.
            if (bl_list == null)
            {
                bl_list = dbConn.getSingleRow_Raw("SELECT " + dbConn.Functions.SQL_Cache.ExpressionString + " BundID FROM bundesland WHERE BundID=0");
                if (bl_list == null || bl_list.Count == 0)
                {
                    throw new Exception(Fenvito.Globalization.Sprachtools.Translate("Das Bundesland [{0}] konnte nicht gefunden werden!", (object)Bundesland));
                }
                this.bundID = 0;
            }
            else
            {
                this.bundID = Convert.ToInt32(bl_list[0]);
            }
            // AnschriftID 0 means no row yet, so Save inserts and keeps the new ID; otherwise it
            // updates that row.
            if (AnschriftID == 0)
            {
                anschriftID = dbConn.InsertValues_ID("Anschrift", new Parameter("LandID", landID),
                new Parameter("BundeslandID", bundID),
                new Parameter("aBundesland", Bundesland),
                new Parameter("aOrt", Ort),
                new Parameter("aPLZ", Plz),
                new Parameter("aStrasse", Straße),
                new Parameter("aPostfach", Postfach));
            }
            else
            {
                dbConn.UpdateValues("Anschrift", "AnschriftID=" + AnschriftID,
                new Parameter("LandID", landID),
                new Parameter("BundeslandID", bundID),
                new Parameter("aBundesland", Bundesland),
                new Parameter("aOrt", Ort),
                new Parameter("aPLZ", Plz),
                new Parameter("aStrasse", Straße),
                new Parameter("aPostfach", Postfach));
            }

            // oldAnschriftString is not refreshed here, so a second Save logs against the loaded
            // state again.
            if (this.history != null)
            {
                this.history.OnUpdateValue("Anschrift", this.oldAnschriftString, this.GetAsString());
            }
            isnew = false;
        }
        /// <summary>
        /// Deletes with a direct statement, without a transaction or history entry; the object's
        /// fields stay as they were.
        /// </summary>
        public void Delete()
        {
            // Anschriften der Mandanten nicht löschen.
            if (Benutzerverwaltung.User.Current.Mandant.AnschriftID != anschriftID)
                dbConn.nonquery("DELETE FROM anschrift WHERE AnschriftID=" + anschriftID);
        }
        /// <summary>
        /// Acts only while isnew is true, that is before the first Save.
        /// </summary>
        public void Reject()
        {
            if (isnew) Delete();
        }

        #region IDatabaseRow Member
        public int ID
        {
            get { return AnschriftID; }
        }

        #endregion
        /// <summary>
        /// Only postcode and street are compared, trimmed and case-insensitive. E.g. " 12345"/"Weg
        /// 1" equals "12345"/"WEG 1" even if Ort or Land differ. A null argument gives false.
        /// </summary>
        public bool IstGleich(Anschrift la)
        {
            return la != null && string.Compare(Plz.Trim(), la.Plz.Trim(), true) == 0 && string.Compare(Straße.Trim(), la.Straße.Trim(), true) == 0;
        }
        public static Anschrift[] GetAnschriftenFromDB(
            string aPostfach,
            string aStrasse,
            string aPLZ,
            string aOrt,
            string aBundesland)
        {
            Anschrift[] A = null;
            // Null arguments become "", so they match only empty columns; every field must match
            // exactly.
            string aPF = aPostfach == null ? "" : aPostfach;
            string aSR = aStrasse == null ? "" : aStrasse;
            string aPL = aPLZ == null ? "" : aPLZ;
            string aO = aOrt == null ? "" : aOrt;
            string aBL = aBundesland == null ? "" : aBundesland;
            string sql =
                "Select * from Anschrift where "
                + "aPostfach=? and "
                + "aStrasse=? and "
                + "aPLZ=? and "
                + "aOrt=? and "
                + "aBundesland=?;";
            using (IDataReaderEx rd = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx(sql,
                new Parameter("aPostfach", aPF),
                new Parameter("aStrasse", aSR),
                new Parameter("aPLZ", aPL),
                new Parameter("aOrt", aO),
                new Parameter("aBundesland", aBL)))
            {
                // The array is sized from rd.Rows. Each matching ID is then loaded again through
                // the loading constructor, with its own query and no History.
                A = new Anschrift[rd.Rows] ;
                int i = 0;
                while (rd.Read())
                {
                    A[i] = new Anschrift(rd.GetNullsafeInt("AnschriftID"));
                    i++;
                }
            }
            return A;
        }
    }
}
