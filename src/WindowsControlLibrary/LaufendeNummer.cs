/*
 * Hands out a running number for a record, taken either from the maximum in a table column or from
 * a named counter row in laufendenummern. Counter-based construction skips values already used in
 * the target column, and Save then writes the following value back to the counter.
 * VersuchenummerÄnderung accepts a replacement number.
 */
using System;
using System.Collections;
using Fenvito.BusinessLogic;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
	public class LaufendeNummer
	{
		bool isAlphaNumeric;
		string nummer;
		DB_Connection dbConn;
		string mandColumnName;

		public LaufendeNummer(string nummer){
			this.nummer=nummer;
		}

		public LaufendeNummer(DB_Connection dbConn,bool isAlphaNumeric,string table,string column)
		{
			this.dbConn=dbConn;
			this.isAlphaNumeric=isAlphaNumeric;
			// The "" + prefix turns a null maximum from an empty table into an empty string before
			// Laufnummer.Increment sees it.
			nummer=Laufnummer.Increment(""+dbConn.gettext("select max("+column+")from "+table));
			this.table=table;
			this.column=column;
		}

		string table;
		string column;
		string cond;
		public LaufendeNummer(DB_Connection dbConn,bool isAlphaNumeric,string table,string column,string cond)
		{
			this.dbConn=dbConn;
			this.isAlphaNumeric=isAlphaNumeric;
			nummer=Laufnummer.Increment(""+dbConn.gettext("select max("+column+")from "+table+" where "+cond));
			this.table=table;
			this.column=column;
			this.cond=cond;
		}

		/// <summary>
		/// Returns 0 when no counter row has this name.
		/// </summary>
		public static int MaxLength(string bezeichnung) {
			using(IDataReaderEx r = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx("SELECT maxlen FROM laufendenummern WHERE aBez='" + DatabaseLibrary.DbTools.Escape(bezeichnung) + "'"))
				if (r.Read())
					return r.GetInt32("maxlen");
			return 0;
		}

		public LaufendeNummer(DB_Connection dbConn,bool isAlphaNumeric,string table,string column,string cond,string nummer)
		{
			this.dbConn= dbConn;
			this.isAlphaNumeric = isAlphaNumeric;
			this.nummer=nummer;
			this.table=table;
			this.column=column;
			this.cond=cond;
		}

		public LaufendeNummer(DB_Connection dbConn,string mandColumnName,string table,string column)
		{
			this.dbConn=dbConn;
			this.mandColumnName=mandColumnName;
			this.table=table;
			this.column=column;
			// Loads nummer and isAlphaNumeric from the counter row, creating the row with "1" if
			// it is absent. The loop then steps forward until no row in the column holds the
			// number.
			GetNummer(mandColumnName);
			while (!NummerIstFrei(table,column,nummer)) nummer=Laufnummer.Increment(nummer);
			// Only this constructor sets isnew, so Save updates the counter only for numbers
			// allocated here.
			isnew=true;
			originalnummer=nummer;
		}

		public LaufendeNummer(DB_Connection dbConn,string mandColumnName,string table,string column,string nummer)
		{
			this.dbConn=dbConn;
			this.mandColumnName=mandColumnName;
			this.table=table;
			this.column=column;
			// Called for its side effects on isAlphaNumeric and the counter row. The loaded number
			// is then replaced by the given one.
			GetNummer(mandColumnName);
			this.nummer=nummer;
		}

		public void Save()
		{
			if (isnew){
				// Stores the number after the one just used, so the next allocation starts past
				// it.
				SetNummer(Laufnummer.Increment(nummer));
				isnew=false;
			}
		}


		private void GetNummer(string bez)//wird bei erstellung aufgerufen
		{
			IList stuff=dbConn.getSingleRow("select aWert,bAlpha from laufendenummern where abez=?",new Parameter("abez",bez));
			if (stuff==null)
			{
				Nummer="1";
				isAlphaNumeric=false;
				dbConn.nonquery("insert into laufendenummern (aBez,aWert,bAlpha)values(?,?,?)",new Parameter("aBez",bez),new Parameter("aWert",Nummer),new Parameter("bAlpha",isAlphaNumeric));
			}
			else
			{
				Nummer=stuff[0].ToString();
				// True only when the stored flag equals the integer 1.
				isAlphaNumeric=stuff[1].Equals(1);
			}
		}
		
		private void SetNummer(string nummer)//in der Datenbank
		{
			dbConn.nonquery("update laufendenummern set aWert=? where aBez=?",new Parameter("aWert",nummer),new Parameter("aBez",mandColumnName));
		}

		bool isnew;

		string originalnummer;
		public override string ToString()
		{
			return nummer;
		}

		public string Nummer{//die einzelne nummer wird hier gehalten
			get{
				return nummer;
			}
			set{
				nummer=value;
			}
		}

		public bool Außerhalb(string num) {
			return num != nummer;
		}

		public bool VersuchenummerÄnderung(string num)
		{
			if (dbConn==null) return false;
			if (nummer==num) return true;
			if (cond!=null){
				try{
					dbConn.nonquery("update "+table+" set "+column+"=? where "+cond,new Parameter(column,num));
					nummer=num;
					return true;
				}catch(DatabaseLibrary.Base.FenvitoDuplicateEntryException){
					return false;
				}
			}
			// Without cond, no table row is changed and nummer stays as it is. Returning to the
			// originally allocated number consumes it in the counter.
			if (num==originalnummer) Save();
			return true;
		}

		private bool NummerIstFrei(string table,string column,string num)//prüft da bank obs n nummmer schon gibt
		{
			
			// The number counts as free when the lookup returns null.
			string s=dbConn.gettext("select "+column+" from "+table+" where "+column+"=?",new Parameter(column,num));
			return s==null;
		}
	}
}
