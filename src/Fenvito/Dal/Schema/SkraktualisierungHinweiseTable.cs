/*
 * Describes the skraktualisierung_hinweise table for the data layer. The constructor passes the
 * fixed table name and the caller's alias to Table, then builds one TableColumn per column and
 * marks ID as the auto-increment primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SkraktualisierungHinweiseTable : Table
    {
        public SkraktualisierungHinweiseTable(string alias)
            : base("skraktualisierung_hinweise", alias)
        {
            Id = new TableColumn(this, @"ID");
            // This line runs only after Id is built. Assigning it earlier would store null,
            // because the readonly field is still unset at that point.
            primaryKey = Id;
            autoInc = true;
            Name = new TableColumn(this, @"Name");
            Erklaerung = new TableColumn(this, @"Erklaerung");
            SkrAktualisierungID = new TableColumn(this, @"SkrAktualisierungID");
        }

        public readonly TableColumn Id;
        public readonly TableColumn Name;
        public readonly TableColumn Erklaerung;
        public readonly TableColumn SkrAktualisierungID;
    }
}
