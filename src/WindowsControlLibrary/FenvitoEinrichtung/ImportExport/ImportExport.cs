/*
 * ImportExportPfad is one row of the ImportExportPfad table, holding a type, a path string and a
 * label; ID 0 marks a row not yet inserted, and the dirty flag is set only when a setter receives
 * a different value. ImportExportPfadHandler is a single, lazily created instance. LadePfade fills
 * it from the table, putting every Export row into a list and keeping the last Import row read as
 * the single import entry. Callers take copies of the export list, edit them, and hand the list
 * back to SetUndSpeichereExportPfade, which deletes stored rows whose IDs are absent from the new
 * list and then saves the rest. Every read and write goes through
 * User.Current.Datenbankverbindung, so a current user with a connection must exist before any
 * load, save or delete.
 */
using System;
using System.Collections.Generic;
using WindowsControlLibrary.Benutzerverwaltung;
namespace WindowsControlLibrary.FenvitoEinrichtung.ImportExport
{
	/// <summary>
	/// No constructor sets the dirty flag, so a freshly built object reports Modified false even
	/// while IsNew is true.
	/// </summary>
	public class ImportExportPfad : DatabaseLibrary.Base.IDatensatz, DatabaseLibrary.IDatabaseRow
	{
		#region custom
		public ImportExportPfad(PfadTyp PfadTyp, string Pfad)
		{
			mPfadTyp = PfadTyp;
			mPfad = Pfad;
		}

		public ImportExportPfad(PfadTyp PfadTyp, string Pfad, string Bezeichnung) : this(PfadTyp, Pfad)
		{
			mBezeichnung = Bezeichnung;
		}

		/// <summary>
		/// Used by LadePfade and Copy; a nonzero ID makes Save update the row with that key instead
		/// of inserting a new one.
		/// </summary>
		public ImportExportPfad(int ID, PfadTyp PfadTyp, string Pfad, string Bezeichnung) : this(PfadTyp, Pfad)
		{
            mBezeichnung = Bezeichnung;
			this.mID = ID;
		}

        public PfadTyp PfadTyp
        {
            get { return mPfadTyp; }
        }

        public bool IsNew
        {
            get { return mID == 0; }
        }

        public bool Modified
        {
            get { return isModified; }
        }

        public int ID
        {
            get { return mID; }
        }

        public string Bezeichnung
        {
            get { return mBezeichnung; }
            set
            {
                // The static String.Equals treats two nulls as equal and does not throw on null,
                // so assigning the current value leaves isModified untouched.
                if (!System.String.Equals(value, mBezeichnung))
                {
                    mBezeichnung = value;
                    isModified = true;
                }
            }
        }

        public string Pfad
        {
            get { return mPfad; }
            set
            {
                if (!System.String.Equals(value, mPfad))
                {
                    mPfad = value;
                    isModified = true;
                }
            }
        }
        /// <summary>
        /// The copy carries ID, type, path and label but not the dirty flag, so a copy of an
        /// edited, unsaved entry reports Modified false.
        /// </summary>
        public ImportExportPfad Copy()
        {
            return new ImportExportPfad(mID, mPfadTyp, mPfad, mBezeichnung);
        }

		#endregion
		#region IDatensatz-Member
		private bool isModified;
		private int mID;
		private PfadTyp mPfadTyp = PfadTyp.Export;
		private string mBezeichnung = string.Empty;
		private string mPfad = string.Empty;

		public void Delete()
		{
			// When ID is 0 nothing is deleted in the database; either way ID is reset to 0, so
			// IsNew turns true and a later Save would insert the entry again.
			string criterion = string.Format("{0}={1}", ImportExportPfadHandler.DBCN_ID, mID);
			if (mID != 0)
			{
                User.Current.Datenbankverbindung.DeleteRow(ImportExportPfadHandler.TABELLEN_NAME, criterion);
			}
			mID = 0;
		}

		public void Reject()
		{
			isModified = false;
		}

		public void Save()
		{
			List<DatabaseLibrary.Parameter> parameters = new List<DatabaseLibrary.Parameter>();
            DatabaseLibrary.Parameter[] param = null;
			string whereCriterion = string.Format("{0}={1}", ImportExportPfadHandler.DBCN_ID, mID);

			// The type is stored as its integer value, which LadePfade reads back with GetInt32
			// and casts.
			parameters.Add(new DatabaseLibrary.Parameter(ImportExportPfadHandler.DBCN_PFAD_TYP, (int)mPfadTyp));
			parameters.Add(new DatabaseLibrary.Parameter(ImportExportPfadHandler.DBCN_PFAD, mPfad));
            parameters.Add(new DatabaseLibrary.Parameter(ImportExportPfadHandler.DBCN_BEZEICHNUNG, mBezeichnung));

			param = new DatabaseLibrary.Parameter[parameters.Count];
			parameters.CopyTo(param);

			if (mID == 0)
			{
                // The key returned by the insert is kept, so later Save calls on the same object
                // update this row.
                mID = User.Current.Datenbankverbindung.InsertValues_ID(ImportExportPfadHandler.TABELLEN_NAME, param);
            }
			else
			{
                User.Current.Datenbankverbindung.UpdateValues(ImportExportPfadHandler.TABELLEN_NAME, whereCriterion, param);
            }
			// The flag is cleared after either branch; Save writes the row even when nothing was
			// modified.
			isModified = false;
		}

		public void SetModified()
		{
			isModified = true;
        }

        public override string ToString()
        {
            return mBezeichnung;
        }
        #endregion
    }


    #region ImportExportPfadHandler
    class ImportExportPfadHandler
    {
        private ImportExportPfadHandler() { }

        #region static
        static ImportExportPfadHandler sInstance;
        /// <summary>
        /// Created on first access and then reused, so the loaded lists persist between callers.
        /// </summary>
        public static ImportExportPfadHandler Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new ImportExportPfadHandler();
                }
                return sInstance;
            }
        }
        #endregion

        #region Attribute
        List<ImportExportPfad> mExportPfade = new List<ImportExportPfad>();
        /// <summary>
        /// Stays null until LadePfade reads an Import row or SetUndSpeichereImportPfad creates one.
        /// </summary>
        ImportExportPfad mImportPfad = null;
        #endregion

        #region Eigenschaften
        public string ImportPfad
        {
            get { return mImportPfad == null ? string.Empty : mImportPfad.Pfad; }
        }

        public List<ImportExportPfad> ExportPfade
        {
            get
            {
                // Callers get copies, so their edits do not reach the handler's list until they
                // pass it to SetUndSpeichereExportPfade.
                List<ImportExportPfad> copyList = new List<ImportExportPfad>();
                foreach (ImportExportPfad pfad in mExportPfade)
                {
                    copyList.Add(pfad.Copy());
                }
                return copyList;
            }
        }
        #endregion

        #region Konstanten
        public const string TABELLEN_NAME = "ImportExportPfad";
        public const string DBCN_ID = "ImportExportPfadID";
        public const string DBCN_PFAD_TYP = "ePfadTyp";
        public const string DBCN_PFAD = "aPfad";
        public const string DBCN_BEZEICHNUNG = "aBezeichnung";
        #endregion

        public void AddExportPfad(string Pfad, string Bezeichnung)
        {
            // The entry exists only in memory with ID 0 until SpeicherePfade or
            // SetUndSpeichereExportPfade saves it.
            ImportExportPfad pfad = new ImportExportPfad(PfadTyp.Export, Pfad, Bezeichnung);
            mExportPfade.Add(pfad);            
        }

        public ImportExportPfadHandler LadePfade()
        {
            ImportExportPfad pfad;
            var datenbankverbindung = User.Current.Datenbankverbindung;
            // Clearing first keeps repeated loads from duplicating entries; rows of any other type
            // value are built but dropped by the switch.
            mExportPfade.Clear();
            mImportPfad = null;

            using (DatabaseLibrary.IDataReaderEx reader = datenbankverbindung.getResultReaderEx(string.Format("SELECT * FROM {0}", TABELLEN_NAME)))
            {
                PfadTyp pfadTyp = PfadTyp.Export;
                while (reader.Read())
                {
                    pfadTyp = (PfadTyp)reader.GetInt32(DBCN_PFAD_TYP);
                    pfad = new ImportExportPfad(reader.GetInt32(DBCN_ID), pfadTyp, reader.GetString(DBCN_PFAD), reader.GetString(DBCN_BEZEICHNUNG));
                    switch (pfadTyp)
                    {
                        case PfadTyp.Export:
                            mExportPfade.Add(pfad);
                            break;
                        case PfadTyp.Import:
                            mImportPfad = pfad;
                            break;
                    }
                }
            }
            // Returning the handler allows chaining such as Instance.LadePfade().ExportPfade.
            return this;
        }

        private void LöschePfade(List<ImportExportPfad> Pfade)
        {
            foreach (ImportExportPfad pfad in Pfade)
            {
                pfad.Delete();
            }
        }

        public void SetUndSpeichereExportPfade(List<ImportExportPfad> ExportPfade)
        {
            // Example: stored IDs 3, 5, 7 and a new list with IDs 5 and 0; only 5 is removed here,
            // so 3 and 7 are deleted, then 5 is updated and the 0 entry is inserted.
            foreach (ImportExportPfad pfad_geändert in ExportPfade)
            {
                foreach (ImportExportPfad pfad_alt in mExportPfade)
                {
                    if (pfad_geändert.ID == pfad_alt.ID)
                    {
                        mExportPfade.Remove(pfad_alt);
                        // Leaving the inner loop right after Remove is required, because
                        // continuing to enumerate the changed list would throw
                        // InvalidOperationException.
                        break;
                    }
                }
            }
            LöschePfade(mExportPfade);
            mExportPfade.Clear();
            // The caller's objects become the stored list, so the caller's references see the IDs
            // that Save assigns.
            mExportPfade.AddRange(ExportPfade);
            SpeichereExportPfade();
        }

        public void SetUndSpeichereImportPfad(string ImportPfad)
        {
            if (mImportPfad == null)
            {
                // Built without a label and with ID 0, so the save below inserts a new row.
                mImportPfad = new ImportExportPfad(PfadTyp.Import, ImportPfad);
            }
            else
            {
                mImportPfad.Pfad = ImportPfad;
            }
            SpeichereImportPfad();
        }

        private void SpeichereExportPfade()
        {
            foreach (ImportExportPfad pfad in mExportPfade)
            {
                pfad.Save();
            }
        }

        private void SpeichereImportPfad()
        {
            // Relies on mImportPfad being assigned; its only caller sets it just before.
            mImportPfad.Save();
        }

        /// <summary>
        /// Export folders are saved first; the import folder only if one is loaded or has been set.
        /// </summary>
        public void SpeicherePfade()
        {
            SpeichereExportPfade();
            if (mImportPfad != null)
            {
                mImportPfad.Save();
            }
        }



        public void UpdateExportPfad(int ID, string Pfad, string Bezeichnung)
        {
            // Unsaved entries with ID 0 cannot be addressed, and an ID not found in the list is
            // ignored without notice.
            if(ID == 0)
            {
                return;
            }

            foreach (var exportPfad in mExportPfade)
            {
                if (exportPfad.ID == ID)
                {
                    exportPfad.Pfad = Pfad;
                    exportPfad.Bezeichnung = Bezeichnung;
                    return;
                }
            }
        }
    }
    #endregion
}
