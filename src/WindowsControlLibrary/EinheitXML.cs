/*
 * Converts units to and from rows of a DataSet table. AddEinheit appends one unit as a row,
 * creating the table and its four columns on first use, and the constructor reads one row back
 * into public fields. Table and column names come from the schema and are upper-cased once, so
 * both directions use the same names.
 */
using System;
using System.Linq;
using System.Data;

namespace WindowsControlLibrary
{
    public class EinheitXML
    {
        public static readonly string TableName = Fenvito.Dal.Schema.Tables.Ppseinheit.TableName.ToUpper();
        public static readonly string ColName_EinheitID = Fenvito.Dal.Schema.Tables.Ppseinheit.EinheitID.ColumnName.ToUpper();
        public static readonly string ColName_aMatchCode = Fenvito.Dal.Schema.Tables.Ppseinheit.aMatchCode.ColumnName.ToUpper();
        public static readonly string ColName_aMatchCode2 = Fenvito.Dal.Schema.Tables.Ppseinheit.aMatchCode2.ColumnName.ToUpper();
        public static readonly string ColName_aBez = Fenvito.Dal.Schema.Tables.Ppseinheit.aBez.ColumnName.ToUpper();

        public int EinheitID;
        public string aMatchCode = "";
        public string aMatchCode2 = "";
        public string aBez = "";

        /// <summary>
        /// Reads the row at index with direct casts, so EinheitID must hold a boxed int and the
        /// text columns must hold strings; a DBNull value makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public EinheitXML(DataTable dt, int index)
        {
            EinheitID = (int)dt.Rows[index][dt.Columns[ColName_EinheitID]];
            aMatchCode = (string)dt.Rows[index][dt.Columns[ColName_aMatchCode]];
            aMatchCode2 = (string)dt.Rows[index][dt.Columns[ColName_aMatchCode2]];
            aBez = (string)dt.Rows[index][dt.Columns[ColName_aBez]];
        }

        public static void AddEinheit(DataSet ds, Einheit ppsEinheit)
        {
            DataTable dtppsEinheit;
            DataColumn col_EinheitID;
            DataColumn col_aMatchCode;
            DataColumn col_aMatchCode2;
            DataColumn col_aBez;

            // An existing table is reused with its columns looked up by name, so repeated calls
            // append to one table.
            if (ds.Tables.Contains(TableName))
            {
                dtppsEinheit = ds.Tables[TableName];
                col_EinheitID = dtppsEinheit.Columns[ColName_EinheitID];
                col_aMatchCode = dtppsEinheit.Columns[ColName_aMatchCode];
                col_aMatchCode2 = dtppsEinheit.Columns[ColName_aMatchCode2];
                col_aBez = dtppsEinheit.Columns[ColName_aBez];
            }
            else
            {
                // First call: the table is created with typed columns and added to the DataSet
                // once the columns exist.
                dtppsEinheit = new DataTable(TableName);
                col_EinheitID = dtppsEinheit.Columns.Add(ColName_EinheitID, typeof(int));
                col_aMatchCode = dtppsEinheit.Columns.Add(ColName_aMatchCode, typeof(string));
                col_aMatchCode2 = dtppsEinheit.Columns.Add(ColName_aMatchCode2, typeof(string));
                col_aBez = dtppsEinheit.Columns.Add(ColName_aBez, typeof(string));
                ds.Tables.Add(dtppsEinheit);
            }
            DataRow row = dtppsEinheit.NewRow();
            row[col_EinheitID] = ppsEinheit.ID;
            row[col_aMatchCode] = ppsEinheit.MatchCode;
            row[col_aMatchCode2] = ppsEinheit.MatchCode2;
            row[col_aBez] = ppsEinheit.Bezeichnung;
            dtppsEinheit.Rows.Add(row);
        }
    }
}
