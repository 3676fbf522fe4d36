/*
 * Guards one database row through a VersionHash column that packs a 31-bit edit version and the
 * connection ID of the current editor into one 64-bit value. A locker starts from the row's stored
 * hash. QueryEditmode claims the row by reading the hash and writing it back with this session's
 * connection ID. Modify raises the version while editing, and LeaveEditmode writes the hash back
 * with connection 0 to release the row. A separate temporary edit flag marks the row editable
 * without touching the database, and version comparisons against the stored hash show whether the
 * row changed elsewhere.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Base.Helper
{
    public class DataRowLocker
    {
        /// <summary>
        /// Bit layout of VersionHash: bits 0-23 hold the low 24 bits of the connection ID, bits
        /// 24-54 the version, and bits 56-62 the connection ID's bits 24-30.
        /// </summary>
        public static readonly byte VersionMaskShift = 24;
        static object _lock_ = new object();
        /// <summary>
        /// Selects the version bits 24-54, matching the shift and 31-bit width used by the
        /// VersionHash getter and setter.
        /// </summary>
        public static readonly ulong VersionMask = 0x7FFFFFFFUL << VersionMaskShift;
        public static readonly uint usVersionMask = 0x7fffffff;

        /// <summary>
        /// SQL fragment that shifts a hash right by 24 and masks it with 0x7FFFFFFF, leaving only
        /// the version.
        /// </summary>
        public static readonly string Term1 = ">>" + VersionMaskShift.ToString() + ")&0x" + usVersionMask.ToString("X8");


        /// <summary>
        /// The shared counter is incremented under a static lock, so lockers created on different
        /// threads get distinct UniqueID values.
        /// </summary>
        private DataRowLocker(string Table, string IDrow, int ID, User TmpUser)
        {
            lock (_lock_)
            {                
                UniqueID = ++_id_;
            }
            this.dbConn = TmpUser.Datenbankverbindung;
            this.tmpUser = TmpUser;
            this.Table = Table;
            this.IDRow = IDrow;
            this.ID = ID;
        }


        public DataRowLocker(User TmpUser, string Table, string IDrow, int ID) 
            : this(Table, IDrow, ID, TmpUser)
        {
            // A null result means the row does not exist, which is reported as a missing record
            // rather than treated as version 0.
            object vh = dbConn.getScalar("SELECT VersionHash FROM " + Table + " WHERE " + IDrow + "=" + ID.ToString(), false);

            if (vh == null)                
                throw new FenvitoRecordNotFoundException();            
            
            this.VersionHash = Convert.ToUInt64(vh);
        }

        public DataRowLocker(User TmpUser, string Table, string IDrow, int ID, ulong VersionHash) 
            : this(Table, IDrow, ID, TmpUser)
        {
            // No database read happens here; the caller supplies a hash, and the setter splits it
            // into verbID and version.
            this.VersionHash = VersionHash;
        }

        /// <summary>
        /// A locker that is collected while still in real edit mode tries to release the row, and
        /// any failure is swallowed because a finalizer must not throw.
        /// </summary>
        ~DataRowLocker()
        {
            try
            {
                LeaveEditmode();                
            }
            catch { }
        }

        private static int _id_ = 0;

        public User user;
        protected int ID;
        public readonly int UniqueID;

        protected DatabaseLibrary.DB_Connection dbConn;

        /// <summary>
        /// True in real or temporary edit mode; only real edit mode reflects a claim that was
        /// written to the database.
        /// </summary>
        public bool Editiermodus { [System.Diagnostics.DebuggerStepThrough] get { return editiermodus || tempEditiermodus; } }
        public bool RealEditiermodus { [System.Diagnostics.DebuggerStepThrough] get { return editiermodus; } }

        protected bool editiermodus;
        protected bool tempEditiermodus;
        public bool TempEditiermodus { [System.Diagnostics.DebuggerStepThrough] get { return tempEditiermodus; } }
        protected bool tokenSpalte = false;
        public bool use_with_TryQueryEditmode = false;

        protected int verbID;
        protected int version;

        /// <summary>
        /// Runs a query on every read and throws if the row is gone.
        /// </summary>
        public bool VersionChanged { get { return version != ReadVersion_DB(); } }

        protected string IDRow;
        protected string Table;

        public int Version { [System.Diagnostics.DebuggerStepThrough] get { return version; } }

        /// <summary>
        /// Example: verbID 0x01000005 and version 3 give (0x01000000&lt;&lt;32) + 5 + (3&lt;&lt;24)
        /// = 0x0100000003000005, and the setter turns this back into the same two values.
        /// </summary>
        public ulong VersionHash
        {
            get
            {
                ulong ret = 0;
                // While editing, the hash carries the current session's connection ID rather than
                // the stored verbID, so CommitChanges marks the row as held by this connection.
                if (editiermodus)
                {
                    var cid = User.Current.VerbindungsID;
                    ret |= ((ulong)(cid & 0x7F000000) << 32) + (ulong)(cid & 0xFFFFFF);
                }
                else
                    ret |= ((ulong)(verbID & 0x7F000000) << 32) + (ulong)(verbID & 0xFFFFFF);

                ret |= ((ulong)version & usVersionMask) << VersionMaskShift;

                return ret;
            }
            set
            {
                // Reverses the getter: bits 56-62 go back to connection bits 24-30 and bits 0-23
                // stay in place, while the version bits are dropped from verbID.
                verbID = (int)((value >> 32) & 0x7f000000) | (int)(value & 0x00ffffff);
                version = (int)((value >> VersionMaskShift) & usVersionMask);
            }
        }
        private readonly User tmpUser;

        public sbyte CheckEditmode() { return CheckEditmode(ID); }
        /// <summary>
        /// The SQL pulls the connection ID out of the row's hash with the same bit layout and looks
        /// for an open session on it. The method returns 1 when that session belongs to this
        /// locker's user and -1 when it belongs to another logged-in user, who is then kept in
        /// user. It returns 0 when there is no open session or its user is not logged in.
        /// </summary>
        public sbyte CheckEditmode(int DatensatzID)
        {
            var EditUserID = dbConn.getScalar("SELECT UserID FROM dbverbindungen\n" +
                " WHERE ConnID=(SELECT (((VersionHash>>32)&0x7F000000)|(VersionHash&0xFFFFFF)) FROM "
                + Table + " WHERE " + IDRow + "=" + DatensatzID.ToString() + ")\n" +
                " AND dateLogout IS NULL LIMIT 1");

            if (EditUserID != null)
            {
                var id = Convert.ToInt32(EditUserID);

                if (id == tmpUser.ID)
                    return 1;
                else
                {
                    user = new User(tmpUser, id, false);
                    if (user.Eingeloggt)
                        return -1;
                }
            }

            return 0;
        }

        protected virtual void CommitChanges()
        {
            // Writes the whole hash, so the stored version and holder both take this object's
            // current values.
            dbConn.nonquery(String.Format("UPDATE {0} SET VersionHash={1} WHERE {2}={3}",
                Table, VersionHash, IDRow, ID));
        }

        /// <summary>
        /// Unlike LeaveEditmode, this writes the hash even when only temporary mode or a leftover
        /// holder is set, storing connection 0 and the current version.
        /// </summary>
        public void ForceLeaveEditmode_DIRTY_()
        {
            if(editiermodus || tempEditiermodus || user!= null || verbID != 0)
            {
                Trace.WriteLine("FORCE_LEAVE_EM " + ID.ToString(), "#DRL#");
                user = null;
                verbID = 0;
                editiermodus = false;
                tempEditiermodus = false;

                CommitChanges();
            }            
        }

        /// <summary>
        /// Temporary mode is only cleared in memory; the database is written only when real edit
        /// mode was held.
        /// </summary>
        public virtual void LeaveEditmode()
        {
            if (editiermodus || tempEditiermodus)
            {
                user = null;
                verbID = 0;
                tempEditiermodus = false;

                if (editiermodus)
                {
                    editiermodus = false;
                    CommitChanges();
                }
            }
        }

        public void Modify()
        {
            Modify(true);
        }

        /// <summary>
        /// Editing is required; otherwise a message box is shown and the call throws. With
        /// CommitChanges false, the raised version stays in memory until a later commit.
        /// </summary>
        public void Modify(bool CommitChanges)
        {
            if (!editiermodus && !tempEditiermodus)
            {
                MessageBox.Show("Der Datensatz war nicht im Editiermodus.");
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("Der Datensatz war nicht im Editiermodus."));
            }
            version++;
            if (CommitChanges)
                this.CommitChanges();
        }

        /// <summary>
        /// Outside any edit mode this does nothing. In temporary mode the raised version is not
        /// written here, because LeaveEditmode commits only from real edit mode.
        /// </summary>
        public void Modify_and_LeaveEditmode()
        {
            if (editiermodus || tempEditiermodus)
            {
                version++;
                LeaveEditmode();
            }
        }

        public virtual bool QueryEditmode()
        {
            return QueryEditmode(null);
        }
        /// <summary>
        /// Returns true when the stored version was newer than the cached one, so the caller should
        /// reload, and false on success without change or when edit mode was already held. Every
        /// failure restores the earlier hash, token and flags and then rethrows.
        /// </summary>
        public virtual bool QueryEditmode(Token Token)
        {
            Savepoint sp = null;
            IDbTransaction _transaction = null;
            bool reSetTxLevel = false;

            bool bbak = editiermodus;
            bool tbak = tempEditiermodus;
            var vhash = VersionHash;
            try
            {
                DataRowLocker2 drl2 = this as DataRowLocker2;
                // Acts as an if: an existing edit mode returns false at once, unless a
                // DataRowLocker2 sees a different token, in which case the claim goes ahead.
                while (editiermodus || tempEditiermodus)
                {
                    if (drl2 != null && !drl2.TokenEqual(Token))
                        break;
                    return false;
                }


                int ver = version;

                if (!use_with_TryQueryEditmode)
                { // locking with updateTable HANGS when the Table is already locked in a Transaction (?)
                    // Within an outer transaction, a nested transaction and a savepoint are opened
                    // so that a failed claim can be undone without discarding the caller's work.
                    if (dbConn.TransactionLevel > 1)
                    {
                        _transaction = dbConn.BeginTransaction();
                        sp = dbConn.SetSavepoint();
                    }
                }

                System.Collections.IList result = null;

                // The uncommitted read takes no row lock, so the conditional UPDATE below must
                // detect a change made in the meantime.
                if (use_with_TryQueryEditmode)
                {
                    reSetTxLevel = true;

                    dbConn.nonquery("SET SESSION TRANSACTION ISOLATION LEVEL READ UNCOMMITTED");
                    result = dbConn.getSingleRow_Raw("SELECT VersionHash" + (tokenSpalte ? ",Token" : "") + " FROM " +
                        Table + " WHERE " + IDRow + "=" + ID.ToString() + "", false);
                    dbConn.nonquery("SET SESSION TRANSACTION ISOLATION LEVEL REPEATABLE READ");


                    reSetTxLevel = false;
                }
                else
                    result = dbConn.getSingleRow_Raw("SELECT VersionHash" + (tokenSpalte ? ",Token" : "") + " FROM " +
                        Table + " WHERE " + IDRow + "=" + ID.ToString() + " FOR UPDATE", false);


                if (result == null || result.Count == 0)
                    throw new FenvitoRecordNotFoundException();

                Trace.WriteLine("VerHash=" + result[0]?.ToString());
                ulong ess = Convert.ToUInt64(result[0]);
                // Loads the stored holder into verbID and the stored version into version,
                // replacing the cached values.
                VersionHash = ess;

                if (tokenSpalte && result.Count > 1)
                {
                    var ess2 = Convert.ToInt32(result[1]);
                }

                if (verbID != 0)
                {
                    // Even this session's own connection is refused unless the subclass token
                    // matches and CheckEditmode does not report this user as the holder.
                    if (verbID == tmpUser.VerbindungsID)
                    {
                        if (drl2 == null || !(drl2.TokenEqual_NotNull(Token)) || CheckEditmode() == 1)
                            throw new EditmodeFailedException(tmpUser);
                    }

                    // A holder blocks the claim only if its session is still open and its user is
                    // logged in; stale connection IDs are ignored.
                    var q2 = dbConn.getScalar("SELECT UserID FROM dbverbindungen WHERE dateLogout IS NULL AND ConnID=" + verbID.ToString());

                    if (q2 != null)
                    {                        
                        user = new User(tmpUser, Convert.ToInt32(q2), false);
                        if (user.Eingeloggt)
                        {
                            throw new EditmodeFailedException(user);
                        }
                    }
                }

                bool reloaded = false;

                // Example: cached version 4 with stored version 5 gives reloaded = true; a stored
                // version of 3 would mean the database went backwards, which raises an internal
                // error.
                if (version < ver)
                    throw new Exception(Sprachtools.Translate("Interner Anwendungsfehler: Datarow Versionskonflikt."));
                else if (version > ver)
                {
                    reloaded = true;
                }

                user = tmpUser;

                SetToken_Internal(Token);

                if (use_with_TryQueryEditmode)
                {
                    editiermodus = true;
                    // Compare-and-swap: the update matches only if the stored hash still equals
                    // the value read, so zero affected rows means someone else got there first.
                    if (dbConn.nonquery(String.Format("UPDATE {0} SET VersionHash={1} WHERE {2}={3} AND VersionHash={4}",
                        Table, VersionHash, IDRow, ID, ess)) == 0)
                    {
                        editiermodus = false;
                        throw new EditmodeFailedException(user);
                    }
                }
                else
                {
                    // The FOR UPDATE lock already protects the row, so a plain write of the hash,
                    // now carrying this connection, is enough.
                    editiermodus = true;
                    CommitChanges();
                }

                if (sp != null)
                    if (dbConn.TransactionLevel > 1)
                        dbConn.ReleaseSavepoint(sp);

                if (_transaction != null)
                    _transaction.Commit();

                return reloaded;
            }
            catch (Exception _e)
            {
                // Undoes the setter call above, so verbID and version return to their values from
                // before the failed claim.
                VersionHash = vhash;
                ResetToken_Internal();

                editiermodus = bbak;
                tempEditiermodus = tbak;
                if (_transaction != null)
                {
                    // The nested transaction is rolled back unless rolling back to the savepoint
                    // returned a nonzero result; an exception there also leads to the full
                    // rollback.
                    bool rollBack = true;
                    if (sp != null)
                        if (dbConn.TransactionLevel > 1)
                        {
                            try { rollBack = (dbConn.RollbackToSavepoint(sp, true) == 0); }
                            catch { }
                        }

                    if (rollBack)
                        _transaction.Rollback();
                }
                throw _e;
            }
            finally
            {
                // Restores the isolation level if an exception struck between the two SET
                // statements in the uncommitted-read branch.
                if (reSetTxLevel)
                    dbConn.nonquery("SET SESSION TRANSACTION ISOLATION LEVEL REPEATABLE READ");
            }
        }

        /// <summary>
        /// Masks and shifts on the server side, the same way as the VersionHash setter, and throws
        /// if the row is missing.
        /// </summary>
        public int ReadVersion_DB()
        {
            object versionScalar = dbConn.getScalar(
                "SELECT (VersionHash & 0x" + VersionMask.ToString("X16") + ")>>" +
                VersionMaskShift.ToString() + " AS Version FROM " +
                Table + " WHERE " + IDRow + "=" + ID.ToString() + "", false);

            if (versionScalar == null)
                throw new FenvitoRecordNotFoundException();

            return Convert.ToInt32(versionScalar);
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void ResetToken_Internal() { }

        public void SetTempEditiermodus(bool Value)
        {
            SetTempEditiermodus(Value, -1);
        }
        /// <summary>
        /// The version is replaced only when the flag actually changes and Version is not -1.
        /// </summary>
        public void SetTempEditiermodus(bool Value, int Version)
        {
            if (tempEditiermodus != Value)
            {
                tempEditiermodus = Value;
                if (Version != -1)
                    version = Version;
            }
        }
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void SetToken_Internal(Token Token) { }

        public string SetVersionSQL()
        {
            // Replaces only the version bits 24-54 and keeps the connection bits. For example,
            // version 5 yields (VersionHash & 0xFF80000000FFFFFF)+(5 << 24).
            return String.Format("VersionHash=(VersionHash & 0xFF80000000FFFFFF)+({0} << 24)", version);
        }

        public static string SetVersionSQL(int Version)
        {
            return String.Format("VersionHash=(VersionHash & 0xFF80000000FFFFFF)+({0} << 24)", Version);
        }
    }
}
