using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the FertigungsauftragBericht table
    /// </summary>
    public sealed class FertigungsauftragberichtTable : Table 
    {  
        /// <summary>
        /// Table: FertigungsauftragBericht
        /// Column: BerichtID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn BerichtID;

        /// <summary>
        /// Table: FertigungsauftragBericht
        /// Column: KundenID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn KundenID;

        /// <summary>
        /// Table: FertigungsauftragBericht
        /// Column: ArtikelID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn ArtikelID;

        /// <summary>
        /// Table: FertigungsauftragBericht
        /// Column: eZeitspanne
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eZeitspanne;

        /// <summary>
        /// Table: FertigungsauftragBericht
        /// Column: DateVon
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn DateVon;

        /// <summary>
        /// Table: FertigungsauftragBericht
        /// Column: DateBis
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn DateBis;

        /// <summary>
        /// Binds this definition to the table name "fertigungsauftragbericht". The alias is handed
        /// to the base Table.
        /// </summary>
        public FertigungsauftragberichtTable(string alias) :  base("fertigungsauftragbericht", alias)
        {
            // No primary key or autoInc is set for this table, unlike most definitions here.
            // BerichtID has to be supplied on insert.
            BerichtID = new TableColumn(this, "BerichtID");
            KundenID = new TableColumn(this, "KundenID");
            ArtikelID = new TableColumn(this, "ArtikelID");
            // eZeitspanne is required, while DateVon and DateBis are nullable, so a report row can
            // exist without explicit dates.
            eZeitspanne = new TableColumn(this, "eZeitspanne");
            DateVon = new TableColumn(this, "DateVon");
            DateBis = new TableColumn(this, "DateBis");
        }        
    }
}
