using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the FertigungsauftragBewertungBericht table
    /// </summary>
    public sealed class FertigungsauftragbewertungberichtTable : Table 
    {  
        /// <summary>
        /// Table: FertigungsauftragBewertungBericht
        /// Column: BerichtID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn BerichtID;

        /// <summary>
        /// Table: FertigungsauftragBewertungBericht
        /// Column: FertigungsauftragID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FertigungsauftragID;

        /// <summary>
        /// Table: FertigungsauftragBewertungBericht
        /// Column: MitarbeiterID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn MitarbeiterID;

        /// <summary>
        /// Table: FertigungsauftragBewertungBericht
        /// Column: DateVon
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn DateVon;

        /// <summary>
        /// Table: FertigungsauftragBewertungBericht
        /// Column: DateBis
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn DateBis;

        /// <summary>
        /// Binds this definition to the table name "fertigungsauftragbewertungbericht". The alias
        /// is handed to the base Table.
        /// </summary>
        public FertigungsauftragbewertungberichtTable(string alias) :  base("fertigungsauftragbewertungbericht", alias)
        {
            BerichtID = new TableColumn(this, "BerichtID");
            // BerichtID is the primary key without autoInc, so the caller must supply it.
            primaryKey = BerichtID;

            FertigungsauftragID = new TableColumn(this, "FertigungsauftragID");
            MitarbeiterID = new TableColumn(this, "MitarbeiterID");
            // DateVon and DateBis are nullable, so the date range may be open at either end.
            DateVon = new TableColumn(this, "DateVon");
            DateBis = new TableColumn(this, "DateBis");
        }        
    }
}
