using System;
using System.Data;
using DatabaseLibrary;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    /// <summary>
    /// Verarbeitet Operationen mit der Versions-Tabelle innerhalb der Datenbank.
    /// </summary>
    /// <example>
    /// using (LockedTable LockedUserTable=new LockedTable("user_gruppen")) {Mach Dinge; } // Nutzer sperren
    /// </example>
    public class LockedTable : IDisposable
    {
        private User user;
        private DB_Connection dbConn;

        /// <summary>Primärschlüssel in die Versions-Tabelle.</summary>
        private int lockedTableID;
        /// <summary>Der Name der Tabelle der behandelten Tabelle</summary>
        private string name=null;
        /// <summary>Die zur behandelten Tabelle gehörende Version.</summary>
        private int version;

        /// <summary>
        /// Ermittelt die Versionsnummer für die angegebene Tabelle und sperrt sie.
        /// </summary>
        /// <param name="Name">Name der Tabelle, die ermittelt werden soll.</param>
        public LockedTable(string Name)
        {
            user = User.Current;
            dbConn = user.Datenbankverbindung;
            name = Name;
            int lockedUserID=0;
            int userID=0;
            if (dbConn != null && dbConn.State == ConnectionState.Open)
            {
                while (true)
                {
                    try
                    {
                        dbConn.BeginTransaction();
                        // FOR UPDATE locks the version row until the commit, so two clients cannot
                        // both take it at the same time.
                        System.Collections.IList row = dbConn.getSingleRow_Raw ("SELECT LockedTableID,UserID,Version FROM lockedtables WHERE aTabelle=? FOR UPDATE", new Parameter("aTabelle", name));
                        if (row != null)
                        {
                            lockedUserID = (int)row[1];
                            // The lock is taken when nobody holds it, or when the previous pass
                            // found the same holder who is not logged in; that stale lock is then
                            // taken over.
                            if (lockedUserID == 0 || userID == lockedUserID)
                            {
                                version = (int)row[2];
                                lockedTableID = (int) row[0];
                                dbConn.UpdateValues ("lockedtables", "LockedTableID=" + lockedTableID.ToString (), new Parameter ("UserID", user.ID));
                                dbConn.Commit();
                                break;
                            }
                        }
                        // If the row is missing, the table is not locked and the loop ends.
                        dbConn.Commit();
                        if (row == null)
                        {
                            break;
                        }
                    }
                    catch(Exception rex)
                    {
                        dbConn.Rollback();
                        throw rex;
                    }
                    /*   Ist die Tabelle von einem anderen, angemeldeten Benutzer gesperrt, wird
                    *    abgebrochen. Sonst wird im nächsten Durchlauf die Sperre dieses
                    *    Benutzers übernommen.
                    */
                    User puname = new User(user, lockedUserID);
                    // A lock that this user already holds is taken over on the next pass rather
                    // than rejected.
                    if ( lockedUserID != user.ID
                    &&   puname.Eingeloggt)
                    {
                        throw new EditmodeFailedException(puname);
                    }
                    // The holder is remembered so that the next pass can confirm it is still the
                    // same before taking over.
                    userID = lockedUserID;
                }
            }
        }
        /// <summary>Gibt an, ob die Tabelle gesperrt ist.</summary>
        public bool Locked { get { return lockedTableID != 0; } }
        /// <summary>Gibt den Versionszähler der behandelten Tabelle zurück.</summary>
        public int Version { get { return version; } }

        /// <summary>Hebt die Sperrung und Benutzerzuordnung auf.</summary>
        public void Dispose()
        {
            Unlock();
        }

        /// <summary>
        /// Erhöht den Versionszähler der behandelten Tabelle und speichert diese in die Datenbank. Gibt die aktuelle Versionnummer zurück.
        /// </summary>
        public int IncVersion()
        {
            // Without a held lock nothing is written and -1 is returned.
            if (lockedTableID != 0 && dbConn != null && dbConn.State == ConnectionState.Open)
            {
                try
                {
                    dbConn.BeginTransaction();

                    version += 1;
                    dbConn.UpdateValues("lockedtables", "LockedTableID=" + lockedTableID.ToString(), new Parameter("Version", version));
                    dbConn.Commit();
                }
                catch (Exception rex)
                {
                    dbConn.Rollback();
                    throw rex;
                }
                return version;
            }
            return -1;
        }
        /// <summary>
        /// Hebt die Benutzerreferenz auf. Die Versionsverfolgung wird nicht deaktiviert.
        /// </summary>
        public void Unlock()
        {
            if (lockedTableID != 0 && dbConn != null && dbConn.State == ConnectionState.Open)
            {
                try
                {
                    dbConn.BeginTransaction();
                    dbConn.UpdateValues("lockedtables", "LockedTableID=" + lockedTableID.ToString(), new Parameter("UserID",0));
                    dbConn.Commit();
                    // Reset only after a successful commit, so the unlock can be retried if it
                    // fails.
                    lockedTableID = 0;
                }
                catch (Exception rex)
                {
                    dbConn.Rollback();
                    throw rex;
                }
            }
        }
    }
}
