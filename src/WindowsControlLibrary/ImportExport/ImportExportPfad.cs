/*
 * Holds one import or export path record: a path type, a path string and a display label. It
 * tracks whether the record is new (ID 0) and whether it has unsaved edits. Save writes all three
 * columns through the current user's database connection. A new record is inserted and takes the
 * returned ID; an existing one is updated by ID. Delete resets the ID to 0, so a later Save
 * inserts the record again.
 */
using System;
using System.Collections.Generic;

namespace WindowsControlLibrary.ImportExport
{
    using DatabaseLibrary;
    using Benutzerverwaltung;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.ImportExport.Definitions;

    public class ImportExportPfad : DatabaseLibrary.Base.IDatensatz, DatabaseLibrary.IDatabaseRow
    {
        private int mID;
        private bool isModified;
        private string mPfad = string.Empty;
        private string mBezeichnung = string.Empty;
        private PfadTyp mPfadTyp = PfadTyp.Export;

        public ImportExportPfad(PfadTyp pfadTyp, string pfad)
        {
            this.mPfadTyp = pfadTyp;
            this.mPfad = pfad;
        }

        public ImportExportPfad(PfadTyp pfadTyp, string pfad, string bezeichnung) : this(pfadTyp, pfad)
        {
            this.mBezeichnung = bezeichnung;
        }

        /// <summary>
        /// Used for records that already exist; passing 0 as id still leaves the object counted as
        /// new.
        /// </summary>
        public ImportExportPfad(int id, PfadTyp pfadTyp, string pfad, string bezeichnung) : this(pfadTyp, pfad)
        {
            this.mBezeichnung = bezeichnung;
            this.mID = id;
        }

        #region Methods

        /// <summary>
        /// The copy keeps the same ID, so saving it updates the same row. It starts unmodified even
        /// if this instance has pending edits.
        /// </summary>
        public ImportExportPfad Copy()
        {
            return new ImportExportPfad(this.mID, this.mPfadTyp, this.mPfad, this.mBezeichnung);
        }

        /// <summary>
        /// With the two-argument constructor the label stays empty, so this returns an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            return this.mBezeichnung;
        }

        #endregion

        #region IDatensatz Members

        public void Save()
        {
            List<Parameter> p = new List<Parameter>();
            Parameter[] paraArr = null;
            // The filter is only used in the update branch.
            string whereStr = "ImportExportPfadID=" + this.mID;

            p.Add(new Parameter("ePfadTyp", (int)this.mPfadTyp));
            p.Add(new Parameter("aPfad", this.mPfad));
            p.Add(new Parameter("aBezeichnung", this.mBezeichnung));
            paraArr = new Parameter[p.Count];
            p.CopyTo(paraArr);

            // For example, a new record gets ID 7 from the insert, and later Saves update the row
            // matching ImportExportPfadID=7.
            if (this.mID == 0)
                this.mID = User.Current.Datenbankverbindung.InsertValues_ID("ImportExportPfad", paraArr);
            else
                User.Current.Datenbankverbindung.UpdateValues("ImportExportPfad", whereStr, paraArr);

            this.isModified = false;
        }

        public void Delete()
        {
            string whereStr = "ImportExportPfadID=" + this.mID;

            if (this.mID != 0)
                User.Current.Datenbankverbindung.DeleteRow("ImportExportPfad", whereStr);
            this.mID = 0;
        }

        /// <summary>
        /// Only clears the flag; edited field values are not restored.
        /// </summary>
        public void Reject()
        {
            this.isModified = false;
        }

        public void SetModified()
        {
            this.isModified = true;
        }

        #endregion

        #region IDatabaseRow Members

        public bool Modified { get { return this.isModified; } }

        public bool IsNew { get { return this.mID == 0; } }

        public int ID { get { return this.mID; } }

        public string Pfad
        {
            get { return this.mPfad; }
            set 
            { 
                // Assigning an equal value, including null over null, leaves the modified flag
                // unchanged.
                if(!string.Equals(value, this.mPfad))
                {
                    this.mPfad = value;
                    this.isModified = true;
                }
            }
        }

        public string Bezeichnung
        {
            get { return this.mBezeichnung; }
            set
            {
                if (!string.Equals(value, this.mBezeichnung))
                {
                    this.mBezeichnung = value;
                    this.isModified = true;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only: the type can only be set through a constructor.
        /// </summary>
        public PfadTyp PfadTyp { get { return this.mPfadTyp; } }

        #endregion
    }
}
