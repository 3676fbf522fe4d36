/*
 * Represents one row of the ppseinheit table and keeps its fields in step with the database and a
 * change history. The reading constructor fills a unit from a data record, and the other
 * constructor marks a unit as new; both keep history disabled while they run. Property setters
 * report the old and new value to the EinheitHistory, which is created on first use, before
 * storing the new value. Save runs inside a transaction: it inserts or updates the row and adds a
 * newly inserted unit to its owning Einheiten collection. It saves the history only after the
 * commit.
 */
using System;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using Fenvito.Dal.Schema;

namespace WindowsControlLibrary
{
	public class Einheit : IDatensatz, IDatabaseRow
	{
		#region Private variables
		/// <summary>
		/// Owning collection: Save adds this unit to it after the first insert, and Delete removes
		/// the unit from it.
		/// </summary>
		private Einheiten einheiten = null;
		private string bez = "";
		private string matchCode = "";
		private string matchCode2 = "";
		private bool isnew = false;
		private bool modified = false;
		private int id=0;

		private EinheitKategorie kategorie;
		private decimal faktor;
		private bool isDefault;
		private bool systemEinheit;
		private Fenvito.Änderungsverfolgung.History history;
		#endregion

		#region Constructors
		/// <summary>
		/// Beim Einlesen aus der Datenbank.
		/// </summary>
		/// <param name="einheiten"></param>
		/// <param name="rd"></param>
		public Einheit(Einheiten einheiten, IDataRecordEx rd)
		{
			// History is switched off while the fields are filled from the record, so loading does
			// not count as edits; it is switched back on after the last field.
			History.Enabled = false;
			this.einheiten = einheiten;
			this.id = rd.GetInt32("EinheitID");
			this.Bezeichnung=rd.GetString("aBez");
			MatchCode=rd.GetString("aMatchCode");
			MatchCode2=rd.GetString("aMatchCode2");

			Kategorie = EinheitKategorie.GetByID(rd.GetInt32("KategorieID"));
			Faktor = rd.GetDecimal("fpFaktor");
			// isDefault and systemEinheit are set through their fields and bypass the history;
			// SystemEigen has no setter, so bSystem is only ever read here.
			isDefault = rd.GetBoolean("bDefault");
			systemEinheit = rd.GetBoolean("bSystem");
			History.Enabled = true;
		}

		/// <summary>
		/// An unsaved unit: id stays 0 and history stays disabled until Save logs its creation.
		/// </summary>
		public Einheit(Einheiten einheiten)
		{
			History.Enabled = false;
			this.einheiten = einheiten;
            this.isnew = true;
		}
		#endregion

		#region Properties
		public decimal Faktor
		{
			get { return faktor; }
			set
			{
				// The old value is handed to the history before the assignment, so the history
				// still sees the previous value; the other setters follow the same order.
				History.OnUpdateValue("Faktor", faktor, value);
				this.faktor = value;
			}
		}

		public bool StandardEinheit
		{
			get { return isDefault; }
			set
			{
				History.OnUpdateValue("Ist Standardeinheit", isDefault, value);
				this.isDefault = value;
			}
		}

		public bool SystemEigen
		{
			get { return systemEinheit; }
		}

		public string Bezeichnung
		{
			get
			{
				return this.bez;
			}
			set
			{
				History.OnUpdateValue("Bezeichnung", bez, value);
				this.bez = value;
			}
		}
		public string MatchCode
		{
			get { return this.matchCode; }
			set
			{
				History.OnUpdateValue("Matchcode", matchCode, value);
				this.matchCode = value;
			}
		}
		public string MatchCode2
		{
			get { return this.matchCode2; }
			set
			{
				History.OnUpdateValue("Matchcode2", matchCode2, value);
				this.matchCode2 = value;
			}
		}

		public EinheitKategorie Kategorie
		{
			get
			{
				return kategorie;
			}
			set
			{
				History.OnUpdateValue("Kategorie", kategorie, value); 
				this.kategorie = value;
			}
		}

		/// <summary>
		/// Formel is not stored: the getter returns an empty string and the setter discards its
		/// value.
		/// </summary>
		public string Formel
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// Created lazily on first access, so the constructors' opening statement already builds
		/// the EinheitHistory for this object.
		/// </summary>
		public Fenvito.Änderungsverfolgung.History History
		{
			get
			{
				if (this.history == null)
				{
					this.history = new WindowsControlLibrary.EinheitHistory(this);
				}
				return this.history;
			}
		}
		#endregion

		#region IDatensatz
		public void Save()
		{
			try
			{
			    Benutzerverwaltung.User.Current.Datenbankverbindung.BeginTransaction();
				if(IsNew)
				{
                    // For a new unit, all collected entries are dropped, history is enabled and a
                    // single creation entry is logged before the insert.
                    History.DeleteEntries(History.Count);
                    History.Enabled = true;
                    History.LogCreation();

					// InsertValues_ID returns the generated key, which replaces the zero id, so
					// later updates and Delete target this row.
					id = Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues_ID("ppseinheit",
                        new Parameter("aMatchcode", MatchCode),
                        new Parameter("aMatchcode2", MatchCode2),
                        new Parameter("aBez", Bezeichnung),
                        new Parameter("KategorieID", this.Kategorie),
                        new Parameter("fpFaktor", Faktor),
                        new Parameter("bDefault", isDefault));
					this.einheiten.AddEinheit(this);
				}
				else
				{
					// Existing rows are matched on einheitID, and the same six columns as the
					// insert are written; bSystem is written by neither branch.
					Benutzerverwaltung.User.Current.Datenbankverbindung.UpdateValues(
						"ppseinheit","einheitID="+this.id,
                        new Parameter("aMatchcode", MatchCode),
                        new Parameter("aMatchcode2", MatchCode2),
                        new Parameter("aBez", Bezeichnung),
                        new Parameter("KategorieID", this.Kategorie),
                        new Parameter("fpFaktor", Faktor),
                        new Parameter("bDefault", isDefault));
				}
			    // The flags are reset only after a successful commit; if anything throws, isnew
			    // stays true and a retry inserts again.
			    Benutzerverwaltung.User.Current.Datenbankverbindung.Commit();
				modified = false;
				this.isnew=false;
			}
			catch(DatabaseLibrary.Base.FenvitoDuplicateEntryException ex)
			{
				// A duplicate-entry error is rolled back and rethrown as an ApplicationException
				// carrying only its message; any other exception is rethrown unchanged after the
				// rollback.
				Benutzerverwaltung.User.Current.Datenbankverbindung.Rollback();
				throw new ApplicationException(ex.Message);
			}
			catch
			{
				Benutzerverwaltung.User.Current.Datenbankverbindung.Rollback();
				throw;
			}
			// Runs after the commit and outside the transaction, and is skipped whenever the
			// database work throws.
			History.Save();
		}

		public void Delete()
		{
			// Deletes the row directly, without a transaction or a history entry, then drops the
			// object from the collection.
			Benutzerverwaltung.User.Current.Datenbankverbindung.DeleteRow("ppseinheit","einheitID="+id);
			einheiten.RemoveEinheit(this);
		}
		#endregion

		#region Overrides
		public override string ToString()
		{

			// The text form of a unit is its match code, not its Bezeichnung.
			return this.MatchCode.ToString();
		}
		#endregion

		#region IDatabaseRow Members

		public int ID
		{
			get
			{
				return this.id;
			}
		}

		public bool IsNew
		{
			get
			{
				return this.isnew;
			}
		}

		public bool Modified
		{
			get
			{
				return this.modified;
			}
		}

		/// <summary>
		/// Only toggles the flag; Save clears it as well, and Reject does not restore any field
		/// values.
		/// </summary>
		public void SetModified()
		{
			modified = true;
		}

		#endregion


		#region IDatabaseRow Members


		public void Reject()
		{
			this.modified = false;
		}

		#endregion

	}
}
