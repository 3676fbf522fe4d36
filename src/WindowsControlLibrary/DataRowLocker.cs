using System;
using System.Data;

using Fenvito.Globalization;

using DatabaseLibrary;
using DatabaseLibrary.Base;

using Benutzerverwaltung;

namespace WindowsControlLibrary
{
	/// <summary>
	/// DataRowLocker bietet einen Editiermodus für Tabellenzeilen.
	/// 
	/// Die Tabelle muss ein Hashfeld besitzen, das den Editierstatus speichert.
	///  VersionHash BIT(64) default = 0
	/// wobei
	///  BITS 0-23  = verbID (untere 24 Bits)
	///  BITS 24-54 = Version im Editiermodus
	///  BITS 56-62 = verbID (Bits 24-30)
	///
	/// Im ersten Schritt muss ein DataRowLocker erzeugt werden:
	///  DataRowLocker drl = new DataRowLocker(User, Table, IDRow, ID)
	/// Table   = Tabellenname
	/// IDRow   = Fieldname des ID-Schlüssels
	/// ID      = Zeilenwert des ID-Schlüssels
	/// Optional kann auch folgende Konstruktor-Variante genutzt werden:
	///  DataRowLocker drl = new DataRowLocker(User, Table, IDRow, ID, VersionHash)
	/// VersionHash dabei der beim Datenbankzugriff gelesene Wert.
	///  (wichtig bei letzterem, da sonst eventuell Editiermodus unbeabsichtigt ausgelöst wird)
	/// 
	/// Soll dieser Datensatz geändert werden, wird zuerst der Editiermodus abgefragt:
	///  drl.QueryEditmode();
	/// Bei Fehlermeldung sollte dieser Datensatz zum Ändern gesperrt bleiben.
	/// 
	/// Anschließend können folgende Methoden aufgerufen werden:
	///  drl.Modify();           //Verändert die Versionsnummer und hält den Editiermodus aufrecht
	///  drl.Modify_and_LeaveEditmode();  //Verändert die Versionsnummer und beendet den Editiermodus
	///  drl.LeaveEditmode();       //Beendet den Editiermodus, ohne die Versionsnummer zu verändern
	/// </summary>
	public class DataRowLocker
	{
		
		#region Konstruktor, inkl. evtl. Teile von Editiermodus-Abfrage
		
		/// <summary>
		/// Konstruktor für die normale Nutzung. Hierbei wird der VersionHash automatisch aus der Datenbank geladen.
		/// </summary>
		/// <param name="tmpUser">aktueller (eingeloggter) Nutzer</param>
		/// <param name="table">Tabellenname</param>
		/// <param name="idrow">Name der ID-Spalte</param>
		/// <param name="id">ID-Wert des aktuellen Datensatzes</param>
		public DataRowLocker(User tmpUser, string table, string idrow, int id) {
			this.tmpUser = tmpUser;
			Table = table;
			IDRow = idrow;
			ID = id;
			this.dbConn = tmpUser.Datenbankverbindung;
			// Loading the stored hash here means a later QueryEditmode compares against the state
			// at construction time rather than against zero.
			object verhash = dbConn.getScalar("SELECT VersionHash FROM " + Table + " WHERE " + IDRow + "=" + ID);
			// A null result means no row has this ID, so the locker cannot be built for a missing
			// record.
			if (verhash == null)
				throw new FenvitoRecordNotFoundException();
			VersionHash = Convert.ToUInt64(verhash);
		}

		/// <summary>
		/// Konstruktor für Spezialzwecke. Hierbei wird der VersionHash nicht geladen, da dieser bereits im Formular vorhanden sein sollte.
		/// </summary>
		/// <param name="tmpUser">aktueller (eingeloggter) Nutzer</param>
		/// <param name="table">Tabellenname</param>
		/// <param name="idrow">Name der ID-Spalte</param>
		/// <param name="id">ID-Wert des aktuellen Datensatzes</param>
		/// <param name="VersionHash">VersionHash des aktuellen Datensatzes</param>
		public DataRowLocker(User tmpUser, string table, string idrow, int id, ulong VersionHash) {
			this.tmpUser = tmpUser;
			Table = table;
			IDRow = idrow;
			ID = id;
			this.dbConn = tmpUser.Datenbankverbindung;
			// The caller must pass the hash it read together with the record. A stale or default
			// value would make QueryEditmode see a wrong version or owner.
			this.VersionHash = VersionHash;  //Datensatz aus der Datenbank
		}
		#endregion

		#region Klassenvariablen
		private User tmpUser;
		public User user;
		private int version;
		private int verbID;
		private int ID;
		private bool editiermodus;
		private string Table;
		private string IDRow;
		private DB_Connection dbConn;

		/// <summary>
		/// The version occupies bits 24-54. Changing this shift also changes the literal 24 in the
		/// VersionChanged SQL.
		/// </summary>
		public static readonly byte VersionMaskShift = 24;  //zulässige Bits für Version; immer (VersionMask >> VersionMaskShift)
		public static readonly ulong VersionMask = 0x7FFFFFFFUL << VersionMaskShift; //also nicht zu zu ändern
		#endregion
		
		#region Methoden

		#region Aktionen nach erfolgreichem Einloggens in den Editiermodus
		/// <summary>
		/// Erhöht die Versionsnummer und behält den Editiermodus bei.
		/// </summary>
		public void Modify() {
			if (!editiermodus)  //Forderung: Auf jeden Fall müssen wir nach dem ersten Aufruf im Editiermodus sein.
				throw new FenvitoIllegalOperationException(Sprachtools.Translate("Der Datensatz war nicht im Editiermodus."));
			version++;
			CommitChanges();  //sofort aktualisieren
		}
		#endregion

		#region Attribute (Properties)
		/// <summary>
		/// aktuelle Versionsnummer im Editiermodus
		/// </summary>
		/// <remarks>
		/// Die Versionsnummer umfaßt 31 Bit und wird im VersionHash beim Überlauf auf Null zurückgesetzt.
		/// </remarks>
		public int Version {
			get { return version; }
		}
		
		public bool Editiermodus {
			get { return editiermodus; }
		}
		
		/// <summary>
		/// Setzt oder liefert komplettes Zielfeld (VersionHash).
		/// </summary>
		private ulong VersionHash {
			// Example: connection ID 0x01000005 and version 3 give (0x01000000 << 32) | 0x000005 |
			// (3 << 24) = 0x0100000003000005. Bit 63 and bit 55 always stay 0.
			get {
				ulong h = 0u;
				// While another user holds the record, user is set, and their connection ID is
				// packed instead of the stored verbID.
				if (user != null)
					h |=    ((ulong)(user.VerbindungsID & 0x7F000000) << 32) //connID
		 	                + ((ulong)(user.VerbindungsID & 0x00FFFFFF));
				else
					h |=    ((ulong)(verbID & 0x7F000000) << 32) //connID
		 	                + ((ulong)(verbID & 0x00FFFFFF));
				// Only the low 31 bits of the version are kept, so an overflowing version wraps to
				// 0 inside the hash.
				h |= ((ulong)(version & 0x7FFFFFFF) << VersionMaskShift);  //Version im Editiermodus
                return h;
			} set {
				// This is the inverse of the getter. Bits 56-62 go back to bits 24-30 of the ID,
				// and bits 0-23 are taken as they are.
				verbID = ((int)(value >> 32) & 0x7F000000) | (int)(value & 0x00FFFFFF);  //connID
				version = ((int)(value >> VersionMaskShift) & 0x7FFFFFFF);  //Version im Editiermodus
			}
		}
		
		/// <summary>
		/// Fragt ab, ob sich die augenblickliche Version im Editiermodus von der aktuell in der Datenbank befindlichen unterscheidet.
		/// </summary>
		public bool VersionChanged {
			get {
				// This reads only the version field of the hash, using the same shift and mask as
				// VersionHash, so the connection bits never affect the comparison.
				object verhash = dbConn.getScalar("SELECT (VersionHash >> 24) & 0x7FFFFFFF AS Version FROM " + Table + " WHERE " + IDRow + "=" + ID);
				if (verhash == null)
					throw new FenvitoRecordNotFoundException();
				return version != Convert.ToInt32(verhash);
			}
		}
		
		#endregion

		/// <summary>
		/// Versucht in den Editiermodus einzutreten.
		/// Dieses Verfahren sperrt diesen Datensatz.
		/// Alle anschließenden Änderungen benötigen diesen Datensatz somit als exklusiven Schreibzugriff.
		/// </summary>
		/// <returns>true bei Versionskonflikt; false wenn kein Konflikt vorliegt</returns>
		/// <throws>EditmodeFailedException</throws>
		public bool QueryEditmode() {
			IDbTransaction trans = null;
			DatabaseLibrary.Savepoint spoint = null;
			// The snapshot is taken before any read. Every failure path restores both the version
			// and the owner this object held before the call.
			ulong RevertHash = VersionHash;  //falls Ereignis eintritt, auf alten Wert zurücksetzen
			
			try {
				// A second call while already in edit mode is a no-op and reports no version
				// conflict.
				if (editiermodus)
					return false;  //Abfragemodus!
				int oldversion = version;
				
				trans = dbConn.BeginTransaction();
				// Inside an outer transaction, a savepoint lets a failure undo only this lock
				// attempt instead of the caller's whole transaction.
				if(dbConn.TransactionLevel > 1)  //bei verschachtelter Transaktion
						spoint = dbConn.SetSavepoint();
				// FOR UPDATE holds the row until commit, so two connections cannot both see it as
				// free and both claim it.
				object VerHash = dbConn.getScalar("SELECT VersionHash FROM " + Table + " WHERE " + IDRow + "=" + ID + " FOR UPDATE");
				if (VerHash == null)
					throw new FenvitoRecordNotFoundException();
				VersionHash = Convert.ToUInt64(VerHash);
				
				//Ziel belegt?
				if (verbID != 0) {
					
					//Überprüfung ob dieser Schreibport blockiert wurde und der Benutzer doch aktiv ist.
					//(sollte verhindern können, daß ein alternativer Benutzer zu früh ersetzt wird)
					//wenn verbID == 0 wird der Benutzer direkt ersetzt
					
					if (verbID == tmpUser.VerbindungsID)
						throw new EditmodeFailedException(tmpUser);
					
					// A connection without a logout time still counts as active. A stale ID from a
					// closed session is overwritten.
					string SQLStatement = "SELECT UserID FROM DbVerbindungen WHERE ConnID=" + verbID + " AND dateLogout IS NULL";
					object aktiv = dbConn.getScalar(SQLStatement); //kein Fehlerabgleich mehr notwendig, schon erfolgt
					if (aktiv != null) {
						//nach einem Eingriff von aussen könnte hier trotzdem eine Exception ausgelöst werden (passende User fehlt).
						user = new User(tmpUser, Convert.ToInt32(aktiv), false);
						if (user.Eingeloggt)
							throw new EditmodeFailedException(user);
					}
				}

				bool versionChanged = false;
				// The version read from the database is compared with the one this object held
				// before. A higher value means someone else saved in the meantime, and the method
				// returns true.
				if (version < oldversion)  //Version darf nicht kleiner werden...
					throw new Exception(Sprachtools.Translate("Interner Anwendungsfehler: Datarow Versionskonflikt."));
				else if (version > oldversion)
					versionChanged = true;

				// Ownership is set to this user before writing, so CommitChanges stores this
				// connection's ID in the hash.
				user = tmpUser;
				CommitChanges();  //sofort aktualisieren
				if(spoint != null && dbConn.TransactionLevel > 1) 
					dbConn.ReleaseSavepoint(spoint);
				trans.Commit();

				// The flag is set only after the commit succeeds, so a failed attempt leaves the
				// object outside edit mode.
				editiermodus = true;
				return versionChanged;
			} catch  (Exception ex) {
				VersionHash = RevertHash;  //falls Ereignis eintritt, auf alten Wert zurücksetzen
				if (trans != null) {
					bool RollbackFlag = false;
					// The savepoint rollback is tried first. Its errors are swallowed, and the
					// full transaction rollback is the fallback.
					if(spoint != null && dbConn.TransactionLevel > 1) {
						try {
						RollbackFlag = dbConn.RollbackToSavepoint(spoint, true) != 0;
						} catch { }
					}
					if (!RollbackFlag)
						trans.Rollback();
				}
				throw ex;
			}
		}
		
		/// <summary>
		/// Schreibt den aktuellen VersionHash in die Datenbank.
		/// </summary>
		private void CommitChanges() {
			dbConn.nonquery("UPDATE " + Table + " SET VersionHash=" + VersionHash + " WHERE " + IDRow + "=" + ID);
		}
		
		/// <summary>
		/// Editiermodus beenden und Versionsnummer hochzählen.
		/// </summary>
		public void Modify_and_LeaveEditmode() {
            // The version increases only while the lock is held. Outside edit mode this call does
            // nothing.
            if (editiermodus)
                version++;
            LeaveEditmode();
		}
		
		/// <summary>
		/// Editiermodus beenden OHNE Versionsnummer hochzählen.
		/// Sinnvoll bei Fehlern im Transaktionsbetrieb
		/// oder wenn der Datensatz nur angezeigt werden soll.
		/// </summary>
		public void LeaveEditmode() {
			if (editiermodus) {
				// Clearing both user and verbID writes a zero connection ID, which releases the
				// record for other connections while keeping the version.
				user = null;
				verbID = 0;
				CommitChanges();
				editiermodus = false;
			}
		}

		#endregion
	}
}
