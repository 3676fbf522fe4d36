/*
 * Groups the rows of the Kreditkarte table that share one KreditkartenID and presents each row as
 * a card object. Kreditkarten loads the rows for one group into a FenvitoDataTable keyed on
 * KredID. It hands them out through KreditkartenEnumerator, which wraps the current row in a
 * Kreditkarte on each read. Each Kreditkarte reads and writes its fields directly in that shared
 * row, so edits reach the database only through Kreditkarten.Save or Kreditkarte.Delete. Save
 * stamps the group ID onto the rows inside a transaction, and on failure it rolls back and
 * rethrows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;

using DatabaseLibrary;
using DatabaseLibrary.Misc;
using DatabaseLibrary.Interfaces;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using DatabaseLibrary.Base;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.BankenControls.KreditkartenControls
{
	public class Kreditkarte
	{
		[FenvitoNonSerialisableAttribute()]
		public DB_Connection dbConn;
		[FenvitoNonSerialisableAttribute()]
		public User user;
		
		private Kreditkarten kreditkarten;
		private FenvitoDataRow dataRow;
		private bool isnew;
		private bool deleted;
		private bool modified;

		public Kreditkarte(Kreditkarten Kreditkarten)
		{
			user = User.Current;
			dbConn = user.Datenbankverbindung;
			kreditkarten = Kreditkarten;
			dataRow = kreditkarten.DataTable.AddDataRow();
			dataRow["kreditkartenID"] = kreditkarten.KreditkartenID;
			// RowCount of 1 means the row just added is the only one in the table, so the first
			// card of a group starts as the standard card.
			if(kreditkarten.DataTable.RowCount == 1)
			{
				Standard = true;
			}
			// Both validity dates start at the time returned by the database connection.
			GültigVon = dbConn.GetDateTime();
			GültigBis = dbConn.GetDateTime();
			InhaberVName = "";
			InhaberName = "";
			KredfirmID = 0;
			Kartennummer = "";
			CVV2 = "";
			modified = true;
			isnew = true;
		}
		public Kreditkarte(Kreditkarten Kreditkarten,int KreditkarteID)
		{
			dbConn = User.Current.Datenbankverbindung;
			user = User.Current;
			isnew = false ;
			kreditkarten = Kreditkarten;
			
			// Scans every row, so if several rows match, the last one wins; if none matches,
			// dataRow stays null and the check below throws.
			foreach(FenvitoDataRow kredr in kreditkarten.DataTable)
			{
				if(kredr.GetInt32("kredID")==KreditkarteID)
				{
					dataRow = kredr;
				}
			}

			if(dataRow == null || kreditkarten == null)
			{
				throw new ApplicationException(Sprachtools.Translate("Die Kreditkarte wurde nicht gefunden!"));
			}
		}

		/// <summary>
		/// Wraps an existing row as it is, which is how the enumerator builds cards; user and
		/// dbConn are not set here, and isnew stays false.
		/// </summary>
		public Kreditkarte(Kreditkarten Kreditkarten, FenvitoDataRow DataRow) 
		{
			kreditkarten = Kreditkarten;
			dataRow = DataRow;
		}

		public DateTime GültigBis 
		{
			get
			{
				// Returns the last day of the stored month by taking the first of that month,
				// adding one month and subtracting one day; any day in a 30-day month gives day
				// 30.
				DateTime ret = dataRow.GetDateTime("dateGueltigBis");
				DateTime monthDate = new DateTime(ret.Year, ret.Month, 1);
				monthDate = monthDate.AddMonths(1);
				return monthDate.AddDays(-1);
			}
			set{dataRow["dateGueltigBis"] = value;}
		}
		public DateTime GültigVon
		{
			get
			{
				DateTime ret =  dataRow.GetDateTime("dateGueltigVon");
				// Moves the date back to the first of its month; a value already on day 1 is
				// returned unchanged, time part included.
				if (ret.Day>1) return new DateTime(ret.Year, ret.Month,1);
				return ret;
			}
			set{dataRow["dateGueltigVon"] = value;}
		}
		public Kreditkarten Kreditkarten{get{return kreditkarten;}}
		public bool Deleted{get{return deleted;}}
		public bool IsNew{get{return isnew;}}
		public bool Modified{get{return modified;}set{modified = value;}}
		public bool Standard{get{return dataRow.GetBoolean("bStandard");}set{dataRow["bStandard"]= value;}}
		public int KredfirmID{get{return dataRow.GetInt32("KredfirmID"); }set{dataRow["KredfirmID"]=value;}}
		public int KreditkarteID{get{return dataRow.GetInt32("KredID");}}
		public string CVV2{get{return dataRow.GetString("CVV2");}set{dataRow["CVV2"]=value;}}
		public string InhaberName{get{return dataRow.GetString("aInhaberName"); }set{dataRow["aInhaberName"] = value;}}
		public string InhaberVName{get{return dataRow.GetString("aInhaberVName"); }set{dataRow["aInhaberVName"] = value;}}
		public string Kartenname
		{
			get
			{
				String kartenname = User.Current.Datenbankverbindung.gettext("select aKredName " +
																				 "from kreditkartenfirma " +
																				 "where KredFirmID="+KredfirmID.ToString());
				// A null lookup result, such as when no company matches the ID, becomes an empty
				// string.
				if(kartenname != null)
				{
					return kartenname;
				}
				else
				{
					return "";
				}
			}
		}
		public string Kartennummer
		{
			get{ return dataRow.GetString("aNummer"); }
			set{ dataRow["aNummer"] = value;}
		}

		public void Delete()
		{
			// Writes the table right away, outside the transaction used by Kreditkarten.Save.
			dataRow.Delete();
			dataRow.Table.Update();
			deleted = true;
		}

		public void Reject() {
			// Only a new card is removed; an existing card keeps any field changes already written
			// into its row.
			if(isnew) {
				Delete();
			}
			modified = false;
		}

		public void ResetStandard() 
		{
		 				
			// Clears the standard flag for every other card of this group in the database, then
			// mirrors that in the loaded rows so a later Save does not write the old flags back.
			User.Current.Datenbankverbindung.nonquery("UPDATE Kreditkarte SET  bStandard=0 " +
																				" WHERE KredID<>"+KreditkarteID.ToString()+" AND KreditkartenID="+Kreditkarten.KreditkartenID.ToString());
			foreach(FenvitoDataRow row in Kreditkarten.DataTable)
			{
				if(row.GetInt32("KredID") != KreditkarteID && row.GetBoolean("bStandard"))
				{
					row["bStandard"] = false;
				}
			}
		}

	}

	public class Kreditkarten
	{
		[FenvitoNonSerialisableAttribute()]
		public readonly DB_Connection dbConn;
		private FenvitoDataTable table;
		private int kreditkartenID;

		public Kreditkarten(DB_Connection DBConn, int KreditkartenID)
		{
			dbConn = DBConn;
			kreditkartenID = KreditkartenID;
			table = new FenvitoDataTable(dbConn,"Kreditkarte","select * from Kreditkarte where kreditkartenID="+kreditkartenID.ToString(),null,new string[]{"KredID"});
		}
		public Kreditkarte DefaultKreditkarte
		{
			get
			{
				// Returns the first card flagged as standard, or null if no card has the flag.
				foreach(Kreditkarte k in this) 
				{
					if(k.Standard) 
					{
						return k;
					}				
				}
				return null;
			}
		}
		internal FenvitoDataTable DataTable{get{return table;}}
		public int KreditkartenID{get{return kreditkartenID;}}
		
		public void Delete()
		{
			// Card rows are deleted before their group row.
			dbConn.DeleteMultipleRows("Kreditkarte", "KreditkartenID="+KreditkartenID.ToString());
			dbConn.DeleteRow("Kreditkarten", "KreditkartenID="+KreditkartenID.ToString());
		}
		public System.Collections.IEnumerator GetEnumerator(){return new KreditkartenEnumerator(this);}
		public void Save()
		{
			try{
				dbConn.BeginTransaction();

				// A non-empty table without a valid group ID gets a new ID by inserting a
				// Kreditkarten row; an empty table sets the ID to -1. Every row is then stamped
				// with the current ID before Update.
				if(table.RowCount > 0 && !DatensatzToolkit.IsValidID(KreditkartenID))
				{
					kreditkartenID = dbConn.InsertValues_ID("Kreditkarten");
				}
				if(table.RowCount == 0)
				{
					kreditkartenID = -1;
				}
				foreach(FenvitoDataRow row in table)
				{
					row["KreditkartenID"] = kreditkartenID;
				}
				table.Update();
				dbConn.Commit();
			}catch(Exception){dbConn.Rollback();throw;}
		}/*Save*/

	}

	class KreditkartenEnumerator : IEnumerator 
	{
		private Kreditkarten kreditkarten;
		private ZDT_Enumerator enumerator;

		public KreditkartenEnumerator(Kreditkarten Kreditkarten) 
		{
			enumerator = new ZDT_Enumerator(Kreditkarten.DataTable);
			kreditkarten = Kreditkarten;
			this.Reset();
		}

		public object Current
		{
			// Each read builds a new Kreditkarte over the current row, so two reads give distinct
			// objects that share one row.
			get{return new Kreditkarte(kreditkarten,(FenvitoDataRow)enumerator.Current);}
		}

		public bool MoveNext() 
		{
			return enumerator.MoveNext();
		}

		public void Reset() 
		{
			enumerator.Reset();
		}
	}
}
