/*
 * Loads the Bankverbindung rows of one list ID into a FenvitoDataTable at construction. Callers
 * walk them with foreach, and each row is wrapped as a Bankverbindung. Save writes the table back
 * in one transaction. Before that, it gives a list with rows a new BankverbindungenID, or resets a
 * list without rows to -1.
 */
using System;
using System.Collections;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Misc;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.BankenControls.KontenControls
{
	/// <summary>
	/// The bank accounts of one owner (a mandant or a business partner): the rows of table
	/// Bankverbindung that share one BankverbindungenID.
	/// </summary>
	public class Bankverbindungen
	{
		[FenvitoNonSerialisableAttribute()]
		public readonly DB_Connection dbConn;
		private FenvitoDataTable table;
		private int bankverbindungenID;

		public Bankverbindungen(User User, int BankverbindungenID)
		{
			dbConn = User.Datenbankverbindung;
			bankverbindungenID = BankverbindungenID;
			table = new FenvitoDataTable(dbConn, "Bankverbindung", "select * from Bankverbindung where BankverbindungenID=" + bankverbindungenID.ToString(), null, new string[] { "BankverbindungID" });
		}

		internal FenvitoDataTable DataTable { get { return table; } }
		public int BankverbindungenID { get { return bankverbindungenID; } }
		public int ID { get { return bankverbindungenID; } }

		/// <summary>
		/// A public GetEnumerator is enough for foreach, which casts each returned object to the
		/// loop variable's type.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator() { return new BankverbindungenEnumerator(this); }

		/// <summary>
		/// Writes the accounts; the first account of a new list gets its BankverbindungenID here.
		/// </summary>
		public void Save()
		{
			try
			{
				dbConn.BeginTransaction();

				// A list that has rows but no valid ID gets one by inserting a Bankverbindungen
				// row. For example, two new accounts on a new list both receive the single ID
				// returned.
				if (table.RowCount > 0 && !DatensatzToolkit.IsValidID(bankverbindungenID))
				{
					bankverbindungenID = dbConn.InsertValues_ID("Bankverbindungen");
				}
				if (table.RowCount == 0)
				{
					bankverbindungenID = -1;
				}
				foreach (FenvitoDataRow row in table)
				{
					// Every row is stamped before Update, so new rows are written with the current
					// ID.
					row["BankverbindungenID"] = bankverbindungenID;
				}
				table.Update();
				dbConn.Commit();
			}
			catch (Exception) { dbConn.Rollback(); throw; }
		}
	}

	class BankverbindungenEnumerator : IEnumerator
	{
		private Bankverbindungen bankverbindungen;
		private ZDT_Enumerator enumerator;

		public BankverbindungenEnumerator(Bankverbindungen Bankverbindungen)
		{
			enumerator = new ZDT_Enumerator(Bankverbindungen.DataTable);
			bankverbindungen = Bankverbindungen;
			this.Reset();
		}

		public object Current
		{
			// Each read of Current builds a new Bankverbindung around the current row.
			get { return new Bankverbindung(bankverbindungen, (FenvitoDataRow)enumerator.Current); }
		}

		public bool MoveNext()
		{
			return enumerator.MoveNext();
		}

		public void Reset()
		{
			enumerator.Reset();
		}
	}
}
