using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>The <c>druckbelegstamm</c> table.</summary>
    public sealed class DruckbelegstammTable : Table {
        /// <summary>The <c>DruckBelegSessionID</c> column.</summary>
        public readonly TableColumn DruckBelegSessionID;
        /// <summary>The <c>blobBild</c> column.</summary>
        public readonly TableColumn BlobBild;
        /// <summary>The <c>UserID</c> column.</summary>
        public readonly TableColumn UserID;

        /// <summary>Constructs the <see cref="DruckbelegstammTable"/>.</summary>
        /// <param name="alias">Table alias.</param>
        public DruckbelegstammTable(string alias) : base("druckbelegstamm", alias) {
            DruckBelegSessionID = new TableColumn(this, "DruckBelegSessionID");
            // primaryKey is assigned right after the key column is created, so it refers to this
            // same TableColumn instance; assigning it before the column exists would store null.
            primaryKey = DruckBelegSessionID;
            // autoInc tells query code that the database generates DruckBelegSessionID on insert.
            autoInc = true;
            // The field BlobBild maps to the lowercase column blobBild.
            BlobBild = new TableColumn(this, "blobBild");
            UserID = new TableColumn(this, "UserID");
        }
    }
}
