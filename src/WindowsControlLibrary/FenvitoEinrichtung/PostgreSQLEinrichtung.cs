/*
 * Holds the single PostgreSQL connection settings record, row 1 of table postgresqlverbindung,
 * loading it from the database on construction and writing it back inside a transaction.
 * GetEinrichtung lazily creates a shared instance for the current user, and a successful Save
 * replaces that instance with the one that saved. Editing goes through a DataRowLocker:
 * QueryEditmode asks it for edit mode and reloads fresh values, Save updates the row and calls
 * Modify on it, and LeaveEditmode hands edit mode back. Only SetModified sets the modified flag;
 * Save and Reject clear it.
 */
namespace WindowsControlLibrary.FenvitoEinrichtung
{
	using System;

	using DatabaseLibrary;
	using DatabaseLibrary.Base;
	using WindowsControlLibrary.Base;
	using WindowsControlLibrary.Base.Helper;
	using WindowsControlLibrary.Benutzerverwaltung;
	using WindowsControlLibrary.Globalization;
	/// <summary>
	/// Beschreibung für PostgreSQLEinrichtung.
	/// </summary>
	public class PostgreSQLEinrichtung : ILockableDatensatz
	{
		#region Membervariablen
		/// <summary>
		/// Shared instance returned by GetEinrichtung, so later callers see the values of whichever
		/// instance last saved.
		/// </summary>
		static PostgreSQLEinrichtung einrichtung = null;
		User user;
		bool modified = false;
		DB_Connection dbConn;
		/// <summary>
		/// Created once, on the first Laden; Editiermodus, QueryEditmode, LeaveEditmode and Save
		/// all dereference it.
		/// </summary>
		DataRowLocker rowVersionInfo;
		#endregion

		#region EinrichtungsFelder
		private string datenbank = "";
		private string netzwerkpfad = "";
		private string passwort = "";
		private string serverIP = "";
		private string postgresBenutzer = "";
		private int port = 0;
		#endregion

		#region Konstruktoren
		public PostgreSQLEinrichtung(User User)
		{
			this.user = User;
			this.dbConn = User.Datenbankverbindung;
			Laden();
		}
		#endregion

		#region Properties
		public string Datenbank
		{
			get { return datenbank; }
			set { datenbank = value; }
		}
		public bool Editiermodus
		{
			get { return rowVersionInfo.Editiermodus; }
		}
		public string Netzwerkpfad
		{
			get { return netzwerkpfad; }
			set { netzwerkpfad = value; }
		}
		public string Passwort
		{
			get { return passwort; }
			set { passwort = value; }
		}
		public string PostgresBenutzer
		{
			get { return postgresBenutzer; }
			set { postgresBenutzer = value; }
		}
		public string ServerIP
		{
			get { return serverIP; }
			set { serverIP = value; }
		}

		#region IDatensatz
		/// <summary>
		/// Fixed key, so Laden and the locker always address row 1.
		/// </summary>
		public int ID
		{
			get { return 1; }
		}

		public bool IsNew
		{
			get { return false; }
		}

		public bool Modified
		{
			get { return modified; }
		}
		#endregion

		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		/// <summary>
		/// Password and network path are not required. For example, with all three strings set but
		/// port 0, the result is false.
		/// </summary>
		public bool Vollständig
		{
			get 
			{
				return (!string.IsNullOrEmpty (datenbank) && 
					!string.IsNullOrEmpty (postgresBenutzer) && 
					!string.IsNullOrEmpty (serverIP) && 
					 port > 0); 
			}
		}
		#endregion

		private DataRowLocker CreateRowVersionInfo()
		{
			// Keyed by the same ID that Laden reads, so the locker guards the row being edited.
			return new DataRowLocker(user,"postgresqlverbindung","PostgresqlverbindungID",ID);
		}

		#region Methoden
		#region IDatensatz
		public void Delete()
		{
			throw new FenvitoIllegalOperationException();
		}

		public void Laden()
		{
			// If the row is missing, this throws, so the constructor fails and no instance is
			// cached.
			using (IDataReaderEx dr = 
					   dbConn.getResultReaderEx("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" * FROM postgresqlverbindung WHERE PostgresqlverbindungID="+ID))
			{
				if (!dr.Read())
					throw new ApplicationException(Sprachtools
																.Translate("Der Datensatz der PostgeSQLVerbindung konnte nicht gefunden werden"));
			
				datenbank = dr.GetNullsafeString("aDatenbank");
				netzwerkpfad = dr.GetNullsafeString("aNetzwerkpfad");
				passwort = dr.GetNullsafeString("aPasswort");
				port = dr.GetNullsafeInt("Port");
				postgresBenutzer = dr.GetNullsafeString("aUser");
				serverIP = dr.GetNullsafeString("aServerIP");
			}

			// Created only once, so a reload from QueryEditmode or Reject keeps the existing edit
			// state.
			if (rowVersionInfo == null)
				rowVersionInfo = CreateRowVersionInfo();
		}
		public void LeaveEditmode()
		{
			rowVersionInfo.LeaveEditmode();
		}

		public bool QueryEditmode()
		{
			try
			{
				// On success, the row is reread so that editing starts from the stored values
				// rather than from ones loaded earlier.
				if (rowVersionInfo.QueryEditmode())
				{
					Laden();
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (EditmodeFailedException ex)
			{
				// Turns the edit conflict into a message naming the user who is already editing
				// the record.
				throw new ApplicationException(Sprachtools.Translate("Die Einrichtung kann nicht bearbeitet werden da sie bereits von {0} bearbeitet wird", ex.User.VollName));
			}
		}
		public void Reject()
		{
			// Discards unsaved property values by rereading the row.
			Laden();
			modified = false;
		}
		public void Save()
		{
			try
			{
				// The row update and the locker's Modify share one transaction; any exception
				// rolls both back, is rethrown and leaves modified unchanged.
				dbConn.BeginTransaction();

				dbConn.UpdateValues("postgresqlverbindung", "PostgresqlverbindungID=" + 1,
									new Parameter("aServerIP", DB_Connection.NullsafeString(serverIP)),
									new Parameter("aDatenbank", DB_Connection.NullsafeString(datenbank)),
									new Parameter("aUser", DB_Connection.NullsafeString(postgresBenutzer)),
									new Parameter("aPasswort", DB_Connection.NullsafeString(passwort)),
									new Parameter("Port", DB_Connection.NullsafeInt(port)),
									new Parameter("aNetzwerkpfad", DB_Connection.NullsafeString(netzwerkpfad))
					);
				rowVersionInfo.Modify();
				dbConn.Commit();
				modified = false;
				//Die Belegten Felder werden aktualisiert. 
				einrichtung = this;
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
		}
		public void SetModified()
		{
			modified = true;
		}
		#endregion IDatensatz
		#endregion
		/// <summary>
		/// The first call loads from the database using User.Current; later calls return the cached
		/// or last-saved instance.
		/// </summary>
		public static PostgreSQLEinrichtung GetEinrichtung()
		{
			if (einrichtung == null)
				einrichtung = new PostgreSQLEinrichtung(User.Current);

			return einrichtung;
		}
	}
}
