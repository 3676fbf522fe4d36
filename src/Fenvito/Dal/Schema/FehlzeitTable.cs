using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the FehlZeit table
    /// </summary>
    public sealed class FehlzeitTable : Table 
    {  
        /// <summary>
        /// Table: FehlZeit
        /// Column: FehlzeitID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FehlzeitID;

        /// <summary>
        /// Table: FehlZeit
        /// Column: AnschriftID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn AnschriftID;

        /// <summary>
        /// Table: FehlZeit
        /// Column: PersID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn PersID;

        /// <summary>
        /// Table: FehlZeit
        /// Column: FArtID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FArtID;

        /// <summary>
        /// Table: FehlZeit
        /// Column: dateVon
        /// SqlType: date
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn dateVon;

        /// <summary>
        /// Table: FehlZeit
        /// Column: dateBis
        /// SqlType: date
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn dateBis;

        /// <summary>
        /// Table: FehlZeit
        /// Column: timeVon
        /// SqlType: time
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn TimeVon;

        /// <summary>
        /// Table: FehlZeit
        /// Column: timeBis
        /// SqlType: time
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn TimeBis;

        /// <summary>
        /// Table: FehlZeit
        /// Column: Buchungsjahr
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Buchungsjahr;

        /// <summary>
        /// Table: FehlZeit
        /// Column: aTelefon
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aTelefon;

        /// <summary>
        /// Table: FehlZeit
        /// Column: aBemerkungen
        /// SqlType: text
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aBemerkungen;

        /// <summary>
        /// Table: FehlZeit
        /// Column: bGebucht
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bGebucht;

        /// <summary>
        /// Binds this definition to the table name "fehlzeit". The alias is handed to the base
        /// Table for use in queries.
        /// </summary>
        public FehlzeitTable(string alias) :  base("fehlzeit", alias)
        {
            FehlzeitID = new TableColumn(this, "FehlzeitID");
            // FehlzeitID is the primary key, but autoInc is never set here, unlike the order and
            // holiday tables. The key value has to be supplied on insert.
            primaryKey = FehlzeitID;

            AnschriftID = new TableColumn(this, "AnschriftID");
            PersID = new TableColumn(this, "PersID");
            FArtID = new TableColumn(this, "FArtID");
            // dateVon and dateBis are date-only and required. timeVon and timeBis are optional
            // time values, so a row with no times covers whole days.
            dateVon = new TableColumn(this, "dateVon");
            dateBis = new TableColumn(this, "dateBis");
            // The fields TimeVon and TimeBis map to the lower-case column names "timeVon" and
            // "timeBis". The string literals have to match the database, not the field names.
            TimeVon = new TableColumn(this, "timeVon");
            TimeBis = new TableColumn(this, "timeBis");
            // Buchungsjahr is a required int that is stored separately from the date range. It is
            // not derived here from dateVon.
            Buchungsjahr = new TableColumn(this, "Buchungsjahr");
            aTelefon = new TableColumn(this, "aTelefon");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            bGebucht = new TableColumn(this, "bGebucht");
        }        
    }
}
