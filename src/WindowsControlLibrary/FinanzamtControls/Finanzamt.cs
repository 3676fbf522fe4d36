/*
 * Represents one row of the finanzaemter table, read and written through the current user's
 * database connection. The parameterless constructor inserts an empty row in its own transaction,
 * takes the new ID, creates the row locker and enters edit mode, so a new record is locked from
 * the start. The constructor taking an ID only loads the row and creates the locker, so callers
 * must call QueryEditmode themselves before editing. Save, Delete and the insert each run in their
 * own transaction and roll back on failure.
 */
using System;
using System.Text;
using WindowsControlLibrary;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;
using DatabaseLibrary.Base;

namespace WindowsControlLibrary.FinanzamtControls
{
    public class Finanzamt : ILockableDatensatz
    {
		/// <summary>
		/// Taken from User.Current when the object is built, so the record stays tied to the user
		/// and connection active at that moment.
		/// </summary>
		private User user;
		private DB_Connection dbconn;

		/// <summary>
		/// Starts true for a new record, so an inserted row that has not been saved yet counts as
		/// modified.
		/// </summary>
		private bool modified;
		private bool isnew;
		private bool deleted;

		private int id;

		/// <summary>
		/// Field names do not all match their columns: bezeichnung is finanzamtsname, ergänzung is
		/// Ergaenzung_FAName, web is URL, postfach is Postfach_Nr, and the bank fields use the
		/// columns ending in _1.
		/// </summary>
		private string bufa_nr;
		private string bezeichnung;
		private string ergänzung;
		private string strasse;
		private string fax;
		private string web;
		private string telefon;
		private string postfach;
		private string email;
		private string plz;
		private string ort;
		private string kontoNr;
		private string iban;
		private string bankBez;
		private string blz;
		private string bic;
		private bool system;

		/// <summary>
		/// Holds the edit lock for this row. Editiermodus, QueryEditmode and LeaveEditmode all
		/// delegate to it, so it must be set before any of them is called.
		/// </summary>
		private WindowsControlLibrary.Base.Helper.DataRowLocker rowVersionInfo;

		public int FinanzamtID
		{
			get { return id; }
			// Save and Delete find their row by this value, so changing it makes them act on a
			// different row.
			set { id = value; }
		}
		public string Bufa_nr
		{
			get { return bufa_nr; }
			set { bufa_nr = value; }
		}
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set { bezeichnung = value; }
		}
		public string Ergänzung
		{
			get { return ergänzung; }
			set { ergänzung = value; }
		}
		public string Strasse
		{
			get { return strasse; }
			set { strasse = value; }
		}
		public string Ort
		{
			get { return ort; }
			set { ort = value; }
		}
		public string Telefon
		{
			get { return telefon; }
			set { telefon = value; }
		}
		public string PLZ
		{
			get { return plz; }
			set { plz = value; }
		}
		public string Postfach
		{
			get { return postfach; }
			set { postfach = value; }
		}
		public string Email
		{
			get { return email; }
			set { email = value; }
		}
		public string Web
		{
			get { return web; }
			set { web = value; }
		}
		public string Fax
		{
			get { return fax; }
			set { fax = value; }
		}
		public bool System
		{
			get { return system; }
			set { system = value; }
		}
		public string KontoNr
		{
			get { return kontoNr; }
			set { kontoNr = value; }
		}
		public string Iban
		{
            get { return iban; }
            set { iban = value; }
		}
		public string BankBez
		{
			get { return bankBez; }
			set { bankBez = value; }
		}
		public string Blz
		{
			get { return blz; }
			set { blz = value; }
		}
		public string Bic
		{
			get { return bic; }
			set { bic = value; }
		}

		public Finanzamt()
		{
			this.user = User.Current;
			this.dbconn = user.Datenbankverbindung;

			this.isnew = true;
			this.modified = true;

			try
			{
				this.dbconn.BeginTransaction();

				// Inserts a row holding only a new ID. The fields stay empty until QueryEditmode
				// reloads them from that row.
				this.FinanzamtID = this.dbconn.InsertValues_ID("finanzaemter");

				this.dbconn.Commit();

				// The locker is created only after the ID is known, because it is keyed on the
				// row's ID.
				rowVersionInfo = CreateRowVersionInfo();
				this.QueryEditmode();
			}
			catch (Exception exp)
			{
				this.dbconn.Rollback();
				throw new ApplicationException(exp.Message);
			}
		}

		public Finanzamt(int id)
		{
			this.user = User.Current;
			this.dbconn = user.Datenbankverbindung;
			this.id = id;

			Load(id);

			rowVersionInfo = CreateRowVersionInfo();
		}

        private void Load(int id)
		{
			// The ID is an int, so building the query text from it produces only digits.
			using (IDataReaderEx dbcommand = user.Datenbankverbindung.getResultReaderEx("SELECT * FROM finanzaemter WHERE FinanzamtID=" + id.ToString()))
			{
				// A missing row raises a translated FenvitoRecordNotFoundException instead of
				// leaving the fields empty.
				if (!dbcommand.Read())
				{
					throw new FenvitoRecordNotFoundException(Sprachtools.Translate("Das Finanzamt wurde nicht gefunden."));
				}

				this.bezeichnung = dbcommand.GetString("finanzamtsname");
				this.bufa_nr = dbcommand.GetString("Bufa_Nr");
				this.ergänzung = dbcommand.GetString("Ergaenzung_FAName");
				this.telefon = dbcommand.GetString("Telefon");
				this.plz = dbcommand.GetString("PLZ");
				this.ort = dbcommand.GetString("Ort");
				this.strasse = dbcommand.GetString("Strasse");
				this.postfach = dbcommand.GetString("Postfach_Nr");
				this.fax = dbcommand.GetString("FAX");
				this.web = dbcommand.GetString("URL");
				this.email = dbcommand.GetString("EMAIL_Adresse");
				this.iban = dbcommand.GetString("IBAN_1");
				this.bankBez = dbcommand.GetString("Bankbezeichnung_1");
				this.kontoNr = dbcommand.GetString("Kontonummer_1");
				this.bic = dbcommand.GetString("BIC_1");
				this.blz = dbcommand.GetString("BLZ_1");
				this.system = dbcommand.GetBoolean("bSystem");
			}
		}

		/// <summary>
		/// Builds a locker for the finanzaemter row whose finanzamtID column equals ID.
		/// </summary>
		private WindowsControlLibrary.Base.Helper.DataRowLocker CreateRowVersionInfo()
		{
			return new WindowsControlLibrary.Base.Helper.DataRowLocker(user, "finanzaemter", "finanzamtID", this.ID);
		}

		private WindowsControlLibrary.Base.Helper.DataRowLocker CreateDataRowLocker()
		{
			return new WindowsControlLibrary.Base.Helper.DataRowLocker(user, "finanzaemter", "finanzamtID", ID);
		}

		public bool QueryEditmode()
		{
			try
			{
				// When the lock is granted, the row is read again so that edits start from the
				// values stored in the database. Returns false without reloading when the lock is
				// not granted.
				if (this.rowVersionInfo.QueryEditmode())
				{
					this.Load(this.ID);
					return true;
				}
				else
					return false;
			}
			catch (EditmodeFailedException exp)
			{
				// The exception names the user who holds the lock, and that name is put into the
				// translated message.
				throw new ApplicationException(Sprachtools.Translate("Das Finanzamt kann nicht bearbeitet werden, da es bereits von {0} berabeitet wird.", exp.User.VollName));
			}
		}

		public void LeaveEditmode()
		{
			this.rowVersionInfo.LeaveEditmode();
		}

		public bool Editiermodus
		{
			get { return this.rowVersionInfo.Editiermodus; }
		}

		public void Save()
		{
			try
			{
				this.dbconn.BeginTransaction();
				// Writes every column on each save, whether or not it changed.
				this.dbconn.UpdateValues("finanzaemter", "finanzamtid=" + this.FinanzamtID.ToString(),
                    new Parameter("Bufa_Nr", Bufa_nr),
					new Parameter("Ergaenzung_FAName", Ergänzung),
					new Parameter("Finanzamtsname", Bezeichnung),
                    new Parameter("Postfach_Nr", this.postfach),
                    new Parameter("Strasse", this.strasse),
                    new Parameter("PLZ", this.plz),
                    new Parameter("Ort", this.ort),
                    new Parameter("Telefon", this.telefon),
                    new Parameter("FAX", this.fax),
                    new Parameter("EMAIL_Adresse", this.email),
                    new Parameter("URL", this.web),
                    new Parameter("BLZ_1", this.blz),
                    new Parameter("Kontonummer_1", this.kontoNr),
                    new Parameter("Bankbezeichnung_1", this.bankBez),
                    new Parameter("IBAN_1", this.iban),
                    new Parameter("BIC_1", this.bic),
					new Parameter("bSystem", system));
                this.dbconn.Commit();
                // The flags are cleared only after the commit, so a failed save leaves the record
                // marked new and modified.
                this.isnew = false;
                this.modified = false;
            }
            catch (Exception exp)
            {
                this.dbconn.Rollback();
                // The original error is replaced by a generic translated message.
                throw new ApplicationException(Sprachtools.Translate("Beim Speichern ist ein Fehler aufgetreten. Bitte versuchen Sie es noch einmal."));
            }
        }

        public void Delete()
        {
            //prüfe, ob berechtigt
            this.QueryEditmode();
            try
            {
                this.dbconn.BeginTransaction();
				this.dbconn.DeleteRow("finanzaemter", "FinanzamtID=" + ID.ToString());
                this.dbconn.Commit();
                this.deleted = true;
                this.modified = false;
            }
            catch (Exception exp)
            {
                this.dbconn.Rollback();
                throw new ApplicationException(Sprachtools.Translate("Dieses Finanzamt konnte nicht gelöscht werden."));
            }
        }

        public void Reject()
        {
            // A record that was never saved still has the placeholder row inserted by the
            // constructor, so rejecting it deletes that row. For an existing record, the edited
            // field values are kept and only the modified flag is cleared.
            if (this.isnew)
            {
                this.Delete();
            }
            this.modified = false;
        }

        public void SetModified()
        {
            this.modified = true;
        }

        public bool Modified
        {
            get { return this.modified; }
        }

        public bool IsNew
        {
            get { return this.isnew; }
        }

        public bool Deleted
        {
            get { return this.deleted; }
        }

        /// <summary>
        /// Returns the same value as FinanzamtID, but as a read-only property.
        /// </summary>
        public int ID
        {
            get { return this.id; }
        }
    }
}
