using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the Feldzuordnung table
    /// </summary>
    public sealed class FeldzuordnungTable : Table 
    {  
        /// <summary>
        /// Table: Feldzuordnung
        /// Column: FeldzuordnungsID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FeldzuordnungsID;

        /// <summary>
        /// Table: Feldzuordnung
        /// Column: SkriptID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn SkriptID;

        /// <summary>
        /// Table: Feldzuordnung
        /// Column: AQUELLFELDNAME
        /// SqlType: varchar
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn aQuellfeldname;

        /// <summary>
        /// Table: Feldzuordnung
        /// Column: AZIELFELDNAME
        /// SqlType: varchar
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn aZielfeldname;

        /// <summary>
        /// Table: Feldzuordnung
        /// Column: QUELLFELDINDEX
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Quellfeldindex;

        /// <summary>
        /// Table: Feldzuordnung
        /// Column: ZIELFELDINDEX
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Zielfeldindex;

        /// <summary>
        /// Table: Feldzuordnung
        /// Column: VERSIONHASH
        /// SqlType: varchar
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Versionhash;

        /// <summary>
        /// Binds this definition to the table name "feldzuordnung". The alias is handed to the base
        /// Table.
        /// </summary>
        public FeldzuordnungTable(string alias) :  base("feldzuordnung", alias)
        {
            FeldzuordnungsID = new TableColumn(this, "FeldzuordnungsID");
            // FeldzuordnungsID is the primary key and it auto-increments, so inserts leave it
            // unset.
            primaryKey = FeldzuordnungsID;
            autoInc = true;

            SkriptID = new TableColumn(this, "SkriptID");
            // These columns are stored in upper case ("AQUELLFELDNAME" and the rest), unlike their
            // mixed-case field names. The string literals must keep the database spelling, because
            // a case-sensitive backend would otherwise fail to find them.
            aQuellfeldname = new TableColumn(this, "AQUELLFELDNAME");
            aZielfeldname = new TableColumn(this, "AZIELFELDNAME");
            Quellfeldindex = new TableColumn(this, "QUELLFELDINDEX");
            Zielfeldindex = new TableColumn(this, "ZIELFELDINDEX");
            // VERSIONHASH is required here, while the VersionHash column in fertigungsauftrag is
            // nullable.
            Versionhash = new TableColumn(this, "VERSIONHASH");
        }        
    }
}
