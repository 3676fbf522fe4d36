/*
 * Maps the "fahrzeugdokumente" table to a sealed Table subclass with 18 readonly TableColumn
 * fields, all created in the constructor against this instance. Id is the primary key and autoInc
 * is set. One column is FahrzeugID, which has the same name as the key column of the fahrzeug
 * table.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    public sealed class FahrzeugdokumenteTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn Id; // Primärschlüssel
        public readonly TableColumn FahrzeugID;
        public readonly TableColumn DokumentenID;
        public readonly TableColumn aPfad;
        public readonly TableColumn aDateiName;
        public readonly TableColumn aVerzeichnis;
        public readonly TableColumn aTyp;
        public readonly TableColumn dateErstellt;
        public readonly TableColumn dateGeaendert;
        public readonly TableColumn fpGroesse;
        public readonly TableColumn bMove;
        public readonly TableColumn aQuelle;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn dateRunAt;
        public readonly TableColumn dateRunTo;
        public readonly TableColumn aZielVerzeichnis;
        public readonly TableColumn aPcName;
        public readonly TableColumn aUser;

        /// <summary>
        /// Passes the fixed name "fahrzeugdokumente" and the caller's alias to the base Table
        /// before any column exists.
        /// </summary>
        public FahrzeugdokumenteTable(string alias)
            : base("fahrzeugdokumente", alias)
        {
            // The field is named Id but the column string is "ID". Id is created before primaryKey
            // is assigned below, so the key reference is never null.
            Id = new TableColumn(this, "ID");
            primaryKey = Id;
            autoInc = true;
            FahrzeugID = new TableColumn(this, "FahrzeugID");
            DokumentenID = new TableColumn(this, "DokumentenID");
            aPfad = new TableColumn(this, "aPfad");
            aDateiName = new TableColumn(this, "aDateiName");
            aVerzeichnis = new TableColumn(this, "aVerzeichnis");
            aTyp = new TableColumn(this, "aTyp");
            dateErstellt = new TableColumn(this, "dateErstellt");
            dateGeaendert = new TableColumn(this, "dateGeaendert");
            fpGroesse = new TableColumn(this, "fpGroesse");
            bMove = new TableColumn(this, "bMove");
            aQuelle = new TableColumn(this, "aQuelle");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            dateRunAt = new TableColumn(this, "dateRunAt");
            dateRunTo = new TableColumn(this, "dateRunTo");
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            // A new column needs both a field declaration above and an assignment in this
            // constructor, because readonly fields can only be set here.
            aUser = new TableColumn(this, "aUser");
        }
    }
}
