using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZahlungspositionTable : Table
    {
        public readonly TableColumn ZahlungspositionID;
        public readonly TableColumn ZahlungID;
        public readonly TableColumn fpBetrag;
        public readonly TableColumn aVerwZweck1;
        public readonly TableColumn aVerwZweck2;
        public readonly TableColumn aVerwZweck3;
        public readonly TableColumn aVerwZweck4;
        public readonly TableColumn Kontonummer;
        public readonly TableColumn bLz;
        public readonly TableColumn aFirmenname2;
        public readonly TableColumn aFirmenname;
        public readonly TableColumn aKundenNummer;
        public readonly TableColumn aOrt;
        public readonly TableColumn fpSkonto;
        public readonly TableColumn fpOPBetrag;
        public readonly TableColumn aIBAN;
        public readonly TableColumn aSWIFT;

        public ZahlungspositionTable(string alias)
            : base("zahlungsposition", alias)
        {
            ZahlungspositionID = new TableColumn(this, "ZahlungspositionID");
            primaryKey = ZahlungspositionID;
            autoInc = true;
            ZahlungID = new TableColumn(this, "ZahlungID");
            fpBetrag = new TableColumn(this, "fpBetrag");
            aVerwZweck1 = new TableColumn(this, "aVerwZweck1");
            aVerwZweck2 = new TableColumn(this, "aVerwZweck2");
            aVerwZweck3 = new TableColumn(this, "aVerwZweck3");
            aVerwZweck4 = new TableColumn(this, "aVerwZweck4");
            Kontonummer = new TableColumn(this, "Kontonummer");
            bLz = new TableColumn(this, "BLZ");
            aFirmenname2 = new TableColumn(this, "aFirmenname2");
            aFirmenname = new TableColumn(this, "aFirmenname");
            aKundenNummer = new TableColumn(this, "aKundenNummer");
            aOrt = new TableColumn(this, "aOrt");
            fpSkonto = new TableColumn(this, "fpSkonto");
            fpOPBetrag = new TableColumn(this, "fpOPBetrag");
            aIBAN = new TableColumn(this, "aIBAN");
            aSWIFT = new TableColumn(this, "aSWIFT");
        }
    }
}
