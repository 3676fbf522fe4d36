/*
 * Wraps one row of the credit card table held by a Kreditkarten collection and exposes its columns
 * as typed properties that read from and write straight into that row. A card is built in one of
 * three ways: by adding a fresh row to the collection's DataTable, by searching the loaded rows
 * for a card ID, or by wrapping a row handed in. Edits stay in the row. Delete calls Update on the
 * row's table at once, and ResetStandard writes the default flag to the database with its own
 * UPDATE statement. Reject uses isnew to drop a row that was only just added.
 */
using DatabaseLibrary;
using DatabaseLibrary.Misc;
using Benutzerverwaltung;
using System;

namespace BankenModul
{
    public class Kreditkarte
    {

        #region Felder

        /// <summary>
        /// Set from User.Current by the first two constructors. The constructor that takes a row
        /// leaves both this field and user null.
        /// </summary>
        [FenvitoNonSerialisable]
        public DB_Connection dbConn;
        [FenvitoNonSerialisable]
        public User user;
        /// <summary>
        /// True only for cards made by the first constructor, and Reject deletes only such cards.
        /// </summary>
        bool isnew;
        bool deleted;
        /// <summary>
        /// Set true on creation and cleared by Reject; the property setters never change it, so
        /// callers must set Modified themselves.
        /// </summary>
        bool modified;
        /// <summary>
        /// The owning collection: its DataTable holds dataRow and its KreditkartenID groups the
        /// cards that share one default.
        /// </summary>
        Kreditkarten kreditkarten;
        /// <summary>
        /// Backing row for every accessor, so all accessors need it to be non-null.
        /// </summary>
        FenvitoDataRow dataRow;

        #endregion Felder

        #region Konstruktoren

        /// <summary>
        /// Kreditkarte neu anlegen
        /// </summary>
        public Kreditkarte(Kreditkarten kreditkarten)
        {
            user = User.Current;
            this.dbConn = user.Datenbankverbindung;
            this.kreditkarten = kreditkarten;

            // The row is added to the shared table first, so RowCount below already includes it.
            this.dataRow = this.kreditkarten.DataTable.AddDataRow();
            this.dataRow["kreditkartenID"] = this.kreditkarten.KreditkartenID;

            // A RowCount of 1 means this new row is the only one, so the first card of a
            // collection becomes its default card.
            if (this.kreditkarten.DataTable.RowCount == 1) this.Standard = true;

            // Both dates start as the database's current time. The getters then report the first
            // and last day of that month.
            this.GültigVon = dbConn.GetDateTime();
            this.GültigBis = dbConn.GetDateTime(); ;
            // Text and ID columns start as empty strings and 0 rather than staying unset.
            this.InhaberVName = "";
            this.InhaberName = "";
            this.KredfirmID = 0;
            this.Kartennummer = "";
            this.CVV2 = "";
            modified = true;
            isnew = true;
        }

        /// <summary>
        /// Kreditkarte bestehend aus letztem Halter-Datensatz der KreditkartenID
        /// </summary>
        public Kreditkarte(Kreditkarten kreditkarten, int kreditkarteID)
        {
            user = User.Current;
            this.dbConn = User.Current.Datenbankverbindung;
            isnew = false;
            this.kreditkarten = kreditkarten;
            // The loop scans every loaded row without stopping, so if several rows carry the ID,
            // the last match is used.
            foreach (FenvitoDataRow row in kreditkarten.DataTable)
            {
                if (row.GetInt32("kredID") == kreditkarteID)
                {
                    this.dataRow = row;
                }
            }

            // Throws a translated ApplicationException when no loaded row has the ID; isnew and
            // modified stay false for a found card.
            if (dataRow == null || kreditkarten == null)
                throw new ApplicationException(Fenvito.Globalization.Sprachtools.Translate("Die Kreditkarte wurde nicht gefunden!"));
        }

        /// <summary>
        /// Wraps an existing row without reading User.Current, so dbConn and user stay null and
        /// IsNew and Modified are false.
        /// </summary>
        public Kreditkarte(Kreditkarten kreditkarten, FenvitoDataRow dataRow)
        {
            this.kreditkarten = kreditkarten;
            this.dataRow = dataRow;
        }

        #endregion Konstruktoren

        #region Accessoren

        /// <summary>
        /// The row's key, which ResetStandard uses to exclude this card.
        /// </summary>
        public int KreditkarteID
        {
            get
            {
                return dataRow.GetInt32("KredID");
            }
        }

        public int KredfirmID
        {
            get
            {
                return dataRow.GetInt32("KredfirmID");
            }
            set
            {
                dataRow["KredfirmID"] = value;
            }
        }

        public DateTime GültigVon
        {
            get
            {
                DateTime val = dataRow.GetDateTime("dateGueltigVon");
                // Rounds a stored date down to the 1st of its month at midnight, so day 17 becomes
                // day 1. A date already on day 1 is returned unchanged, time of day included.
                if (val.Day > 1)
                    return new DateTime(val.Year, val.Month, 1);
                else
                    return val;
            }
            set
            {
                dataRow["dateGueltigVon"] = value;
            }
        }

        public DateTime GültigBis
        {
            get
            {
                DateTime val = dataRow.GetDateTime("dateGueltigBis");
                // Moves to the first of the stored month, adds one month, then subtracts one day.
                // A stored day 5 of month 2 therefore gives day 28, or day 29 in a leap year, at
                // midnight.
                return new DateTime(val.Year, val.Month, 1).AddMonths(1).AddDays(-1);
            }
            // Both date setters store the value as given; rounding happens only on read.
            set
            {
                dataRow["dateGueltigBis"] = value;
            }
        }

        /// <summary>
        /// Setting this true does not clear other cards' flags; ResetStandard does that.
        /// </summary>
        public bool Standard
        {
            get
            {
                return dataRow.GetBoolean("bStandard");
            }
            set
            {
                dataRow["bStandard"] = value;
            }
        }

        public string InhaberName
        {
            get
            {
                return this.dataRow.GetString("aInhaberName");
            }
            set
            {
                this.dataRow["aInhaberName"] = value;
            }
        }

        public string InhaberVName
        {
            get
            {
                return this.dataRow.GetString("aInhaberVName");
            }
            set
            {
                this.dataRow["aInhaberVName"] = value;
            }
        }

        public string CVV2
        {
            get
            {
                return this.dataRow.GetString("CVV2");
            }
            set
            {
                this.dataRow["CVV2"] = value;
            }
        }

        public string Kartennummer
        {
            get
            {
                return this.dataRow.GetString("aNummer");
            }
            set
            {
                this.dataRow["aNummer"] = value;
            }
        }

        public Kreditkarten Kreditkarten
        {
            get
            {
                return kreditkarten;
            }
        }

        public string Kartenname
        {
            get
            {
                // Queries the card company name by KredfirmID on every read, and a null result
                // becomes an empty string.
                string kredName = User.Current.Datenbankverbindung.gettext("select aKredName from kreditkartenfirma where KredFirmID="+this.KredfirmID);
                if (kredName != null)
                    return kredName;
                return "";
            }            
        }

        #endregion Accessoren

        #region public Properties

        public bool IsNew
        {
            get { return isnew; }
        }

        public bool Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        /// <summary>
        /// Set only by Delete.
        /// </summary>
        public bool Deleted
        {
            get { return deleted; }
        }

        #endregion public Properties

        #region Methoden

        /// <summary>
        /// Clears the standard flag of every other card with the same KreditkartenID, in the
        /// database and in the rows already loaded.
        /// </summary>
        public void ResetStandard()
        {
            // Clears bStandard in the database for every other card with the same KreditkartenID;
            // this card's own flag is not touched.
            User.Current.Datenbankverbindung.nonquery("UPDATE Kreditkarte SET " +
                    " bStandard=0 " +
                    " WHERE KredID<>" + this.KreditkarteID + " AND KreditkartenID=" + this.Kreditkarten.KreditkartenID);
            // Mirrors the database change in the loaded rows so they agree without a reload,
            // writing only rows that are still flagged.
            foreach (FenvitoDataRow row in this.Kreditkarten.DataTable)
            {
                if (row.GetInt32("KredID") != this.KreditkarteID && row.GetBoolean("bStandard"))
                    row["bStandard"] = false;
            }
        }

        public void Delete()
        {
            // Marks the row deleted, then calls Update on the row's table right away instead of
            // waiting for a later save.
            dataRow.Delete();
            dataRow.Table.Update();
            this.deleted = true;
        }

        public void Reject()
        {
            // Deletes only a card made by the first constructor; an existing card keeps its edited
            // values in the row, and only Modified is cleared.
            if (this.isnew) this.Delete();
            modified = false;
        }

        #endregion Methoden

    }
}
