/*
 * Maps the kundendokumente table. Id is registered as the auto-incrementing primary key. Unlike
 * the sibling tables, most columns here use explicit upper-case literals such as "ID" and "APFAD".
 * Only the last three columns take their names from nameof, so their database names keep the field
 * identifiers' mixed case.
 */
using DatabaseLibrary.Dal;

#nullable enable

namespace Fenvito.Dal.Schema;


public sealed class KundendokumenteTable : Table
{
    //Felder
    #region Fields

    //Felder gemäß exportierten Definition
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

    #endregion

    //Konstruktoren
    #region Constructors

    public KundendokumenteTable(string? alias) : base("kundendokumente", alias)
    {
        // The field is Id but the column is named "ID" through a literal. nameof(Id) would give
        // "Id".
        Id = new TableColumn(this, "ID");
        primaryKey = Id;
        autoInc = true;

        // From here up to dateRunto every column uses an upper-case literal. Renaming the fields
        // does not change these names.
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
        // The last three columns switch back to nameof. aZielVerzeichnis keeps its mixed-case
        // spelling as the column name.
        aZielVerzeichnis = new TableColumn(this, nameof(aZielVerzeichnis));
        aPcName = new TableColumn(this, nameof(aPcName));
        aUser = new TableColumn(this, nameof(aUser));

    }

    #endregion

}
