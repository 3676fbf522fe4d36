using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text;

using DatabaseLibrary;
using DatabaseLibrary.Base;

using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    /// <summary>
    /// Behandelt Zugriffe auf eine Benutzergruppe (und ihre übergeordnete Gruppen)
    /// </summary>
    public class Gruppe : ILockableDatensatz
    {
        #region Spaltenindizes
        /// <summary>Spaltenindex von aName in der Tabelle der Gruppendaten</summary>
        private int iName=-1;
        /// <summary>Spaltenindex von GruppenID in der Tabelle der Gruppendaten</summary>
        private int iGruppenID=-1;
        /// <summary>Spaltenindex von aBeschreibung in der Tabelle der Gruppendaten</summary>
        private int iBeschreibung=-1;
        /// <summary>Spaltenindex von blobRollenRechte in der Tabelle der Gruppendaten</summary>
        private int iRollenRechte=-1;
        #endregion

        #region Felder
        /// <summary>Datenbankverbindung, um auf die Tabellen der Benutzergruppen zuzugreifen</summary>
        private DB_Connection dbConn=null;
        /// <summary>Gibt an, ob sich die Gruppen im Editiermodus befinden.</summary>
        private bool editierModus=false;
        /// <summary>Gruppenhierarchie als Paare aus RootID und NodeID.</summary>
        internal int[,] gb1=null;
        /// <summary>enthält die Datensätze aus der Tabelle benutzergruppen</summary>
        internal FenvitoDataTable zdtGroup=null;
        /// <summary>enthält die Datensätze aus der Tabelle benutzergruppenref</summary>
        internal FenvitoDataTable zdtGroupRef=null;
        /// <summary>enthält die Rollenrechte der aktuellen Gruppe</summary>
        internal byte[] blobRollenRechte = new byte[0];
        /// <summary>enthält eine Liste aller Rollenrechte von übergeordneten Gruppen.</summary>
        internal List<KeyValuePair<Rolle, byte>> listRollenRechteGruppen = new List<KeyValuePair<Rolle, byte>>();
        /// <summary>enthält eine Sortierte Liste aller Rollenrechte</summary>
        internal SortedList<Rolle, byte> slRollenRechte = null;
        /// <summary>gibt an, ob der aktuelle Datensatz gerade eingefügt wurde.</summary>
        private bool isnew=false;
        /// <summary>gibt an, ob die Datensätze der Tabelle geändert wurden.</summary>
        private bool modified=false;
        /// <summary>
        /// Three version-row locks, always in the order user_gruppen, benutzergruppen,
        /// benutzergruppenref; Delete and Save index them as 0, 1 and 2, and null means no edit
        /// lock is held.
        /// </summary>
        private LockedTable[] lck = null;
        /// <summary>
        /// Row index of the current group in zdtGroup, or -1 when no group is selected; Name and
        /// Beschreibung move the table cursor here before reading.
        /// </summary>
        private int curCursor = -1;
        private int gruppenID ;
        /// <summary>
        /// These version numbers are read from lockedtables and compared against the stored values
        /// later to find out whether another user changed a table since it was last read.
        /// </summary>
        private int ugVersion;
        private int grpVersion;
        private int refVersion;
        #endregion
        #region Konstruktor
        /// <summary>
        /// Konstruktor der Klasse <b>Gruppe</b>.
        /// Es wird eine neue Instanz der Klasse erstellt und die Tabellen der Gruppen und der Gruppenhierarchie werden gelesen.
        /// </summary>
        public Gruppe()
        {
            dbConn = User.Current.Datenbankverbindung;
            try
            {
                // The data tables and lockedtables are locked for reading together, so the rows
                // and the version numbers come from one consistent state.
                dbConn.LockTables("lockedtables"," READ, benutzergruppen READ, benutzergruppenref READ, user_gruppen READ");
                zdtGroup = new FenvitoDataTable(dbConn,"benutzergruppen","SELECT * FROM benutzergruppen",(ColumnDescriptor[])null,"GruppenID");
                zdtGroupRef = new FenvitoDataTable(dbConn,"benutzergruppenref","SELECT RootID,NodeID FROM benutzergruppenref ORDER BY RootID,NodeID",(ColumnDescriptor[])null,true,"RootID","NodeID");
                ugVersion = Convert.ToInt32(dbConn.getScalar("SELECT Version FROM lockedtables WHERE aTabelle='user_gruppen'"));
                grpVersion = Convert.ToInt32(dbConn.getScalar("SELECT Version FROM lockedtables WHERE aTabelle='benutzergruppen'"));
                refVersion = Convert.ToInt32(dbConn.getScalar("SELECT Version FROM lockedtables WHERE aTabelle='benutzergruppenref'"));
            }
            finally
            {
                // Runs even if a read fails, so a failed constructor never leaves the tables
                // locked.
                dbConn.UnlockTables();
            }

            // The hierarchy table has a two-column key (RootID, NodeID) that is assigned by hand,
            // never generated.
            zdtGroupRef.AutoInc = false;
            iName = zdtGroup.GetOrdinal("aName");
            iGruppenID = zdtGroup.GetOrdinal("GruppenID");
            iBeschreibung = zdtGroup.GetOrdinal("aBeschreibung");
            iRollenRechte = zdtGroup.GetOrdinal("blobRollenRechte");
        }
        #endregion
        #region Eigenschaften
        /// <summary>Gibt an, ob sich die Gruppen im Editiermodus befinden.</summary>
        public bool Editiermodus { get {return editierModus;} }
        /// <summary>Gibt an, ob der aktuelle Datensatz neu angelegt wurde.</summary>
        public bool IsNew
        {
            get {return isnew;}
        }
        /// <summary>Gibt an, ob die Daten geändert wurden.</summary>
        public bool Modified
        {
            get {return modified;}
        }
        /// <summary>Gibt die ID der aktuellen Gruppe zurück.</summary>
        public int ID
        {
            get 
            {
                // With no selection this returns -1 without touching the table, so callers can
                // check for a selection through ID.
                if(curCursor == -1)
                {
                    return -1;
                }
                zdtGroup.MoveTo(curCursor);
                gruppenID  = zdtGroup.GetInt32(iGruppenID);
                return gruppenID;
            }
        }
        /// <summary>Gibt die Beschreibung der aktuellen Gruppe zurück.</summary>
        public string Beschreibung
        {
            get 
            {
                zdtGroup.MoveTo(curCursor);

                // An empty table yields "" rather than a read error.
                return (zdtGroup.RowCount>0) ? zdtGroup.GetString(iBeschreibung) : "";
            }
        }
        /// <summary>Gibt den Namen der aktuellen Gruppe zurück</summary>
        public string Name
        {
            get
            {
                zdtGroup.MoveTo(curCursor);

                return (zdtGroup.RowCount>0) ? zdtGroup.GetString (iName) : "";
            }
        }
        #endregion
        #region Methoden
        /// <summary>Fügt einen neuen Gruppe hinzu.</summary>
        public void Add(string Name, string Beschreibung, byte[] RollenRechte)
        {
            // AddRow appears to return the new row count, so subtracting one gives the index of
            // the new row.
            curCursor = zdtGroup.AddRow() - 1;

            // A GruppenID of 0 marks a group that is not saved yet; Save later replaces the 0
            // RootIDs in the hierarchy table with the real ID.
            zdtGroup[iGruppenID] = 0;
            zdtGroup[iName] = Name;
            zdtGroup[iBeschreibung] = Beschreibung;
            blobRollenRechte = RollenRechte ?? new byte[0];
            // The table gets its own copy, so later changes to blobRollenRechte do not show up in
            // the row until Save compares and writes them back.
            var blobClone = new byte[blobRollenRechte.Length];
            if (blobClone.Length > 0) blobRollenRechte.CopyTo(blobClone, 0);
            zdtGroup[iRollenRechte] = blobClone;
            isnew = true;
        }
        /// <summary>Löscht den aktuellen Datensatz.</summary>
        public void Delete()
        {
            int ID = this.ID;

            // Walks backwards so that deleting rows does not skip any; only hierarchy rows that
            // are not saved yet are removed.
            for (zdtGroupRef.Last(); !zdtGroupRef.BOF; ) 
            {
                if (zdtGroupRef.IsNew())
                {
                    // The cursor is stepped back only if rows remain after the deleted position;
                    // otherwise DeleteRow has presumably already moved it.
                    if (zdtGroupRef.DeleteRow() > zdtGroupRef.Cursor + 1)
                    {
                        zdtGroupRef.Prior();
                    }
                }
                else
                {
                    zdtGroupRef.Prior();
                }
            }

            zdtGroup.DeleteRow();
            // The group is also assigned to users. Counting those users decides whether the
            // user_gruppen version must be raised, so other clients see the change.
            bool tUg = dbConn.gettext (string.Format ("SELECT COUNT(GruppenID) FROM user_gruppen WHERE GruppenID={0}", ID))!="0";
            bool tGrp = zdtGroup.IsTableModified();
            bool tRef = zdtGroupRef.IsTableModified();

            if (tUg||tGrp||tRef)
            {
                // Delete can be called outside edit mode. It then takes the locks itself, and
                // LeaveEditmode at the end releases them.
                if (!editierModus) 
                {
                    Lock();
                }
                try
                {
                    zdtGroup.Update();
                    if (tUg)
                    {
                        // Only the versions of tables that actually changed are raised, so other
                        // clients resync only those tables.
                        ugVersion = lck[0].IncVersion();
                    }
                    if (tGrp)
                    {
                        grpVersion = lck[1].IncVersion();
                    }
                    if (tRef)
                    {
                        refVersion = lck[2].IncVersion();
                    }
                }
                catch (Exception exDel)
                {
                    throw exDel;
                }
            }
            curCursor = -1;
            modified=false;
            LeaveEditmode();
        }
        public void Dispose ()
        {
            Unlock ();
        }
        /// <summary>Dupliziert die aktuelle Gruppe und legt eine gleichartige Gruppe in der Datenbank an, die nur mit einem anderen Namen versehen ist.</summary>
        /// <remarks>Der Datensatz der dupliziert werden soll, <b>muß</b> angewählt sein.</remarks>
        public int Duplicate(int ID, string Name)
        {
        
            // The copy is created directly in the database; description and rights are written as
            // null there (the rights are encrypted under the source's ID), and so in the local row below.
            int newID = dbConn.InsertSelect_ID ("benutzergruppen",    //Ziel Tabelle
                                                "benutzergruppen",  //Quelle
                                                "GruppenID=" + ID.ToString(), //Row
                                                new Parameter("aName",Name),
                                                new Parameter("aBeschreibung", null),
                                                new Parameter("blobRollenRechte", null, OdbcType.Binary));
            curCursor = zdtGroup.AddRow() -1;
            zdtGroup[iGruppenID] = newID;
            zdtGroup[iName] = Name;
            isnew=false;
            // The row already exists in the database, so it is marked unmodified to keep the next
            // Update from inserting it a second time.
            zdtGroup.SetRowUnmodified();
            return newID;
        }
        /// <summary>Verläßt den Editierermodus. Ein etwaige stattgefundene Änderungen gehen verloren. Die Datentabellen werden nicht mit der Datenbank synchronisiert.</summary>
        public void LeaveEditmode()
        {
            Unlock();
            editierModus = false;
        }
        /// <summary>Sperrt die Tabellen user_gruppen, benutzergruppen und benutzergruppenref. Funktioniert das nicht, wird die Sperrung aufgehoben und eine Exception geworfen. Bei Erfolg wird das Feld <b>lck</b> auf die Sperrobjekte der jeweiligen Tabellen gesetzt. Der Versionswert ist gültig.</summary>
        /// <returns><b>true</b> bei Erfolg.</returns>
        /// <remarks>Wird lck schon benutzt, wird trotzdem erneut gesperrt.</remarks>
        private bool Lock()
        {
            // Every call replaces lck. Locks from an earlier call are not released here, and a
            // failed constructor releases the locks already taken before rethrowing.
            lck = new LockedTable[3];
            try 
            {
                lck[0] = new LockedTable("user_gruppen");
                lck[1] = new LockedTable("benutzergruppen");
                lck[2] = new LockedTable("benutzergruppenref");
            }
            catch (Exception e)
            {
                Unlock();
                throw e;
            }
            return true;
        }
        /// <summary>Wandert entlang der rechte Seite in der Gruppenhierarchie-Matrix und speichert die Rechte in der übergabe SortedList.
        /// </summary>
        /// <param name="SoLi">Container für Rechte. Erweitert eine bestehende Liste</param>
        /// <param name="Idx">Absolute Adresse des Startelements in der rechten Seite. (GruppenID)</param>
        /// <param name="Level">Aktuelle Rekursionstiefe.</param>
        private void NextLeaf(ref SortedList<string, byte[]> SoLi, int Idx, ref int Level)
        {
            // The depth limit of 32 stops the recursion when the hierarchy contains a cycle.
            if (gb1 == null || Level > 32)
            {
                return;
            }
            string ID;
            for (int r = 0; r < gb1.GetLength(0); r++)
            {
                if (gb1[r, 0] != Idx)
                {
                    // Rows added or renumbered in the form sit behind the sorted ones, so all
                    // rows are scanned.
                    continue;
                }
                int gb1_r1 = gb1[r, 1];

                if (zdtGroup.Locate("GruppenID", gb1_r1.ToString()))
                {
                    // Column 0 is used as the GruppenID and column 3 as the rights blob. These are
                    // fixed positions, not the ordinals looked up in the constructor.
                    ID = zdtGroup.GetString(0);
                    // A group reached by more than one path is recorded only once.
                    if (!SoLi.ContainsKey(ID))
                    {
                        SoLi.Add(ID, zdtGroup.GetArray(3));
                    }

                    ++Level;
                    NextLeaf(ref SoLi, gb1_r1, ref Level);
                    --Level;
                }
            }
        }
        /// <summary>Öffnet die Datentabellen für die Gruppen zum Bearbeiten.</summary>
        /// <returns>Gibt <b>true</b> zurück, wenn die Tabellen mit der Datenbank synchronisiert wurden.</returns>
        /// <remarks>Die Tabellen werden gesperrt. Wurden sie seit dem letzten Lesen geändert, werden sie neu gelesen.</remarks>
        public bool QueryEditmode()
        {
            bool sync = false;
            // The version numbers are read while the locks are held, so a comparison with the
            // stored versions shows whether other users made changes.
            Lock();                     // Tabellen sperren und ihre Versionen lesen
            ugVersion = lck[0].Version  ;
            int ver = lck[1].Version ;
            if (grpVersion != ver)                              // Daten synchronisieren ?
            {
                grpVersion = ver;
                // The current group's key (ID reads it at curCursor, -1 without a group) is read
                // before Resync, so the same group can be found again afterwards; if it is gone or
                // none was selected, curCursor becomes -1.
                string name = ID.ToString();
                zdtGroup.Resync();
                curCursor = zdtGroup.Locate("GruppenID", name) ? zdtGroup.Cursor : -1;
                sync = true;
            }
            if (refVersion != (ver = lck[2].Version))
            {
                refVersion = ver;
                zdtGroupRef.Resync();           // Daten neu lesen
                sync = true;
            }
            editierModus = true;
            return sync;
        }
        /// <summary>
        /// Lädt die Gruppenhierarchie und ermittelt die Rollenrechte der angegebenen Gruppe
        /// einschließlich der Rechte aller in der Hierarchie darunter verbundenen Gruppen.
        /// </summary>
        /// <param name="GrpID">Die ID der Rechte-Autorität</param>
        internal void Read_Gruppen(int GrpID) // lade gesamt Level
        {
            this.gb1 = Load_gb1(zdtGroupRef);

            SortedList<string, byte[]> slGrpNodes = new SortedList<string, byte[]>();
            int Level = 0;
            NextLeaf(ref slGrpNodes, GrpID, ref Level);

            var slRechte = new SortedList<Rolle, Byte>();
            // Gruppen Feld Entschlüsseln
            foreach (var r in slGrpNodes)
            {
                if (r.Value == null) continue;
                byte[] blobRolleRecht = r.Value;
                if (blobRolleRecht.Length==0) continue;

                // The group ID is passed along with each blob, presumably because decoding the
                // blob depends on it.
                foreach (var tRechte in Rolle.Unroll(blobRolleRecht, Convert.ToInt32(r.Key)))
                {
                    Rolle rolle = tRechte.Key;
                    if (slRechte.ContainsKey(tRechte.Key))
                    {
                        // The rights of several groups are combined with OR, so one group granting
                        // a bit is enough.
                        slRechte[rolle] = (byte)( slRechte[rolle] | tRechte.Value );
                    }
                    else
                    {
                        slRechte.Add(rolle, tRechte.Value);
                    }
                }

            }
            // The group's own rights come on top of those inherited through the hierarchy.
            zdtGroup.Locate("GruppenID", GrpID.ToString());
            byte[] scRolleRecht = zdtGroup.GetArray("blobRollenRechte");
            if (scRolleRecht != null && scRolleRecht.Length != 0)
            {
                foreach (var tRechte in Rolle.Unroll(scRolleRecht, GrpID))
                {
                    Rolle rolle = tRechte.Key;
                    if (slRechte.ContainsKey(tRechte.Key))
                    {
                        slRechte[rolle] = (byte)(slRechte[rolle] | tRechte.Value);
                    }
                    else
                    {
                        slRechte.Add(rolle, tRechte.Value);
                    }
                }
            }

            IList<Rolle> ilGrpNodes = slRechte.Keys;
            for (int i = 0; i < ilGrpNodes.Count; ++i)
            {
                Rolle rKey = ilGrpNodes[i];
                byte bRechte = slRechte[rKey];
                // Example: 0x21 has deny bit 0x2 and permit bits 0x1, giving 0x1 & ~0x2 = 0x1;
                // 0x11 gives 0x1 & ~0x1 = 0.
                slRechte[rKey] = (byte)(bRechte & (0x0F) & ~(bRechte >> 4)); // Abweisungen (oberes Halbbyte) heben Erlaubnisse (unteres Halbbyte) auf.
            }

            slRollenRechte =  slRechte;
        }

        /// <summary>
        /// Synchronisiert bei geändertem Datensatz
        /// </summary>
        /// <param name="Force">Erzwingt das Neulesen der Tabellen.</param>
        private void Refresh_Grp(bool Force)
        {
            try
            {
                // Runs outside edit mode, so only short read locks are taken to read the versions
                // consistently.
                dbConn.LockTables("lockedtables", " READ,benutzergruppen READ,benutzergruppenref READ,user_gruppen READ");
                ugVersion = Convert.ToInt32(dbConn.getScalar("SELECT Version FROM lockedtables WHERE aTabelle='user_gruppen'"));
                
                object oValue = dbConn.getScalar("SELECT Version FROM lockedtables WHERE aTabelle='benutzergruppen'");
                // If a version row is missing, the table is not re-read, even when Force is set.
                if (oValue != null)
                {
                    int iGrpVersion = Convert.ToInt32(oValue);
                    if (Force || iGrpVersion != grpVersion)
                    {
                        zdtGroup.Resync();
                        grpVersion = iGrpVersion;
                    }
                }
                oValue = dbConn.getScalar("SELECT Version FROM lockedtables WHERE aTabelle='benutzergruppenref'");
                if (oValue != null)
                {
                    int iRefVersion = Convert.ToInt32(oValue);
                    if (Force || iRefVersion != refVersion)
                    {
                        zdtGroupRef.Resync();
                        refVersion = iRefVersion;
                    }
                }
            }
            finally
            {
                dbConn.UnlockTables();
            }
        }

        public void Reject()
        {
            // Stays "" for a new record; Locate is only run with it when the record is not new.
            string cGrpID = "";   // aktuelle alte GruppenID 
            
            if (isnew)
            {
                // lösche neuen, noch nicht bestätigten Datensatz.
                Delete(); // löscht Grp
                curCursor = -1; 
            }
            else
            {
                zdtGroup.MoveTo(curCursor);
                cGrpID = zdtGroup.GetString(0);
            }

            LeaveEditmode();
            // Force re-reads both tables, which throws away every local change not yet saved.
            Refresh_Grp(true);

            if (!isnew)
            {
                curCursor = zdtGroup.Locate("GruppenID", cGrpID) ? zdtGroup.Cursor : -1;   // zurück auf die alte ID
            }

            isnew = false;
            modified=false;
        }

        /// <summary>Sichert die Datentabellen in die Datenbank.</summary>
        public void Save()
        {
            try
            {
                dbConn.BeginTransaction();
                // Asking for the length with a null buffer only returns the blob size; the blob is
                // written back only when the size or the content differs, so IsTableModified stays
                // accurate.
                int blobsize = (int)zdtGroup.GetBytes(iRollenRechte, 0, null, 0, 0);
                if (blobsize != blobRollenRechte.Length)
                {
                    zdtGroup[iRollenRechte] = blobRollenRechte;
                }
                else if (blobsize != 0)
                {
                    byte[] blobfull = new byte[blobsize];
                    zdtGroup.GetBytes(iRollenRechte, 0, blobfull, 0, 0);

                    for (int i = 0; i < blobsize; ++i)
                    {
                        if (blobfull[i] != blobRollenRechte[i])
                        {
                            zdtGroup[iRollenRechte] = blobRollenRechte;
                            break;
                        }
                    }

                }

                if (zdtGroup.IsTableModified())
                {
                    zdtGroup.Update();
                    // Saving needs the locks from QueryEditmode, since lck is accessed without a
                    // null check.
                    grpVersion = lck[1].IncVersion();

                    // The ID is read after Update, which presumably means a new group already has
                    // its generated ID at this point.
                    int gid = ID;

                    byte[] blobfull = zdtGroup.GetArray(iRollenRechte);
                    // A group added without rights has an empty (or no) blob: it is saved as a
                    // blob without pairs, as the role-rights control gives for no rights.
                    if (blobfull == null || blobfull.Length == 0) blobfull = Rolle.Roll(new byte[0]);
                    // The 3-byte header (2-byte magic value plus 1 version byte) is replaced by
                    // the 4-byte GruppenID. Example: a 10-byte blob becomes 10 - 3 + 4 = 11 bytes.
                    byte[] blobClone = new byte[blobfull.Length - 3 + 4]; // Magic + Version + GruppenID - Header
                    Array.Copy(BitConverter.GetBytes(gid), 0, blobClone, 0, 4);
                    Array.Copy(blobfull, 3, blobClone, 4, blobClone.Length-4);

                    byte[] blobEncrypted = CallaTia.PublicCryptoClass.Crypt(blobClone, null, 2);
                    byte[] blobData;
                    using (var cMemoryStream = new MemoryStreamEx(blobEncrypted.Length + 3))
                    {
                        cMemoryStream.WriteUInt16(User.magicHeader);
                        cMemoryStream.WriteByte(User.RechteBlobVersion3);
                        cMemoryStream.Write(blobEncrypted, 0, blobEncrypted.Length);
                        blobData = cMemoryStream.ToArray();
                    }

                    // The blob is written again encrypted under the group ID, so it is stored only
                    // after the row exists.
                    dbConn.UpdateValues("benutzergruppen", "GruppenID=" + gid.ToString() , new Parameter ("blobRollenRechte", blobData));
                }
                if (isnew)
                {
                    zdtGroup.MoveTo(curCursor);
                    gruppenID = zdtGroup.GetInt32(iGruppenID);
                    zdtGroupRef.First();
                    while (!zdtGroupRef.EOF)
                    {
                        // Hierarchy rows added for the new group still carry RootID 0 and receive
                        // the real ID before they are saved.
                        if (zdtGroupRef.GetInt32(0) == 0) zdtGroupRef[0] = gruppenID;
                        zdtGroupRef.Next();
                    }
                    isnew = false;
                }
                if (zdtGroupRef.IsTableModified())
                {
                    zdtGroupRef.Update();
                    refVersion = lck[2].IncVersion();
                }
                

                dbConn.Commit();
                modified = false;
            }
            catch (Exception e)
            {
                dbConn.Rollback();
                throw e;
            }
        }
        /// <summary>Übernimmt den aktuellen Datensatz der Gruppentabelle als aktuelle Gruppe und liest ihre Rollenrechte.
        /// </summary>
        /// <returns>ZDT Arbeitscursor der Gruppenzeile</returns>
        public int Select()
        {
            curCursor = zdtGroup.Cursor;
            this.blobRollenRechte = zdtGroup.GetArray(iRollenRechte);
            return curCursor;
        }
        public void SetModified()
        {
            modified = true;
        }
        /// <summary>Hebt die Sperrungen der Datentabellen wieder auf.</summary>
        public void Unlock()
        {
            if (lck != null)
            {
                if (lck[0] != null)
                {
                    lck[0].Dispose();
                }
                if (lck[1] != null)
                {
                    lck[1].Dispose();
                }
                if (lck[2] != null)
                {
                    lck[2].Dispose();
                }
                // Setting lck to null makes further calls do nothing and tells Delete that no edit
                // lock is held.
                lck = null;
            }
        }
        #endregion Methoden
        #region globale Methoden
        /// <summary>
        /// Liest die Gruppenhierarchie in eine Matrix ein.
        /// Länge der Datenstruktur lässt sich mit <b>FenvitoDataTable.RowCount</b> ermitteln.
        /// </summary>
        /// <param name="ZdtGroupRef">Tabelle, die zeilenweise die Hierarchie wiedergibt (RootID, NodeID).
        /// </param>
        /// <returns>Matrix mit einer Zeile je Verbindung: Spalte 0 RootID, Spalte 1 NodeID.</returns>
        internal static int[,] Load_gb1(FenvitoDataTable ZdtGroupRef)
        {
            int rows = ZdtGroupRef.RowCount;
            if (rows == 0)
            {
                // An empty matrix has length 0 in both dimensions, so the loop in NextLeaf does
                // not run.
                return new int[0,0];
            }
            int[,] gb1 = new int[rows, 2];
            
            rows = 0;
            for (ZdtGroupRef.First(); !ZdtGroupRef.EOF; ZdtGroupRef.Next())
            {
                gb1[rows, 0] = ZdtGroupRef.GetInt32(0);             // Lese RowID Position 0
                gb1[rows++, 1] = ZdtGroupRef.GetInt32(1);           // Lese RowID Position 1
            }

            return gb1;
        }
        #endregion globale Methoden
    }
}
