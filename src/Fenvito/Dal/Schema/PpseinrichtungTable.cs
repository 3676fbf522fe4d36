/*
 * Maps the ppseinrichtung table: forty-six columns, declared and constructed in the same order,
 * each a TableColumn bound to this instance under the alias given to the constructor. Unlike most
 * schema classes alongside it, the constructor assigns neither primaryKey nor autoInc, although an
 * EinrichtungID column exists. For several fields the column string differs from the field name in
 * the case of its first letter, so the string, not the field, decides which column is meant. Code
 * that needs this table's key cannot take it from primaryKey here.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PpseinrichtungTable : Table
    {
        public readonly TableColumn FarbeMat;
        public readonly TableColumn FarbeRes;
        public readonly TableColumn FarbeBG;
        public readonly TableColumn bAutoeinlagern;
        public readonly TableColumn bAutoeinlagernBDE;
        public readonly TableColumn GreenHigh;
        public readonly TableColumn GreenMedium;
        public readonly TableColumn RedMedium;
        public readonly TableColumn bTermDel;
        public readonly TableColumn bDispoDel;
        public readonly TableColumn AblaufAngebot;
        public readonly TableColumn AblaufAngebotWE;
        public readonly TableColumn AblaufWunschende;
        public readonly TableColumn AblaufWunschendeWE;
        public readonly TableColumn TechnologieStartStatus;
        public readonly TableColumn ProduktionslistenAnzeigeStart;
        public readonly TableColumn bAutoAuslagern;
        public readonly TableColumn xDruckoption;
        public readonly TableColumn xTechDruckOption;
        public readonly TableColumn fpMaterialZuschlag;
        public readonly TableColumn fpMaschineZuschlag;
        public readonly TableColumn fpLohnZuschlag;
        public readonly TableColumn fpFremdleistungZuschlag;
        public readonly TableColumn bArchivToArtikelstamm;
        public readonly TableColumn Staffelnummer;
        public readonly TableColumn Optionen;
        public readonly TableColumn FarbeTech;
        public readonly TableColumn FarbeArb;
        public readonly TableColumn FarbeEntMat;
        public readonly TableColumn xFADruckOption;
        public readonly TableColumn MaxZeitEinheit;
        public readonly TableColumn eBezugInProdListe;
        public readonly TableColumn eTerminierungSchema;
        public readonly TableColumn eDispositionSchema;
        public readonly TableColumn eFaSchnellDruck;
        public readonly TableColumn Optionen2;
        public readonly TableColumn aFLnotiz;
        public readonly TableColumn eInventurSchema;
        public readonly TableColumn EinrichtungID;
        public readonly TableColumn bTeilbestellungen;
        public readonly TableColumn bGrobterminierung;
        public readonly TableColumn VersionHash;
        public readonly TableColumn eLagerhaltungsstrategie;
        public readonly TableColumn bKwTerminierung;
        public readonly TableColumn KwVorlauf;
        public readonly TableColumn bLeitstandAnzeigen;
        /// <summary>
        /// All forty-six readonly fields must be set in this constructor, because C# allows no
        /// assignment to them elsewhere. A field left out here stays null for every instance.
        /// </summary>
        public PpseinrichtungTable(string alias) : base("ppseinrichtung", alias)
        {
			FarbeMat = new TableColumn(this, "FarbeMat");
			FarbeRes = new TableColumn(this, "FarbeRes");
			FarbeBG = new TableColumn(this, "FarbeBG");
			bAutoeinlagern = new TableColumn(this, "bAutoeinlagern");
			bAutoeinlagernBDE = new TableColumn(this, "bAutoeinlagernBDE");
			// The three fields GreenHigh, GreenMedium and RedMedium start with a capital, while
			// their column strings start lowercase ("greenHigh", "greenMedium", "redMedium").
			// Queries use the strings.
			GreenHigh = new TableColumn(this, "greenHigh");
			GreenMedium = new TableColumn(this, "greenMedium");
			RedMedium = new TableColumn(this, "redMedium");
			bTermDel = new TableColumn(this, "bTermDel");
			bDispoDel = new TableColumn(this, "bDispoDel");
			// The same case difference holds for the four Ablauf fields, TechnologieStartStatus
			// and ProduktionslistenAnzeigeStart: each field is capitalised and its column string
			// is not.
			AblaufAngebot = new TableColumn(this, "ablaufAngebot");
			AblaufAngebotWE = new TableColumn(this, "ablaufAngebotWE");
			AblaufWunschende = new TableColumn(this, "ablaufWunschende");
			AblaufWunschendeWE = new TableColumn(this, "ablaufWunschendeWE");
			TechnologieStartStatus = new TableColumn(this, "technologieStartStatus");
			ProduktionslistenAnzeigeStart = new TableColumn(this, "produktionslistenAnzeigeStart");
			bAutoAuslagern = new TableColumn(this, "bAutoAuslagern");
			xDruckoption = new TableColumn(this, "xDruckoption");
			xTechDruckOption = new TableColumn(this, "xTechDruckOption");
			fpMaterialZuschlag = new TableColumn(this, "fpMaterialZuschlag");
			fpMaschineZuschlag = new TableColumn(this, "fpMaschineZuschlag");
			fpLohnZuschlag = new TableColumn(this, "fpLohnZuschlag");
			fpFremdleistungZuschlag = new TableColumn(this, "fpFremdleistungZuschlag");
			bArchivToArtikelstamm = new TableColumn(this, "bArchivToArtikelstamm");
			Staffelnummer = new TableColumn(this, "Staffelnummer");
			// Optionen and Optionen2 are two separate columns with separate TableColumn objects.
			Optionen = new TableColumn(this, "Optionen");
			FarbeTech = new TableColumn(this, "FarbeTech");
			FarbeArb = new TableColumn(this, "FarbeArb");
			FarbeEntMat = new TableColumn(this, "FarbeEntMat");
			xFADruckOption = new TableColumn(this, "xFADruckOption");
			MaxZeitEinheit = new TableColumn(this, "MaxZeitEinheit");
			eBezugInProdListe = new TableColumn(this, "eBezugInProdListe");
			eTerminierungSchema = new TableColumn(this, "eTerminierungSchema");
			eDispositionSchema = new TableColumn(this, "eDispositionSchema");
			eFaSchnellDruck = new TableColumn(this, "eFaSchnellDruck");
			Optionen2 = new TableColumn(this, "Optionen2");
			aFLnotiz = new TableColumn(this, "aFLnotiz");
			eInventurSchema = new TableColumn(this, "eInventurSchema");
			// EinrichtungID is built like every other column here and is not stored in primaryKey.
			EinrichtungID = new TableColumn(this, "EinrichtungID");
			bTeilbestellungen = new TableColumn(this, "bTeilbestellungen");
			bGrobterminierung = new TableColumn(this, "bGrobterminierung");
			// The column name VersionHash also appears in the postgresqlverbindung table; each
			// table keeps its own TableColumn for it, bound to its own instance.
			VersionHash = new TableColumn(this, "VersionHash");
			eLagerhaltungsstrategie = new TableColumn(this, "eLagerhaltungsstrategie");
			bKwTerminierung = new TableColumn(this, "bKwTerminierung");
			// KwVorlauf maps to "kwVorlauf", lowercase first letter, like the colour-threshold and
			// Ablauf columns above.
			KwVorlauf = new TableColumn(this, "kwVorlauf");
			bLeitstandAnzeigen = new TableColumn(this, "bLeitstandAnzeigen");
        }
    }
}
