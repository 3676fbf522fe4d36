using System;
using System.Collections.Generic;
using System.Diagnostics;
using DatabaseLibrary;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.Base.Helper
{
    /// <summary>
    /// Row lock that also records which edit session, identified by a Token, holds the row. The
    /// token is written to the row's Token column when the table has one; otherwise base behaviour
    /// applies.
    /// </summary>
    public class DataRowLocker2:DataRowLocker
    {
        Token _oldToken;
        bool _oldTokenSaved;
        Token _savedToken;
        Token _token;

        /// <summary>
        /// Per-table cache of whether the table has a Token column, shared by all instances so each
        /// table's schema is probed once per process.
        /// </summary>
        static Dictionary<string, bool> tables = new Dictionary<string, bool>();

        /// <summary>
        /// Common.
        /// </summary>
        /// <param name="TmpUser"></param>
        public DataRowLocker2(Benutzerverwaltung.User TmpUser, string Table, string IDrow, int ID) : base(TmpUser, Table, IDrow, ID)
        {
            CheckTokenSpalte();
        }

        /// <summary>
        /// Different.
        /// </summary>
        /// <remarks>
        /// IDent sollte einmalig innerhalb einer Applikation sein.
        /// </remarks>
        /// <param name="TmpUser"></param>
        public DataRowLocker2(Benutzerverwaltung.User TmpUser, string Table, string IDrow, int ID, Token Token) : base(TmpUser, Table, IDrow, ID)
        {
            // The token is set before CheckTokenSpalte, so it is already in place when the column
            // check runs.
            _token = Token;
            CheckTokenSpalte();
        }

        /// <summary>
        /// Different with hash.
        /// </summary>
        /// <remarks>
        /// IDent sollte einmalig innerhalb einer Applikation sein.
        /// </remarks>
        /// <param name="TmpUser"></param>
        public DataRowLocker2(Benutzerverwaltung.User TmpUser, string Table, string IDrow, int ID, ulong VersionHash, Token Token) : base(TmpUser, Table, IDrow, ID, VersionHash)
        {
            _token = Token;
            CheckTokenSpalte();
        }

        public Token SavedToken
        {
            get { return _savedToken; }
        }

        public Token Token { get { return _token; } }

        public int DatensatzID { get { return ID; } }


        private void CheckTokenSpalte()
        {
            // A cache hit fills tokenSpalte directly, with no database round trip.
            if (!tables.TryGetValue(Table, out tokenSpalte))
            {
                // The WHERE FALSE query returns no rows, so it reads only the column layout of the
                // table.
                using (DataReaderEx dr = dbConn.getResultReaderEx("SELECT * FROM " + Table + " WHERE FALSE"))
                {
                    tokenSpalte = dr.TryGetOrdinal("Token") != -1;

                    // Another instance may have added the same table between the lookup and here;
                    // the duplicate-key exception is swallowed because its value would be the
                    // same.
                    try
                    {
                        tables.Add(Table, tokenSpalte);
                    }
                    catch { }
                }
            }
        }

        protected override void CommitChanges()
        {
            if (tokenSpalte)
            {
                // A null token is stored as 0. VersionHash and Token are written in one statement,
                // so the row never shows a new hash with a stale token.
                dbConn.nonquery("UPDATE " + Table + " SET VersionHash=" + VersionHash.ToString() + ",Token=" + (_token == null ? "0" : _token.Nr.ToString()) + " WHERE " + IDRow + "=" + ID.ToString());

                // _savedToken mirrors what was last written to the Token column.
                if (!Object.Equals(_savedToken, _token))
                {
                    _savedToken = _token;
                }
            }
            else
            {
                // Tables without a Token column fall back to the base commit, which knows nothing
                // of tokens.
                base.CommitChanges();
            }   
        }

        /// <summary>
        /// Steht nur für die alten Fälle, welche ohne Nr. Arg. durchkommen.
        /// </summary>
        public override void LeaveEditmode()
        {
            // Releases with the lock's own token, so this overload always passes the token check.
            if (editiermodus || tempEditiermodus)
                LeaveEditmode(_token);
        }


        public bool LeaveEditmode(Token Token)
        {
            return LeaveEditmode(Token, false);
        }

        /// <summary>
        /// Releases the lock only if the caller's token matches the holding one; on a mismatch the
        /// lock stays, and the mismatch is traced unless IgnoriereFalschenToken is set.
        /// </summary>
        public bool LeaveEditmode(Token Token, bool IgnoriereFalschenToken)
        {
            if (editiermodus || tempEditiermodus)
            {
                if (Object.Equals(_token, Token))
                {
                    user = null;
                    verbID = 0;

                    tempEditiermodus = false;

                    // Returns true only when a real edit mode ended and was committed; ending a
                    // temporary edit mode returns false.
                    if (editiermodus)
                    {
                        editiermodus = false;
                        CommitChanges();

                        return true;
                    }
                }
                else if (!IgnoriereFalschenToken)
                    Trace.WriteLine("ERROR LeaveEditMode: t=" + (_token == null ? "null" : _token.ToString()) + " / T=" + (Token == null ? "null" : Token.ToString()), "#DRL#");
            }

            return false;
        }

        public override bool QueryEditmode()
        {
            // Queries without a token.
            _oldTokenSaved = false;
            return base.QueryEditmode(null);
        }

        public override bool QueryEditmode(Token Token)
        {
            // Only a token saved by this call's SetToken_Internal is restored when it fails.
            _oldTokenSaved = false;
            return base.QueryEditmode(Token);
        }



        /// <summary>
        /// Überschreibbare Methode zur Einleitung von Zusammenklapp-Operationen. Die Aufgabe hier ist es, Werte so zu ändern, 
        /// dass bei Durch：ührung der Zusammenklapp-Operation alles an seinem Platz bleibt. Für diese Operation hier ist: Vorher den
        /// Wert von _token speichern, damit er wieder hergestellt werden kann.
        /// </summary>
        protected override void ResetToken_Internal()
        {
            // Restores only when SetToken_Internal saved a previous token; otherwise _token stays
            // as it is.
            if (_oldTokenSaved)
            {
                _token = _oldToken;
            }
        }

        /// <summary>
        /// Returns true in every case, including a null token, which is ignored.
        /// </summary>
        public bool SetToken(Token Token)
        {
            if (Token != null)
            {
                // Proceeds when either the current or the persisted token differs, so an in-memory
                // token not yet written still gets persisted.
                if (!Object.Equals(_token, Token) || !Object.Equals(_savedToken, Token))
                {
                    // Nr starts at 1 for every Token the Token constructor creates, so 0 is only
                    // traced, not rejected.
                    if (Token.Nr == 0)
                        System.Diagnostics.Trace.WriteLine("Token-Nr. == 0!!!");

                    _token = Token;

                    if (tokenSpalte)
                    {
                        Trace.WriteLine("SET TOKEN Nr." + _token?.ToString() + " (BelegID=" + ID.ToString() + ") " + editiermodus.ToString(), "><<°>");

                        // Outside edit mode the new token is held in memory only; it is written
                        // with the next CommitChanges.
                        if (editiermodus)
                        {
                            dbConn.nonquery("UPDATE " + Table + " SET Token=" + _token.Nr.ToString() + " WHERE " + IDRow + "=" + ID.ToString());

                            _savedToken = _token;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Überschreibbare Methode zur Ausführung von Zusammenklapp-Operation.
        /// </summary>
        /// <param name="Token"></param>
        protected override void SetToken_Internal(Token Token)
        {
            // A null token only clears the saved value; the current token is left untouched.
            if (Token == null)
            {
                _oldToken = null;
                _oldTokenSaved = false;

            }
            else
            {
                if (!Object.Equals(_token, Token))
                {
                    if (Token.Nr == 0)
                        System.Diagnostics.Trace.WriteLine("Token-Nr. == 0!!!");

                    // Keeps the previous token so ResetToken_Internal can restore it.
                    _oldToken = _token;
                    _oldTokenSaved = true;
                    _token = Token;
                }
            }
        }

        public bool TokenEqual(Token Token)
        {
            return Object.Equals(_token, Token);
        }

        /// <summary>
        /// NEU! Es existieren ja Lock-Objekte von Altbeständen, welche den Token nicht haben!
        /// </summary>
        /// <returns></returns>
        public bool TokenEqual(DataRowLocker2 DRL2)
        {
            // A missing locker counts as equal only when this lock has no token either.
            if (DRL2 == null)
                return _token == null;

            return Object.Equals(_token, DRL2.Token);
        }

        /// <summary>
        /// updatet den Token selber nicht mit!
        /// </summary>
        /// <returns></returns>
        public bool TokenEqual_NotNull(Token Token)
        {
            return Token != null && Object.Equals(_token, Token);
        }

        /// <summary>
        /// NEU! Es existieren ja Lock-Objekte von Altbeständen, welche den Token nicht haben!
        /// </summary>
        /// <returns></returns>
        public bool TokenEqual_NotNull(DataRowLocker2 DRL2)
        {
            // Two tokenless lockers do not count as equal here.
            return DRL2 != null && _token != null && Object.Equals(_token, DRL2.Token);
        }
	}
}
