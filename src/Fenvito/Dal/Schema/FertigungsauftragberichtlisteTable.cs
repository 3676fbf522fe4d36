using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the FertigungsauftragBerichtListe table
    /// </summary>
    public sealed class FertigungsauftragberichtlisteTable : Table 
    {  
        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: BerichtID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn BerichtID;

        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: AuftragID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn AuftragID;

        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: BelegID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn BelegID;

        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: dateAbgabe
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateAbgabe;

        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: dateRueckgabe
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateRueckgabe;

        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: bFremdLeistung
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bFremdLeistung;

        /// <summary>
        /// Table: FertigungsauftragBerichtListe
        /// Column: bTerminEingegeben
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bTerminEingegeben;

        /// <summary>
        /// Binds this definition to the table name "fertigungsauftragberichtliste". The alias is
        /// handed to the base Table.
        /// </summary>
        public FertigungsauftragberichtlisteTable(string alias) :  base("fertigungsauftragberichtliste", alias)
        {
            // No primary key is set for this table. BerichtID, AuftragID and BelegID are all
            // required ints that the caller must supply.
            BerichtID = new TableColumn(this, "BerichtID");
            AuftragID = new TableColumn(this, "AuftragID");
            BelegID = new TableColumn(this, "BelegID");
            // dateAbgabe and dateRueckgabe are nullable. bTerminEingegeben is a separate required
            // flag, and it is not derived from those dates in this definition.
            dateAbgabe = new TableColumn(this, "dateAbgabe");
            dateRueckgabe = new TableColumn(this, "dateRueckgabe");
            bFremdLeistung = new TableColumn(this, "bFremdLeistung");
            bTerminEingegeben = new TableColumn(this, "bTerminEingegeben");
        }        
    }
}
