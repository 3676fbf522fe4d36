/*
 * Describes five database tables as typed C# objects. Each sealed class derives from Table and
 * passes a fixed table name plus a caller-supplied alias to the base constructor. It then builds
 * one TableColumn per database column, passing itself as the owner, and keeps each column in a
 * readonly field. Constructors also set the inherited primaryKey field, and some set autoInc. Each
 * new instance creates its own column objects, so two instances with different aliases never share
 * a TableColumn.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.NetworkInformation;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Maps the "briefdokumenttyp" table with two columns and no autoInc setting, so that flag
    /// keeps whatever default Table gives it.
    /// </summary>
    public sealed class BriefdokumenttypTable : Table
    {
        /// <summary>
        /// Columns must be created here rather than in field initializers because they need `this`,
        /// which is only usable once the base constructor has run with the table name and alias.
        /// </summary>
        public BriefdokumenttypTable( string alias ) : base( "briefdokumenttyp", alias ) {
            // The key is assigned the same column object that the field holds, so primaryKey and
            // BriefdokumenttypID refer to one instance.
            BriefdokumenttypID	= new TableColumn( this, "BriefdokumenttypID" );		this.primaryKey		= BriefdokumenttypID;
            aBezeichnung	= new TableColumn( this, "aBezeichnung" );		
        }
        /// <summary>
        /// Readonly, so each column reference is fixed for the life of the table object and can
        /// only be set by the constructor above.
        /// </summary>
        public readonly TableColumn BriefdokumenttypID;
        public readonly TableColumn aBezeichnung;
    }
    /// <summary>
    /// Maps the "buchung" table, the widest here with 55 columns, each declared as a field below in
    /// the same order as created.
    /// </summary>
    public sealed class BuchungTable : Table
    {
        /// <summary>
        /// All 55 assignments must stay in this constructor, since readonly fields cannot be set
        /// anywhere else; a column added to the field list but not created here stays null.
        /// </summary>
        public BuchungTable( string alias ) : base( "buchung", alias ) {
            BuchungID	= new TableColumn( this, "BuchungID" );		this.primaryKey		= BuchungID;
            // Marks this table's key as auto-incremented; BuchungsperiodeTable and
            // BuchungstextTable set the same flag, the other two tables do not.
            this.autoInc		= true;
            BearbeiterID	= new TableColumn( this, "BearbeiterID" );		
            UrBelegID	= new TableColumn( this, "UrBelegID" );		
            // Tax key, rate, value and amount columns come in numbered triples (1 to 3), each a
            // separate column, so code handling "slot n" must pick the matching field by name.
            SteuerschluesselID3	= new TableColumn( this, "SteuerschluesselID3" );		
            SteuerschluesselID2	= new TableColumn( this, "SteuerschluesselID2" );		
            SteuerschluesselID1	= new TableColumn( this, "SteuerschluesselID1" );		
            fpSteuersatz1	= new TableColumn( this, "fpSteuersatz1" );		
            fpSteuersatz2	= new TableColumn( this, "fpSteuersatz2" );		
            fpSteuersatz3	= new TableColumn( this, "fpSteuersatz3" );		
            fpStSchlWert1	= new TableColumn( this, "fpStSchlWert1" );		
            fpStSchlWert2	= new TableColumn( this, "fpStSchlWert2" );		
            fpStSchlWert3	= new TableColumn( this, "fpStSchlWert3" );		
            fpSteuerBetrag1	= new TableColumn( this, "fpSteuerBetrag1" );		
            fpSteuerBetrag2	= new TableColumn( this, "fpSteuerBetrag2" );		
            fpSteuerBetrag3	= new TableColumn( this, "fpSteuerBetrag3" );		
            PeriodeID	= new TableColumn( this, "PeriodeID" );		
            // KontoSoll and KontoHaben are distinct from the KontoSollID and KontoHabenID columns
            // created further down; all four exist as separate columns.
            KontoSoll	= new TableColumn( this, "KontoSoll" );		
            KontoHaben	= new TableColumn( this, "KontoHaben" );		
            fpBetrag	= new TableColumn( this, "fpBetrag" );		
            dateAktDatum	= new TableColumn( this, "dateAktDatum" );		
            dateBelegDatum	= new TableColumn( this, "dateBelegDatum" );		
            aBuchungText	= new TableColumn( this, "aBuchungText" );		
            eHerkunft	= new TableColumn( this, "eHerkunft" );		
            aBelegNr1	= new TableColumn( this, "aBelegNr1" );		
            aBelegNr2	= new TableColumn( this, "aBelegNr2" );		
            eKontoArtHaben	= new TableColumn( this, "eKontoArtHaben" );		
            eKontoArtSoll	= new TableColumn( this, "eKontoArtSoll" );		
            SitzungID	= new TableColumn( this, "SitzungID" );		
            eStapelKennzeichen	= new TableColumn( this, "eStapelKennzeichen" );		
            bSOLLBesteuerung	= new TableColumn( this, "bSOLLBesteuerung" );		
            bGedruckt	= new TableColumn( this, "bGedruckt" );		
            bPeriodischVerbuchen	= new TableColumn( this, "bPeriodischVerbuchen" );		
            Nummer	= new TableColumn( this, "Nummer" );		
            bDatevAktiv	= new TableColumn( this, "bDatevAktiv" );		
            bDatevAusgelagert	= new TableColumn( this, "bDatevAusgelagert" );		
            Kostenstelle	= new TableColumn( this, "Kostenstelle" );		
            Kostentraeger	= new TableColumn( this, "Kostentraeger" );		
            DatevSteuerschluessel	= new TableColumn( this, "DatevSteuerschluessel" );		
            fpSkonto	= new TableColumn( this, "fpSkonto" );		
            WaehrungID	= new TableColumn( this, "WaehrungID" );		
            fpKurs	= new TableColumn( this, "fpKurs" );		
            // A column named VersionHash also exists in BuchungsperiodeTable, but each is created
            // with its own owning table, so they are different objects.
            VersionHash	= new TableColumn( this, "VersionHash" );		
            aUrsprungsBelegNr1	= new TableColumn( this, "aUrsprungsBelegNr1" );		
            KontoSollID	= new TableColumn( this, "KontoSollID" );		
            KontoHabenID	= new TableColumn( this, "KontoHabenID" );		
            EUBuchungID	= new TableColumn( this, "EUBuchungID" );		
            KassenbelegID	= new TableColumn( this, "KassenbelegID" );		
            fpBetragQStGewinn	= new TableColumn( this, "fpBetragQStGewinn" );		
            fpBetragQStMwSt	= new TableColumn( this, "fpBetragQStMwSt" );		
            fpBetragQStGwSt	= new TableColumn( this, "fpBetragQStGwSt" );		
            SammelkontoEK	= new TableColumn( this, "SammelkontoEK" );		
            SammelkontoVK	= new TableColumn( this, "SammelkontoVK" );		
            aFakturaNotizen	= new TableColumn( this, "aFakturaNotizen" );		
            ZahlungID	= new TableColumn( this, "ZahlungID" );		
            OPBuchungID	= new TableColumn( this, "OPBuchungID" );		
        }
        /// <summary>
        /// Public readonly fields rather than properties; callers read the column objects directly,
        /// for example table.fpBetrag.
        /// </summary>
        public readonly TableColumn BuchungID;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn UrBelegID;
        public readonly TableColumn SteuerschluesselID3;
        public readonly TableColumn SteuerschluesselID2;
        public readonly TableColumn SteuerschluesselID1;
        public readonly TableColumn fpSteuersatz1;
        public readonly TableColumn fpSteuersatz2;
        public readonly TableColumn fpSteuersatz3;
        public readonly TableColumn fpStSchlWert1;
        public readonly TableColumn fpStSchlWert2;
        public readonly TableColumn fpStSchlWert3;
        public readonly TableColumn fpSteuerBetrag1;
        public readonly TableColumn fpSteuerBetrag2;
        public readonly TableColumn fpSteuerBetrag3;
        public readonly TableColumn PeriodeID;
        public readonly TableColumn KontoSoll;
        public readonly TableColumn KontoHaben;
        public readonly TableColumn fpBetrag;
        public readonly TableColumn dateAktDatum;
        public readonly TableColumn dateBelegDatum;
        public readonly TableColumn aBuchungText;
        public readonly TableColumn eHerkunft;
        public readonly TableColumn aBelegNr1;
        public readonly TableColumn aBelegNr2;
        public readonly TableColumn eKontoArtHaben;
        public readonly TableColumn eKontoArtSoll;
        public readonly TableColumn SitzungID;
        public readonly TableColumn eStapelKennzeichen;
        public readonly TableColumn bSOLLBesteuerung;
        public readonly TableColumn bGedruckt;
        public readonly TableColumn bPeriodischVerbuchen;
        public readonly TableColumn Nummer;
        public readonly TableColumn bDatevAktiv;
        public readonly TableColumn bDatevAusgelagert;
        public readonly TableColumn Kostenstelle;
        public readonly TableColumn Kostentraeger;
        public readonly TableColumn DatevSteuerschluessel;
        public readonly TableColumn fpSkonto;
        public readonly TableColumn WaehrungID;
        public readonly TableColumn fpKurs;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aUrsprungsBelegNr1;
        public readonly TableColumn KontoSollID;
        public readonly TableColumn KontoHabenID;
        public readonly TableColumn EUBuchungID;
        public readonly TableColumn KassenbelegID;
        public readonly TableColumn fpBetragQStGewinn;
        public readonly TableColumn fpBetragQStMwSt;
        public readonly TableColumn fpBetragQStGwSt;
        public readonly TableColumn SammelkontoEK;
        public readonly TableColumn SammelkontoVK;
        public readonly TableColumn aFakturaNotizen;
        public readonly TableColumn ZahlungID;
        public readonly TableColumn OPBuchungID;
    }
    /// <summary>
    /// Maps the "buchungsnummern_pool" table with two columns and no autoInc setting.
    /// </summary>
    public sealed class BuchungsnummernPoolTable : Table
    {
        /// <summary>
        /// Both columns are created with this instance as owner, like every other table in the
        /// file.
        /// </summary>
        public BuchungsnummernPoolTable( string alias ) : base( "buchungsnummern_pool", alias ) {
            Buchungsnummer	= new TableColumn( this, "Buchungsnummer" );		this.primaryKey		= Buchungsnummer;
            Jahr	= new TableColumn( this, "Jahr" );		this.primaryKey		= Jahr;
        }
        public readonly TableColumn Buchungsnummer;
        public readonly TableColumn Jahr;
    }
    /// <summary>
    /// Maps the "buchungsperiode" table with 14 columns and an auto-incremented PeriodeID key.
    /// </summary>
    public sealed class BuchungsperiodeTable : Table
    {
        public BuchungsperiodeTable( string alias ) : base( "buchungsperiode", alias ) {
            // BuchungTable also has a PeriodeID column; the two share only the column name, and
            // each belongs to its own table instance.
            PeriodeID	= new TableColumn( this, "PeriodeID" );		this.primaryKey		= PeriodeID;
            // Set after primaryKey, matching the order used in BuchungTable and BuchungstextTable.
            this.autoInc		= true;
            aBezeichnung	= new TableColumn( this, "aBezeichnung" );		
            Nummer	= new TableColumn( this, "Nummer" );		
            Monat	= new TableColumn( this, "Monat" );		
            Jahr	= new TableColumn( this, "Jahr" );		
            eStatus	= new TableColumn( this, "eStatus" );		
            eJahresabschluss	= new TableColumn( this, "eJahresabschluss" );		
            bGesperrt	= new TableColumn( this, "bGesperrt" );		
            dateAbschluss	= new TableColumn( this, "dateAbschluss" );		
            Quartal	= new TableColumn( this, "Quartal" );		
            EndeBearbeiterID	= new TableColumn( this, "EndeBearbeiterID" );		
            LtzBuchungID	= new TableColumn( this, "LtzBuchungID" );		
            JahrID	= new TableColumn( this, "JahrID" );		
            VersionHash	= new TableColumn( this, "VersionHash" );		
        }
        /// <summary>
        /// Fourteen fields, one per column created in the constructor above; keep both lists in
        /// step when editing.
        /// </summary>
        public readonly TableColumn PeriodeID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn Nummer;
        public readonly TableColumn Monat;
        public readonly TableColumn Jahr;
        public readonly TableColumn eStatus;
        public readonly TableColumn eJahresabschluss;
        public readonly TableColumn bGesperrt;
        public readonly TableColumn dateAbschluss;
        public readonly TableColumn Quartal;
        public readonly TableColumn EndeBearbeiterID;
        public readonly TableColumn LtzBuchungID;
        public readonly TableColumn JahrID;
        public readonly TableColumn VersionHash;
    }
    /// <summary>
    /// Maps the "buchungstext" table with four columns and an auto-incremented TextID key.
    /// </summary>
    public sealed class BuchungstextTable : Table
    {
        public BuchungstextTable( string alias ) : base( "buchungstext", alias ) {
            // TextID is created first so it can be assigned as primaryKey before the remaining
            // columns are built.
            TextID	= new TableColumn( this, "TextID" );		this.primaryKey		= TextID;
            this.autoInc		= true;
            aText	= new TableColumn( this, "aText" );		
            aBemerkung	= new TableColumn( this, "aBemerkung" );		
            bSKR98eingestellt	= new TableColumn( this, "bSKR98eingestellt" );		
        }
        /// <summary>
        /// As in the other tables, these readonly fields are filled once by the constructor and
        /// then only read.
        /// </summary>
        public readonly TableColumn TextID;
        public readonly TableColumn aText;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn bSKR98eingestellt;
    }
}
