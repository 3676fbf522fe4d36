/*
 * Maps addresses to and from an ADO.NET DataTable whose upper-cased table and column names come
 * from the Anschrift schema, plus an extra _LAND column. AddAnschrift appends one Anschrift as a
 * row and creates the table with its seven columns on first use. The constructor reads one row of
 * such a table back into the public fields. Both sides use the same name constants, so a DataSet
 * filled by AddAnschrift can be read back row by row with the constructor.
 */
using System.Data;
using Fenvito.Dal.Schema;

namespace WindowsControlLibrary.AnschriftControls
{
    public class AnschriftXML
    {
        /// <summary>
        /// Names are upper-cased once when the type loads, so every reader and writer in this class
        /// uses one spelling.
        /// </summary>
        public static readonly string ColName_AnschriftID = Tables.Anschrift.AnschriftID.ColumnName.ToUpper();
        public static readonly string ColName_aBundesland = Tables.Anschrift.aBundesland.ColumnName.ToUpper();
        public static readonly string ColName_aOrt = Tables.Anschrift.aOrt.ColumnName.ToUpper();
        public static readonly string ColName_aPLZ = Tables.Anschrift.aPLZ.ColumnName.ToUpper();
        public static readonly string ColName_aPostfach = Tables.Anschrift.aPostfach.ColumnName.ToUpper();
        public static readonly string ColName_aStrasse = Tables.Anschrift.aStrasse.ColumnName.ToUpper();
        /// <summary>
        /// The country column holds the country name, not an ID; AddAnschrift fills it from
        /// Landname.
        /// </summary>
        public static readonly string ColName_Land = "_LAND"; //kein Schemadaten, daher extra String

        public static readonly string TableName = ((DatabaseLibrary.Dal.Table)Tables.Anschrift).TableName.ToUpper();

        public int AnschriftID;

        public string aBundesland = "";
        public string aOrt = "";
        public string aPLZ = "";
        public string aPostfach = "";
        public string aStrasse = "";
        public string Land = "";

        /// <summary>
        /// Reads the row at Index. Every cell is cast directly, so a DBNull cell or a column of
        /// another type throws InvalidCastException. An Index outside the row range also throws.
        /// </summary>
        public AnschriftXML(DataTable DT, int Index)
        {
            AnschriftID = (int)DT.Rows[Index][DT.Columns[ColName_AnschriftID]];
            Land = (string)DT.Rows[Index][DT.Columns[ColName_Land]];
            aPostfach = (string)DT.Rows[Index][DT.Columns[ColName_aPostfach]];
            aStrasse = (string)DT.Rows[Index][DT.Columns[ColName_aStrasse]];
            aPLZ = (string)DT.Rows[Index][DT.Columns[ColName_aPLZ]];
            aOrt = (string)DT.Rows[Index][DT.Columns[ColName_aOrt]];
            aBundesland = (string)DT.Rows[Index][DT.Columns[ColName_aBundesland]];
        }

        /// <summary>
        /// Appends Anschrift as a new row of the table named TableName inside DS, reusing that
        /// table if it is already there.
        /// </summary>
        public static void AddAnschrift(DataSet DS, Anschrift Anschrift)
        {
            DataTable T;
            DataColumn CAnschrift_AnschriftID;
            DataColumn CAnschrift_Land;
            DataColumn CAnschrift_aPostfach;
            DataColumn CAnschrift_aStrasse;
            DataColumn CAnschrift_aPLZ;
            DataColumn CAnschrift_aOrt;
            DataColumn CAnschrift_aBundesland;

            // An existing table is expected to carry all seven columns; they are looked up by
            // name, not added again.
            if (DS.Tables.Contains(TableName))
            {
                T = DS.Tables[TableName];
                CAnschrift_AnschriftID = T.Columns[ColName_AnschriftID];
                CAnschrift_Land = T.Columns[ColName_Land];
                CAnschrift_aPostfach = T.Columns[ColName_aPostfach];
                CAnschrift_aStrasse = T.Columns[ColName_aStrasse];
                CAnschrift_aPLZ = T.Columns[ColName_aPLZ];
                CAnschrift_aOrt = T.Columns[ColName_aOrt];
                CAnschrift_aBundesland = T.Columns[ColName_aBundesland];
            }
            else
            {
                // On the first call for this DataSet, the table is built with an int ID column and
                // six string columns and registered in DS before the row is added.
                T = new DataTable(TableName);
                CAnschrift_AnschriftID = T.Columns.Add(ColName_AnschriftID, typeof(int));
                CAnschrift_Land = T.Columns.Add(ColName_Land, typeof(string));
                CAnschrift_aPostfach = T.Columns.Add(ColName_aPostfach, typeof(string));
                CAnschrift_aStrasse = T.Columns.Add(ColName_aStrasse, typeof(string));
                CAnschrift_aPLZ = T.Columns.Add(ColName_aPLZ, typeof(string));
                CAnschrift_aOrt = T.Columns.Add(ColName_aOrt, typeof(string));
                CAnschrift_aBundesland = T.Columns.Add(ColName_aBundesland, typeof(string));
                DS.Tables.Add(T);
            }
            DataRow NewRow = T.NewRow();
            NewRow[CAnschrift_AnschriftID] = Anschrift.ID;
            NewRow[CAnschrift_Land] = Anschrift.Landname;
            NewRow[CAnschrift_aPostfach] = Anschrift.Postfach;
            NewRow[CAnschrift_aStrasse] = Anschrift.Straße;
            NewRow[CAnschrift_aPLZ] = Anschrift.Plz;
            NewRow[CAnschrift_aOrt] = Anschrift.Ort;
            NewRow[CAnschrift_aBundesland] = Anschrift.Bundesland;
            T.Rows.Add(NewRow);
        }
    }
}
