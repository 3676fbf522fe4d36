/*
 * Holds a user's rights as a BitVector32 read from the Rechte_UsrGrpMnd column. Permission tests
 * bits and Deny clears them. SavePermission replaces the mask, writes it to the user table, and on
 * MySQL rebuilds the login's server privileges to match the new rights. EffektiveRechte merges
 * user and group allow/deny nibbles, and two helpers show the standard security messages.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Collections.Specialized;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    public class Rechte
    {
        private readonly DB_Connection dbConn;
        /// <summary>
        /// Snapshot of the last loaded or saved mask; SavePermission compares against it to skip
        /// unchanged writes.
        /// </summary>
        BitVector32 bvUsrMnd_org;
        BitVector32 bvUsrMnd = new BitVector32(0);

        public Rechte()
        {
        }

        /// <summary>
        /// The users "admin" and "boss" get fixed extra bits: admin's stored value is ORed with a
        /// constant, and boss gets -1, every bit set. If no row is found, the mask stays 0.
        /// </summary>
        public Rechte(User User)
        {
            dbConn = User.Datenbankverbindung;
            int R = 0;

            IList row =
                dbConn.getSingleRow_Raw(
                    "SELECT aUsername,Rechte_UsrGrpMnd FROM " + User.table + " WHERE UserID=" + User.UserID, new Parameter[] { });
            if (row != null)
            {
                string u = row[0].ToString();
                if (u == "admin")
                {
                    R = 1360987135 | (int)row[1];
                }
                else if (u == "boss")
                {
                    R = -1;
                }
                else
                {
                    R = (int)row[1];
                }
            }

            bvUsrMnd = new BitVector32(R);
            bvUsrMnd_org = bvUsrMnd;
        }

        /// <summary>
        /// Returns the error instead of throwing. A missing grant (ELEMENT_NOT_FOUND) counts as
        /// success, so revoking rights that were never granted is not an error.
        /// </summary>
        private Exception _Revoke(string SQL)
        {
            try
            {
                dbConn.nonquery("REVOKE " + SQL, new Parameter[] { });
            }
            catch (Exception e)
            {
                return e is FenvitoException && (e as FenvitoException).dbException == DB_EXCEPTIONS.ELEMENT_NOT_FOUND ? null : e;
            }

            return null;
        }

        public void Deny(Access AC)
        {
            // Clears the bits of AC and keeps all others.
            int Result = bvUsrMnd.Data & ~(int)AC;
            bvUsrMnd = new BitVector32(Result);
        }

        /// <summary>
        /// A higher allow level implies the lower ones: 8 gives 15, 4 gives 7, 2 gives 3.
        /// </summary>
        static byte KorrekturAllow(byte Result)
        {
            if ((Result & 8) != 0) Result |= 7;
            else if ((Result & 4) != 0) Result |= 3;
            else if ((Result & 2) != 0) Result |= 1;
            return Result;
        }

        /// <summary>
        /// A lower deny level implies the higher ones: 1 gives 15, 2 gives 14, 4 gives 12.
        /// </summary>
        static byte KorrekturDeny(byte Result)
        {
            if ((Result & 1) != 0) Result = 15;
            else if ((Result & 2) != 0) Result |= 14;
            else if ((Result & 4) != 0) Result |= 12;
            return Result;
        }

        public bool Permission(Access AC)
        {
            // With an int mask, the BitVector32 indexer is true only when every bit of AC is set.
            return bvUsrMnd[(int)AC];
        }

        public void SavePermission(User Admin_user, User Mod_user, Access AC)
        {
            if (!Admin_user.Rechte.Permission(Access.UsrFull))
            {
                throw new System.Exception("SavePermission: " + Sprachtools.Translate("Zugriff verweigert.") +
                                           " (E-RG-001)");
            }
            else if (Mod_user.Username == "boss")
            {
                throw new System.Exception("SavePermission: " +
                                           Sprachtools.Translate("Die Zugriffsrechte von 'boss' dürfen nicht geändert werden!"));
            }

            // AC replaces the whole mask rather than adding to it; an unchanged mask returns
            // without touching the database.
            int df = (int)AC;
            bvUsrMnd = new BitVector32(df);
            if (bvUsrMnd.Data == bvUsrMnd_org.Data)
                return;

            try
            {
                dbConn.BeginTransaction();
                // The row is updated in Admin_user.table and keyed by Mod_user.ID.
                dbConn.nonquery(
                    string.Format("UPDATE {0} SET Rechte_UsrGrpMnd={1} WHERE UserID={2}", Admin_user.table, df, Mod_user.ID),
                    new Parameter[] { });
                dbConn.Commit();
            }
            catch (Exception e)
            {
                dbConn.Rollback();
                throw e;
            }

            if (dbConn.getDB_Type == DB_TYPE.MYSQL)
            {
                IDbTransaction trans = DummyTransaction.Instance;
                try
                {
                    trans = dbConn.BeginTransaction();

                    // Backslashes and single quotes are doubled because the login is inserted into
                    // the statements as a quoted literal.
                    string strLogin = (Mod_user.EncryptedLogin ?? "").Replace("\\", "\\\\").Replace("'", "''");
                    string strMysqlData = ".* FROM '" + strLogin + "'@'%'";
                    // The ?? chain runs the revokes in order and stops at the first one that
                    // returns a real error.
                    Exception revokeError = _Revoke("ALL PRIVILEGES ON mysql" + strMysqlData)
                        ?? _Revoke("GRANT OPTION ON mysql" + strMysqlData)
                        ?? _Revoke("GRANT OPTION ON " + dbConn.Database + strMysqlData);
                    if (revokeError != null)
                        throw revokeError;

                    string strMysqlStarToUser = ".* TO '" + strLogin + "'@'%' WITH GRANT OPTION";
                    string strMysqlStarToGlobalUser = ".* TO '" + strLogin + "'";

                    // The rights on the mysql schema rise by level: admin gets the widest set,
                    // UsrFull adds DELETE, UsrCreate gets SELECT/INSERT/UPDATE, and everyone else
                    // gets none.
                    string strMysqlMyDataOptions = "";
                    if (Mod_user.Username == "admin")
                    {
                        strMysqlMyDataOptions = "GRANT SELECT,INSERT,UPDATE,DELETE,CREATE TEMPORARY TABLES,LOCK TABLES ON mysql" +
                                                strMysqlStarToUser;
                    }
                    else
                    {
                        if (Mod_user.Rechte.Permission(Access.UsrFull))
                        {
                            strMysqlMyDataOptions = "GRANT SELECT,INSERT,UPDATE,DELETE ON mysql" + strMysqlStarToUser;
                        }
                        else if (Mod_user.Rechte.Permission(Access.UsrCreate))
                        {
                            strMysqlMyDataOptions = "GRANT SELECT,INSERT,UPDATE ON mysql" + strMysqlStarToUser;
                        }
                    }

                    if (strMysqlMyDataOptions != "")
                    {
                        dbConn.nonquery(strMysqlMyDataOptions, new Parameter[] { });
                    }

                    // Admin also gets server-wide RELOAD/PROCESS/SUPER and schema DDL. Other users
                    // get USAGE, read-only access to mandanten, and data access to the current
                    // database.
                    if (Mod_user.Username == "admin")
                    {
                        dbConn.nonquery("GRANT RELOAD,PROCESS,SUPER ON *" + strMysqlStarToUser, new Parameter[] { });
                        dbConn.nonquery(
                            "GRANT SELECT,INSERT,UPDATE,DELETE,CREATE TEMPORARY TABLES,LOCK TABLES ON mandanten" +
                            strMysqlStarToGlobalUser, new Parameter[] { });
                        dbConn.nonquery(
                            "GRANT SELECT,INSERT,UPDATE,DELETE,CREATE,DROP,INDEX,ALTER,CREATE TEMPORARY TABLES,LOCK TABLES ON " +
                            dbConn.Database + strMysqlStarToGlobalUser, new Parameter[] { });
                    }
                    else
                    {
                        dbConn.nonquery("GRANT USAGE ON *" + strMysqlStarToUser, new Parameter[] { });
                        dbConn.nonquery("GRANT SELECT ON mandanten" + strMysqlStarToGlobalUser, new Parameter[] { });
                        dbConn.nonquery(
                            "GRANT SELECT,INSERT,UPDATE,DELETE,CREATE TEMPORARY TABLES,LOCK TABLES ON " + dbConn.Database +
                            strMysqlStarToGlobalUser, new Parameter[] { });
                    }

                    // The view grant is attempted with exceptions enabled and any failure is
                    // ignored, so it never aborts the transaction.
                    try
                    {
                        dbConn.EnableExceptions();
                        dbConn.nonquery(
                            "GRANT CREATE VIEW,SHOW VIEW ON " + dbConn.Database + strMysqlStarToGlobalUser,
                            new Parameter[] { });
                    }
                    catch
                    {
                    }

                    trans.Commit();
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    // Access denied only shows a notification, so the method still refreshes
                    // bvUsrMnd_org below; any other error is rethrown.
                    if (e is FenvitoException && (e as FenvitoException).dbException == DB_EXCEPTIONS.ACCESS_DENIED)
                        FenvitoEvents.Notification(Sprachtools.Translate("Zugriff verweigert.") + " (E-RG-002)");
                    else
                        throw e;
                }
            }
            else
            {
                // This is reached only after the Rechte_UsrGrpMnd update above has been committed,
                // and bvUsrMnd_org is not refreshed.
                throw new System.Exception(Sprachtools.Translate("Der Datenbanktyp wird noch nicht unterstützt."));
            }

            bvUsrMnd_org = bvUsrMnd;
        }

        /// <summary>
        /// In each byte, the low nibble is allow and the high nibble is deny. The group's allow
        /// minus the group's deny, plus the user's allow, minus the user's deny gives the result.
        /// Example: UB 0x08, GB 0x20 gives user allow 15, group deny 14, and a result of 15.
        /// </summary>
        public static byte EffektiveRechte(byte UB, byte GB)
        {
            byte ua = KorrekturAllow((byte)(UB & 0xF));
            byte da = KorrekturAllow((byte)(GB & 0xF));
            byte ud = KorrekturDeny((byte)(UB >> 4));
            byte dd = KorrekturDeny((byte)(GB >> 4));
            return (byte)(((da & ~dd) | ua) & ~ud);
        }

        public static void SecurityMB()
        {
            MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Sie besitzen nicht die benötigten Rechte."),
                Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void SecurityMsgBox(string MSG)
        {
            MessageBox.Show(FenvitoBaseForm4.MainWindow,
                Sprachtools.Translate("Sie besitzen nicht die nötige Berechtigung, um diese Funktion ausführen zu können.\n\n({0})",
                    MSG), Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
