/*
 * Maps the kunden_bilder table. BildID is created and registered as the auto-incrementing primary
 * key, and then the two remaining columns are bound to this instance.
 */
using DatabaseLibrary.Dal;

#nullable enable

namespace Fenvito.Dal.Schema;


public sealed class KundenBilderTable : Table
{
    //Felder
    #region Fields

    //Felder gemäß exportierten Definition
    public readonly TableColumn BildID;
    public readonly TableColumn KundenID;
    public readonly TableColumn BlobBild;

    #endregion

    //Konstruktoren
    #region Constructors

    public KundenBilderTable(string? alias) : base("kunden_bilder", alias)
    {
        BildID = new TableColumn(this, nameof(BildID));
        primaryKey = BildID;
        autoInc = true;

        KundenID = new TableColumn(this, nameof(KundenID));
        // Uses a literal rather than nameof, so the database column is "blobBild" while the field
        // is BlobBild.
        BlobBild = new TableColumn(this, "blobBild");

    }

    #endregion

}
