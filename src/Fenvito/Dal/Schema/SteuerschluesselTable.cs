/*
 * Describes the steuerschluessel table, the widest table here, keyed on the auto-increment
 * SteuerschluesselID. The constructor passes the fixed table name and the caller's alias to Table.
 * It then creates one TableColumn for each of the 28 columns, each owned by this instance. The
 * readonly fields below hold those columns, so each one is fixed once construction ends.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SteuerschluesselTable : Table
    {
        public SteuerschluesselTable(string alias)
            : base("steuerschluessel", alias)
        {
            SteuerschluesselID = new TableColumn(this, @"SteuerschluesselID");
            primaryKey = SteuerschluesselID;
            // The key and the auto-increment flag are set right after the key column exists and
            // before the other columns, so primaryKey never holds null.
            autoInc = true;
            Nummer = new TableColumn(this, @"Nummer");
            aBezeichnung = new TableColumn(this, @"aBezeichnung");
            ErloesKonto = new TableColumn(this, @"ErloesKonto");
            KostenKonto = new TableColumn(this, @"KostenKonto");
            MwStKonto = new TableColumn(this, @"MwStKonto");
            VstKonto = new TableColumn(this, @"VstKonto");
            MwStNFKonto = new TableColumn(this, @"MwStNFKonto");
            SkontoKonto = new TableColumn(this, @"SkontoKonto");
            eKontenrahmenart = new TableColumn(this, @"eKontenrahmenart");
            eSchluesselart = new TableColumn(this, @"eSchluesselart");
            // The field is named dateV, but the string passed to TableColumn is DATEV; the
            // string's casing is the one given to the column.
            dateV = new TableColumn(this, @"DATEV");
            fpSteuersatz = new TableColumn(this, @"fpSteuersatz");
            bAktiv = new TableColumn(this, @"bAktiv");
            NummerOriginal = new TableColumn(this, @"NummerOriginal");
            KostenstelleID = new TableColumn(this, @"KostenstelleID");
            KostentraegerID = new TableColumn(this, @"KostentraegerID");
            // This VersionHash column belongs to this table's own instance. It is a separate
            // object from the VersionHash column built in StaffeldefinitionTable.
            VersionHash = new TableColumn(this, @"VersionHash");
            SKRNummer = new TableColumn(this, @"SKRNummer");
            SteuerVerkaufskonto = new TableColumn(this, @"SteuerVerkaufskonto");
            SteuerEinkaufskonto = new TableColumn(this, @"SteuerEinkaufskonto");
            eBerechnungsbasis = new TableColumn(this, @"eBerechnungsbasis");
            fpMaxBetrag = new TableColumn(this, @"fpMaxBetrag");
            fpMinBetrag = new TableColumn(this, @"fpMinBetrag");
            fpMinBetragsFaktor = new TableColumn(this, @"fpMinBetragsFaktor");
            aBeschreibung = new TableColumn(this, @"aBeschreibung");
            OrtID = new TableColumn(this, @"OrtID");
            // Befreiungskonto is the last column created. A new column needs a matching readonly
            // field and a line in this constructor.
            Befreiungskonto = new TableColumn(this, @"Befreiungskonto");
        }

        /// <summary>
        /// These fields stay null until the constructor assigns them, so they hold their columns
        /// only once construction has finished.
        /// </summary>
        public readonly TableColumn SteuerschluesselID;
        public readonly TableColumn Nummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn ErloesKonto;
        public readonly TableColumn KostenKonto;
        public readonly TableColumn MwStKonto;
        public readonly TableColumn VstKonto;
        public readonly TableColumn MwStNFKonto;
        public readonly TableColumn SkontoKonto;
        public readonly TableColumn eKontenrahmenart;
        public readonly TableColumn eSchluesselart;
        public readonly TableColumn dateV;
        public readonly TableColumn fpSteuersatz;
        public readonly TableColumn bAktiv;
        public readonly TableColumn NummerOriginal;
        public readonly TableColumn KostenstelleID;
        public readonly TableColumn KostentraegerID;
        public readonly TableColumn VersionHash;
        public readonly TableColumn SKRNummer;
        public readonly TableColumn SteuerVerkaufskonto;
        public readonly TableColumn SteuerEinkaufskonto;
        public readonly TableColumn eBerechnungsbasis;
        public readonly TableColumn fpMaxBetrag;
        public readonly TableColumn fpMinBetrag;
        public readonly TableColumn fpMinBetragsFaktor;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn OrtID;
        public readonly TableColumn Befreiungskonto;
    }
}
