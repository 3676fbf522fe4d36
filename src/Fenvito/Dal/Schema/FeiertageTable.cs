using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the Feiertage table
    /// </summary>
    public sealed class FeiertageTable : Table 
    {  
        /// <summary>
        /// Table: Feiertage
        /// Column: FeiertagID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FeiertagID;

        /// <summary>
        /// Table: Feiertage
        /// Column: aFeiertage
        /// SqlType: varchar
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn aFeiertage;

        /// <summary>
        /// Table: Feiertage
        /// Column: BLandID
        /// SqlType: varchar
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn BLandID;

        /// <summary>
        /// Table: Feiertage
        /// Column: dateFeiertag
        /// SqlType: date
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn dateFeiertag;

        /// <summary>
        /// Table: Feiertage
        /// Column: bBenutzerdef
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bBenutzerdef;

        /// <summary>
        /// Table: Feiertage
        /// Column: Tage
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn Tage;

        /// <summary>
        /// Table: Feiertage
        /// Column: bBasiertauf
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bBasiertauf;

        /// <summary>
        /// Table: Feiertage
        /// Column: basiertFeiertagID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn BasiertFeiertagID;

        /// <summary>
        /// Table: Feiertage
        /// Column: basiertBeweglFeiertagID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn BasiertBeweglFeiertagID;

        /// <summary>
        /// Table: Feiertage
        /// Column: bJaehrlich
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bJaehrlich;

        /// <summary>
        /// Table: Feiertage
        /// Column: BeweglFeiertagID
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn BeweglFeiertagID;

        /// <summary>
        /// Table: Feiertage
        /// Column: eStatus
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eStatus;

        /// <summary>
        /// Table: Feiertage
        /// Column: eWochentag
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eWochentag;

        /// <summary>
        /// Binds this definition to the table name "feiertage". The alias is handed to the base
        /// Table.
        /// </summary>
        public FeiertageTable(string alias) :  base("feiertage", alias)
        {
            FeiertagID = new TableColumn(this, "FeiertagID");
            // FeiertagID is the primary key and it auto-increments. Self-references such as
            // basiertFeiertagID therefore point at ids the database assigns.
            primaryKey = FeiertagID;
            autoInc = true;

            aFeiertage = new TableColumn(this, "aFeiertage");
            // BLandID is a required varchar, not an int key.
            BLandID = new TableColumn(this, "BLandID");
            dateFeiertag = new TableColumn(this, "dateFeiertag");
            bBenutzerdef = new TableColumn(this, "bBenutzerdef");
            Tage = new TableColumn(this, "Tage");
            bBasiertauf = new TableColumn(this, "bBasiertauf");
            // The fields BasiertFeiertagID and BasiertBeweglFeiertagID map to the columns
            // "basiertFeiertagID" and "basiertBeweglFeiertagID", which start with a lower-case
            // letter. The literal must not follow the field's capitalisation.
            BasiertFeiertagID = new TableColumn(this, "basiertFeiertagID");
            BasiertBeweglFeiertagID = new TableColumn(this, "basiertBeweglFeiertagID");
            bJaehrlich = new TableColumn(this, "bJaehrlich");
            // BeweglFeiertagID is declared as longtext, not int, even though it is named like an
            // id. Compare it as text.
            BeweglFeiertagID = new TableColumn(this, "BeweglFeiertagID");
            eStatus = new TableColumn(this, "eStatus");
            eWochentag = new TableColumn(this, "eWochentag");
        }        
    }
}
