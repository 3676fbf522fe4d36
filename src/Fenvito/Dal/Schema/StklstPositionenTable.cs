/*
 * Describes the database table stklst_positionen for the DatabaseLibrary data layer. The
 * constructor passes the fixed table name and a caller-chosen alias to the Table base. It then
 * creates one TableColumn per column, each bound to this instance, and stores them in readonly
 * fields. Stklst_PosID is registered as primaryKey, and autoInc is set to true on the base. Each
 * instance builds its own column objects, so two instances with different aliases hold separate
 * TableColumn objects for the same table.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StklstPositionenTable : Table
    {
        /// <summary>
        /// The string passed to each TableColumn is the column name. It does not always match the
        /// field name: StklstPosID maps to Stklst_PosID, for example.
        /// </summary>
        public readonly TableColumn StklstPosID;
        public readonly TableColumn StuecklistenID;
        public readonly TableColumn Position;
        public readonly TableColumn ArtikelID;
        public readonly TableColumn aArtikelnummer;
        public readonly TableColumn Art;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn fpMenge;
        public readonly TableColumn fpEPMenge;
        public readonly TableColumn fpEK;
        public readonly TableColumn fpEinzelpreis;
        public readonly TableColumn fpGesamtpreis;
        public readonly TableColumn DeziLohnminuten;
        public readonly TableColumn TRichText;
        public readonly TableColumn KostentraegerID;
        public readonly TableColumn KostenstelleID;
        public readonly TableColumn StSchlVK;
        public readonly TableColumn LagerplatzID;
        public readonly TableColumn SerialChargenType;
        public readonly TableColumn Dsz;
        public readonly TableColumn aZeichnungsNummer;
        public readonly TableColumn aZeichnungsVersion;
        public readonly TableColumn dateZeichnungsDatum;
        public readonly TableColumn aBeschreibung2;
        public readonly TableColumn EKFaktorID;
        public readonly TableColumn EinheitID;
        public readonly TableColumn eEinheitModus;
        
        /// <summary>
        /// Only the alias varies between instances. The table name handed to the base is fixed.
        /// </summary>
        public StklstPositionenTable(string alias):base("stklst_positionen", alias)
        {
            StklstPosID = new TableColumn(this, "Stklst_PosID");
            // The key column is created before it is assigned here. Until then the readonly field
            // would still be null.
            primaryKey = StklstPosID;
			autoInc = true;
            StuecklistenID = new TableColumn(this, "StuecklistenID");
            Position = new TableColumn(this, "Position");
            ArtikelID = new TableColumn(this, "ArtikelID");
            aArtikelnummer = new TableColumn(this, "aArtikelnummer");
            Art = new TableColumn(this, "Art");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            fpMenge = new TableColumn(this, "fpMenge");
            fpEPMenge = new TableColumn(this, "fpEPMenge");
            fpEK = new TableColumn(this, "fpEK");
            fpEinzelpreis = new TableColumn(this, "fpEinzelpreis");
            fpGesamtpreis = new TableColumn(this, "fpGesamtpreis");
            // Column names differ from the field names here: deziLohnminuten, tRichText, StSchl_VK
            // and DSZ.
            DeziLohnminuten = new TableColumn(this, "deziLohnminuten");
            TRichText = new TableColumn(this, "tRichText");
            KostentraegerID = new TableColumn(this, "KostentraegerID");
            KostenstelleID = new TableColumn(this, "KostenstelleID");
            StSchlVK = new TableColumn(this, "StSchl_VK");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            SerialChargenType = new TableColumn(this, "SerialChargenType");
            Dsz = new TableColumn(this, "DSZ");
            aZeichnungsNummer = new TableColumn(this, "aZeichnungsNummer");
            aZeichnungsVersion = new TableColumn(this, "aZeichnungsVersion");
            dateZeichnungsDatum = new TableColumn(this, "dateZeichnungsDatum");
            aBeschreibung2 = new TableColumn(this, "aBeschreibung2");
            EKFaktorID = new TableColumn(this, "EKFaktorID");
            EinheitID = new TableColumn(this, "EinheitID");
            eEinheitModus = new TableColumn(this, "eEinheitModus");
        }
    }
}
