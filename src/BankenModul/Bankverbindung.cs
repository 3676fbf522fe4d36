/*
 * Represents one bank account as a row in the parent Bankverbindungen collection's DataTable, with
 * each column exposed as a typed property. The first constructor appends a new row with empty text
 * fields, the second finds an existing row by ID, and the third wraps a row the caller already
 * holds. IsNew, Modified and Deleted are plain flags kept beside the row. Delete writes the table
 * back immediately, and ResetStandard clears the default flag of the other accounts in the same
 * group, both in the database and in the loaded rows.
 */
namespace BankenModul
{
	using System;
	using BMDatabaseSupport;
	using BMDatabase;
	using DatabaseClasses;
	using Consys;
	using System.Windows.Forms;
	using UtilitiesCS;
	using Fenvito.Globalization;
	using WindowsUtilities;

	/// <summary>
	/// Summary description for Bankverbindung.
	/// </summary>
	public class Bankverbindung
	{
		private Bankverbindungen bankverbindungen;
		private DatabaseLibrary.FenvitoDataRow dataRow;
		private bool deleted = false;
		private bool isnew = false;
		private bool modified = false;

		public Bankverbindung(Bankverbindungen bankverbindungen)
		{
			this.bankverbindungen = bankverbindungen;
			this.dataRow = this.bankverbindungen.DataTable.AddDataRow();
			// The new row is linked to its owning group before any other column is set.
			this.dataRow["BankverbindungenID"] = this.bankverbindungen.BankverbindungenID;
			this.Kontonummer = "";
			this.IBAN = "";
			this.SWIFT = "";
			this.Bemerkung = "";
			// Standard is true only when RowCount is 1 after AddDataRow, so only the first account
			// added to a group starts as the default.
			this.Standard = this.bankverbindungen.DataTable.RowCount == 1;

			isnew = true;
		}

		public Bankverbindung(Bankverbindungen bankverbindungen, int bankverbindungID)
		{
			this.bankverbindungen = bankverbindungen;
			// The loop does not stop at the first match, so if two rows shared an ID the last one
			// would be used.
			foreach(DatabaseLibrary.FenvitoDataRow row in this.bankverbindungen.DataTable)
			{
				if(row.GetInt32("BankverbindungID") == bankverbindungID)
				{
					this.dataRow = row;
				}
			}
			if(this.dataRow == null || bankverbindungen == null)
			{
				// When no loaded row has the ID, a translated ApplicationException is thrown.
				throw new System.ApplicationException(Sprachtools.Translate("Die Bankverbindung wurde nicht gefunden!"));
			}
		}

		public Bankverbindung(Bankverbindungen bankverbindungen, DatabaseLibrary.FenvitoDataRow dataRow)
		{
			this.bankverbindungen = bankverbindungen;
			this.dataRow = dataRow;
		}

		public Bankverbindungen Bankverbindungen
		{
			get{return bankverbindungen;}
		}

		public string IBAN
		{
			get
			{
				return this.dataRow.GetString("aIBAN");
			}
			set
			{
				this.dataRow["aIBAN"] = value;
			}
		}

		public string SWIFT
		{
			get
			{
				return this.dataRow.GetString("aSWIFT");
			}
			set
			{
				this.dataRow["aSWIFT"] = value;
			}
		}

		public string Kontonummer
		{
			get
			{
				return this.dataRow.GetString("aKontonummer");
			}
			set
			{
				this.dataRow["aKontonummer"] = value;
			}
		}

		public string Bemerkung
		{
			get
			{
				return this.dataRow.GetString("aBemerkung");
			}
			set
			{
				this.dataRow["aBemerkung"] = value;
			}
		}

		public bool Standard
		{
			get
			{
				return this.dataRow.GetBoolean("bStandard");
			}
			set
			{
				this.dataRow["bStandard"] = value;
			}
		}

		public int BankverbindungID
		{
			get
			{
				return dataRow.GetInt32("BankverbindungID");
			}
		}

		public Bank Bank
		{
			get
			{
				// An unset BankID (null or DBNull) yields null; otherwise each read builds a new
				// Bank from the ID instead of returning a cached object.
				if(this.dataRow["BankID"] == null || this.dataRow["BankID"] is DBNull)
				{
					return null;
				}
				return new Bank(this.dataRow.GetInt32("BankID"));
			}
			set
			{
				if(value == null)
				{
					this.dataRow["BankID"] = null;
				}
				else
				{
					this.dataRow["BankID"] = value.ID;
				}
			}
		}

		public bool IsNew
		{
			get{return isnew;}
		}

		public bool Modified
		{
			get{return modified;}
			set{modified = value;}
		}
		public bool Deleted
		{
			get{return deleted;}
		}

		public void Delete()
		{
			// The row is marked deleted and the table is updated right away, so the delete does
			// not wait for any later save.
			this.dataRow.Delete();
			this.dataRow.Table.Update();
			this.deleted = true;
		}

		public void Reject()
		{
			// Only an unsaved new row is removed on reject; column values already changed on an
			// existing row are not restored, and only the Modified flag is cleared.
			if(this.isnew)
			{
				this.Delete();
				
			}
			this.modified = false;
		}

		/// <summary>
		/// Clears the default flag of every other account in the same group, in the database and
		/// in the rows already loaded; this row is not set to default.
		/// </summary>
		public void ResetStandard()
		{
			// The database is updated first, then the rows already in memory are changed to match.
			Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery(@"UPDATE Bankverbindung SET "+
				" bStandard=0 "+" WHERE BankverbindungID <> "+this.BankverbindungID+
				" AND BankverbindungenID = "+this.Bankverbindungen.BankverbindungenID);
			foreach(DatabaseLibrary.FenvitoDataRow row in this.Bankverbindungen.DataTable)
			{
				// Only rows whose flag is still true are written, so rows that are already false
				// are left untouched.
				if(row.GetInt32("BankverbindungID") != this.BankverbindungID && row.GetBoolean("bStandard"))
					row["bStandard"] = false;
			}
		}
	}
}
