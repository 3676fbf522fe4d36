/*
 * Represents one row of the bank table together with its address and handles its whole life cycle.
 * Constructors either load an existing row by ID or insert a new one inside a transaction. The
 * public properties hold edits in memory, and Save writes them back together with the address. A
 * DataRowLocker guards editing: QueryEditmode acquires it and reloads the row, and LeaveEditmode
 * releases it. The flags modified, isnew and deleted report state to callers, Reject removes a row
 * that was inserted but never saved, and LadenOderErstellen finds a bank by BLZ or creates and
 * saves one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Benutzerverwaltung;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary;
using Fenvito.Globalization;

namespace BankenModul
{
    public class Bank : ILockableDatensatz
    {
        /// <summary>
        /// Current user, taken in every constructor; its database connection serves all queries
        /// here, and the edit lock is created for this user.
        /// </summary>
        private User user;
        private DB_Connection dbConn;
        /// <summary>
        /// Set by the inserting constructors and SetModified, cleared by Save and Reject; the
        /// property setters do not touch it, so edits made through them are only reported by
        /// Modified after a call to SetModified.
        /// </summary>
        private bool modified = false;
        /// <summary>
        /// True from the insert in a constructor until the first successful Save; Reject relies on
        /// it to delete a row that was never saved.
        /// </summary>
        private bool isnew = false;
        private bool deleted = false;

        private string swift,
            name,
            blz,
            vorwahl,
            telefon,
            fax,
            mail,
            homepage,
            ansprechpartner,
            notiz;

        /// <summary>
        /// Assigned only in constructors, either from the caller or from NextAvailableID.
        /// </summary>
        public readonly int BankID;
        /// <summary>
        /// Read from the BBID column by Load, 0 when that value is null; Save never writes it back.
        /// </summary>
        private int bbID;
        private Anschrift anschrift;
        /// <summary>
        /// Edit lock for this row, created by the inserting constructors or on the first Load.
        /// </summary>
        private DataRowLocker rowVersionInfo;


        public Anschrift Anschrift
        {
            get { return anschrift; }
            set { anschrift = value; }
        }
        public int ID
        {
            get { return BankID; }
        }

        public int BBID
        {
            get { return bbID; }
        }
        public bool IsNew
        {
            get { return isnew; }
        }
        public bool Deleted
        {
            get { return deleted; }
        }

        private DataRowLocker CreateDataRowLocker()
        {
            return new DataRowLocker(user, "Bank", "BankID", ID);
        }



        /// <summary>
        /// Loads an existing row; Load throws ApplicationException if no row has this ID.
        /// </summary>
        public Bank(int bankID)
        {
            user = User.Current;
            dbConn = user.Datenbankverbindung;

            BankID = bankID;
            Load();
        }

        /// <summary>
        /// Inserts a new row linked to a fresh address within one transaction; on any failure the
        /// transaction is rolled back and the exception rethrown. The object stays marked modified
        /// and new until Save is called.
        /// </summary>
        public Bank()
        {
            user = User.Current;
            dbConn = user.Datenbankverbindung;

            try
            {
                dbConn.BeginTransaction();
                anschrift = new Anschrift();

                // The ID lookup runs inside the transaction, so it and the insert are committed or
                // rolled back together.
                BankID = (int)dbConn.NextAvailableID("Bank", "BankID");
                dbConn.nonquery("INSERT INTO bank (BankId, AnschriftID) VALUES ("
                    + BankID + ", "
                    + anschrift.AnschriftID + ")");

                rowVersionInfo = CreateRowVersionInfo();

                dbConn.Commit();

                modified = true;
                isnew = true;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Like the parameterless constructor, but the row is inserted without an AnschriftID, and
        /// an address object is created only when anschriftsave is true; with false, Anschrift
        /// stays null, which is how LadenOderErstellen uses it for a throwaway row.
        /// </summary>
        public Bank(bool anschriftsave)
        {
            user = User.Current;
            dbConn = user.Datenbankverbindung;

            try
            {
                dbConn.BeginTransaction();
                if (anschriftsave)
                {
                    Anschrift = new Anschrift();
                }
                BankID = (int)dbConn.NextAvailableID("bank", "BankID");
                dbConn.nonquery("INSERT INTO bank (BankId) VALUES (" + BankID + ")");

                rowVersionInfo = CreateRowVersionInfo();

                dbConn.Commit();

                modified = true;
                isnew = true;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Copies a bank into a newly inserted row: this() inserts the row and an address, then the
        /// field values are copied and the address is replaced by a copy of the source's address.
        /// BankID and BBID are not copied, and nothing is written until Save is called.
        /// </summary>
        public Bank(Bank bank)
            : this()
        {
            name = bank.Name;
            blz = bank.BLZ;
            mail = bank.Mail;
            notiz = bank.Notiz;
            fax = bank.Fax;
            homepage = bank.Homepage;
            Vorwahl = bank.Vorwahl;
            telefon = bank.Telefon;
            ansprechpartner = bank.Ansprechpartner;
            swift = bank.Swift;

            anschrift = new Anschrift(bank.Anschrift);

            rowVersionInfo = CreateRowVersionInfo();
        }

        private DataRowLocker CreateRowVersionInfo()
        {
            return new DataRowLocker(user, "bank", "BankID", ID);
        }

        /// <summary>
        /// Asks the locker for edit mode; when it is granted, Load refreshes every field from the
        /// database so editing starts from the stored row, discarding unsaved in-memory values. If
        /// another user holds the lock, the EditmodeFailedException becomes an ApplicationException
        /// naming that user.
        /// </summary>
        public bool QueryEditmode()
        {
            try
            {
                if (rowVersionInfo.QueryEditmode())
                {
                    Load();
                    return true;
                }
                return false;
            }
            catch (EditmodeFailedException ex)
            {
                throw new ApplicationException(Sprachtools.Translate(
                    "Die Bank kann nicht bearbeitet werden, da er bereits von {0} bearbeitet wird.",
                    ex.User.VollName));
            }
        }



        /// <summary>
        /// Releases the lock obtained by QueryEditmode.
        /// </summary>
        public void LeaveEditmode()
        {
            rowVersionInfo.LeaveEditmode();
        }

        public bool Editiermodus
        {
            get { return rowVersionInfo.Editiermodus; }
        }

        public string Swift
        {
            get { return swift; }
            set { swift = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string BLZ
        {
            get { return blz; }
            set { blz = value; }
        }

        public string Ansprechpartner
        {
            get { return ansprechpartner; }
            set { ansprechpartner = value; }
        }

        public string Vorwahl
        {
            get { return vorwahl; }
            set { vorwahl = value; }
        }

        public string Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Mail
        {
            get { return mail; }
            set { mail = value; }
        }
        public string Notiz
        {
            get { return notiz; }
            set { notiz = value; }
        }

        public string Homepage
        {
            get { return homepage; }
            set { homepage = value; }
        }

        public bool Modified
        {
            get { return modified; }
        }

        public void SetModified()
        {
            modified = true;
        }

        /// <summary>
        /// The arguments go unchanged to LoadByBLZ; the deletion sits in finally, so it also runs
        /// when the lookup or the creation throws.
        /// </summary>
        public static Bank LadenOderErstellen(string BLZ, string bankname, string email, string fax, string web, string vorwahl, string telefon,
            string ansprechpartner, string swift)
        {
            // The bank built here only supplies a connection for the lookup; the row it inserted
            // is removed again afterwards.
            Bank helper = new Bank(false);
            try
            {
                Bank ba = helper.LoadByBLZ(BLZ, bankname, email, fax, web, vorwahl, telefon, ansprechpartner, swift);

                return ba;
            }
            finally
            {
                helper.dbConn.DeleteRow("bank", "BankID=" + helper.BankID);
            }
        }


        /// <summary>
        /// Lädt einen Bank-Datensatz basierend auf der BLZ oder erstellet einen falls die BLZ nicht vorhanden
        /// </summary>
        private Bank LoadByBLZ(string BLZ, string bankname, string email, string fax, string web, string vorwahl, string telefon,
            string ansprechpartner, string swift)
        {
            // The BLZ is passed as a parameter, and LIMIT 1 returns only the first match when
            // several rows share a BLZ.
            var bankid = dbConn.getScalar("SELECT BankID FROM bank WHERE aBLZ=? LIMIT 1"
                , new Parameter("aBLZ", BLZ));
            // No match: new Bank() inserts a row with a fresh address, every null argument except
            // BLZ is stored as an empty string, and Save writes the values. For example, a call
            // with email null saves aEMail as an empty string.
            if (bankid == null)
            {
                Bank bank = new Bank();

                bank.BLZ = BLZ;
                bank.Name = (bankname == null) ? "" : bankname.ToString();
                bank.Mail = (email == null) ? "" : email.ToString();
                bank.Fax = (fax == null) ? "" : fax.ToString();
                bank.Homepage = (web == null) ? "" : web.ToString();
                bank.Vorwahl = (vorwahl == null) ? "" : vorwahl.ToString();
                bank.Telefon = (telefon == null) ? "" : telefon.ToString();
                bank.Ansprechpartner = (ansprechpartner == null) ? "" : ansprechpartner.ToString();
                bank.Swift = (swift == null) ? "" : swift.ToString();
                bank.Save();
                return bank;
            }
            else
            {
                // getScalar returns an object, so it is converted to int before that row is
                // loaded.
                return new Bank(Convert.ToInt32(bankid));
            }
        }
        private void Load()
        {
            // Values are read by position, so the indexes below must stay in step with this column
            // list.
            IList row = dbConn.getSingleRow_Raw("SELECT aBankName,aBLZ,aEmail,aNotizen,aFax,aWeb,aVorwahl,aTelefon,aSWIFT,aAnsprechpartner,BBID,AnschriftID"
                + " FROM bank WHERE BankID=" + BankID);
            if (row == null) { throw new ApplicationException(Sprachtools.Translate("Die Bank wurde nicht gefunden.")); }
            name = row[0].ToString();
            blz = row[1].ToString();
            mail = row[2].ToString();
            notiz = row[3].ToString();
            fax = row[4].ToString();
            homepage = row[5].ToString();
            vorwahl = row[6].ToString();
            telefon = row[7].ToString();
            swift = row[8].ToString();
            ansprechpartner = row[9].ToString();
            bbID = (row[10] == null) ? 0 : Convert.ToInt32(row[10]);
            // Each load builds a new Anschrift from AnschriftID, replacing any previous address
            // object.
            anschrift = new Anschrift(Convert.ToInt32(row[11]));
            // The locker is created on the first load only, so a held lock is kept.
            if (rowVersionInfo == null) { rowVersionInfo = CreateRowVersionInfo(); }

        }

        /// <summary>
        /// Writes the address first and then the bank row with that address's ID, in one
        /// transaction, so a failure in either rolls both back and rethrows. BBID is not written.
        /// The flags are cleared only after the commit.
        /// </summary>
        public void Save()
        {
            try
            {
                dbConn.BeginTransaction();
                Anschrift.Save();

                dbConn.UpdateValues("bank", "BankID=" + BankID,
                    new Parameter("AnschriftID", Anschrift.AnschriftID),
                    new Parameter("aBankName", Name),
                    new Parameter("aBLZ", blz),
                    new Parameter("aEMail", mail),
                    new Parameter("aNotizen", notiz),
                    new Parameter("aVorwahl", vorwahl),
                    new Parameter("aTelefon", telefon),
                    new Parameter("aFax", fax),
                    new Parameter("aWeb", homepage),
                    new Parameter("aAnsprechpartner", ansprechpartner),
                    new Parameter("aSwift", swift));

                dbConn.Commit();


                modified = false;
                isnew = false;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }

        }

        /// <summary>
        /// QueryEditmode runs before the transaction, so a lock held by another user aborts with
        /// ApplicationException before anything is deleted; its false return is ignored. The bank
        /// row is deleted before its address, both in one transaction.
        /// </summary>
        public void Delete()
        {
            QueryEditmode();
            try
            {
                dbConn.BeginTransaction();

                dbConn.DeleteRow("bank", "BankID=" + BankID);
                Anschrift.Delete();


                dbConn.Commit();

                deleted = true;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the row only if it was inserted and never saved; for a loaded bank it just
        /// clears modified, without reverting any field values.
        /// </summary>
        public void Reject()
        {
            if (isnew)
            {
                Delete();
            }
            modified = false;
        }
    }
}
