using System;
using System.Collections.Generic;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using System.Threading;

namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// Dies ist die Basisklasse für einen Mehrfachsatzsperrenadapter.
	/// Er wird genutzt, um ein oder mehrere zusammengehörige Datensätze vor parallelen Zugriffen zu sperren.
	/// Jeder für einen zusammengehörigen Satz zuständige Adapter versucht eine spezielle Tabelle der Datenbank
	/// zu belegen. Ist ein Adapter erfolgreich, nutzt er die Kollegen auf, die ansonsten sowohl von dieser spez.
	/// Anmeldung als auch von ihm gesperrt worden sind.
	/// </summary>
	public abstract class MRL_Base
	{
		#region Konstanten
		/// <summary>
		/// Der Status eines temporären Datensatzes.
		/// </summary>
		enum State { Init = 0, Wait_Reserved = 1, Wait_Locked = 2, Locked = 3, Free = 4 } ;
		/// <summary>
		/// Die maximal mögliche Anzahl an IDs, die ein temp. Datensatzes enthalten kann.
		/// </summary>
		protected int maxIDs = 16;
		/// <summary>
		/// die Wartezeit bei wartenden Datensätzen.
		/// </summary>
		protected int timerW1 = 500;
		/// <summary>
		/// die Maximalzeit bei wartenden Datensätzen.
		/// </summary>
		protected int timerW2 = 2000;
		/// <summary>
		/// die Wartezeit bei unbelegten Datensätzen.
		/// </summary>
		protected int timerRS = 250;
		/// <summary>
		/// die maximale Wartezeit für einen Adapter in ms, bevor ein Timeout gemeldet wird.
		/// Der Standard sind 60 Sekunden.
		/// </summary>
		protected int maxWaitTime = 60000;
		/// <summary>
		/// Zeitspanne, nach der ein gesperrter Satz, der zu einem bereits eingeloggten Benutzer gehört,
		/// als frei betrachtet wird.
		/// </summary>
		protected TimeSpan tsLockTO = new TimeSpan(0, 0, 30);

		#endregion

		#region CTORs, DTORs und Abschaltung
		/// <summary>
		/// Erzeugt eine partiell initialisierte Instanz.
		/// </summary>
		/// <param name="Usr">Der Benutzer, der diesen Adapter angefordert hat.</param>
		protected MRL_Base(User Usr)
		{
			user = Usr;
			dbConn = user.Datenbankverbindung;
			// The abstract property is called while the base constructor runs, so a subclass
			// override must not depend on its own constructor having run; returning a constant is
			// what works here.
			mrlTableName = MrlTableName;
			// The name is added once per table, not per instance, so Destroy4Logout deletes from
			// each adapter table only once.
			if(!mrlTableNames.Contains(mrlTableName))
				mrlTableNames.Add(mrlTableName);
		}

		/// <summary>
		/// Erzeugt eine initialisierte Instanz. Dies ist der vorgeseheneCTOR.
		/// </summary>
		/// <param name="Usr">Der Benutzer, der diesen Adapter angefordert hat.</param>
		/// <param name="RowIDs">Die Idx-Wert der Datensätze aller Tabellen für diese
		/// spez. Anmeldung,
		/// die zusammen gesperrt werden sollen.</param>
		protected MRL_Base(User Usr, List<int> RowIDs)
			: this(Usr)
		{
			// An empty list would give a claim row with no IDs that overlaps nothing and would be
			// granted at once, so it is refused here.
			if(RowIDs == null || RowIDs.Count == 0)
				throw new ArgumentNullException();
			Init(RowIDs);
		}

		/// <summary>
		/// Die Instanz wird wieder geordnet abgebaut. Die Verbindung zur Datenbank wird
		/// jedoch nicht abgebaut. Sie MUSS beim Schliessen des Programms geschlossen werden.
		/// </summary>
		~MRL_Base()
		{
			Destroy();
		}

		/// <summary>
		/// Diese Methode vervollständigt die Initialisierung einer Instanz.
		/// </summary>
		/// <param name="RowIDs">Die Idx-Wert der Datensätze aller Tabellen für diese
		/// spez. Anmeldung,
		/// die zusammen gesperrt werden sollen.</param>
		protected void Init(List<int> RowIDs)
		{
			// SortedList.Add throws on a duplicate key, so a repeated ID in RowIDs fails here
			// instead of taking up a second ID column.
			soli = new SortedList<int, object>();
			for(int i = 0; i < RowIDs.Count; i++)
				soli.Add(RowIDs[i], null);
		}


		/// <summary>
		/// Erzeugt einen aktuellen Datensatz in der Datenbank. Dieser Satz markiert
		/// die für diese Instanz gewünschten Datensätze als angemeldet.
		/// </summary>
		private void Create()
		{
			// Each instance owns at most one claim row; an older one is deleted before a new one
			// is inserted so stale rows do not block others.
			if(pidx != 0)
				Destroy();
			// Einfügen eines neuen Satzes
			int i = 1;
			ParameterArray pa = new ParameterArray();
			// IDs fill the columns ID1, ID2, ... in ascending order; more keys than the table has
			// ID columns would make the insert fail.
			foreach(int ID in soli.Keys)
				pa.Add(new Parameter("ID" + i++, ID));
			state = State.Wait_Reserved;
			pa.AddRange(new Parameter("State", (int)state),
				new Parameter("UserID", user.UserID),
				new Parameter("ConnectionID", dbConn.ConnectionID),
				new Parameter("TsCreated", dbConn.Functions.DateAndTime));
			// The new PIdx decides precedence: only earlier Wait_Reserved claims (smaller PIdx)
			// are treated as blocking by QueryEditMode.
			pidx = dbConn.InsertValues_ID(mrlTableName, pa);
			counter = 0;
		}

		/// <summary>
		/// Sämtliche Datensätze des aktuellen Benutzers in den Tabellen aller Adapter
		/// werden gelöscht. Es werden keine Exceptions geworfen.
		/// </summary>
		public static void Destroy4Logout()
		{
			User current = User.Current;
			DB_Connection conn = current.Datenbankverbindung;
			if(conn != null)
			{
				foreach(string s in mrlTableNames)
					try
					{
						// Each table is tried on its own; a failed delete only skips that table
						// and does not stop the others.
						conn.EnableExceptions();
						conn.nonquery("DELETE FROM " + s + " WHERE UserID=" + current.ID);
					}
					catch
					{
					}
			}
		}



		/// <summary>
		/// Der Datensatz wird in der Datenbank gelöscht bzw. wird abgemeldet und
		/// der Speicher der Klasse freigegeben.
		/// </summary>
		public void Destroy()
		{
			// The flag is reset even when no row exists, so Editiermodus is false after every
			// Destroy call.
			editiermodus = false;
			if(pidx > 0 && dbConn != null)
			{
				try
				{
					dbConn.EnableExceptions();
					dbConn.nonquery("DELETE FROM " + mrlTableName + " WHERE PIdx=" + pidx);
				}
				catch
				{
				}
				// Resetting pidx makes a second call, such as from the finalizer after
				// LeaveEditMode, a no-op.
				pidx = 0;
			}
		}
		#endregion

		#region Edit-Mode Verwaltung
		/// <summary>
		/// Diese Methode reserviert eine eindeutige Anmeldung und wartet, bis der Satz
		/// exklusiv belegt werden kann. Nach Erfolg ist die Edit-Mode Eigenschaft dieser
		/// Instanz gesetzt. Ein anderes Programm, welches dieselben, bereits von anderen
		/// Instanzen exklusiv belegte Daten anfordert, 
		/// erhält Datensätze, die aus anderer Sicht im Editiermodus sind, jedoch 
		/// aus dieser Sicht noch nicht in diesen Modus überführt wurden.
		/// </summary>
		/// <returns>true, wenn die Datensätze reserviert werden konnten.</returns>
		/// <exception cref="EditmodeFailedException">Diese Exception wird bei Fehlschlag geworfen. Die Exception enthält
		/// den Benutzer, der den Datensatz noch benutzt (Unter Umständen BenutzerID=0).</exception>
		public virtual bool QueryEditMode()
		{
			// Satz muss gültig sein.
			Create();
			// wartezeit vor dem ersten Typ von Datenzugriff
			Thread.Sleep(timerRS);
			waitTime = timerRS;
			// The query reads only rows that can block this one: earlier Wait_Reserved claims and
			// all Locked claims. Own and later rows never appear.
			FenvitoDataTable tableMRL = new FenvitoDataTable(dbConn, mrlTableName,
				"SELECT * FROM " + mrlTableName + " WHERE (State=" + (int)State.Wait_Reserved + " AND PIdx<" +
				pidx + ") OR State=" + (int)State.Locked + " ORDER BY PIdx", null, "PIdx");
			int UsrID = user.ID;
			int usrID = 0;
			// Dauerschleife, die kurz wartet, um mit den restlichen Nutzern des Adapters
			// zu kollidieren. Hat ein Satz, der mit einem IDX in der SortedList dieses Adapters
			// steht den Status Locked oder Wait_Locked, wird neu gewartet. Ist der Benutzer aber
			// nicht mehr angemeldet, wird der Belegung wieder aufgehoben.
			while(waitTime < maxWaitTime)
			{
				State locker = State.Init;
				bool lf = false;
				// Suche Datensatz, der auf Locked steht
				tableMRL.First();
				while(!lf && !tableMRL.EOF)
				{
					// Locked rows are checked first; a Locked overlap stops the search and this
					// claim goes to Wait_Locked.
					if(tableMRL.GetInt32("State") == (int)State.Locked)
						for(int i = 1; i <= maxIDs; i++)
						{
							int nr = tableMRL.GetOrdinal("ID" + i);
							// A row blocks only when one of its ID columns holds a key of this
							// adapter's list; null columns are skipped.
							if(!tableMRL.IsDBNull(nr) && soli.ContainsKey(tableMRL.GetInt32(nr)))
							{
								usrID = tableMRL.GetInt32("UserID");
								bool istEingeloggt = true;
								if(UsrID != usrID)
								{
									// Bei Benutzerwechsel abfragen, ob der Benutzer noch angemeldet ist.
									DateTime now = dbConn.GetDateTime();
									// Within tsLockTO (30 s) of TsLocked the other user is assumed
									// to be still logged in, so the login check runs only on older
									// locks.
									if(now.Subtract(tableMRL.GetDateTime("TsLocked")) > tsLockTO)
										istEingeloggt = User.IstEingeloggt(usrID);
								}
								if(istEingeloggt)
								{
									locker = State.Wait_Locked;
									lf = true;
									break;
								}
								// der blokierende (nicht-eingeloggte) Benutzer blockiert keinen Tag mehr.
								tableMRL["State"] = State.Free;
								tableMRL["TsLocked"] = null;
								tableMRL.Update(false);
								break;
							}
						}
					tableMRL.Next();
				}
				// Suche Datensätze, die auf Wait_Reserved stehen.
				if(!lf)
				{
					tableMRL.First();
					// Earlier reservations are honoured only when no Locked row overlaps, which
					// gives the earlier PIdx the right of way.
					while(!lf && !tableMRL.EOF)
					{
						if(tableMRL.GetInt32("State") == (int)State.Wait_Reserved)
							for(int i = 1; i <= maxIDs; i++)
							{
								int nr = tableMRL.GetOrdinal("ID" + i);
								if(!tableMRL.IsDBNull(nr) && soli.ContainsKey(tableMRL.GetInt32(nr)))
								{
									usrID = tableMRL.GetInt32("UserID");
									bool istEingeloggt = true;
									if(UsrID != usrID)
									{
										// Bei Benutzerwechsel abfragen, ob der Benutzer noch angemeldet ist.
										DateTime now = dbConn.GetDateTime();
										if(now.Subtract(tableMRL.GetDateTime("TsCreated")) > tsLockTO)
											istEingeloggt = User.IstEingeloggt(usrID);
									}
									if(istEingeloggt)
									{
										locker = State.Wait_Reserved;
										lf = true;
										break;
									}
									// der blokierende (nicht-eingeloggte) Benutzer blockiert keinen Tag mehr.
									tableMRL["State"] = State.Free;
									tableMRL["TsLocked"] = null;
									tableMRL.Update(false);
									break;
								}
							}
						tableMRL.Next();
					}
				}
				// Es gibt keine blockierenden Sätze mehr
				if(lf)
					state = locker;
				else
					if(state == State.Wait_Locked)
					// gerade gesperrt worden
					state = State.Wait_Reserved;
				else
					if(state == State.Wait_Reserved)
				{
					// Alle Blockaden aufgefunden
					state = State.Locked;
					// TsLocked is stamped at locking time; other users measure tsLockTO from it
					// before they check whether this user is still logged in.
					dbConn.UpdateValues(mrlTableName, "PIdx=" + pidx, new Parameter("State", (int)state),
						new Parameter("TsLocked", dbConn.Functions.DateAndTime));
					editiermodus = true;
					return true;
				}
				dbConn.UpdateValues(mrlTableName, "PIdx=" + pidx,
					new Parameter("State", (int)state),
					new Parameter("Counter", ++counter));
				// A random pause between timerW1 and timerW2 (500–1999 ms) when blocked keeps
				// competing clients from retrying in step; otherwise the fixed timerRS (250 ms) is
				// used.
				int zu = lf ? new Random().Next(timerW1, timerW2) : timerRS;
				// waitTime counts only the sleep times, not the time spent on queries, so the real
				// timeout can be longer than maxWaitTime.
				waitTime += zu;
				Thread.Sleep(zu);
				// wir müssen unseren Datensatz updaten. Evtl. haben wir eine solche
				// Anforderung gestellt bekommen
				tableMRL.Resync();
			}
			// timeout
			Destroy();
			// usrID holds the last user seen in an overlapping row, or 0 if none was found.
			throw new EditmodeFailedException(new User(user, usrID, false));
		}

		/// <summary>
		/// Methode beendet den exklusiven Zugriff auf den oder die Datensätze und die Anmeldung selber.
		/// </summary>
		public virtual void LeaveEditMode()
		{
			Destroy();
		}

		#endregion

		#region Eigenschaften
		/// <summary>
		/// Liefert die ID mit der Anmeldung von der Tabelle des Adapters mrl_xxx.
		/// </summary>
		public int ID
		{
			get { return pidx; }
		}

		public abstract string MrlTableName { get; }
		/// <summary>
		/// gibt an, ob der Datensatz im Editiermodus ist.
		/// </summary>
		public bool Editiermodus
		{
			get { return editiermodus; }
		}
		#endregion

		#region Felder
		/// <summary>
		/// Status des Adapters. Gehört zu einer Enumeration.
		/// </summary>
		private State state;
		/// <summary>
		/// die ID-Nr der temporären Datensatzanmeldung.
		/// </summary>
		private int pidx;
		/// <summary>
		/// Der Benutzer, für den diese Instanz angemeldet wird.
		/// </summary>
		private User user;
		/// <summary>
		/// der Code für die notwendigen zweiten Versuche und der Zeitausschnitt für einen
		/// Versuch im Merker.
		/// </summary>
		private int counter, waitTime;

		/// <summary>
		/// wird gesetzt, falls der Adapter erfolgreich angefordert wurde.
		/// </summary>
		private bool editiermodus = false;

		/// <summary>
		/// Die Datenbankverbindung im Merker
		/// </summary>
		private DB_Connection dbConn;

		/// <summary>
		/// SortierteListe mit den IDX der zu belegenden Datensätze.
		/// Der Inhalt der Werte der SortedList ist undefiniert.
		/// </summary>
		private SortedList<int, object> soli;

		/// <summary>
		/// Die für die Klassenmethode zur Löschung des DB-Inhalts benötigten Tabellennamen.
		/// </summary>
		private static List<string> mrlTableNames = new List<string>();
		/// <summary>
		/// Der von den speziellen Klassen gefüllte Merker mit dem Namen der benötigten MRL-Tabelle.
		/// </summary>
		private string mrlTableName = "";
		#endregion
	}
}
