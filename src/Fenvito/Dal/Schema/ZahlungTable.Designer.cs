using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZahlungTable : Table
    {
        public readonly TableColumn ZahlungID;
        public readonly TableColumn BuchungID;
        public readonly TableColumn SachKontoID;
        public readonly TableColumn aDateiname;
        public readonly TableColumn LfdNummer;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn fpGesamtBetrag;
        public readonly TableColumn dateFaellig;
        public readonly TableColumn dateErstellt;
        public readonly TableColumn dateVerbucht;
        public readonly TableColumn eZahlungsart;
        public readonly TableColumn bVerbucht;
        public readonly TableColumn eHerkunft;
        public readonly TableColumn Kontonummer;
        public readonly TableColumn bLz;
        public readonly TableColumn AnzahlC;
        public readonly TableColumn GesamtBLZ;
        public readonly TableColumn GesamtKontoNr;
        public readonly TableColumn aFirmenname2;
        public readonly TableColumn aFirmenname;
        public readonly TableColumn WaehrungID;
        public readonly TableColumn fpZahlungsKurs;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aIBAN;
        public readonly TableColumn aSWIFT;
        public readonly TableColumn MsgID;

        public ZahlungTable(string alias)
            : base("zahlung", alias)
        {
            ZahlungID = new TableColumn(this, "ZahlungID");
            primaryKey = ZahlungID;
            autoInc = true;
            BuchungID = new TableColumn(this, "BuchungID");
            SachKontoID = new TableColumn(this, "SachKontoID");
            aDateiname = new TableColumn(this, "aDateiname");
            LfdNummer = new TableColumn(this, "LfdNummer");
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            fpGesamtBetrag = new TableColumn(this, "fpGesamtBetrag");
            dateFaellig = new TableColumn(this, "dateFaellig");
            dateErstellt = new TableColumn(this, "dateErstellt");
            dateVerbucht = new TableColumn(this, "dateVerbucht");
            eZahlungsart = new TableColumn(this, "eZahlungsart");
            bVerbucht = new TableColumn(this, "bVerbucht");
            eHerkunft = new TableColumn(this, "eHerkunft");
            Kontonummer = new TableColumn(this, "Kontonummer");
            bLz = new TableColumn(this, "BLZ");
            AnzahlC = new TableColumn(this, "AnzahlC");
            GesamtBLZ = new TableColumn(this, "GesamtBLZ");
            GesamtKontoNr = new TableColumn(this, "GesamtKontoNr");
            aFirmenname2 = new TableColumn(this, "aFirmenname2");
            aFirmenname = new TableColumn(this, "aFirmenname");
            WaehrungID = new TableColumn(this, "WaehrungID");
            fpZahlungsKurs = new TableColumn(this, "fpZahlungsKurs");
            VersionHash = new TableColumn(this, "VersionHash");
            aIBAN = new TableColumn(this, "aIBAN");
            aSWIFT = new TableColumn(this, "aSWIFT");
            MsgID = new TableColumn(this, "MsgID");
        }
    }
}
