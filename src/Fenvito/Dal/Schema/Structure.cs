/*
 * Describes a set of database tables as typed objects, so other code can refer to a table and its
 * columns through fields rather than loose strings. Each class passes its fixed table name and a
 * caller-chosen alias to the Table base constructor, then builds one TableColumn per column,
 * handing it this instance and the column name as a string. Within each constructor the key column
 * is built first and assigned to the inherited primaryKey field, and most classes then set the
 * inherited autoInc flag before the remaining columns. All column fields are readonly, so each
 * instance creates its own column objects once, during construction.
 */
using DatabaseLibrary.Dal;
using System;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Maps the "abteilung" table; unlike most classes here it never assigns autoInc, so that
    /// inherited flag keeps whatever value the Table base gives it.
    /// </summary>
    public sealed class AbteilungTable : Table
    {
        /// <summary>
        /// Holds the key column; the constructor also stores this same object in primaryKey, so
        /// both references point to one TableColumn.
        /// </summary>
        public readonly TableColumn AbtID;
        public readonly TableColumn aAbtName;

        /// <summary>
        /// The alias comes from the caller and goes unchanged to the base together with the fixed
        /// table name; two instances built with different aliases get separate column objects.
        /// </summary>
        public AbteilungTable(string alias) : base("abteilung", alias)
        {
            AbtID = new TableColumn(this, "AbtID");
            // primaryKey is assigned only after AbtID is constructed; moving it above the line
            // before would store null, because the readonly field is still unassigned at that
            // point.
            primaryKey = AbtID;

            aAbtName = new TableColumn(this, "aAbtName");

        }

    }

    /// <summary>
    /// Maps the "abuparameter" table, with its key stored in primaryKey and autoInc set.
    /// </summary>
    public sealed class AbuparameterTable : Table
    {
        public readonly TableColumn AbuParameterID;
        public readonly TableColumn fpAfaDegressiv;
        public readonly TableColumn bErinnerungswert;
        public readonly TableColumn fpBetragGwg;
        public readonly TableColumn fpKalkulatorischerZinssatz;
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Each column string here matches its field name exactly, so a reader can find the column
        /// by the field's spelling.
        /// </summary>
        public AbuparameterTable(string alias) : base("abuparameter", alias)
        {
            AbuParameterID = new TableColumn(this, "AbuParameterID");
            primaryKey = AbuParameterID;
            // In every class that sets autoInc, it is set right after primaryKey and before any
            // other column is built.
            autoInc = true;

            fpAfaDegressiv = new TableColumn(this, "fpAfaDegressiv");
            bErinnerungswert = new TableColumn(this, "bErinnerungswert");
            fpBetragGwg = new TableColumn(this, "fpBetragGwg");
            fpKalkulatorischerZinssatz = new TableColumn(this, "fpKalkulatorischerZinssatz");


            // A new column needs both a readonly field and an assignment in the constructor; a
            // field declared but never assigned stays null for every instance.
            VersionHash = new TableColumn(this, "VersionHash");

        }

    }

    /// <summary>
    /// Maps the "abweichung" table; every column string here is upper case, so a field's spelling
    /// often differs from what it hands to TableColumn, for example eNddatum passes "ENDDATUM".
    /// </summary>
    public sealed class AbweichungTable : Table
    {
        public readonly TableColumn AbweichungID;
        public readonly TableColumn aAbweichungnummer;
        public readonly TableColumn KnotenID;
        public readonly TableColumn KalenderID;
        public readonly TableColumn Type;
        public readonly TableColumn Startdatum;
        public readonly TableColumn eNddatum;
        public readonly TableColumn Startzeit;
        public readonly TableColumn eNdzeit;
        public readonly TableColumn eStatus;
        public readonly TableColumn aBemerkung;
        /// <summary>
        /// This field is spelled Versionhash, while the other classes in this file that have the
        /// column use VersionHash; the string is "VERSIONHASH".
        /// </summary>
        public readonly TableColumn Versionhash;

        /// <summary>
        /// The string, not the field name, is what TableColumn receives: renaming a field leaves
        /// the column name untouched, while editing a string changes the name given to that column.
        /// </summary>
        public AbweichungTable(string alias) : base("abweichung", alias)
        {
            // AbweichungID passes "ABWEICHUNGID" and becomes both the key and primaryKey before
            // autoInc is set.
            AbweichungID = new TableColumn(this, "ABWEICHUNGID");
            primaryKey = AbweichungID;
            autoInc = true;

            aAbweichungnummer = new TableColumn(this, "AABWEICHUNGNUMMER");
            KnotenID = new TableColumn(this, "KNOTENID");
            KalenderID = new TableColumn(this, "KALENDERID");
            Type = new TableColumn(this, "TYPE");
            Startdatum = new TableColumn(this, "STARTDATUM");
            eNddatum = new TableColumn(this, "ENDDATUM");
            Startzeit = new TableColumn(this, "STARTZEIT");
            eNdzeit = new TableColumn(this, "ENDZEIT");
            eStatus = new TableColumn(this, "ESTATUS");
            aBemerkung = new TableColumn(this, "ABEMERKUNG");
            Versionhash = new TableColumn(this, "VERSIONHASH");

        }

    }

    /// <summary>
    /// Maps the "abzuschreibung" table; its AnlagegutID column passes the same string as the key of
    /// AnlagegutTable, though nothing in this file ties the two objects together.
    /// </summary>
    public sealed class AbzuschreibungTable : Table
    {
        public readonly TableColumn AbZuschreibungID;
        public readonly TableColumn AnlagegutID;
        public readonly TableColumn dateAbZuschreibung;
        public readonly TableColumn fpBetrag;
        public readonly TableColumn fpProzentsatz;
        public readonly TableColumn AbZuschrArtID;
        public readonly TableColumn aAbZuschrGrund;
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Columns are constructed in the order their fields are declared, key first and
        /// VersionHash last.
        /// </summary>
        public AbzuschreibungTable(string alias) : base("abzuschreibung", alias)
        {
            AbZuschreibungID = new TableColumn(this, "AbZuschreibungID"); 
            primaryKey = AbZuschreibungID;
            autoInc = true;

            AnlagegutID = new TableColumn(this, "AnlagegutID");
            dateAbZuschreibung = new TableColumn(this, "dateAbZuschreibung");
            fpBetrag = new TableColumn(this, "fpBetrag");
            fpProzentsatz = new TableColumn(this, "fpProzentsatz");
            AbZuschrArtID = new TableColumn(this, "AbZuschrArtID");
            aAbZuschrGrund = new TableColumn(this, "aAbZuschrGrund");


            VersionHash = new TableColumn(this, "VersionHash");
        }


    }

    /// <summary>
    /// Maps the "aktionen" table with an auto-incremented key set before the other columns.
    /// </summary>
    public sealed class AktionenTable : Table
    {
        public readonly TableColumn AktionsID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn eTyp;
        public readonly TableColumn VorlageID;
        public readonly TableColumn BenutzerReportID;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn KundeID;
        public readonly TableColumn bAnsprechpartner;
        public readonly TableColumn AnspID;

        public AktionenTable(string alias) : base("aktionen", alias)
        {
            AktionsID = new TableColumn(this, "AktionsID");
            primaryKey = AktionsID;
            autoInc = true;

            aBezeichnung = new TableColumn(this, "aBezeichnung");
            eTyp = new TableColumn(this, "eTyp");
            // The field is VorlageID but the string passed is "vorlageID", starting in lower case;
            // changing one does not change the other.
            VorlageID = new TableColumn(this, "vorlageID");
            BenutzerReportID = new TableColumn(this, "BenutzerReportID"); 
            VersionHash = new TableColumn(this, "VersionHash");
            aBemerkung = new TableColumn(this, "aBemerkung"); 
            KundeID = new TableColumn(this, "KundeID"); 
            bAnsprechpartner = new TableColumn(this, "bAnsprechpartner"); 
            AnspID = new TableColumn(this, "AnspID"); 

        }
    }

    /// <summary>
    /// Maps the "aktionsdokumente" table; columns up to DATERUNTO pass upper-case strings, while
    /// aZielVerzeichnis, aPcName and aUser pass mixed-case strings matching their field names.
    /// </summary>
    public sealed class AktionsdokumenteTable : Table
    {
        public readonly TableColumn Id;
        public readonly TableColumn DokumentenID;
        public readonly TableColumn aPfad;
        public readonly TableColumn aDateiname;
        public readonly TableColumn aVerzeichnis;
        public readonly TableColumn aTyp;
        public readonly TableColumn dateErstellt;
        public readonly TableColumn dateGeaendert;
        public readonly TableColumn fpGroesse;
        public readonly TableColumn bMove;
        public readonly TableColumn aQuelle;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn dateRunat;
        public readonly TableColumn dateRunto;
        public readonly TableColumn aZielVerzeichnis;
        public readonly TableColumn aPcName;
        public readonly TableColumn aUser;

        public AktionsdokumenteTable(string alias) : base("aktionsdokumente", alias)
        {
            // The key field is named Id while its column string is "ID".
            Id = new TableColumn(this, "ID"); 
            primaryKey = Id; 
            autoInc = true; 

            DokumentenID = new TableColumn(this, "DOKUMENTENID"); 
            aPfad = new TableColumn(this, "APFAD"); 
            aDateiname = new TableColumn(this, "ADATEINAME"); 
            aVerzeichnis = new TableColumn(this, "AVERZEICHNIS"); 
            aTyp = new TableColumn(this, "ATYP"); 
            dateErstellt = new TableColumn(this, "DATEERSTELLT"); 
            dateGeaendert = new TableColumn(this, "DATEGEAENDERT"); 
            fpGroesse = new TableColumn(this, "FPGROESSE"); 
            bMove = new TableColumn(this, "BMOVE"); 
            aQuelle = new TableColumn(this, "AQUELLE"); 
            aBeschreibung = new TableColumn(this, "ABESCHREIBUNG"); 
            dateRunat = new TableColumn(this, "DATERUNAT"); 
            dateRunto = new TableColumn(this, "DATERUNTO"); 
            // From here on the strings switch from upper case to the same mixed case as the field
            // names.
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis"); 
            aPcName = new TableColumn(this, "aPcName"); 
            aUser = new TableColumn(this, "aUser");


        }

    }

    /// <summary>
    /// Maps the "alternativelohnkosten" table; most column strings are upper case.
    /// </summary>
    public sealed class AlternativelohnkostenTable : Table
    {
        public readonly TableColumn AlohnkostenID;
        public readonly TableColumn PersID;
        public readonly TableColumn ArbeitskraftID;
        public readonly TableColumn fpVkfaktor;
        public readonly TableColumn fpLohnkosten;
        public readonly TableColumn fpVkpreis;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn eTyp;

        public AlternativelohnkostenTable(string alias) : base("alternativelohnkosten", alias)
        {
            AlohnkostenID = new TableColumn(this, "ALOHNKOSTENID");
            primaryKey = AlohnkostenID;
            autoInc = true;

            // PersID is the only column in this class passed in mixed case; the rest use
            // upper-case strings.
            PersID = new TableColumn(this, "PersID");
            ArbeitskraftID = new TableColumn(this, "ARBEITSKRAFTID");
            fpVkfaktor = new TableColumn(this, "FPVKFAKTOR");
            fpLohnkosten = new TableColumn(this, "FPLOHNKOSTEN");
            fpVkpreis = new TableColumn(this, "FPVKPREIS");
            aBezeichnung = new TableColumn(this, "ABEZEICHNUNG");
            eTyp = new TableColumn(this, "ETYP");

        }



    }

    /// <summary>
    /// Maps the "angebotablehnungsgrund" table with just a key and one text column, aBez.
    /// </summary>
    public sealed class AngebotablehnungsgrundTable : Table
    {
        public readonly TableColumn AngebotAblehnungsgrundID;
        public readonly TableColumn aBez;


        public AngebotablehnungsgrundTable(string alias) : base("angebotablehnungsgrund", alias)
        {
            // The key column is constructed, stored in primaryKey and marked with autoInc before
            // aBez is built.
            AngebotAblehnungsgrundID = new TableColumn(this, "AngebotAblehnungsgrundID"); 
            primaryKey = AngebotAblehnungsgrundID; 
            autoInc = true; 

            aBez = new TableColumn(this, "aBez"); 
        }
    }

    /// <summary>
    /// Maps the "angehoerige" table; like AbteilungTable it sets primaryKey but never assigns
    /// autoInc.
    /// </summary>
    public sealed class AngehoerigeTable : Table
    {
        public readonly TableColumn AngehoerID;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn PersID;
        public readonly TableColumn aVorname;
        public readonly TableColumn aNachname;
        public readonly TableColumn aTelefon;
        public readonly TableColumn aEmail;
        public readonly TableColumn dateGebDat;
        public readonly TableColumn aAnmerkungen;
        /// <summary>
        /// aStatus is also a column name in AngehoerstatusTable, but each class builds its own
        /// TableColumn bound to its own table instance, so the two fields are distinct objects.
        /// </summary>
        public readonly TableColumn aStatus;

        public AngehoerigeTable(string alias) : base("angehoerige", alias)
        {
            AngehoerID = new TableColumn(this, "AngehoerID");
            // The key is set here without autoInc, so only primaryKey marks it.
            primaryKey = AngehoerID;

            AnschriftID = new TableColumn(this, "AnschriftID"); 
            PersID = new TableColumn(this, "PersID"); 
            aVorname = new TableColumn(this, "aVorname"); 
            aNachname = new TableColumn(this, "aNachname"); 
            aTelefon = new TableColumn(this, "aTelefon"); 
            aEmail = new TableColumn(this, "aEmail"); 
            dateGebDat = new TableColumn(this, "dateGebDat"); 
            aAnmerkungen = new TableColumn(this, "aAnmerkungen"); 
            aStatus = new TableColumn(this, "aStatus"); 

        }
    }

    /// <summary>
    /// Maps the "angehoerstatus" table with a key and a single status column, again without
    /// autoInc.
    /// </summary>
    public sealed class AngehoerstatusTable : Table
    {
        public readonly TableColumn AngehoerStatusID;
        public readonly TableColumn aStatus;


        public AngehoerstatusTable(string alias) : base("angehoerstatus", alias)
        {
            AngehoerStatusID = new TableColumn(this, "AngehoerStatusID"); 
            primaryKey = AngehoerStatusID; 

            aStatus = new TableColumn(this, "aStatus"); 
        }
    }

    /// <summary>
    /// Maps the "anlagegut" table, the largest class in this file; each of its many fields is built
    /// in the constructor in the same order it is declared.
    /// </summary>
    public sealed class AnlagegutTable : Table
    {
        public readonly TableColumn AnlagegutID;
        public readonly TableColumn KategorieID;
        public readonly TableColumn aInventarNr;
        public readonly TableColumn aSeriennummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn NutzerID;
        public readonly TableColumn NutzerTypID;
        public readonly TableColumn aNutzer;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn fpEinkaufspreis;
        public readonly TableColumn fpANK;
        public readonly TableColumn fpPreisnachlass;
        public readonly TableColumn fpAnschaffungskosten;
        public readonly TableColumn fpVerkaufspreis;
        public readonly TableColumn dateKaufdatum;
        public readonly TableColumn dateVerkaufsdatum;
        public readonly TableColumn Nutzungsdauer;
        public readonly TableColumn dateBaubeginn;
        public readonly TableColumn dateBauende;
        public readonly TableColumn bErinnerungswert;
        public readonly TableColumn BelegNr;
        public readonly TableColumn AbschreibungsmethodeID;
        public readonly TableColumn fpRestwert;
        public readonly TableColumn fpGesamtleistung;
        public readonly TableColumn fpLeistungImJahr;
        public readonly TableColumn aRaum;
        public readonly TableColumn ArbeitsplatzID;
        public readonly TableColumn StandortID;
        public readonly TableColumn NutzungsdauerKalkulatorisch;
        public readonly TableColumn fpWiederbeschaffungswert;
        public readonly TableColumn fpSchrottwert;
        public readonly TableColumn LieferantID;
        public readonly TableColumn aNotizen;
        public readonly TableColumn VersionHash;
        public readonly TableColumn dateEndeAbschreibung;
        public readonly TableColumn WechseljahrDegNachLin;
        public readonly TableColumn fpAfaSatz;
        public readonly TableColumn dateAbschreibung;
        public readonly TableColumn bDirekteAbschr;
        public readonly TableColumn bGewechselt;
        public readonly TableColumn bKalkulatorisch;


        /// <summary>
        /// Every assignment below passes this instance, so each column belongs to the
        /// AnlagegutTable object under construction and to its alias.
        /// </summary>
        public AnlagegutTable(string alias) : base("anlagegut", alias)
        {
            AnlagegutID = new TableColumn(this, "AnlagegutID");
            primaryKey = AnlagegutID;
            autoInc = true;
                        
            KategorieID = new TableColumn(this, "KategorieID"); 
            aInventarNr = new TableColumn(this, "aInventarNr"); 
            aSeriennummer = new TableColumn(this, "aSeriennummer"); 
            aBezeichnung = new TableColumn(this, "aBezeichnung"); 
            NutzerID = new TableColumn(this, "NutzerID"); 
            NutzerTypID = new TableColumn(this, "NutzerTypID"); 
            aNutzer = new TableColumn(this, "aNutzer"); 
            aBemerkung = new TableColumn(this, "aBemerkung"); 
            fpEinkaufspreis = new TableColumn(this, "fpEinkaufspreis"); 
            fpANK = new TableColumn(this, "fpANK"); 
            fpPreisnachlass = new TableColumn(this, "fpPreisnachlass"); 
            fpAnschaffungskosten = new TableColumn(this, "fpAnschaffungskosten"); 
            fpVerkaufspreis = new TableColumn(this, "fpVerkaufspreis"); 
            dateKaufdatum = new TableColumn(this, "dateKaufdatum"); 
            dateVerkaufsdatum = new TableColumn(this, "dateVerkaufsdatum"); 
            Nutzungsdauer = new TableColumn(this, "Nutzungsdauer"); 
            dateBaubeginn = new TableColumn(this, "dateBaubeginn"); 
            dateBauende = new TableColumn(this, "dateBauende"); 
            bErinnerungswert = new TableColumn(this, "bErinnerungswert"); 
            BelegNr = new TableColumn(this, "BelegNr"); 
            AbschreibungsmethodeID = new TableColumn(this, "AbschreibungsmethodeID"); 
            fpRestwert = new TableColumn(this, "fpRestwert"); 
            fpGesamtleistung = new TableColumn(this, "fpGesamtleistung"); 
            fpLeistungImJahr = new TableColumn(this, "fpLeistungImJahr"); 
            aRaum = new TableColumn(this, "aRaum"); 
            ArbeitsplatzID = new TableColumn(this, "ArbeitsplatzID"); 
            StandortID = new TableColumn(this, "StandortID"); 
            NutzungsdauerKalkulatorisch = new TableColumn(this, "NutzungsdauerKalkulatorisch"); 
            fpWiederbeschaffungswert = new TableColumn(this, "fpWiederbeschaffungswert"); 
            fpSchrottwert = new TableColumn(this, "fpSchrottwert");
            LieferantID = new TableColumn(this, "LieferantID");
            aNotizen = new TableColumn(this, "aNotizen"); 
            VersionHash = new TableColumn(this, "VersionHash"); 
            // The columns from dateEndeAbschreibung onward follow the same pattern; a column added
            // here also needs its readonly field declared above.
            dateEndeAbschreibung = new TableColumn(this, "dateEndeAbschreibung");

            WechseljahrDegNachLin = new TableColumn(this, "WechseljahrDegNachLin");
            fpAfaSatz = new TableColumn(this, "fpAfaSatz");
            dateAbschreibung = new TableColumn(this, "dateAbschreibung");
            bDirekteAbschr = new TableColumn(this, "bDirekteAbschr");
            bGewechselt = new TableColumn(this, "bGewechselt");
            bKalkulatorisch = new TableColumn(this, "bKalkulatorisch"); 

        }
    }

    /// <summary>
    /// Maps the "anlagegutbild" table; it has an AnlagegutID column whose string matches the key of
    /// AnlagegutTable.
    /// </summary>
    public sealed class AnlagegutbildTable : Table
    {
        public readonly TableColumn AnlagegutBildID;
        public readonly TableColumn AnlagegutID;
        public readonly TableColumn BlobAnlagegutBild;

        public AnlagegutbildTable(string alias) : base("anlagegutbild", alias)
        {
            AnlagegutBildID = new TableColumn(this, "AnlagegutBildID");
            primaryKey = AnlagegutBildID;
            autoInc = true;
                        

            AnlagegutID = new TableColumn(this, "AnlagegutID"); 
            // The field BlobAnlagegutBild passes "blobAnlagegutBild", beginning with a lower-case
            // letter.
            BlobAnlagegutBild = new TableColumn(this, "blobAnlagegutBild"); 
        }






    }



}
