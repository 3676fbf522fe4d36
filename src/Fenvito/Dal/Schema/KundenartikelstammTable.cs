/*
 * Maps the kundenartikelstamm table. KundenartikelStammID is created first and registered as the
 * auto-incrementing primary key. The remaining columns are then bound to this instance, each named
 * by nameof after its field.
 */
using DatabaseLibrary.Dal;

#nullable enable

namespace Fenvito.Dal.Schema;


public sealed class KundenartikelstammTable : Table
{
    //Felder
    #region Fields

    //Felder gemäß exportierten Definition
    public readonly TableColumn KundenartikelStammID;
    public readonly TableColumn VariantenID;
    public readonly TableColumn KundenID;
    public readonly TableColumn aNummer;
    public readonly TableColumn aBez1;
    public readonly TableColumn aBez2;
    public readonly TableColumn bVorschlagen;
    /// <summary>
    /// A separate column object from the VersionHash in kunden, bound to this table and its alias.
    /// </summary>
    public readonly TableColumn VersionHash;
    public readonly TableColumn bVerkaufKonsignation;
    public readonly TableColumn bEinkaufKonsignation;

    #endregion

    //Konstruktoren
    #region Constructors

    public KundenartikelstammTable(string? alias) : base("kundenartikelstamm", alias)
    {
        KundenartikelStammID = new TableColumn(this, nameof(KundenartikelStammID));
        // Assigned right after the column exists. Reversing these two lines would register a null
        // key.
        primaryKey = KundenartikelStammID;
        autoInc = true;

        VariantenID = new TableColumn(this, nameof(VariantenID));
        // Named through nameof, so the column name is "KundenID", the same text used in the other
        // customer tables.
        KundenID = new TableColumn(this, nameof(KundenID));
        aNummer = new TableColumn(this, nameof(aNummer));
        aBez1 = new TableColumn(this, nameof(aBez1));
        aBez2 = new TableColumn(this, nameof(aBez2));
        bVorschlagen = new TableColumn(this, nameof(bVorschlagen));
        VersionHash = new TableColumn(this, nameof(VersionHash));
        bVerkaufKonsignation = new TableColumn(this, nameof(bVerkaufKonsignation));
        bEinkaufKonsignation = new TableColumn(this, nameof(bEinkaufKonsignation));

    }

    #endregion

}
