/*
 * Represents one row of the bank table together with its linked address record. Constructors take
 * the database connection from the current user: one loads an existing row by ID, and the others
 * insert a new row with a fresh BankID inside a transaction, so every Bank object has a row from
 * construction on. Field values live in memory until Save writes them back together with the
 * address. Edit locking goes through a DataRowLocker for this BankID: QueryEditmode acquires the
 * lock and reloads the fields, and LeaveEditmode releases it. LoadByBLZ and LoadBySWIFT return the
 * bank matching a code, creating and saving one when none exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WindowsControlLibrary.Base;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.BankenControls
{
    /// <summary>
    /// Private fields mirror the bank columns, while modified, isnew and deleted track the object's
    /// state between construction, Save, Reject and Delete.
    /// </summary>
    public class Bank : DatabaseLibrary.Base.IDatensatz, DatabaseLibrary.IDatabaseRow, DatabaseLibrary.Base.ILockableDatensatz
    {
        private Anschrift anschrift;

        /// <summary>
        /// Settable from outside; Save and Delete act on whatever address is assigned here when
        /// they run.
        /// </summary>
        public Anschrift Anschrift
        {
            get
            {
                return anschrift; 
            }
            set 
            { 
                anschrift = value; 
            }
        }
        private Benutzerverwaltung.User user;
        private DB_Connection dbConn;
        private bool modified;
        private bool isnew;
        private bool deleted;
        private string swift;
        private string name;
        private string blz;
        private string vorwahl;
        private string telefon;
        private string fax;
        private string mail;
        private string homepage;
        private string ansprechpartner;
        private string notiz;
        /// <summary>
        /// Assigned exactly once in each constructor; Load and every SQL statement in this class
        /// select by it.
        /// </summary>
        public readonly int BankID;
        /// <summary>
        /// Set only by Load, and zero when the BBID column is null.
        /// </summary>
        private int bbID;
        /// <summary>
        /// Same value as BankID, exposed for the record interfaces.
        /// </summary>
        public int ID
        {
            get
            {
                return BankID;
            }
        }
        /// <summary>
        /// Wenn die Bank nicht manuell angelegt wurde, sondern aus einer Barcodeerkennung generiert, ist diese die BB-ID.
        /// </summary>
        public int BBID {
            get
            {
                return bbID;
            }
        }
        /// <summary>
        /// True, wenn die Bank neu angelegt wurde und noch nicht gespeichert wurde.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isnew;
            }
        }
        /// <summary>
        /// True, wenn die Bank in diesem Leben gelöscht wurde.
        /// </summary>
        public bool Deleted
        {
            get
            {
                return deleted;
            }
        }
        /// <summary>
        /// Builds a locker for the "Bank" table name; the locker kept in rowVersionInfo comes from
        /// CreateRowVersionInfo, which uses "bank".
        /// </summary>
        private Base.Helper.DataRowLocker CreateDataRowLocker()
        {
            return new Base.Helper.DataRowLocker(user, "Bank", "BankID", ID);
        }
        /// <summary>
        /// Lädt eine vorhandene Bank
        /// </summary>
        public Bank(int bankID)
            : base()
        {
            this.user = WindowsControlLibrary.Benutzerverwaltung.User.Current;
            this.dbConn = user.Datenbankverbindung;
            // BankID has to be set before Load, because Load's query selects by it.
            this.BankID = bankID;
            // Throws ApplicationException when no row exists for the ID; Load also creates the
            // lock tracker.
            Load();
        }
        /// <summary>
        /// Inserts a new bank with a newly created address; the remaining columns stay empty until
        /// the fields are set and Save is called.
        /// </summary>
        public Bank()
            : base()
		{
            this.user = WindowsControlLibrary.Benutzerverwaltung.User.Current;
            this.dbConn = user.Datenbankverbindung;

            try
            {
                // ID allocation and insert run in one transaction; any exception rolls it back and
                // is rethrown.
                dbConn.BeginTransaction();
                this.Anschrift = new Anschrift();
                this.BankID = dbConn.NextAvailableID("Bank", "BankID");
                // Only the key and the address link are written here; names, codes and contact
                // data are written by Save.
                dbConn.nonquery("INSERT INTO bank (BankId, AnschriftID) VALUES (" + BankID.ToString() + ", " + this.Anschrift.AnschriftID.ToString() + ")");

                // Load is not run for a new bank, so the lock tracker is created here instead.
                this.rowVersionInfo = CreateRowVersionInfo();
                dbConn.Commit();
                // Marking the object new lets Reject delete the inserted row if the bank is never
                // saved.
                this.modified = true;
                this.isnew = true;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Erstellt eine neue Bank
        /// </summary>
        public Bank(bool anschriftsave)
            : base()
        {
            this.user = WindowsControlLibrary.Benutzerverwaltung.User.Current;
            this.dbConn = user.Datenbankverbindung;

            try
            {
                dbConn.BeginTransaction();
                // With false, no address is created and AnschriftID is inserted as NULL; Anschrift
                // stays null, so an address has to be assigned before Save or Delete, which both
                // call into it.
                if (anschriftsave == true)
                {
                    this.Anschrift = new Anschrift();
                }
                this.BankID = dbConn.NextAvailableID("bank", "BankID");
                dbConn.nonquery("INSERT INTO bank (BankID,AnschriftID) VALUES (" + BankID.ToString() + "," + (this.Anschrift == null ? "NULL" : this.Anschrift.ID.ToString()) + ")");

                this.rowVersionInfo = CreateRowVersionInfo();
                dbConn.Commit();
                this.modified = true;
                this.isnew = true;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Copies another bank's field values into a new row created by the parameterless
        /// constructor; the copy is written to the database only when Save is called.
        /// </summary>
        public Bank(Bank bank) : this()
        {
            this.name = bank.Name;
            this.blz = bank.BLZ;
            this.mail = bank.Mail;
            this.notiz = bank.Notiz;
            this.fax = bank.Fax;
            this.homepage = bank.Homepage;
            this.Vorwahl = bank.Vorwahl;
            this.telefon = bank.Telefon;
            this.ansprechpartner = bank.Ansprechpartner;
            this.swift = bank.Swift;
            // Replaces the address the parameterless constructor created with a copy, so the two
            // banks do not share one address object.
            this.anschrift = new Anschrift(bank.Anschrift);
            this.rowVersionInfo = CreateRowVersionInfo();
        }

        /// <summary>
        /// Lock and edit-mode tracker for this BankID; QueryEditmode, LeaveEditmode and
        /// Editiermodus all use it, so it must be set before any of them is called.
        /// </summary>
        DataRowLocker rowVersionInfo;

        private DataRowLocker CreateRowVersionInfo()
        {
            return new DataRowLocker(user, "bank", "BankID", ID);
        }

        /// <summary>
        /// Checks database for editmode
        /// </summary>
        /// <returns></returns>
        public bool QueryEditmode()
        {
            try
            {
                // Returns whether the lock was granted, and only on success are the fields
                // reloaded.
                if (rowVersionInfo.QueryEditmode())
                {
                    Load(); // Er laedt nun in aktuellen Zustand
                    return true;
                }
                else
                    return false;
            }
            catch (EditmodeFailedException ex)
            {
                // A lock held by someone else is rethrown as an ApplicationException that names
                // the user holding it.
                throw new ApplicationException( Sprachtools.Translate("Die Bank kann nicht bearbeitet werden, da sie bereits von {0} bearbeitet wird.",ex.User.VollName));
            }
        }
        /// <summary>
        /// Leaves editmode
        /// </summary>
        public void LeaveEditmode()
        {
            rowVersionInfo.LeaveEditmode();
        }
        /// <summary>
        /// True, if this Datensatz is in editmode.
        /// </summary>
        public bool Editiermodus
        {
            get
            {
                return rowVersionInfo.Editiermodus;
            }
        }

        /// <summary>
        /// Der Swiftcode einer  Bank.
        /// </summary>
        public string Swift
        {
            get
            {
                return swift;
            }
            set
            {
                swift = value;
            }
        }
        /// <summary>
        /// Der Name der Bank.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Die BLZ einer Bank.
        /// </summary>
        public string BLZ
        {
            get
            {
                return blz;
            }
            set
            {
                blz = value;
            }
        }
        /// <summary>
        /// Der Ansprechpartner einer Bank.
        /// </summary>
        public string Ansprechpartner
        {
            get
            {
                return ansprechpartner;
            }
            set
            {
                ansprechpartner = value;
            }
        }
        /// <summary>
        /// Die Vorwahl einer Bank.
        /// </summary>
        public string Vorwahl
        {
            get
            {
                return vorwahl;
            }
            set
            {
                vorwahl = value;
            }
        }
        /// <summary>
        /// Die Telefonnummer einer Bank.
        /// </summary>
        public string Telefon
        {
            get
            {
                return telefon;
            }
            set
            {
                telefon = value;
            }
        }
        /// <summary>
        /// Die Faxnummer einer Bank.
        /// </summary>
        public string Fax
        {
            get
            {
                return fax;
            }
            set
            {
                fax = value;
            }
        }
        /// <summary>
        /// Die Mail einer Bank.
        /// </summary>
        public string Mail
        {
            get
            {
                return mail;
            }
            set
            {
                mail = value;
            }
        }
        /// <summary>
        /// Die Notiz einer Bank.
        /// </summary>
        public string Notiz
        {
            get
            {
                return notiz;
            }
            set
            {
                notiz = value;
            }
        }
        /// <summary>
        /// Die Homepage einer Bank.
        /// </summary>
        public string Homepage
        {
            get
            {
                return homepage;
            }
            set
            {
                homepage = value;
            }
        }
        /// <summary>
        /// True wenn das Objekt geändert wurde, aber nocht nicht gespeichert.
        /// </summary>
        public bool Modified
        {
            get
            {
                return modified;
            }
        }
        /// <summary>
        /// Forciert dass das Objekt als verändert markiert wird. Hat nur wesentlich Auswirkungen zu verwendung als Dependent Database objekt.
        /// </summary>
        public void SetModified()
        {
            modified = true;
        }

        /// <summary>
        /// Picks the lookup by code: a BLZ other than the empty string wins, otherwise a non-empty
        /// SWIFT is used, and when both are empty it returns null without touching the database.
        /// For example BLZ "" with swift "X" goes to LoadBySWIFT.
        /// </summary>
        public static Bank LadenOderErstellen(string BLZ, string bankname, string email, string fax, string web,
            string vorwahl, string telefon, string ansprechpartner, string swift)
        {

            // A null BLZ is not equal to the empty string, so it also takes the BLZ path.
            if (BLZ != "")
            {
                return LoadByBLZ(Benutzerverwaltung.User.Current.Datenbankverbindung, BLZ, bankname, email, fax, web, vorwahl, telefon, ansprechpartner, swift);
            }
            else
            {
                if (swift != "")
                {
                    return LoadBySWIFT(Benutzerverwaltung.User.Current.Datenbankverbindung, BLZ, bankname, email, fax, web, vorwahl, telefon, ansprechpartner, swift);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Uses or creates bank by BLZ.
        /// </summary>
        /// <param name="BLZ"></param>
        /// <returns></returns>
        public static Bank LoadByBLZ(DatabaseLibrary.DB_Connection dbConn, string BLZ, string bankname, string email, string fax, string web, string vorwahl, string telefon, string ansprechpartner, string swift)
        {
            // Parameterized lookup of the first matching BankID; a null result is treated as no
            // match.
            var id = dbConn.getScalar("SELECT BankID FROM bank WHERE aBLZ=? LIMIT 1", new Parameter("aBLZ", BLZ));
            if (id == null)
            {
                // With no match, a new row is created; null arguments become empty strings, and
                // Save writes all fields and the address before the bank is returned.
                Bank b = new Bank() { BLZ = BLZ };
                b.Name = bankname ?? "";
                b.Mail = email ?? "";
                b.Fax = fax ?? "";
                b.Homepage = web ?? "";
                b.Vorwahl = vorwahl ?? "";
                b.Telefon = telefon ?? "";
                b.Ansprechpartner = ansprechpartner ?? "";
                b.Swift = swift ?? "";
                b.Save();

                return b;
            }
            // For an existing bank the row is loaded as stored, and the values passed in are not
            // applied.
            return new Bank(Convert.ToInt32(id));
        }
        public static Bank LoadBySWIFT(DatabaseLibrary.DB_Connection dbConn, string BLZ, string bankname, string email, string fax, string web, string vorwahl, string telefon, string ansprechpartner, string swift)
        {
            // Same flow as LoadByBLZ, but the match is made on the SWIFT column.
            var id = dbConn.getScalar("SELECT BankID FROM bank WHERE aSWIFT=? LIMIT 1", new Parameter("aSWIFT", swift));
            if (id == null)
            {
                // The new bank stores both the given BLZ and the SWIFT code.
                Bank b = new Bank() { BLZ = BLZ };
                b.Name = bankname ?? "";
                b.Mail = email ?? "";
                b.Fax = fax ?? "";
                b.Homepage = web ?? "";
                b.Vorwahl = vorwahl ?? "";
                b.Telefon = telefon ?? "";
                b.Ansprechpartner = ansprechpartner ?? "";
                b.Swift = swift ?? "";
                b.Save();

                return b;
            }
            return new Bank(Convert.ToInt32(id));
        }

        /// <summary>
        /// Lädt eine bereits vorhandene Bank aus der Datenbank.
        /// </summary>
		private void Load()
        {
            // The column order in this SELECT fixes the row indexes read below, so both must
            // change together.
            IList row = dbConn.getSingleRow_Raw("SELECT aBankName,aBLZ,aEmail,aNotizen,aFax,aWeb,aVorwahl,aTelefon,aSWIFT,aAnsprechpartner,BBID,AnschriftID FROM bank WHERE BankID=" + BankID.ToString());
            // A missing row is reported as an error instead of leaving the fields empty.
            if (row == null)
                throw new ApplicationException(Sprachtools.Translate("Die Bank wurde nicht gefunden."));

                    // Each value goes through ToString, so a DBNull column becomes an empty
                    // string.
                    name = row[0].ToString();
                    blz = row[1].ToString();
                    mail = row[2].ToString();
                    notiz = row[3].ToString();
                    fax = row[4].ToString();
                    homepage = row[5].ToString();
                    vorwahl = row[6].ToString();
                    telefon = row[7].ToString();
                    swift = row[8].ToString();
                    ansprechpartner = (string)row[9].ToString();
                    // The BBID column is optional: null or DBNull maps to 0, so a manually created
                    // bank reports BBID 0.
                    bbID =  row[10]==null || row[10] is DBNull ? 0 : Convert.ToInt32(row[10]);
                    // AnschriftID is converted without a null check, so a loaded bank is expected
                    // to have an address.
                    anschrift = new Anschrift(Convert.ToInt32(row[11]));
                    // The locker is created only once, so an edit lock held through it stays
                    // tracked by this object.
                    if (rowVersionInfo == null)
                        rowVersionInfo = CreateRowVersionInfo();
        }

        /// <summary>
        /// Speichert eine im Speicher geänderte Bank in die Datenbank.
        /// </summary>
        public void Save()
        {            
            try
            {
                // Anschrift.Save runs after BeginTransaction and before the bank update; any
                // exception rolls the transaction back and is rethrown.
                dbConn.BeginTransaction();
                Anschrift.Save();
                dbConn.UpdateValues("bank", "BankID=" + BankID.ToString(), new Parameter("AnschriftID",Anschrift),new Parameter("aBankName",Name),new Parameter( "aBLZ",blz),
                    new Parameter("aEMail",mail), new Parameter("aNotizen",notiz), new Parameter("aVorwahl",vorwahl), new Parameter("aTelefon",telefon),
                    new Parameter("aFax",fax), new Parameter("aWeb",homepage), new Parameter("aAnsprechpartner",ansprechpartner), new Parameter("aSwift",swift));
                dbConn.Commit();
                // Once isnew is cleared, a later Reject no longer deletes the row.
                this.modified = false;
                this.isnew = false;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Löscht den aktuellen Eintrag, wenn er von keinem anderen Datensatz verwendet wird.
        /// </summary>
        public void Delete()
        {
            // The edit lock is requested first; if another user holds it, QueryEditmode throws and
            // nothing is deleted.
            QueryEditmode();
            try
            {
                dbConn.BeginTransaction();
                // The bank row is removed before its address, and both deletes share one
                // transaction.
                dbConn.DeleteRow("bank", "BankID=" + BankID.ToString());
                Anschrift.Delete();
                dbConn.Commit();
                // Set only after a successful commit.
                deleted = true;
            }
            catch (Exception ex)
            {
                dbConn.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Macht Änderungen am Datensatz rückgängig.
        /// </summary>
        public void Reject()
        {
            // A bank that was never saved has its inserted row and address removed; for a saved
            // bank only the modified flag is reset, and the field values in memory stay as edited.
            if (isnew)
                Delete();
            modified = false;
        }
    }
}
