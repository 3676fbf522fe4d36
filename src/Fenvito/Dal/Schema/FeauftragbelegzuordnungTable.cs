using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the FeAuftragBelegZuordnung table
    /// </summary>
    public sealed class FeauftragbelegzuordnungTable : Table 
    {  
        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: ZuordnungID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn ZuordnungID;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: FeAuftragID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FeAuftragID;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: WaWiBelegID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn WaWiBelegID;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: KundenID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn KundenID;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: BestellungArtikelPositionenID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn BestellungArtikelPositionenID;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: fpMenge
        /// SqlType: float
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn fpMenge;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: FpmengeWE
        /// SqlType: float
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FpmengeWE;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: fpMengeZusatz
        /// SqlType: float
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn fpMengeZusatz;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: fpMengeZusatzWE
        /// SqlType: float
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn fpMengeZusatzWE;

        /// <summary>
        /// Table: FeAuftragBelegZuordnung
        /// Column: VariantenID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn VariantenID;

        /// <summary>
        /// Binds this definition to the table name "feauftragbelegzuordnung". The alias is passed
        /// through to the base Table so the same table can be referenced more than once in one
        /// query.
        /// </summary>
        public FeauftragbelegzuordnungTable(string alias) :  base("feauftragbelegzuordnung", alias)
        {
            ZuordnungID = new TableColumn(this, "ZuordnungID");
            // ZuordnungID is the primary key and it auto-increments. Inserts should leave it unset
            // so the database assigns it.
            primaryKey = ZuordnungID;
            autoInc = true;

            FeAuftragID = new TableColumn(this, "FeAuftragID");
            WaWiBelegID = new TableColumn(this, "WaWiBelegID");
            KundenID = new TableColumn(this, "KundenID");
            BestellungArtikelPositionenID = new TableColumn(this, "BestellungArtikelPositionenID");
            // fpMenge and fpMengeZusatz are nullable, but their WE counterparts are not. Every
            // insert needs a value for both WE columns even when the plain quantities are left
            // null.
            fpMenge = new TableColumn(this, "fpMenge");
            // The field is spelled FpmengeWE but maps to the column "fpmengeWE". Queries go by the
            // string, so a rename has to keep the string unchanged.
            FpmengeWE = new TableColumn(this, "fpmengeWE");
            fpMengeZusatz = new TableColumn(this, "fpMengeZusatz");
            fpMengeZusatzWE = new TableColumn(this, "fpMengeZusatzWE");
            VariantenID = new TableColumn(this, "VariantenID");
        }        
    }
}
