using DatabaseLibrary;
using DatabaseLibrary.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Misc
{
    public abstract class MultiRowLocker
    {
        private List<Boolean> result;
        private FenvitoDataTable zdt;
        private SortedList<Int32, Object> soli;
        private Int32 pidx = -1;
        protected Dictionary<int, ILockableDatensatz> dict;
        protected DB_Connection dbConn;
        protected Int32 timer1 = 100;
        protected Int32 timer2 = 500;
        protected Int32 maxCounter1 = 5;
        protected Int32 maxCounter2 = 25;
        protected User user;
        public Boolean AutoLock;
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="Usr">Systembenutzer, der die Sperren vornehmen will.</param>
        /// <param name="RowIDs">Liste der IDs, die gesperrt werden sollen.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="InvalidCastException"/>
        protected MultiRowLocker(User Usr, List<Int32> RowIDs)
        {
            if (RowIDs == null || RowIDs.Count == 0)
            {
                throw new ArgumentNullException();
            }
            user = Usr;
            dbConn = user.Datenbankverbindung;
            result = null;
            dict = null;

            soli = new SortedList<Int32, Object>();
            foreach (Int32 iid in RowIDs)
            {
                soli.Add(iid, null);
            }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="Usr">Systembenutzer, der die Sperren vornehmen will.</param>
        /// <param name="Dict">Dictionary aus IDs und ihren Datensätzen, für die Sperren vorgenommen werden sollen..</param>
        /// <exception cref="InvalidCastException"/>
        protected MultiRowLocker(User Usr, Dictionary<Int32, ILockableDatensatz> Dict)
        {
            if(Dict == null || Dict.Count == 0)
            {
                throw new ArgumentNullException();
            }
            user = Usr;
            dbConn = user.Datenbankverbindung;
            dict = Dict;

            result = new List<bool>(dict.Count);

            soli = new SortedList<Int32, Object>();
            foreach (Int32 iid in dict.Keys)
            {
                result.Add(false);
                soli.Add(iid, dict[iid]);
            }
        }

        /// <summary>
        /// Destruktor.
        /// </summary>
        ~MultiRowLocker()
        {
            try
            {
                Release();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Versucht in den Editmode zu gelangen.
        /// </summary>
        /// Bei dieser Methode wird keine Exception geworfen, wenn nicht in den Editmode gewechselt werden kann.
        /// Ist ein Datensatz bereits gesperrt, wird die Methode erfolgreich durchgeführt, ohne einen Editmode anzufordern.
        /// <returns>Richtig, wenn in den Editmode gewechselt werden konnte.</returns>
        public virtual List<Boolean> TryQueryEditMode()
        {
            // The three retry loops share one pattern: a savepoint when a transaction is already
            // open, else a transaction of their own, ended in finally by release or commit; on any
            // error other than a timeout it is rolled back and the error rethrown.
            bool gesperrt = false;
            Savepoint sp = null;
            // DummyTransaction stands in until a real transaction exists, so the finally block can
            // commit without a null check; dt is set to null after a rollback so finally does not
            // commit it.
            System.Data.IDbTransaction dt = DummyTransaction.Instance;
            int trys = 0;
            string fieldname;
            int exaktiv, key, cnt;
            do
            {
                try
                {
                    dbConn.EnableExceptionsPermanent = true;
                    if (dbConn.InTransaction)
                    {
                        sp = dbConn.SetSavepoint();
                    }
                    else
                    {
                        dt = dbConn.BeginTransaction();
                    }

                    //Zephirtabelle erstellen
                    zdt = new FenvitoDataTable(dbConn, TableName, "SELECT * FROM " + TableName + " WHERE eAktiv>-1 FOR UPDATE", (ColumnDescriptor[])null, new string[] { "PIdx" });

                    //die FenvitoDataTable positioniert sich beim ersten Schreibvorgang auf den ersten Datensatz.
                    zdt.First();
                    while (!zdt.EOF)
                    {
                        exaktiv = zdt.GetInt32("eAktiv");
                        if (exaktiv == 1)   //nur, wenn dieser Datensatz aktiv ist, brauchen auch die SperrIDs überprüft zu werden.
                        {
                            // Every ID column the table has is checked, so all keys written below
                            // are seen by other lockers.
                            for (cnt = 1; zdt.HasField("ID" + cnt); cnt++)
                            {
                                fieldname = "ID" + cnt;
                                if (!zdt.IsDBNull(fieldname))
                                {
                                    key = zdt.GetInt32(fieldname);
                                    if (soli.ContainsKey(key))
                                    {
                                        // gesperrt is not reset inside the do loop, so after a
                                        // timeout retry a collision found earlier still counts.
                                        gesperrt = true;
                                        break;
                                    }
                                }
                            }
                            if (gesperrt)
                            {
                                break;
                            }
                        }
                        zdt.Next();
                    }

                    //Neuen Datensatz anhängen
                    zdt.AddRow();
                    // A row is always appended, even on a collision; it is written inactive (0) so
                    // pidx exists and QueryEditMode can later wait and activate it.
                    zdt["eAktiv"] = gesperrt ? 0 : 1;
                    zdt["UserID"] = user.UserID;
                    zdt["ConnectionID"] = user.VerbindungsID;
                    zdt["Zeitstempel"] = dbConn.Functions.DateAndTime.ExpressionValue;
                    zdt["Counter"] = 0;

                    cnt = 1;
                    foreach (int index in soli.Keys)
                    {
                        // Keys are written in ascending order as ID1, ID2, ...; the scans read
                        // every ID column.
                        zdt["ID" + cnt++] = index;
                    }
                    zdt.Update(false);
                    // pidx marks this locker's own row; -1 means no row exists, which Release and
                    // QueryEditMode test.
                    pidx = zdt.GetInt32("PIdx");
                    if (gesperrt)
                    {
                        // null means the accounts are held by another row; the own row stays in
                        // the table with eAktiv 0 until Release.
                        return null;
                    }
                    if(dict == null)
                    {
                        // With only IDs and no records there is nothing to put into edit mode, so
                        // an empty list signals success.
                        return new List<bool>();
                    }
                    if (AutoLock && dict != null)
                    {
                        cnt = 0;
                        foreach (ILockableDatensatz a in dict.Values)
                        {
                            // result was sized to dict.Count in the constructor, and indexes
                            // follow the order of dict.Values.
                            result[cnt++] = a.QueryEditmode();
                        }
                    }
                }
                catch (FenvitoTimeoutException)
                {
                    if(trys < maxCounter1)
                    {
                        // A random pause of 100 to 199 ms spreads out users who timed out
                        // together; after maxCounter1 (5) retries null is returned.
                        Thread.Sleep(new Random().Next(100, 200));  //eine kurze Pause...
                        trys++;
                        // continue jumps to the loop condition, which is always true, so the whole
                        // transaction is started anew.
                        continue;
                    }
                    return null;
                }
                catch (Exception)
                {
                    if (sp == null)
                    {
                        dt.Rollback();
                        dt = null;
                    }
                    else
                    {
                        dbConn.RollbackToSavepoint(sp, false);
                        sp = null;
                    }
                    throw;
                }
                finally
                {
                    dbConn.EnableExceptionsPermanent = false;
                    if (sp != null)
                    {
                        dbConn.ReleaseSavepoint(sp);
                    }
                    else if (dt != null)
                    {
                        dt.Commit();
                    }
                }
                // Reached only after a successful pass; timeouts continue and errors leave by
                // throw.
                break;
            } while (true);

            return result;
        }

        /// <summary>
        /// Versucht in den Editmode zu gelangen.
        /// </summary>
        /// Ist ein Datensatz von einem anderen Benutzer gesperrt, wird trotzdem in den Editmode gewechselt, da davon ausgegangen wird,
        /// dass es sich um einen verwaisten Schreibmodus handelt.
        /// Wenn der Editmode nicht angefordert werden konnte, wird eine Exception von Typ EditmodeFailedException geworfen.
        public virtual List<Boolean> QueryEditMode()
        {
            // Without an own row there is nothing to activate, so the tentative path is taken
            // first.
            if (pidx == -1)
            {
                return TryQueryEditMode();
            }
            Int32 trys = 0;
            Int32 trys2 = 0;
            Boolean locked;
            Boolean throwexception = false;
            do
            {
                Savepoint sp = null;
                System.Data.IDbTransaction dt = DummyTransaction.Instance;
                Boolean retry = false;
                // Each pass waits timer2 to 2*timer2 ms (500 to 999 by default), also before the
                // first check, so competing users fall out of step.
                Thread.Sleep(new Random().Next(timer2, timer2 * 2));
                try
                {
                    dbConn.EnableExceptionsPermanent = true;
                    if (dbConn.InTransaction)
                    {
                        sp = dbConn.SetSavepoint();
                    }
                    else
                    {
                        dt = dbConn.BeginTransaction();
                    }

                    //Zephirtabelle erstellen
                    zdt = new FenvitoDataTable(dbConn, TableName, "SELECT * FROM " + TableName + " WHERE eAktiv>-1 FOR UPDATE", (ColumnDescriptor[])null, new string[] { "PIdx" });

                    do
                    {
                        string fieldname;
                        int exaktiv, key, cnt;
                        locked = false;
                        //die FenvitoDataTable positioniert sich beim ersten Schreibvorgang auf den ersten Datensatz.
                        zdt.First();
                        while (!zdt.EOF)
                        {
                            exaktiv = zdt.GetInt32("eAktiv");
                            // Released rows (-1) and the own row are skipped, so only other users'
                            // active rows can block.
                            if (exaktiv == -1 || pidx == zdt.GetInt32("PIdx"))
                            {
                                zdt.Next();
                                continue;
                            }
                            if (exaktiv == 1)   //nur, wenn dieser Datensatz aktiv ist, brauchen auch die SperrIDs überprüft zu werden.
                            {
                                for (cnt = 1; zdt.HasField("ID" + cnt); cnt++)
                                {
                                    fieldname = "ID" + cnt;
                                    if (zdt.IsDBNull(fieldname))
                                    {
                                        continue;
                                    }
                                    key = zdt.GetInt32(fieldname);
                                    if (soli.ContainsKey(key))
                                    {
                                        locked = true;
                                        break;
                                    }
                                }
                                if (locked)
                                {
                                    break;
                                }
                            }
                            zdt.Next();
                        }
                        if (locked)
                        {
                            // Counter on the own row counts how many times this locker found
                            // itself blocked.
                            dbConn.nonquery("UPDATE " + TableName + " SET Counter=Counter+1 WHERE PIdx=" + pidx);
                            // The cursor is still on the blocking row, so ConnectionID and UserID
                            // are read from that row.
                            Int32 ConnectionID = zdt.GetInt32("ConnectionID");
                            if (ConnectionID == 0)
                            {
                                return null;
                            }
                            Int32 UserID = zdt.GetInt32("UserID");
                            // A blocking user still logged in is waited for, up to maxCounter2
                            // (25) passes of about half a second to one second each, then
                            // EditmodeFailedException names that user.
                            if (User.IstEingeloggt(UserID))
                            {
                                if (trys2++ < maxCounter2)
                                {
                                    retry = true;
                                    break;
                                }
                                locked = throwexception = true;
                                System.Collections.IList userrow = dbConn.getSingleRow("SELECT aUserName,TRIM(CONCAT(aVName,' ',aName)) FROM user WHERE UserID=" + UserID);
                                throw new EditmodeFailedException(userrow[0].ToString(), userrow[1].ToString());
                            }
                            else
                            {
                                // A row of a logged out user is orphaned and marked released (-1);
                                // the scan is then repeated, since further rows may still block.
                                zdt["eAktiv"] = -1;
                                zdt.Update(false);
                            }
                        }
                    } while (locked);

                    if (retry)
                    {
                        // The retry pass commits and closes the transaction in finally first, so
                        // the other user is not held up by this wait.
                        continue;
                    }

                    if (AutoLock && dict != null)
                    {
                        Int32 cnt = 0;
                        foreach (ILockableDatensatz a in dict.Values)
                        {
                            result[cnt++] = a.QueryEditmode();
                        }
                    }
                    ChangeLock(true);
                }
                catch (FenvitoTimeoutException)
                {
                    // Unlike the other two loops there is no extra pause here, as the next pass
                    // starts with the random wait.
                    if (trys < maxCounter1)
                    {
                        trys++;
                        continue;
                    }
                    return null;
                }
                catch (Exception)
                {
                    if (sp == null)
                    {
                        dt.Rollback();
                        dt = null;
                    }
                    else
                    {
                        dbConn.RollbackToSavepoint(sp, false);
                        sp = null;
                    }
                    throw;
                }
                finally
                {
                    dbConn.EnableExceptionsPermanent = false;
                    if (sp != null)
                    {
                        dbConn.ReleaseSavepoint(sp);
                    }
                    else if (dt != null)
                    {
                        dt.Commit();
                    }
                    // When the wait for a logged in user gives up, the own row is removed as well,
                    // so no inactive row is left behind.
                    if (throwexception)
                    {
                        Release();
                    }
                }
                break;
            } while (true);
            return result;
        }

        /// <summary>
        /// Aktiviert oder deaktiviert die Sperre.
        /// </summary>
        /// <param name="Aktiv">True, wenn die Sperre aktiviert oder false, wenn sie deaktiviert werden soll.</param>
        /// <returns>True, wenn die Aktion fehlerfrei abgelaufen ist.</returns>
        private Boolean ChangeLock(Boolean Aktiv)
        {
            // Locate moves the cursor onto the own row; the write is skipped when eAktiv already
            // has the wanted value.
            if (zdt.Locate("PIdx", pidx.ToString()))
            {
                Int32 bool2int = Aktiv ? 1 : 0;
                if (zdt.GetInt32("eAktiv") != bool2int)
                {
                    zdt["eAktiv"] = bool2int;
                    zdt.Update();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Beendet den Editmode aller offenen Datensätze.
        /// </summary>
        public void LeaveEditMode()
        {
            if(dict != null)
            {
                foreach (ILockableDatensatz row in dict.Values)
                {
                    row.LeaveEditmode();
                }
            }
        }

        /// <summary>
        /// Die Sperre freigeben.
        /// </summary>
        public bool Release()
        {
            return Release(false);
        }

        /// <summary>
        /// Die Sperre freigeben.
        /// </summary>
        public bool Release(Boolean AutoLeaveEditMode)
        {
            if (pidx == -1)
            {
                return true;
            }

            Savepoint sp = null;
            System.Data.IDbTransaction dt = DummyTransaction.Instance;
            int trys = 0;
            bool retvalue;
            do
            {
                try
                {
                    dbConn.EnableExceptionsPermanent = true;
                    if (dbConn.InTransaction)
                    {
                        sp = dbConn.SetSavepoint();
                    }
                    else
                    {
                        dt = dbConn.BeginTransaction();
                    }

                    //Sperre auflösen
                    System.Data.IDataReader reader = dbConn.getResultReader("SELECT PIdx FROM " + TableName + " WHERE eAktiv>-1 FOR UPDATE");
                    reader.Close();

                    if (AutoLeaveEditMode && dict != null)
                    {
                        foreach (ILockableDatensatz row in dict.Values)
                        {
                            row.LeaveEditmode();
                        }
                    }
                    // Deleting the row, rather than setting eAktiv to -1, leaves no trace of this
                    // locker in the table.
                    dbConn.nonquery("DELETE FROM " + TableName + " WHERE PIdx=" + pidx);
                    result = null;
                    // soli and result are dropped, so after Release this object cannot lock again;
                    // a later query needs a new locker.
                    soli = null;
                    zdt.Clear();
                    pidx = -1;
                    retvalue = true;
                    break;
                }
                catch (FenvitoTimeoutException)
                {
                    if (trys < maxCounter1)
                    {
                        Thread.Sleep(new Random().Next(timer1, timer1 * 2));
                        trys++;
                        continue;
                    }
                    retvalue = false;
                    break;
                }
                catch (Exception)
                {
                    if (sp == null)
                    {
                        dt.Rollback();
                        dt = null;
                    }
                    else
                    {
                        dbConn.RollbackToSavepoint(sp, false);
                        sp = null;
                    }
                    throw;
                }
                finally
                {
                    dbConn.EnableExceptionsPermanent = false;
                    if (sp != null)
                    {
                        dbConn.ReleaseSavepoint(sp);
                    }
                    else if (dt != null)
                    {
                        dt.Commit();
                    }
                }
            } while (true);
            return retvalue;
        }

        /// <summary>
        /// Tabellenname der MultiRowLocker-Tabelle im Datenbanksystem.
        /// </summary>
        public abstract string TableName
        {
            get;
        }

        /// <summary>
        /// Schreibgeschützte Referenz auf das interne Result-Objekt
        /// </summary>
        public ReadOnlyCollection<bool> Result
        {
            get
            {
                // Throws while result is null, that is for a locker built from IDs alone or after
                // Release.
                return result.AsReadOnly();
            }
        }
    }

    /// <summary>
    /// Stellt ein Schloss dar, mit dem mehrere zu Kontenein/Ab/Umbuchungen logisch zusammengehörende Datensätze verriegelt werden können.
    /// </summary>
    public class Konto_MultiRowLocker:MultiRowLocker
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="Usr">Systembenutzer, der die Sperren vornehmen will.</param>
        /// <param name="RowIDs">Liste der IDs, die gesperrt werden sollen.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="InvalidCastException"/>
        private Konto_MultiRowLocker(User Usr, List<Int32> RowIDs):base(Usr, RowIDs) { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="Usr">Systembenutzer, der die Sperren vornehmen will.</param>
        /// <param name="Dict">Dictionary aus IDs und ihren Datensätzen, für die Sperren vorgenommen werden sollen..</param>
        /// <exception cref="InvalidCastException"/>
        private Konto_MultiRowLocker(User Usr, Dictionary<Int32, ILockableDatensatz> Dict):base(Usr, Dict) { timer2 = 510; }

        /// <summary>
        /// Erzeugt ein neues Schloss für die übergebenen Konten.
        /// </summary>
        /// <param name="Usr">Der Systembenutzer, der die Sperren anfordern will.</param>
        /// <param name="List">Liste der Sach- und/oder Personenkonten, für die Sperren angefordert werden sollen</param>
        public static Konto_MultiRowLocker Create(User Usr, List<ILockableDatensatz> List)
        {
            // Keys share one integer space: Sachkonto IDs stay positive and PersonKonto IDs are
            // negated, so equal IDs of the two kinds do not clash in the lock table.
            var dict = new Dictionary<int, ILockableDatensatz>(List.Count);
            Int32 key;
            foreach (ILockableDatensatz row in List)
            {
                // Types are matched by class name only; any other record is left out of the lock
                // without notice.
                if (row.GetType().Name == "SachKonto")
                {
                    key = row.ID;
                }
                else if (row.GetType().Name == "PersonKonto")
                {
                    key = -row.ID;
                }
                else
                {
                    continue;
                }
                // Dictionary.Add throws on a duplicate key, so the same account passed twice fails
                // here.
                dict.Add(key, row);
            }
            // An empty list leads to a dictionary with no entries, which the base constructor
            // rejects with ArgumentNullException.
            return new Konto_MultiRowLocker(Usr, dict);
        }


        public override List<Boolean> TryQueryEditMode()
        {
            List<Boolean> b = base.TryQueryEditMode();


            return b;
        }

        public override List<Boolean> QueryEditMode()
        {
            List<Boolean> b = base.QueryEditMode();


            return b;
        }

        /// <summary>
        /// Tabellenname der MultiRowLocker-Tabelle im Datenbanksystem.
        /// </summary>
        public override string TableName
        {
            get { return "konto_mrl"; }
        }
    }
}
