/*
 * Describes the druckbeleg table to DatabaseLibrary's data access layer. Each column is a readonly
 * TableColumn field, created in the constructor with this table as owner and the column's database
 * name. The table name "druckbeleg" and the caller's alias go to the Table base constructor, which
 * runs before any column is built. So every TableColumn is handed a table that already has its
 * name and alias. Code refers to columns through the fields, but the string passed to each
 * TableColumn is the column name, and in several cases the two differ. Unlike DruckbelegstammTable
 * and the other tables beside it, this constructor sets neither primaryKey nor autoInc.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>The <c>druckbeleg</c> table.</summary>
    public sealed class DruckbelegTable : Table {
        /// <summary>The <c>DruckBelegSessionID</c> column.</summary>
        public readonly TableColumn DruckBelegSessionID;
        /// <summary>The <c>BelegPositionsID</c> column.</summary>
        public readonly TableColumn BelegPositionsID;
        /// <summary>The <c>Positionsnummer</c> column.</summary>
        public readonly TableColumn Positionsnummer;
        /// <summary>The <c>aPositionsnummerAnzeige</c> column.</summary>
        public readonly TableColumn aPositionsnummerAnzeige;
        /// <summary>The <c>aPositionsTyp</c> column.</summary>
        public readonly TableColumn aPositionsTyp;
        /// <summary>The <c>VariantenID</c> column.</summary>
        public readonly TableColumn VariantenID;
        /// <summary>The <c>aArtikelnummer</c> column.</summary>
        public readonly TableColumn aArtikelnummer;
        /// <summary>The <c>aArtikelnummer2</c> column.</summary>
        public readonly TableColumn aArtikelnummer2;
        /// <summary>The <c>aBezeichnung1</c> column.</summary>
        public readonly TableColumn aBezeichnung1;
        /// <summary>The <c>aBezeichnung2</c> column.</summary>
        public readonly TableColumn aBezeichnung2;
        /// <summary>The <c>aEinheit</c> column.</summary>
        public readonly TableColumn aEinheit;
        /// <summary>The <c>fpEinzelpreis</c> column.</summary>
        public readonly TableColumn fpEinzelpreis;
        /// <summary>The <c>fpEinzelpreisPro</c> column.</summary>
        public readonly TableColumn fpEinzelpreisPro;
        /// <summary>The <c>fpMenge</c> column.</summary>
        public readonly TableColumn fpMenge;
        /// <summary>The <c>fpGesamtpreis</c> column.</summary>
        public readonly TableColumn fpGesamtpreis;
        /// <summary>The <c>fpRabatt</c> column.</summary>
        public readonly TableColumn fpRabatt;
        /// <summary>The <c>aText1</c> column.</summary>
        public readonly TableColumn aText1;
        /// <summary>The <c>aText2</c> column.</summary>
        public readonly TableColumn aText2;
        /// <summary>The <c>aFormatTyp</c> column.</summary>
        public readonly TableColumn aFormatTyp;
        /// <summary>The <c>xTeilsumme</c> column.</summary>
        public readonly TableColumn xTeilsumme;
        /// <summary>The <c>bZusammenhalten</c> column.</summary>
        public readonly TableColumn bZusammenhalten;
        /// <summary>The <c>bChargentabelleAnzeigen</c> column.</summary>
        public readonly TableColumn bChargentabelleAnzeigen;
        /// <summary>The <c>bSkonto</c> column.</summary>
        public readonly TableColumn bSkonto;
        /// <summary>The <c>aBestellnummer</c> column.</summary>
        public readonly TableColumn aBestellnummer;
        /// <summary>The <c>aQuellzeile</c> column.</summary>
        public readonly TableColumn aQuellzeile;
        /// <summary>The <c>aKundenpositionsnummer</c> column.</summary>
        public readonly TableColumn aKundenpositionsnummer;
        /// <summary>The <c>dateFaellig</c> column.</summary>
        public readonly TableColumn dateFaellig;
        /// <summary>The <c>dateFaellig2</c> column.</summary>
        public readonly TableColumn dateFaellig2;
        /// <summary>The <c>aAlternativ</c> column.</summary>
        public readonly TableColumn aAlternativ;
        /// <summary>The <c>aLieferanschrift</c> column.</summary>
        public readonly TableColumn aLieferanschrift;
        /// <summary>The <c>aObjekt</c> column.</summary>
        public readonly TableColumn aObjekt;
        /// <summary>The <c>aProjekt</c> column.</summary>
        public readonly TableColumn aProjekt;
        /// <summary>The <c>aBereitsgeliefert</c> column.</summary>
        public readonly TableColumn aBereitsgeliefert;
        /// <summary>The <c>aLagerbereich</c> column.</summary>
        public readonly TableColumn aLagerbereich;
        /// <summary>The <c>aLagerplatz</c> column.</summary>
        public readonly TableColumn aLagerplatz;
        /// <summary>The <c>blobBild</c> column.</summary>
        public readonly TableColumn BlobBild;
        /// <summary>The <c>aZeichnungsnummer</c> column.</summary>
        public readonly TableColumn aZeichnungsnummer;
        /// <summary>The <c>aZugeordneterGP</c> column.</summary>
        public readonly TableColumn aZugeordneterGP;
        /// <summary>The <c>aTransportart</c> column.</summary>
        public readonly TableColumn aTransportart;
        /// <summary>The <c>aTransportdienst</c> column.</summary>
        public readonly TableColumn aTransportdienst;
        /// <summary>The <c>aLieferbedingung</c> column.</summary>
        public readonly TableColumn aLieferbedingung;
        /// <summary>The <c>aVersandinfo</c> column.</summary>
        public readonly TableColumn aVersandinfo;
        /// <summary>The <c>aPaketnummer</c> column.</summary>
        public readonly TableColumn aPaketnummer;
        /// <summary>The <c>aTransportversicherung</c> column.</summary>
        public readonly TableColumn aTransportversicherung;
        /// <summary>The <c>BelegNr2</c> column.</summary>
        public readonly TableColumn BelegNr2;
        /// <summary>The <c>Version</c> column.</summary>
        public readonly TableColumn Version;
        /// <summary>The <c>aVersion</c> column.</summary>
        public readonly TableColumn aVersion;
        /// <summary>The <c>dateVersionVon</c> column.</summary>
        public readonly TableColumn dateVersionVon;
        /// <summary>The <c>aAnschriftTyp</c> column.</summary>
        public readonly TableColumn aAnschriftTyp;
        /// <summary>The <c>aIntraLand</c> column.</summary>
        public readonly TableColumn aIntraLand;
        /// <summary>The <c>aIntraRegion</c> column.</summary>
        public readonly TableColumn aIntraRegion;
        /// <summary>The <c>aWarennummer</c> column.</summary>
        public readonly TableColumn aWarennummer;
        /// <summary>The <c>fpGesamtgewicht</c> column.</summary>
        public readonly TableColumn fpGesamtgewicht;
        /// <summary>The <c>aGewichtEinheit</c> column.</summary>
        public readonly TableColumn aGewichtEinheit;
        /// <summary>The <c>aAngebotsnummer</c> column.</summary>
        public readonly TableColumn aAngebotsnummer;
        /// <summary>The <c>aEntsprichtEinheit</c> column.</summary>
        public readonly TableColumn aEntsprichtEinheit;
        /// <summary>The <c>fpEntsprichtMenge</c> column.</summary>
        public readonly TableColumn fpEntsprichtMenge;
        /// <summary>The <c>fpEntsprichtEinzelpreis</c> column.</summary>
        public readonly TableColumn fpEntsprichtEinzelpreis;
        /// <summary>The <c>aEinzelpreisProEinheit</c> column.</summary>
        public readonly TableColumn aEinzelpreisProEinheit;
        /// <summary>The <c>aKundenartikelnummer</c> column.</summary>
        public readonly TableColumn aKundenartikelnummer;
        /// <summary>The <c>aAnsprechpartner</c> column.</summary>
        public readonly TableColumn aAnsprechpartner;
        /// <summary>The <c>UserID</c> column.</summary>
        public readonly TableColumn UserID;
        /// <summary>The <c>aAbrufGesamtmenge</c> column.</summary>
        public readonly TableColumn aAbrufGesamtmenge;
        /// <summary>The <c>aAbgerufeneMenge</c> column.</summary>
        public readonly TableColumn aAbgerufeneMenge;
        /// <summary>The <c>aFA_Bemerkung</c> column.</summary>
        public readonly TableColumn aFABemerkung;
        /// <summary>The <c>aArtikelnummer1Grafikpfad</c> column.</summary>
        public readonly TableColumn aArtikelnummer1Grafikpfad;
        /// <summary>The <c>aArtikelnummer2Grafikpfad</c> column.</summary>
        public readonly TableColumn aArtikelnummer2Grafikpfad;
        /// <summary>The <c>aBezeichnung1Grafikpfad</c> column.</summary>
        public readonly TableColumn aBezeichnung1Grafikpfad;
        /// <summary>The <c>aBezeichnung2Grafikpfad</c> column.</summary>
        public readonly TableColumn aBezeichnung2Grafikpfad;
        /// <summary>The <c>aBestellnummer4BC</c> column.</summary>
        public readonly TableColumn aBestellnummer4BC;
        /// <summary>The <c>aBestellnummerGrafikpfad</c> column.</summary>
        public readonly TableColumn aBestellnummerGrafikpfad;
        /// <summary>The <c>aZeichnungsnummer4BC</c> column.</summary>
        public readonly TableColumn aZeichnungsnummer4BC;
        /// <summary>The <c>aZeichnungsnummerGrafikpfad</c> column.</summary>
        public readonly TableColumn aZeichnungsnummerGrafikpfad;
        /// <summary>The <c>aPosSteuerSchluessel</c> column.</summary>
        public readonly TableColumn aPosSteuerSchluessel;
        /// <summary>The <c>aBelegnummer1_4BC</c> column.</summary>
        public readonly TableColumn aBelegnummer14BC;
        /// <summary>The <c>aBelegnummer1_Grafikpfad</c> column.</summary>
        public readonly TableColumn aBelegnummer1Grafikpfad;
        /// <summary>The <c>aBelegnummer2_4BC</c> column.</summary>
        public readonly TableColumn aBelegnummer24BC;
        /// <summary>The <c>aBelegnummer2_Grafikpfad</c> column.</summary>
        public readonly TableColumn aBelegnummer2Grafikpfad;

        /// <summary>Constructs the <see cref="DruckbelegTable"/>.</summary>
        /// <param name="alias">Table alias.</param>
        public DruckbelegTable(string alias) : base("druckbeleg", alias) {
            // Each field is readonly, so this constructor is the only place it can be assigned,
            // and a column left out here would stay null for the life of the object. Every
            // TableColumn gets this table as its first argument while the constructor is still
            // running, so fields assigned further down are still null at that moment.
            // DruckBelegSessionID is the column name that DruckbelegstammTable uses as its
            // auto-increment primary key. Here it is assigned to neither primaryKey nor autoInc,
            // so the key settings stay as the Table base class leaves them.
            DruckBelegSessionID = new TableColumn(this, "DruckBelegSessionID");
            // The field name and the column string are identical here and for most columns below.
            // Where they differ, the string decides which database column is meant, and the field
            // name only decides how code refers to it.
            BelegPositionsID = new TableColumn(this, "BelegPositionsID");
            Positionsnummer = new TableColumn(this, "Positionsnummer");
            aPositionsnummerAnzeige = new TableColumn(this, "aPositionsnummerAnzeige");
            aPositionsTyp = new TableColumn(this, "aPositionsTyp");
            VariantenID = new TableColumn(this, "VariantenID");
            aArtikelnummer = new TableColumn(this, "aArtikelnummer");
            aArtikelnummer2 = new TableColumn(this, "aArtikelnummer2");
            aBezeichnung1 = new TableColumn(this, "aBezeichnung1");
            aBezeichnung2 = new TableColumn(this, "aBezeichnung2");
            aEinheit = new TableColumn(this, "aEinheit");
            // fpEinzelpreis through fpRabatt are five consecutive columns sharing the fp prefix.
            // Like every column here, they are registered by name alone: no type is passed to
            // TableColumn, so this class says nothing about the values they hold.
            fpEinzelpreis = new TableColumn(this, "fpEinzelpreis");
            fpEinzelpreisPro = new TableColumn(this, "fpEinzelpreisPro");
            fpMenge = new TableColumn(this, "fpMenge");
            fpGesamtpreis = new TableColumn(this, "fpGesamtpreis");
            fpRabatt = new TableColumn(this, "fpRabatt");
            aText1 = new TableColumn(this, "aText1");
            aText2 = new TableColumn(this, "aText2");
            aFormatTyp = new TableColumn(this, "aFormatTyp");
            // The columns are created in the same order as the fields are declared above, which
            // keeps the two lists easy to compare when a column is added or removed.
            xTeilsumme = new TableColumn(this, "xTeilsumme");
            bZusammenhalten = new TableColumn(this, "bZusammenhalten");
            bChargentabelleAnzeigen = new TableColumn(this, "bChargentabelleAnzeigen");
            bSkonto = new TableColumn(this, "bSkonto");
            aBestellnummer = new TableColumn(this, "aBestellnummer");
            aQuellzeile = new TableColumn(this, "aQuellzeile");
            aKundenpositionsnummer = new TableColumn(this, "aKundenpositionsnummer");
            // Paired names such as dateFaellig and dateFaellig2, or aArtikelnummer and
            // aArtikelnummer2 earlier, are separate TableColumn objects with no link between them
            // in this class.
            dateFaellig = new TableColumn(this, "dateFaellig");
            dateFaellig2 = new TableColumn(this, "dateFaellig2");
            aAlternativ = new TableColumn(this, "aAlternativ");
            aLieferanschrift = new TableColumn(this, "aLieferanschrift");
            aObjekt = new TableColumn(this, "aObjekt");
            aProjekt = new TableColumn(this, "aProjekt");
            aBereitsgeliefert = new TableColumn(this, "aBereitsgeliefert");
            aLagerbereich = new TableColumn(this, "aLagerbereich");
            aLagerplatz = new TableColumn(this, "aLagerplatz");
            // The field is BlobBild, but the column string is "blobBild" with a lower-case b.
            // DruckbelegstammTable uses the same spelling, so both tables refer to a column named
            // blobBild.
            BlobBild = new TableColumn(this, "blobBild");
            aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            aZugeordneterGP = new TableColumn(this, "aZugeordneterGP");
            aTransportart = new TableColumn(this, "aTransportart");
            aTransportdienst = new TableColumn(this, "aTransportdienst");
            aLieferbedingung = new TableColumn(this, "aLieferbedingung");
            aVersandinfo = new TableColumn(this, "aVersandinfo");
            aPaketnummer = new TableColumn(this, "aPaketnummer");
            aTransportversicherung = new TableColumn(this, "aTransportversicherung");
            BelegNr2 = new TableColumn(this, "BelegNr2");
            // Version and aVersion are two distinct columns whose names differ only by the prefix.
            // Swapping the two strings would silently map each field to the other column, and
            // nothing here would catch it.
            Version = new TableColumn(this, "Version");
            aVersion = new TableColumn(this, "aVersion");
            dateVersionVon = new TableColumn(this, "dateVersionVon");
            aAnschriftTyp = new TableColumn(this, "aAnschriftTyp");
            aIntraLand = new TableColumn(this, "aIntraLand");
            aIntraRegion = new TableColumn(this, "aIntraRegion");
            aWarennummer = new TableColumn(this, "aWarennummer");
            // fpGesamtgewicht and aGewichtEinheit are separate columns. Nothing in this class ties
            // a value in one to a value in the other.
            fpGesamtgewicht = new TableColumn(this, "fpGesamtgewicht");
            aGewichtEinheit = new TableColumn(this, "aGewichtEinheit");
            aAngebotsnummer = new TableColumn(this, "aAngebotsnummer");
            aEntsprichtEinheit = new TableColumn(this, "aEntsprichtEinheit");
            fpEntsprichtMenge = new TableColumn(this, "fpEntsprichtMenge");
            fpEntsprichtEinzelpreis = new TableColumn(this, "fpEntsprichtEinzelpreis");
            // aEinzelpreisProEinheit is a different column from fpEinzelpreisPro declared earlier.
            // The strings differ in both prefix and ending, so mixing them up while editing would
            // point a field at the wrong column.
            aEinzelpreisProEinheit = new TableColumn(this, "aEinzelpreisProEinheit");
            aKundenartikelnummer = new TableColumn(this, "aKundenartikelnummer");
            aAnsprechpartner = new TableColumn(this, "aAnsprechpartner");
            // DruckbelegstammTable and DruckerparamTable also declare a UserID column. Each table
            // object creates its own TableColumn for it, so the three are separate objects bound
            // to different tables and aliases.
            UserID = new TableColumn(this, "UserID");
            aAbrufGesamtmenge = new TableColumn(this, "aAbrufGesamtmenge");
            aAbgerufeneMenge = new TableColumn(this, "aAbgerufeneMenge");
            // The field aFABemerkung leaves out the underscore that the column name aFA_Bemerkung
            // contains. Code uses the field, and the database sees the string.
            aFABemerkung = new TableColumn(this, "aFA_Bemerkung");
            // Most of the remaining columns are built on an existing column name. These include
            // aArtikelnummer1Grafikpfad and aArtikelnummer2Grafikpfad, aBezeichnung1Grafikpfad and
            // aBezeichnung2Grafikpfad, and the 4BC and Grafikpfad variants of aBestellnummer,
            // aZeichnungsnummer and two Belegnummer names. Each is an independent column, and
            // nothing in this class connects it to the column its name is built on.
            aArtikelnummer1Grafikpfad = new TableColumn(this, "aArtikelnummer1Grafikpfad");
            aArtikelnummer2Grafikpfad = new TableColumn(this, "aArtikelnummer2Grafikpfad");
            aBezeichnung1Grafikpfad = new TableColumn(this, "aBezeichnung1Grafikpfad");
            aBezeichnung2Grafikpfad = new TableColumn(this, "aBezeichnung2Grafikpfad");
            aBestellnummer4BC = new TableColumn(this, "aBestellnummer4BC");
            aBestellnummerGrafikpfad = new TableColumn(this, "aBestellnummerGrafikpfad");
            aZeichnungsnummer4BC = new TableColumn(this, "aZeichnungsnummer4BC");
            aZeichnungsnummerGrafikpfad = new TableColumn(this, "aZeichnungsnummerGrafikpfad");
            aPosSteuerSchluessel = new TableColumn(this, "aPosSteuerSchluessel");
            // The last four database names contain an underscore (aBelegnummer1_4BC,
            // aBelegnummer1_Grafikpfad, aBelegnummer2_4BC, aBelegnummer2_Grafikpfad) that the
            // field names leave out. As a result, aBelegnummer14BC reads as one run of digits in
            // code, and a text search for the database name finds only these strings, not the
            // places where the field is used.
            aBelegnummer14BC = new TableColumn(this, "aBelegnummer1_4BC");
            aBelegnummer1Grafikpfad = new TableColumn(this, "aBelegnummer1_Grafikpfad");
            aBelegnummer24BC = new TableColumn(this, "aBelegnummer2_4BC");
            // This is the last column, and the constructor sets nothing after it. An instance
            // therefore holds the table name, the alias and these column objects, with no further
            // state from this class.
            aBelegnummer2Grafikpfad = new TableColumn(this, "aBelegnummer2_Grafikpfad");
        }
    }
}
