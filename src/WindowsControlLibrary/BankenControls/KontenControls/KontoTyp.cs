/*
 * Wraps bank account records held as rows of a Bankverbindungen data table, with KontoTyp as the
 * fixed set of account kinds. A Bankverbindung either adds a new row to that table, finds an
 * existing row by BankverbindungID, or wraps a row it is given, and every property then reads and
 * writes that row directly. Deleted, IsNew and Modified live only in the object, not in the row.
 * The IBAN is kept encrypted in blobIBAN with aIBAN as a plain-text fallback, and ResetStandard
 * keeps a single default account per set, both in the database and in the loaded rows.
 */
using System;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.BankenControls.KontenControls
{
	/// <summary>
	/// Summary description for KontoTyp.
	/// </summary>
	public class KontoTyp : Base.EnumWrapper
	{
		/// <summary>
		/// The constructor is private, so these two instances are the only KontoTyp values; their
		/// display text is translated once, when the type is initialized.
		/// </summary>
		public static readonly KontoTyp Giro = new KontoTyp( 1, Globalization.Sprachtools.Translate("Girokonto"));
		public static readonly KontoTyp Spar = new KontoTyp( 2, Globalization.Sprachtools.Translate("Sparkonto"));
		

		private KontoTyp( int Id, string bezeichnung )
			: base( Id, bezeichnung )
		{
		}

		/// <summary>
		/// Hides the base's static lookup and passes this type, so the result can be cast to
		/// KontoTyp.
		/// </summary>
		new public static KontoTyp GetByID(int Id )
		{
			return (KontoTyp) Base.EnumWrapper.GetByID(typeof(KontoTyp), Id );			
		}

		new public static KontoTyp[] GetValues()
		{
			return (KontoTyp[]) Base.EnumWrapper.GetValues( typeof(KontoTyp) );
		}


	}
    /// <summary>
    /// Summary description for Bankverbindung.
    /// </summary>
    public class Bankverbindung
    {

        private Bankverbindungen bankverbindungen;
        /// <summary>
        /// The row that every property reads and writes; the ID constructor throws if no matching
        /// row is found for it.
        /// </summary>
        private DatabaseLibrary.FenvitoDataRow dataRow;
        private bool deleted = false;
        private bool isnew = false;
        private bool modified = false;

        /// <summary>
        /// Creates a new account: adds a row to the set's table, links it to the set and fills in
        /// defaults, with Giro as the account type.
        /// </summary>
        public Bankverbindung(Bankverbindungen Bankverbindungen)
        {
            this.bankverbindungen = Bankverbindungen;
            this.dataRow = Bankverbindungen.DataTable.AddDataRow();

            dataRow["BankverbindungenID"] = Bankverbindungen.BankverbindungenID;

            this.Kontonummer = "";
            this.IBAN = "";
            this.SWIFT = "";
            this.Bemerkung = "";
            this.Kontotyp = (int)KontoTyp.Giro;


            // AddDataRow has already run, so a count of 1 means this is the only row: an empty
            // table gives 1 and Standard true, while a table that had two rows gives 3 and false.
            this.Standard = Bankverbindungen.DataTable.RowCount == 1;    // Wir sind der erste Datensatz in der Liste, also gleich als Standard setzen

            this.IBANverifiziertOP = false;
            this.IBANgeprueft = true;

            // Marks the object as unsaved, which Reject relies on to remove the added row again.
            this.isnew = true;
        }

        /// <summary>
        /// Looks up an existing row by ID; the loop does not stop at the first match, so if IDs
        /// repeat the last matching row wins.
        /// </summary>
        public Bankverbindung(Bankverbindungen Bankverbindungen, Int32 BankverbindungID)
        {
            this.bankverbindungen = Bankverbindungen;

            foreach (DatabaseLibrary.FenvitoDataRow row in Bankverbindungen.DataTable)
            {
                if (row.GetInt32("BankverbindungID") == BankverbindungID)
                {
                    this.dataRow = row;
                }
            }
            if (this.dataRow == null || bankverbindungen == null)
            {
                throw new System.ApplicationException(Globalization.Sprachtools.Translate("Die Bankverbindung wurde nicht gefunden!"));
            }
        }

        public Bankverbindung(Bankverbindungen Bankverbindungen, DatabaseLibrary.FenvitoDataRow DataRow)
        {
            this.bankverbindungen = Bankverbindungen;

            this.dataRow = DataRow;

        }

        public Bankverbindungen Bankverbindungen
        {
            get { return bankverbindungen; }
        }

        public Bank Bank
        {
            get
            {
                // Both null and DBNull mean no bank; otherwise a new Bank object is built from the
                // ID on every read.
                if (dataRow["BankID"] != null &&
                    !(dataRow["BankID"] is System.DBNull))
                {
                    return new Bank(dataRow.GetInt32("BankID"));
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value == null)
                {
                    dataRow["BankID"] = null;
                }
                else
                {
                    this.dataRow["BankID"] = value.ID;
                }
            }
        }

        public bool Deleted
        {
            get { return deleted; }
        }

        public bool IBANgeprueft
        {
            get { return dataRow.GetBoolean("bIBANgeprueft"); }
            set { dataRow["bIBANgeprueft"] = value; }
        }

        public bool IBANverifiziertOP
        {
            get { return dataRow.GetBoolean("bIBANverifiziertOP"); }
            set { dataRow["bIBANverifiziertOP"] = value; }
        }

        public bool IsNew
        {
            get { return this.isnew; }
            set { this.isnew = value; }
        }

        public bool Modified
        {
            get { return this.modified; }
            set { this.modified = value; }
        }

        public bool Standard
        {
            get { return this.dataRow.GetBoolean("bStandard"); }
            set { this.dataRow["bStandard"] = value; }
        }

        public int BankverbindungID
        {
            get { return this.dataRow.GetInt32("BankverbindungID"); }
        }

        public int Kontotyp
        {
            get { return this.dataRow.GetInt16("eKontotyp"); }
            set { this.dataRow["eKontotyp"] = value; }
        }

        public string Bemerkung
        {
            get { return this.dataRow.GetString("aBemerkung"); }
            set { this.dataRow["aBemerkung"] = value; }
        }

        public string IBAN
        {
            get
            {
                // A non-empty blob takes priority over aIBAN; if decrypting throws, the error is
                // traced and the plain column is returned instead.
                Byte[] IBANCrypt = dataRow.GetArray("blobIBAN");
                if (IBANCrypt != null && IBANCrypt.Length > 0)
                {
                    try
                    {
                        return CallaTia.PublicCryptoClass.DecryptString1(IBANCrypt, null, (int)CallaTia.LizenzTyp.BS);
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine(e.Message, "Decrypting IBAN");
                    }
                }
                return this.dataRow.GetString("aIBAN");
            }
            set
            {
                // Null or empty clears both columns.
                if (String.IsNullOrEmpty(value))
                {
                    this.dataRow["aIBAN"] = "";
                    this.dataRow["blobIBAN"] = null;
                }
                else
                {
                    try
                    {
                        // A successful encryption leaves aIBAN empty, so the plain value is only
                        // stored when encryption throws.
                        this.dataRow["aIBAN"] = "";
                        this.dataRow["blobIBAN"] = CallaTia.PublicCryptoClass.CryptString1(value, null, (int)CallaTia.LizenzTyp.BS);

                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine(e.Message, "Encrypting IBAN");
                        this.dataRow["aIBAN"] = value;
                        this.dataRow["blobIBAN"] = null;
                    }
                }
            }
        }


        public string Kontonummer
        {
            get { return this.dataRow.GetString("aKontonummer"); }
            set { this.dataRow["aKontonummer"] = value; }
        }

        public string SWIFT
        {
            get { return this.dataRow.GetString("aSWIFT"); }
            set { this.dataRow["aSWIFT"] = value; }
        }


        /// <summary>
        /// Removes the row and writes the table back at once, before flagging the object as
        /// deleted.
        /// </summary>
        public void Delete()
        {
            dataRow.Delete();
            dataRow.Table.Update();
            this.deleted = true;
        }

        /// <summary>
        /// The row of a new account was added by the constructor, so rejecting it deletes that row;
        /// for an existing account only the modified flag is cleared.
        /// </summary>
        public void Reject()
        {
            if (this.isnew)
            {
                this.Delete();
            }
            this.modified = false;
        }

        public void ResetStandard()
        {
            // Clears bStandard for the other accounts of the same set, in the database and in the
            // rows already loaded.
            User.Current.Datenbankverbindung.nonquery("UPDATE Bankverbindung SET bStandard=0 WHERE BankverbindungID<>" +
                                                            this.BankverbindungID.ToString() + " AND BankverbindungenID=" +
                                                            this.Bankverbindungen.BankverbindungenID.ToString());
            foreach (DatabaseLibrary.FenvitoDataRow row in this.Bankverbindungen.DataTable)
            {
                // Only rows still marked as standard are written, so the other rows are left as
                // they were.
                if (row.GetInt32("BankverbindungID") != this.BankverbindungID && row.GetBoolean("bStandard"))
                    row["bStandard"] = false;
            }
        }
    }
}
