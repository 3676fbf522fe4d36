/*
 * Maps a tenant record to and from a DataTable whose table and column names are the upper-cased
 * schema names, plus two extra columns for a timestamp and an own number. The constructor reads
 * one row of such a table into public fields. AddMandant appends a row built from a tenant object
 * to a DataSet, creating the typed table on first use. The reader expects the column types
 * AddMandant writes: ints for IDs, strings for text, and the timestamp stored as a string.
 */
using System;
using System.Data;
using DatabaseLibrary;
using Fenvito.Dal.Schema.Tables;

namespace WindowsControlLibrary
{
    public class MandantXML
    {
        /// <summary>
        /// Computed once when the class is first used. Both the constructor and AddMandant look up
        /// columns by these exact names.
        /// </summary>
        public static readonly string TableName = Mandant.TableName.ToUpper();

        public static readonly string ColName_MandID = Mandant.MandID.ColumnName.ToUpper();
        public static readonly string ColName_aFirm1 = Mandant.aFirm1.ColumnName.ToUpper();
        public static readonly string ColName_aFirm2 = Mandant.aFirm2.ColumnName.ToUpper();
        public static readonly string ColName_AnschriftID = Mandant.AnschriftID.ColumnName.ToUpper();
        public static readonly string ColName_SprachID = Mandant.SprachID.ColumnName.ToUpper();
        public static readonly string ColName_aVorwahl = Mandant.aVorwahl.ColumnName.ToUpper();
        public static readonly string ColName_aTelefon = Mandant.aTelefon.ColumnName.ToUpper();
        public static readonly string ColName_aFax = Mandant.aFax.ColumnName.ToUpper();
        public static readonly string ColName_aEmail = Mandant.aEmail.ColumnName.ToUpper();
        public static readonly string ColName_aWeb = Mandant.aWeb.ColumnName.ToUpper();
        public static readonly string ColName_aFirmenkurzbez = Mandant.aFirmenkurzbez.ColumnName.ToUpper();
        public static readonly string ColName_aUmstID = Mandant.aUmstID.ColumnName.ToUpper();
        public static readonly string ColName_aSteuerNr = Mandant.aSteuerNr.ColumnName.ToUpper();
        public static readonly string ColName_aHandelsregister = Mandant.aHandelsregister.ColumnName.ToUpper();
        public static readonly string ColName_WaehrungID = Mandant.WaehrungID.ColumnName.ToUpper();
        public static readonly string ColName_aFenvitoVersion = Mandant.aFenvitoVersion.ColumnName.ToUpper();

        /// <summary>
        /// Extra columns not taken from the schema. A table may lack them, and the constructor
        /// tolerates that.
        /// </summary>
        public static readonly string ColName_TimeStamp = "_TIMESTAMP";

        public static readonly string ColName_EigeneNummer = "_EIGENENUMMER";

        public int MandID;
        public string aFirm1 = "";
        public string aFirm2 = "";
        public int AnschriftID;
        public int SprachID;
        public string aVorwahl = "";
        public string aTelefon = "";
        public string aFax = "";
        public string aEmail = "";
        public string aWeb = "";
        public string aFirmenkurzbez = "";
        public string aUmstID = "";
        public string aSteuerNr = "";
        public string aHandelsregister = "";
        public int WaehrungID;
        public string aFenvitoVersion = "";

        /// <summary>
        /// MinValue remains when the timestamp cannot be read.
        /// </summary>
        public DateTime TimeStamp = DateTime.MinValue;

        /// <summary>
        /// Either empty or text that parses as an Int32.
        /// </summary>
        public string EigeneNummer = "";

        /// <summary>
        /// Each cast needs the cell to hold exactly that type, so DBNull, or an Int64 in an ID
        /// column, throws InvalidCastException. A missing column yields a null DataColumn, and the
        /// indexer then throws. These mandatory reads sit outside the try, so any such failure
        /// aborts construction, as does an invalid index.
        /// </summary>
        public MandantXML(DataTable dt, int index)
        {
            MandID = (int)dt.Rows[index][dt.Columns[MandantXML.ColName_MandID]];
            aFirm1 = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aFirm1]];
            aFirm2 = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aFirm2]];
            AnschriftID = (int)dt.Rows[index][dt.Columns[MandantXML.ColName_AnschriftID]];
            SprachID = (int)dt.Rows[index][dt.Columns[MandantXML.ColName_SprachID]];
            aVorwahl = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aVorwahl]];
            aTelefon = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aTelefon]];
            aFax = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aFax]];
            aEmail = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aEmail]];
            aWeb = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aWeb]];
            aFirmenkurzbez = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aFirmenkurzbez]];
            aUmstID = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aUmstID]];
            aSteuerNr = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aSteuerNr]];
            aHandelsregister = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aHandelsregister]];
            WaehrungID = (int)dt.Rows[index][dt.Columns[MandantXML.ColName_WaehrungID]];
            aFenvitoVersion = (string)dt.Rows[index][dt.Columns[MandantXML.ColName_aFenvitoVersion]];

            // Both extra values are optional. If reading the timestamp fails, the own number is
            // skipped too and both keep their defaults.
            try
            {
                // Convert.ToDateTime parses the stored string with the current culture's rules.
                TimeStamp = Convert.ToDateTime((string)dt.Rows[index][dt.Columns[MandantXML.ColName_TimeStamp]]);

                EigeneNummer = ((string)dt.Rows[index][dt.Columns[MandantXML.ColName_EigeneNummer]]).ToString();

                int eigeneNummer;
                // Example: "0042" parses and is kept. "A-17" fails and becomes empty, as does
                // "3000000000", which exceeds the Int32 range.
                if (EigeneNummer != "" && !Int32.TryParse(this.EigeneNummer, out eigeneNummer))
                {
                    EigeneNummer = "";
                }
            }
            catch { }
        }

        /// <summary>
        /// Appends exactly one row per call, so calling it twice for the same tenant yields two
        /// rows. An existing table is reused as it is, and every named column must already exist in
        /// it.
        /// </summary>
        public static void AddMandant(DataSet ds, Mandanten.Mandant mandant, string eigeneNummer)
        {
            DataTable table;
            DataColumn col_MandID,
                col_aFirm1,
                col_aFirm2,
                col_AnschriftID,
                col_SprachID,
                col_aVorwahl,
                col_aTelefon,
                col_aFax,
                col_aEmail,
                col_aWeb,
                col_aFirmenkurzbez,
                col_aUmstID,
                col_aSteuerNr,
                col_aHandelsregister,
                col_WaehrungID,
                col_aFenvitoVersion,
            col_TimeStamp,
            col_EigeneNummer;
            if (ds.Tables.Contains(TableName))
            {
                table = ds.Tables[TableName];

                col_MandID = table.Columns[ColName_MandID];
                col_aFirm1 = table.Columns[ColName_aFirm1];
                col_aFirm2 = table.Columns[ColName_aFirm2];
                col_AnschriftID = table.Columns[ColName_AnschriftID];
                col_SprachID = table.Columns[ColName_SprachID];
                col_aVorwahl = table.Columns[ColName_aVorwahl];
                col_aTelefon = table.Columns[ColName_aTelefon];
                col_aFax = table.Columns[ColName_aFax];
                col_aEmail = table.Columns[ColName_aEmail];
                col_aWeb = table.Columns[ColName_aWeb];
                col_aFirmenkurzbez = table.Columns[ColName_aFirmenkurzbez];
                col_aUmstID = table.Columns[ColName_aUmstID];
                col_aSteuerNr = table.Columns[ColName_aSteuerNr];
                col_aHandelsregister = table.Columns[ColName_aHandelsregister];
                col_WaehrungID = table.Columns[ColName_WaehrungID];
                col_aFenvitoVersion = table.Columns[ColName_aFenvitoVersion];
                col_TimeStamp = table.Columns[ColName_TimeStamp];
                col_EigeneNummer = table.Columns[ColName_EigeneNummer];
            }
            else
            {
                // The timestamp column is string-typed, matching the string cast in the
                // constructor.
                table = new DataTable(TableName);

                col_MandID = table.Columns.Add(ColName_MandID, typeof(Int32));
                col_aFirm1 = table.Columns.Add(ColName_aFirm1, typeof(string));
                col_aFirm2 = table.Columns.Add(ColName_aFirm2, typeof(string));
                col_AnschriftID = table.Columns.Add(ColName_AnschriftID, typeof(Int32));
                col_SprachID = table.Columns.Add(ColName_SprachID, typeof(Int32));
                col_aVorwahl = table.Columns.Add(ColName_aVorwahl, typeof(string));
                col_aTelefon = table.Columns.Add(ColName_aTelefon, typeof(string));
                col_aFax = table.Columns.Add(ColName_aFax, typeof(string));
                col_aEmail = table.Columns.Add(ColName_aEmail, typeof(string));
                col_aWeb = table.Columns.Add(ColName_aWeb, typeof(string));
                col_aFirmenkurzbez = table.Columns.Add(ColName_aFirmenkurzbez, typeof(string));
                col_aUmstID = table.Columns.Add(ColName_aUmstID, typeof(string));
                col_aSteuerNr = table.Columns.Add(ColName_aSteuerNr, typeof(string));
                col_aHandelsregister = table.Columns.Add(ColName_aHandelsregister, typeof(string));
                col_WaehrungID = table.Columns.Add(ColName_WaehrungID, typeof(Int32));
                col_aFenvitoVersion = table.Columns.Add(ColName_aFenvitoVersion, typeof(string));
                col_TimeStamp = table.Columns.Add(ColName_TimeStamp, typeof(string));
                col_EigeneNummer = table.Columns.Add(ColName_EigeneNummer, typeof(string));

                // The table joins the DataSet only once all columns exist.
                ds.Tables.Add(table);
            }

            // NewRow creates a row with the table's columns; it joins the table only at Rows.Add.
            DataRow dr = table.NewRow();
            dr[col_MandID] = mandant.ID;
            dr[col_aFirm1] = mandant.Firma1;
            dr[col_aFirm2] = mandant.Firma2;
            dr[col_AnschriftID] = mandant.AnschriftID;
            dr[col_SprachID] = mandant.SprachID;
            dr[col_aVorwahl] = mandant.Vorwahl;
            dr[col_aTelefon] = mandant.Telefon;
            dr[col_aFax] = mandant.Fax;
            dr[col_aEmail] = mandant.Email;
            dr[col_aWeb] = mandant.Homepage;
            dr[col_aFirmenkurzbez] = mandant.Firmenkurzbez;
            dr[col_aUmstID] = mandant.UST_ID;
            dr[col_aSteuerNr] = mandant.SteuerNr;
            dr[col_aHandelsregister] = mandant.Handelsregister;
            dr[col_WaehrungID] = mandant.WährungID;
            dr[col_aFenvitoVersion] = mandant.FenvitoVersion;
            // The time comes from the current user's database connection rather than the local
            // clock.
            dr[col_TimeStamp] = DbTools.DateTimeToDBValue(Benutzerverwaltung.User.Current.Datenbankverbindung.GetDateTime());
            dr[col_EigeneNummer] = eigeneNummer;
            table.Rows.Add(dr);
        }
    }
}
