/*
 * Maps address data between an Anschrift object and one row of a DataTable in a DataSet, using
 * upper-cased column names taken from Tables.Anschrift. AddAnschrift writes a row and creates the
 * seven-column table on first use. The constructor reads a row back into the public fields by the
 * same names.
 */
using System;
using System.Data;
using Fenvito.Dal.Schema;
namespace WindowsControlLibrary {
	public class AnschriftXML {
		public static readonly string TableName = Tables.Anschrift.TableName.ToUpper();

		public static readonly string ColName_AnschriftID = Tables.Anschrift.AnschriftID.ColumnName.ToUpper();
		/// <summary>
		/// Unlike the other names, this one is a fixed literal rather than a schema column name.
		/// </summary>
		public static readonly string ColName_Land = "_LAND";
		public static readonly string ColName_aPostfach = Tables.Anschrift.aPostfach.ColumnName.ToUpper();
		public static readonly string ColName_aStrasse = Tables.Anschrift.aStrasse.ColumnName.ToUpper();
		public static readonly string ColName_aPLZ = Tables.Anschrift.aPLZ.ColumnName.ToUpper();
		public static readonly string ColName_aOrt = Tables.Anschrift.aOrt.ColumnName.ToUpper();
		public static readonly string ColName_aBundesland = Tables.Anschrift.aBundesland.ColumnName.ToUpper();

		public int AnschriftID;
		public string Land="";
		public string aPostfach="";
		public string aStrasse="";
		public string aPLZ="";
		public string aOrt="";
		public string aBundesland="";
		/// <summary>
		/// Each cast needs the exact type, so a DBNull cell makes construction throw. Every field
		/// is overwritten, so the empty defaults never survive a successful construction.
		/// </summary>
		public AnschriftXML(DataTable dt, int index) {
			this.AnschriftID = (int)dt.Rows[index][dt.Columns[ColName_AnschriftID]];
			this.Land = (string)dt.Rows[index][dt.Columns[ColName_Land]];
			this.aPostfach = (string)dt.Rows[index][dt.Columns[ColName_aPostfach]];
			this.aStrasse = (string)dt.Rows[index][dt.Columns[ColName_aStrasse]];
			this.aPLZ = (string)dt.Rows[index][dt.Columns[ColName_aPLZ]];
			this.aOrt = (string)dt.Rows[index][dt.Columns[ColName_aOrt]];
			this.aBundesland = (string)dt.Rows[index][dt.Columns[ColName_aBundesland]];

		}
		public static void AddAnschrift(DataSet ds, Anschrift anschrift) {
			DataTable dt;
			DataColumn AnschriftID;
			DataColumn Land;
			DataColumn aPostfach;
			DataColumn aStrasse;
			DataColumn aPLZ;
			DataColumn aOrt;
			DataColumn aBundesland;

			// An existing table is reused as found, with its columns looked up by name rather than
			// re-created, so it keeps collecting rows across calls.
			if (ds.Tables.Contains(AnschriftXML.TableName)) {
				dt = ds.Tables[AnschriftXML.TableName];
				AnschriftID = dt.Columns[AnschriftXML.ColName_AnschriftID];
				Land = dt.Columns[AnschriftXML.ColName_Land];
				aPostfach = dt.Columns[AnschriftXML.ColName_aPostfach];
				aStrasse = dt.Columns[AnschriftXML.ColName_aStrasse];
				aPLZ = dt.Columns[AnschriftXML.ColName_aPLZ];
				aOrt = dt.Columns[AnschriftXML.ColName_aOrt];
				aBundesland = dt.Columns[AnschriftXML.ColName_aBundesland];

			} else {
				dt = new DataTable(AnschriftXML.TableName);
				AnschriftID = dt.Columns.Add(AnschriftXML.ColName_AnschriftID,typeof(int));
				Land = dt.Columns.Add(AnschriftXML.ColName_Land,typeof(string));
				aPostfach = dt.Columns.Add(AnschriftXML.ColName_aPostfach,typeof(string));
				aStrasse = dt.Columns.Add(AnschriftXML.ColName_aStrasse,typeof(string));
				aPLZ = dt.Columns.Add(AnschriftXML.ColName_aPLZ,typeof(string));
				aOrt = dt.Columns.Add(AnschriftXML.ColName_aOrt,typeof(string));
				aBundesland = dt.Columns.Add(AnschriftXML.ColName_aBundesland,typeof(string));
				// The table is added before the row, so the next call finds it by TableName.
				ds.Tables.Add(dt);
			}
			DataRow row = dt.NewRow();
			row[AnschriftID] = anschrift.ID;
			row[Land] = anschrift.Land;
			row[aPostfach] = anschrift.Postfach;
			row[aStrasse] = anschrift.Straße;
			row[aPLZ] = anschrift.Plz;
			row[aOrt] = anschrift.Ort;
			row[aBundesland] = anschrift.Bundesland;
			dt.Rows.Add(row);
		}
	}
}
