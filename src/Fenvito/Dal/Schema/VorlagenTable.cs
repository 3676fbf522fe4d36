/*
 * Gives code typed handles on the columns of the table "vorlagen": the table name and alias go to
 * Table, and each TableColumn is bound to this instance. VorlageID is set as the auto-incremented
 * primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class VorlagenTable : Table
    {
        public readonly TableColumn VorlageID;
        public readonly TableColumn aName;
        public readonly TableColumn aFilename;
        public readonly TableColumn Timestamp;
        public readonly TableColumn BlobDaten;
        public readonly TableColumn VersionHash;

        public VorlagenTable(string alias)
            : base("vorlagen", alias)
        {
            this.VorlageID = new TableColumn(this, nameof(VorlageID));
            this.primaryKey = this.VorlageID;
            this.autoInc = true;
            this.aName = new TableColumn(this, nameof(aName));
            this.aFilename = new TableColumn(this, nameof(aFilename));
            this.Timestamp = new TableColumn(this, nameof(Timestamp));
            // A literal lower-case name, so unlike its neighbours, which use nameof, it stays
            // fixed if the field is renamed.
            this.BlobDaten = new TableColumn(this, "blobDaten");
            this.VersionHash = new TableColumn(this, nameof(VersionHash));
        }
    }
}
