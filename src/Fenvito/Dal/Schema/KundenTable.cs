/*
 * Maps the kunden table, the widest of these schema classes. The base constructor receives the
 * table name "kunden" and the optional alias. Each field is then filled with a TableColumn that
 * points back to this instance. KundenID is created first and registered as primary key with
 * autoInc set. After that, one column is created per remaining field, in declaration order. Most
 * column names come from nameof, so the field identifier and the database name must match. The
 * exceptions are Preisliste and Ust, which use literals. Nothing here links the many ID columns to
 * other table classes, so any join has to be built by the caller from these column objects.
 */
using DatabaseLibrary.Dal;

#nullable enable

namespace Fenvito.Dal.Schema;


/// <summary>
/// Every instance creates its own TableColumn objects. Two KundenTable instances built with
/// different aliases therefore hold separate columns, each tied to its own alias.
/// </summary>
public sealed class KundenTable : Table
{
    //Felder
    #region Fields

    //Felder gemäß exportierten Definition
    public readonly TableColumn KundenID;
    /// <summary>
    /// The ID columns from here on are plain TableColumn objects. Declaring them gives no
    /// foreign-key relation to the matching tables. For example, KundenID in kunden_bilder is a
    /// different object owned by KundenBilderTable.
    /// </summary>
    public readonly TableColumn AnschriftID;
    public readonly TableColumn BoniID;
    public readonly TableColumn KontoID;
    public readonly TableColumn Nummer;
    public readonly TableColumn eTyp;
    public readonly TableColumn eStatus;
    public readonly TableColumn eLieferantenTyp;
    public readonly TableColumn eZahlungsart;
    public readonly TableColumn Angebotsfrist;
    public readonly TableColumn Auftragsbestaetigungsfrist;
    public readonly TableColumn Lieferzeit;
    public readonly TableColumn Preisliste;
    public readonly TableColumn WaehrungID;
    public readonly TableColumn LieferbedingungID;
    public readonly TableColumn KreditkartenID;
    public readonly TableColumn BankverbindungenID;
    public readonly TableColumn KstTraeID;
    public readonly TableColumn KstStID;
    public readonly TableColumn ZBedID;
    public readonly TableColumn TransportartID;
    public readonly TableColumn VerkaufsgebietID;
    public readonly TableColumn MahnStufeID;
    public readonly TableColumn KundenLieferantenID;
    public readonly TableColumn ZahlungAnID;
    public readonly TableColumn LieferungAnID;
    public readonly TableColumn BetreuerID;
    public readonly TableColumn KundenZuschussID;
    public readonly TableColumn TourID;
    public readonly TableColumn eMehrwertsteuerBerechnungsart;
    public readonly TableColumn aABC;
    public readonly TableColumn aNotizen;
    public readonly TableColumn aFakturaNotizen;
    public readonly TableColumn aVersandInfo;
    public readonly TableColumn aMatchCode;
    public readonly TableColumn aWeb;
    public readonly TableColumn aEmail;
    public readonly TableColumn aMobil;
    public readonly TableColumn aMobilVorw;
    public readonly TableColumn aTelefon;
    public readonly TableColumn aTelefonVorw;
    public readonly TableColumn aFax;
    public readonly TableColumn aFaxVorw;
    public readonly TableColumn aFirm1;
    public readonly TableColumn aFirm2;
    public readonly TableColumn bDirektlieferung;
    public readonly TableColumn bNurKomplettlieferung;
    public readonly TableColumn aVersicherung;
    public readonly TableColumn aEigeneNummer;
    /// <summary>
    /// Declared with mixed-case identifiers that do not all match the database names. Ust in
    /// particular is mapped to a literal in the constructor, so its field name is not the column
    /// name.
    /// </summary>
    public readonly TableColumn DatevNr;
    public readonly TableColumn Ust;
    public readonly TableColumn aSteuernr;
    public readonly TableColumn bMahnsperre;
    public readonly TableColumn bLiefersperre;
    public readonly TableColumn bLiefersperreLimit;
    public readonly TableColumn bAuftragssperre;
    public readonly TableColumn dateLtzZahlung;
    public readonly TableColumn dateLtzMahnung;
    public readonly TableColumn Kulanztage1;
    public readonly TableColumn Kulanztage2;
    public readonly TableColumn Kulanztage3;
    public readonly TableColumn MahnRhythmus;
    public readonly TableColumn LieferMahnSt;
    /// <summary>
    /// VersionHash also appears in kundenartikelstamm. Each table's column is a separate object, so
    /// using one table's field in a query on the other would point at the wrong table.
    /// </summary>
    public readonly TableColumn VersionHash;
    public readonly TableColumn bDatevAusgelagert;
    public readonly TableColumn bKeinePreiseSpeichern;
    public readonly TableColumn bArchiv;
    public readonly TableColumn aVDADateiPrefix;
    public readonly TableColumn aVDATransferOrdner;
    public readonly TableColumn eRechnungsSchnelldruck;
    public readonly TableColumn bVDA4913Einstellung;
    public readonly TableColumn eSteuerregelung;
    public readonly TableColumn eUStIDArt;
    public readonly TableColumn eSteuerNrArt;
    public readonly TableColumn bQStGewinnBefreit;
    public readonly TableColumn bQStMwStBefreit;
    public readonly TableColumn bQStGwStBefreit;
    public readonly TableColumn eSteuerzahlerTyp;
    public readonly TableColumn StSchlID;

    #endregion

    //Konstruktoren
    #region Constructors

    public KundenTable(string? alias) : base("kunden", alias)
    {
        // The key column is created before anything else so that the primaryKey assignment below
        // sees a non-null reference.
        KundenID = new TableColumn(this, nameof(KundenID));
        // Only one column is registered as key for this table. Code that reads primaryKey from the
        // base class gets KundenID.
        primaryKey = KundenID;
        // Set with the key, before the other columns are added, just as the other single-key
        // tables here do.
        autoInc = true;

        // From here on the order of creation follows the field declarations. It does not need to,
        // because each assignment only touches its own field.
        AnschriftID = new TableColumn(this, nameof(AnschriftID));
        BoniID = new TableColumn(this, nameof(BoniID));
        KontoID = new TableColumn(this, nameof(KontoID));
        Nummer = new TableColumn(this, nameof(Nummer));
        eTyp = new TableColumn(this, nameof(eTyp));
        eStatus = new TableColumn(this, nameof(eStatus));
        eLieferantenTyp = new TableColumn(this, nameof(eLieferantenTyp));
        eZahlungsart = new TableColumn(this, nameof(eZahlungsart));
        Angebotsfrist = new TableColumn(this, nameof(Angebotsfrist));
        Auftragsbestaetigungsfrist = new TableColumn(this, nameof(Auftragsbestaetigungsfrist));
        Lieferzeit = new TableColumn(this, nameof(Lieferzeit));
        // This literal gives the database column the lower-case name "preisliste" while the field
        // stays Preisliste. Switching it to nameof would change the name to "Preisliste".
        Preisliste = new TableColumn(this, "preisliste");
        WaehrungID = new TableColumn(this, nameof(WaehrungID));
        LieferbedingungID = new TableColumn(this, nameof(LieferbedingungID));
        KreditkartenID = new TableColumn(this, nameof(KreditkartenID));
        BankverbindungenID = new TableColumn(this, nameof(BankverbindungenID));
        KstTraeID = new TableColumn(this, nameof(KstTraeID));
        KstStID = new TableColumn(this, nameof(KstStID));
        ZBedID = new TableColumn(this, nameof(ZBedID));
        TransportartID = new TableColumn(this, nameof(TransportartID));
        VerkaufsgebietID = new TableColumn(this, nameof(VerkaufsgebietID));
        MahnStufeID = new TableColumn(this, nameof(MahnStufeID));
        KundenLieferantenID = new TableColumn(this, nameof(KundenLieferantenID));
        ZahlungAnID = new TableColumn(this, nameof(ZahlungAnID));
        LieferungAnID = new TableColumn(this, nameof(LieferungAnID));
        BetreuerID = new TableColumn(this, nameof(BetreuerID));
        KundenZuschussID = new TableColumn(this, nameof(KundenZuschussID));
        TourID = new TableColumn(this, nameof(TourID));
        eMehrwertsteuerBerechnungsart = new TableColumn(this, nameof(eMehrwertsteuerBerechnungsart));
        aABC = new TableColumn(this, nameof(aABC));
        aNotizen = new TableColumn(this, nameof(aNotizen));
        aFakturaNotizen = new TableColumn(this, nameof(aFakturaNotizen));
        aVersandInfo = new TableColumn(this, nameof(aVersandInfo));
        aMatchCode = new TableColumn(this, nameof(aMatchCode));
        aWeb = new TableColumn(this, nameof(aWeb));
        aEmail = new TableColumn(this, nameof(aEmail));
        aMobil = new TableColumn(this, nameof(aMobil));
        aMobilVorw = new TableColumn(this, nameof(aMobilVorw));
        aTelefon = new TableColumn(this, nameof(aTelefon));
        aTelefonVorw = new TableColumn(this, nameof(aTelefonVorw));
        aFax = new TableColumn(this, nameof(aFax));
        aFaxVorw = new TableColumn(this, nameof(aFaxVorw));
        aFirm1 = new TableColumn(this, nameof(aFirm1));
        aFirm2 = new TableColumn(this, nameof(aFirm2));
        bDirektlieferung = new TableColumn(this, nameof(bDirektlieferung));
        bNurKomplettlieferung = new TableColumn(this, nameof(bNurKomplettlieferung));
        aVersicherung = new TableColumn(this, nameof(aVersicherung));
        aEigeneNummer = new TableColumn(this, nameof(aEigeneNummer));
        DatevNr = new TableColumn(this, nameof(DatevNr));
        // The literal "UST" is used instead of nameof(Ust), which would yield "Ust". Keep the
        // literal when renaming the field, otherwise the column name changes with it.
        Ust = new TableColumn(this, "UST");
        aSteuernr = new TableColumn(this, nameof(aSteuernr));
        bMahnsperre = new TableColumn(this, nameof(bMahnsperre));
        bLiefersperre = new TableColumn(this, nameof(bLiefersperre));
        bLiefersperreLimit = new TableColumn(this, nameof(bLiefersperreLimit));
        bAuftragssperre = new TableColumn(this, nameof(bAuftragssperre));
        dateLtzZahlung = new TableColumn(this, nameof(dateLtzZahlung));
        dateLtzMahnung = new TableColumn(this, nameof(dateLtzMahnung));
        Kulanztage1 = new TableColumn(this, nameof(Kulanztage1));
        Kulanztage2 = new TableColumn(this, nameof(Kulanztage2));
        Kulanztage3 = new TableColumn(this, nameof(Kulanztage3));
        MahnRhythmus = new TableColumn(this, nameof(MahnRhythmus));
        LieferMahnSt = new TableColumn(this, nameof(LieferMahnSt));
        // A hash-style column is treated like any other column here. Whatever it is used for is
        // decided outside this class.
        VersionHash = new TableColumn(this, nameof(VersionHash));
        bDatevAusgelagert = new TableColumn(this, nameof(bDatevAusgelagert));
        bKeinePreiseSpeichern = new TableColumn(this, nameof(bKeinePreiseSpeichern));
        bArchiv = new TableColumn(this, nameof(bArchiv));
        aVDADateiPrefix = new TableColumn(this, nameof(aVDADateiPrefix));
        aVDATransferOrdner = new TableColumn(this, nameof(aVDATransferOrdner));
        eRechnungsSchnelldruck = new TableColumn(this, nameof(eRechnungsSchnelldruck));
        bVDA4913Einstellung = new TableColumn(this, nameof(bVDA4913Einstellung));
        eSteuerregelung = new TableColumn(this, nameof(eSteuerregelung));
        eUStIDArt = new TableColumn(this, nameof(eUStIDArt));
        eSteuerNrArt = new TableColumn(this, nameof(eSteuerNrArt));
        bQStGewinnBefreit = new TableColumn(this, nameof(bQStGewinnBefreit));
        bQStMwStBefreit = new TableColumn(this, nameof(bQStMwStBefreit));
        bQStGwStBefreit = new TableColumn(this, nameof(bQStGwStBefreit));
        eSteuerzahlerTyp = new TableColumn(this, nameof(eSteuerzahlerTyp));
        // This is the last readonly field to be assigned. Any column added to the field list needs
        // its own line in this constructor, or it stays null.
        StSchlID = new TableColumn(this, nameof(StSchlID));

   }


    #endregion
}
