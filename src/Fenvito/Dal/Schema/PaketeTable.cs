/*
 * Describes the pakete table, the widest here with nineteen columns, all built once in the
 * constructor against this instance and its alias. PaketID is the auto-incremented primary key.
 * The other eighteen columns are plain columns with no special flags.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PaketeTable : Table
    {
        public readonly TableColumn PaketID;
        public readonly TableColumn SendungID;
        public readonly TableColumn PackerID;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn TransportArtID;
        public readonly TableColumn BelegID;
        public readonly TableColumn PersID;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn aGewicht;
        public readonly TableColumn aPaketNummer;
        public readonly TableColumn aStatus;
        public readonly TableColumn aName;
        public readonly TableColumn aEmpfaenger;
        public readonly TableColumn aTelefon;
        public readonly TableColumn Nummer;
        public readonly TableColumn bVersendet;
        public readonly TableColumn VersionHash;
        public readonly TableColumn OdbcID;

        public PaketeTable(string alias)
            : base("pakete", alias)
        {
            PaketID = new TableColumn(this, "PaketID");
            // primaryKey is assigned only after PaketID is constructed; placed before it, it would
            // hold null.
            primaryKey = PaketID;
            autoInc = true;
            SendungID = new TableColumn(this, "SendungID");
            PackerID = new TableColumn(this, "PackerID");
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            TransportArtID = new TableColumn(this, "TransportArtID");
            BelegID = new TableColumn(this, "BelegID");
            PersID = new TableColumn(this, "PersID");
            AnschriftID = new TableColumn(this, "AnschriftID");
            aBemerkung = new TableColumn(this, "aBemerkung");
            aGewicht = new TableColumn(this, "aGewicht");
            aPaketNummer = new TableColumn(this, "aPaketNummer");
            aStatus = new TableColumn(this, "aStatus");
            aName = new TableColumn(this, "aName");
            aEmpfaenger = new TableColumn(this, "aEmpfaenger");
            aTelefon = new TableColumn(this, "aTelefon");
            // Nummer and aPaketNummer are two separate columns with separate strings, "Nummer" and
            // "aPaketNummer".
            Nummer = new TableColumn(this, "Nummer");
            bVersendet = new TableColumn(this, "bVersendet");
            VersionHash = new TableColumn(this, "VersionHash");
            // The field OdbcID maps to the column string "ODBCID". Code refers to the field, so
            // renaming the field leaves the column string unchanged.
            OdbcID = new TableColumn(this, "ODBCID");
        }
    }
}
