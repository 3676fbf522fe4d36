using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZahlverkehreinrichtungTable : Table
    {
        public readonly TableColumn ZVEinrichtungID;
        public readonly TableColumn eZahlvorschlag;
        public readonly TableColumn bSkontoabzug;
        public readonly TableColumn Zahlrhythmus;
        public readonly TableColumn Vorlauftage;
        public readonly TableColumn bOPzusammenfassen;
        public readonly TableColumn bVZwKundenNr;
        public readonly TableColumn bVZweckAutomatisch;
        public readonly TableColumn bVZwBelegNr;
        public readonly TableColumn bVZwBelegDatum;
        public readonly TableColumn bVZwBetrag;
        public readonly TableColumn bVZwSkonto;
        public readonly TableColumn bAWVMeldung;
        public readonly TableColumn fpAWVMeldegrenze;
        public readonly TableColumn WaehrungID;
        public readonly TableColumn Bundeslandnummer;
        public readonly TableColumn Firmennummer;
        public readonly TableColumn VersionHash;

        public ZahlverkehreinrichtungTable(string alias)
            : base("zahlverkehreinrichtung", alias)
        {
            ZVEinrichtungID = new TableColumn(this, "ZVEinrichtungID");
            primaryKey = ZVEinrichtungID;
            autoInc = true;
            eZahlvorschlag = new TableColumn(this, "eZahlvorschlag");
            bSkontoabzug = new TableColumn(this, "bSkontoabzug");
            Zahlrhythmus = new TableColumn(this, "Zahlrhythmus");
            Vorlauftage = new TableColumn(this, "Vorlauftage");
            bOPzusammenfassen = new TableColumn(this, "bOPzusammenfassen");
            bVZwKundenNr = new TableColumn(this, "bVZwKundenNr");
            bVZweckAutomatisch = new TableColumn(this, "bVZweckAutomatisch");
            bVZwBelegNr = new TableColumn(this, "bVZwBelegNr");
            bVZwBelegDatum = new TableColumn(this, "bVZwBelegDatum");
            bVZwBetrag = new TableColumn(this, "bVZwBetrag");
            bVZwSkonto = new TableColumn(this, "bVZwSkonto");
            bAWVMeldung = new TableColumn(this, "bAWVMeldung");
            fpAWVMeldegrenze = new TableColumn(this, "fpAWVMeldegrenze");
            WaehrungID = new TableColumn(this, "WaehrungID");
            Bundeslandnummer = new TableColumn(this, "Bundeslandnummer");
            Firmennummer = new TableColumn(this, "Firmennummer");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
