/*
 * Maps the kundenkategorienzuordnung table, which has two columns. Both are assigned to primaryKey
 * in turn. Unlike the other tables here, the constructor sets no autoInc.
 */
using DatabaseLibrary.Dal;

#nullable enable

namespace Fenvito.Dal.Schema;


public sealed class KundenkategorienzuordnungTable : Table
{
    //Felder
    #region Fields

    //Felder gemäß exportierten Definition
    public readonly TableColumn KategorienID;
    public readonly TableColumn KundenID;

    #endregion

    //Konstruktoren
    #region Constructors

    public KundenkategorienzuordnungTable(string? alias) : base("kundenkategorienzuordnung", alias)
    {
        // Both columns are created through nameof, so their names are "KategorienID" and
        // "KundenID".
        KategorienID = new TableColumn(this, nameof(KategorienID));
        primaryKey = KategorienID;

        KundenID = new TableColumn(this, nameof(KundenID));
        primaryKey = KundenID;

    }

    #endregion

}
