/*
 * Wraps the mandant table in a FenvitoDataTable and exposes its columns as properties; most
 * setters write a column only when the value changed, and Save persists the row. One constructor
 * builds a new in-memory row with defaults and MandID 1, while the other loads the table, turns
 * the nullable bank and card IDs into -1 and copies the stored image bytes. Address, bank details,
 * card data and currency are built lazily and cached. Save stores the address and bank details
 * first, inside the same transaction, so their IDs can go into the row before it is updated.
 * Reject drops the caches and reloads.
 */
using System;
using System.Collections;
using Benutzerverwaltung;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using CallaTia;

namespace Mandanten
{
	/// <summary>
	/// Mandant
	/// </summary>
	public class Mandant:Base.IDatensatz,DatabaseLibrary.IDatabaseRow,Benutzerverwaltung.I_Mandant
	{
		/// <summary>
		/// The third number is padded to two digits; for example, 3, 1 and 5 format as "3.1.05".
		/// </summary>
		public static string VersionFormatString="{0}.{1}.{2:D2}";
	
		private const string FILE_DB		  = "create_mand.sql";
		private const string FILE_DB_KOPIER    = "dbkopieren.sql";
	
		/// <summary>
		/// Taken from the user at construction and replaced by ChangeDbConnection; the lazy
		/// Kreditkarten object and Save both use it.
		/// </summary>
		private DatabaseLibrary.DB_Connection dbConn;

		public string Bezeichnung;
		public string Datenbank;
		/// <summary>
		/// Image state read by Save: 1 or 2 writes ImageData to blBild, 3 sets the column to null,
		/// and any other value (0 by default, 4 after LoadMandant found an image) leaves the column
		/// untouched.
		/// </summary>
		internal int bildTag;
		public byte[] ImageData;
		/// <summary>
		/// Backing row for every column property; all reads and writes go through it.
		/// </summary>
		internal DatabaseLibrary.FenvitoDataTable zdtMandant;

		private WindowsControlLibrary.Anschrift anschrift;
		/// <summary>
		/// Built on first access from the row's AnschriftID, using the stored user; Reject sets the
		/// field back to null so the next access rebuilds it.
		/// </summary>
		public WindowsControlLibrary.Anschrift Anschrift
		{
			get
			{
				if (anschrift==null)
				{
					anschrift=new WindowsControlLibrary.Anschrift(AnschriftID,null,user);
				}
				return anschrift;
			}
		}

		public Mandant(Benutzerverwaltung.User User)
		{
			user=User;
			dbConn=User.Datenbankverbindung;
			// "WHERE FALSE" returns the column layout but no rows, so the AddRow call below
			// creates the only row, which is then filled with defaults.
			zdtMandant=new DatabaseLibrary.FenvitoDataTable(dbConn,"Mandant","SELECT * FROM mandant WHERE FALSE",null,new string[]{"MandID"});
			zdtMandant.AddRow();
			Bezeichnung="";
			Datenbank="";
			zdtMandant["aFirm1"]="";
			zdtMandant["aFirm2"]="";
			zdtMandant["aFirmenkurzbez"]="";
			zdtMandant["aWeb"]="";
			zdtMandant["aEMail"]="";
			zdtMandant["aNotizen"]="";
			zdtMandant["aVorwahl"]="";
			zdtMandant["aTelefon"]="";
			zdtMandant["aFax"]="";
			zdtMandant["bSperre"]=0;
			zdtMandant["WaehrungID"]=8;
			zdtMandant["BUFA_Nr"]=0;
			zdtMandant["Einrichtungsstatus"]=255;
			zdtMandant["aBuchVon"]="";
			zdtMandant["aBuchBis"]="";
			zdtMandant["aAuswMnt"]="";
			zdtMandant["bIstSteuer"]=0;
			zdtMandant["aUmstID"]=0;
			zdtMandant["aSteuerNr"]="";
			zdtMandant["aHandelsregister"]="";
			zdtMandant["TageskursID"]=0;
			zdtMandant["aAGB"]="";
			zdtMandant["aVorstand1"]="";
			zdtMandant["aVorstand2"]="";
			zdtMandant["aUnternehmensart"]="";
			zdtMandant["blBild"]=new byte[0];
			// The address object is created directly here, and AnschriftID stays 0 until Save
			// writes the ID of the saved address.
			anschrift=new WindowsControlLibrary.Anschrift(user,false);
			zdtMandant["AnschriftID"]=0;

			// DefaultLandID reads the address created just above, so that line must run first. If
			// the country has no row, sprachID stays 0.
			IList sprachIDs=dbConn.getSingleColumn_Raw("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" SprachID FROM land WHERE LandID="+DefaultLandID,new DatabaseLibrary.Parameter[0]);
			int sprachID=0;
			if (sprachIDs.Count>0)
			{
				sprachID=(int)sprachIDs[0];
			}
			zdtMandant["SprachID"]=sprachID;
			sprache=dbConn.gettext("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" aSprache FROM sprache WHERE glSprachID="+sprachID,new DatabaseLibrary.Parameter[0]);

			// -1 means no bank details or card data; the columns hold DBNull, and the lazy
			// properties pass -1 to the module constructors.
			bankverbindungenID=-1;
			zdtMandant["BankverbindungenID"]=DBNull.Value;
			kreditkartenID=-1;
			zdtMandant["KredID"]=DBNull.Value;
			zdtMandant["VersionHash"]=0L;
			isnew=true;
			modified=true;
			deleted=false;
			zdtMandant.SetRowUnmodified();
			zdtMandant.IsNew();
			zdtMandant["MandID"]=1;
			Transportversicherung="";
			mandID=1;
		}

		/// <summary>
		/// Loads the existing record; Name is kept as Bezeichnung, and Reject passes it back to
		/// reload.
		/// </summary>
		public Mandant(Benutzerverwaltung.User User, string Name)
		{
			LoadMandant(User,Name);
		}

		private void LoadMandant(Benutzerverwaltung.User User, string Name)
		{
			user=User;
			dbConn=User.Datenbankverbindung;
			Bezeichnung=Name;
			Datenbank=dbConn.Database;
			// There is no WHERE clause; MandID and the other fields are read from the table's
			// current row.
			zdtMandant=new DatabaseLibrary.FenvitoDataTable(dbConn,"Mandant","SELECT * FROM mandant",null,new string[]{"MandID"});
			mandID=zdtMandant.GetInt32("MandID");
			// A DBNull column maps to -1, the same marker the new-record constructor uses.
			if (zdtMandant.IsDBNull("BankverbindungenID"))
			{
				bankverbindungenID=-1;
			}
			else
			{
				bankverbindungenID=zdtMandant.GetInt32("BankverbindungenID");
			}
			if (zdtMandant.IsDBNull("KredID"))
			{
				kreditkartenID=-1;
			}
			else
			{
				kreditkartenID=zdtMandant.GetInt32("KredID");
			}
			// Must run after the table is loaded, because SprachID reads the row.
			Sprache=dbConn.gettext("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" aSprache FROM sprache WHERE glSprachID="+SprachID,new DatabaseLibrary.Parameter[0]);

			// The first call, without a buffer, is used as the image length. With a length of 0,
			// ImageData stays null and bildTag keeps its default.
			long bildLaenge=zdtMandant.GetBytes("blBild",0L,null,0,0);
			if (bildLaenge!=0L)
			{
				ImageData=new byte[bildLaenge];
				zdtMandant.GetBytes("blBild",0L,ImageData,0,(int)bildLaenge);
				// Marks the image as loaded, so Save does not write it back.
				bildTag=4;
			}
		}
	
		private Benutzerverwaltung.User user;
		/// <summary>
		/// Exposes the user that the lazy Anschrift and Bankverbindungen properties pass on.
		/// </summary>
		internal Benutzerverwaltung.User Curry
		{
			get
			{
				return user;
			}
			set
			{
				user=value;
			}
		}
		internal void ChangeDbConnection(DB_Connection NewDbConn)
		{
			// The permission check on the current user comes before any switch. Afterwards the
			// field and the table both use NewDbConn, while an already built Kreditkarten object
			// keeps the connection it was made with.
			Benutzerverwaltung.User.Current.RolePermissionEx("43",RoleAccess.DeleteX);
			this.dbConn=NewDbConn;
			this.zdtMandant.ChangeDbConnection(NewDbConn);
		}


		#region Mandant-Details

		public bool Sperre
		{
			get
			{
				return zdtMandant.GetBoolean("bSperre");
			}
			// Like the other setters here, this writes only when the value differs, so assigning
			// the current value leaves the row untouched.
			set
			{
				if (this.Sperre!=value)
				{
					zdtMandant["bSperre"]=value;
				}
			}
		}

		public int MandantNr { get { return mandID; } }

		public string FenvitoVersion { get { return zdtMandant.GetString("aFenvitoVersion"); } }
		public static int FenvitoVersionAlsInt(string versionAlsString, bool mitRevision)
		{
			string[] s = versionAlsString.Split('.');
			int r = Convert.ToInt32(s[0]) * 1000000 +
						Convert.ToInt32(s[1]) * 10000 +
						Convert.ToInt32(s[2]) * 100;
			if (mitRevision) r += Convert.ToInt32(s[3]);
			return r;
		}

		public string Transportversicherung 
		{ 
			get { return zdtMandant.GetString("aTransportversicherung"); }
			set { zdtMandant["aTransportversicherung"]=value; }
		}

		public Decimal EnergieTarif 
		{ 
			get { return zdtMandant.GetDecimal("fpEnergieTarif"); }
			set { zdtMandant["fpEnergieTarif"]=value;}
		}
		public string Firma1
		{
			get
			{
				return zdtMandant.GetString("aFirm1");
			}
			set
			{
				if (this.Firma1!=value)
				{
					zdtMandant["aFirm1"]=value; 
				}
			}
		}
		public string Firma2
		{
			get
			{
				return zdtMandant.GetString("aFirm2");
			}
			set
			{
				if (this.Firma2!=value)
				{
					zdtMandant["aFirm2"]=value; 
				}
			}
		}

		public string Firma
		{
			get
			{
				// Joins both parts with a space and trims, so "Muster" plus an empty Firm2 gives
				// "Muster".
				return (Firma1+" "+Firma2).Trim();
			}
		}

		public int AnschriftID { get { return zdtMandant.GetInt32("AnschriftID"); } }
		public string Vorwahl
		{
			get
			{
				return zdtMandant.GetString("aVorwahl");
			}
			set
			{
				if (this.Vorwahl!=value)
				{
					zdtMandant["aVorwahl"]=value; 
				}
			}
		}
		public string Telefon
		{
			get
			{
				return zdtMandant.GetString("aTelefon");
			}
			set
			{
				if (this.Telefon!=value)
				{
					zdtMandant["aTelefon"]=value; 
				}
			}
		}
		public string Fax
		{
			get
			{
				return zdtMandant.GetString("aFax");
			}
			set
			{
				if (this.Fax!=value)
				{
					zdtMandant["aFax"]=value; 
				}
			}
		}
		public string Email
		{
			get
			{
				return zdtMandant.GetString("aEMail");
			}
			set
			{
				if (this.Email!=value)
				{
					zdtMandant["aEMail"]=value; 
				}
			}
		}
		public string SMTP_Server{ get { return zdtMandant.GetString("aSMTP_Server"); }
			set { if (SMTP_Server != value) { zdtMandant["aSMTP_Server"] = value; } }}
		/// <summary>
		/// A stored 0 reads as 25. The setter ignores values outside 1 to 32767 and values equal to
		/// the current reading, so setting 25 while the column holds 0 writes nothing.
		/// </summary>
		public int SMTP_Port{ get { 
			int p = zdtMandant.GetInt32("SMTP_Port"); 
				return (p==0 ? 25 : p); } 
			set { if (SMTP_Port != value && value > 0 && value <=32767) 
					{ zdtMandant["SMTP_Port"] = value; } }}
		public WindowsControlLibrary.Smtp.AuthenticationType SMTP_Auth 
		{ 
			get 
			{ 
				try
				{
					// Values outside 0 to 4 fall back to 0, and any read failure returns None.
					int erg = zdtMandant.GetInt32("SMTP_Auth");
					if (erg<0 || erg>4) erg=0;
					return (WindowsControlLibrary.Smtp.AuthenticationType)erg;
				}
				catch
				{
					return WindowsControlLibrary.Smtp.AuthenticationType.None;
				}
			} 
			set { zdtMandant["SMTP_Auth"] = (int)value; } 
		}
		public string Homepage
		{
			get
			{
				return zdtMandant.GetString("aWeb");
			}
			set
			{
				if (this.Homepage!=value)
				{
					zdtMandant["aWeb"]=value; 
				}
			}
		}
		public string Firmenkurzbez
		{
			get
			{
				return zdtMandant.GetString("aFirmenkurzbez");
			}
			set
			{
				if (this.Firmenkurzbez!=value)
				{
					zdtMandant["aFirmenkurzbez"]=value; 
				}
			}
		}
		
		public string Handelsregister
		{
			get
			{
				return zdtMandant.GetString("aHandelsregister");
			}
			set
			{
				if (this.Handelsregister!=value)
				{
					zdtMandant["aHandelsregister"]=value; 
				}
			}
		}

		public string Notizen
		{
			get
			{
				return zdtMandant.GetString("aNotizen");
			}
			set
			{
				if (this.Notizen!=value)
				{
					zdtMandant["aNotizen"]=value; 
				}
			}
		}

		/// <summary>
		/// Cached language name, not a column. It is set only by the constructors and this setter,
		/// and a change to SprachID does not refresh it.
		/// </summary>
		private string sprache;
		public string Sprache
		{
			get
			{
				
				return sprache;
			}
			set
			{
				sprache=value;
			}
		}
		public int SprachID
		{
			get
			{
				return zdtMandant.GetInt32("SprachID");
			}
			set
			{
				if (this.SprachID!=value)
				{
					zdtMandant["SprachID"]=value; 
				}
			}
		}
		/// <summary>
		/// das Land des sitzes des Mandanten
		/// </summary>
		public int DefaultLandID
		{
			// Goes through the lazy Anschrift property, so reading it can create the address
			// object.
			get
			{
				return this.Anschrift.LandID;
			}
		}
		/// <summary>
		/// die Bundesland des sitzes des Mandanten
		/// </summary>
		public int DefaultBundID
		{
			get
			{
				return this.Anschrift.BundID;
			}
		}
		public int MandID { get { return mandID; }}

		private int bankverbindungenID=-1;
		private BankenModul.Bankverbindungen bankverbindungen;
		public BankenModul.Bankverbindungen Bankverbindungen
		{
			get
			{
				if (bankverbindungen==null)
				{
					// Created on first access with the stored -1 or loaded ID; Save reads
					// BankverbindungenID from it afterwards.
					bankverbindungen=new BankenModul.Bankverbindungen(user,bankverbindungenID);
				}
				return bankverbindungen;
			}
		}
		private int kreditkartenID=-1;
		private BankenModul.Kreditkarten kreditkarten;
		public BankenModul.Kreditkarten Kreditkarten
		{
			get
			{
				if (kreditkarten==null)
				{
					// Unlike Bankverbindungen, this is built from the connection, not the user.
					kreditkarten=new BankenModul.Kreditkarten(dbConn,kreditkartenID);
				}
				return kreditkarten;
			}
		}
		public string UST_ID
		{
			get
			{
				return zdtMandant.GetString("aUmstID");
			}
			set
			{
				if (this.UST_ID!=value)
				{
					zdtMandant["aUmstID"]=value; 
				}
			}
		}
		public string ZM_Nr
		{
			get
			{
				// The column may be missing. The getter then returns "" and the setter does
				// nothing.
				if (!zdtMandant.HasField("aZM_Nr")) return "";
				return zdtMandant.GetString("aZM_Nr");
			}
			set
			{
				if (zdtMandant.HasField("aZM_Nr") && this.ZM_Nr!=value)
				{
					zdtMandant["aZM_Nr"]=value; 
				}
			}
		}
		public string SteuerNr
		{
			get
			{
				return zdtMandant.GetString("aSteuerNr");
			}
			set
			{
				if (this.SteuerNr!=value)
				{
					zdtMandant["aSteuerNr"]=value; 
				}
			}
		}

		#region IdataSatz-Mitglieder
		/// <summary>
		/// Flags for the IDatensatz contract, kept only in memory; Save clears isnew and modified,
		/// and Delete sets deleted.
		/// </summary>
		private bool isnew;
		public bool IsNew{get{return isnew;}}
		public DatabaseLibrary.DB_Connection DBConn{get{return dbConn;}}
		private bool modified;
		private bool deleted=false;
		public bool Modified{get{return modified;}}
		#endregion IdataSatz-Mitglieder
		
		private WährungsModul.Währung währung;
		public int WährungID
		{
			get
			{
				return zdtMandant.GetInt32("WaehrungID");
			}
			set
			{
				zdtMandant["WaehrungID"]=value;
				// Always refreshes the cached currency, even when the ID is unchanged.
				währung=WährungsModul.Währung.GetByID(value);
			}
		}
		public WährungsModul.Währung Währung
		{
			get
			{
				// Reloads the cache when it is empty or its ID no longer matches the column, for
				// example after Reject reloaded the row.
				if (währung==null || währung.ID!=this.WährungID) währung=WährungsModul.Währung.GetByID(this.WährungID);
				return währung;
			}
			set
			{
				// A null value is ignored and leaves both the cache and the column unchanged.
				if (value!=null)
				{
					währung=value;
					zdtMandant["WaehrungID"]=währung.ID;
				}
			}
		}

		public int BUFA_Nr
		{
			get
			{
				return zdtMandant.GetInt32("BUFA_Nr");
			}
			set
			{
				if (this.BUFA_Nr!=value)
				{
					zdtMandant["BUFA_Nr"]=value; 
				}
			}
		}
		public int Einrichtungsstatus
		{
			get
			{
				return zdtMandant.GetInt32("Einrichtungsstatus");
			}
			set
			{
				if (this.Einrichtungsstatus!=value)
				{
					zdtMandant["Einrichtungsstatus"]=value;
				}
			}
		}

		/// <summary>
		/// The base date for time-only values: the time's ticks counted from year 1, plus 1999
		/// years, land on this day, so 22:30 becomes 2000-01-01 22:30. A missing column reads as
		/// this value, which is midnight.
		/// </summary>
		public static readonly DateTime OfflineTime=new DateTime(2000,1,1);
		public DateTime Offline_BeginTime
		{
			get
			{
				if (zdtMandant.HasField("timeOfflineBegin"))
				{
					DateTime dt=zdtMandant.GetDateTime("timeOfflineBegin");
					return new DateTime(dt.Subtract(dt.Date).Ticks).AddYears(1999); //Zeit normalisieren
				}
				else
				{
					return OfflineTime;
				}
			}
			// Only the time of day is kept. If the column is missing, nothing is written.
			set
			{
				//nur die Zeit behalten
				DateTime dt=new DateTime(value.Subtract(value.Date).Ticks).AddYears (1999);
				if (zdtMandant.HasField("timeOfflineBegin"))
				{
					if (dt!=Offline_BeginTime)
					{
					 	zdtMandant["timeOfflineBegin"]=dt; 
					}
				}
			}
		}
		
		public DateTime Offline_EndTime
		{
			get
			{
				if (zdtMandant.HasField("timeOfflineEnd"))
				{
					DateTime dt=zdtMandant.GetDateTime("timeOfflineEnd");
					return new DateTime(dt.Subtract(dt.Date).Ticks).AddYears(1999); //Zeit normalisieren
				}
				else
				{
					return OfflineTime;
				}
			}
			set
			{
				//nur die Zeit behalten
				DateTime dt=new DateTime(value.Subtract(value.Date).Ticks).AddYears (1999);
				if (zdtMandant.HasField("timeOfflineEnd"))
				{
					if (dt!=Offline_EndTime)
					{
						zdtMandant["timeOfflineEnd"]=dt; 
					}
				}
			}
		}
		public bool MandantOffline
		{
			get
			{
				DateTime dtbis=this.Offline_EndTime;
				DateTime dt=this.Offline_BeginTime;
				
				// Equal begin and end, which also covers both columns missing, mean never offline.
				if (dt==dtbis) return false;

				// A window that crosses midnight, such as 22:00 to 02:00, gets its end moved to
				// the next day. The current time is checked on the first day and, moved by one
				// day, on the next, so both parts of the window are matched.
				while (dt>dtbis)
				{
					dtbis=dtbis.AddDays(1);
				}
				DateTime Jetzt=DateTime.Now;
				DateTime Jetzt2=new DateTime(Jetzt.Subtract(Jetzt.Date).Ticks).AddYears (1999); //Zeit normalisieren

				// Example: with a window from 22:00 to 02:00, the end moves to 2000-01-02 02:00.
				// At 01:00 the first test fails, but 2000-01-02 01:00 lies inside the window, so
				// the result is true.
				return (Jetzt2>=dt && Jetzt2<=dtbis) || (Jetzt2.AddDays(1)>=dt && Jetzt2.AddDays(1)<=dtbis);
			}
		}

		#endregion Mandant-Details

		public int ID{get{return mandID;}}

		#region IDatensatz-Mitglieder
    

		/// <summary>
		/// Order matters: inside one transaction the address is saved and its ID written (-1
		/// becomes 0), then the bank details the same way, then the image according to bildTag, and
		/// finally the row is updated. On any exception the error is traced, the transaction is
		/// rolled back and the exception rethrown, with isnew and modified left unchanged.
		/// </summary>
		public void Save()
		{
			try
			{
				dbConn.BeginTransaction();
				Anschrift.Save();
				int idTmp = Anschrift.AnschriftID;
				idTmp = (idTmp==-1) ? 0 : idTmp;
				if (zdtMandant.GetNullsafeInt("AnschriftID") != idTmp)
				{
					zdtMandant["AnschriftID"] = idTmp;
				}

				// Reading the lazy property creates the bank object if it does not exist yet, so
				// its Save always runs.
				Bankverbindungen.Save();
				idTmp = Bankverbindungen.BankverbindungenID;
				idTmp = (idTmp==-1) ? 0 : idTmp;
				if (zdtMandant.GetNullsafeInt("BankVerbindungenID") != idTmp)
				{
					zdtMandant["BankVerbindungenID"] = idTmp;
				}

				if (bildTag==1 || bildTag==2)
				{
					//Bild einfügen 
					zdtMandant["blBild"]=ImageData;
				}
				else if (bildTag==3)
				{
					//Bild auf null 
					zdtMandant["blBild"]=null;
				}
				zdtMandant.Update();
				dbConn.Commit();
				isnew=false;
				modified=false;
			}
			catch (Exception ee)
			{
				System.Diagnostics.Trace.WriteLine ("Mandant:Save "+ee.Message);
				dbConn.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Sets only the in-memory flags; nothing is removed from the database here.
		/// </summary>
		public void Delete()
		{
			isnew=false;
			modified=false;
			deleted=true;
		}

		/// <summary>
		/// A new record is treated as deleted. Otherwise the address and bank caches are dropped
		/// and the row is reloaded by Bezeichnung. Kreditkarten stays cached, and the currency
		/// cache refreshes through its ID check.
		/// </summary>
		public void Reject()
		{
			if (isnew)
			{
				Delete();
				return;
			}
			anschrift=null;
			bankverbindungen=null;
			LoadMandant(user,Bezeichnung);
			modified=false;
		}

		public bool Deleted{get{return deleted;}}
		public void SetModified()
		{
			modified=true;
		}
		/// <summary>
		/// Editing is always allowed; LeaveEditmode does nothing and Editiermodus is always true.
		/// </summary>
		public bool QueryEditmode()
		{
			return true;
		}

		public void LeaveEditmode()
		{
		}

		public bool Editiermodus
		{
			get{return true;}
		}
		#endregion IDatensatz-Mitglieder
		#region IDatabaseRow-Mitglieder

		/// <summary>
		/// Defaults to 1. The new-record constructor sets it to 1 and LoadMandant reads it from the
		/// row; MandID, MandantNr and ID all return it.
		/// </summary>
		private int mandID=1;

		#endregion IDatabaseRow-Mitglieder

	}
}
