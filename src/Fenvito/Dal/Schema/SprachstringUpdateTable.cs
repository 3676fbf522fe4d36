/*
 * Describes the sprachstring_update table, keyed on an auto-increment ID column, with four further
 * columns whose strings do not always match their field names.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SprachstringUpdateTable : Table
    {
        public SprachstringUpdateTable(string alias)
            : base("sprachstring_update", alias)
        {
            Id = new TableColumn(this, @"ID");
            primaryKey = Id;
            autoInc = true;
            aBezeichnung = new TableColumn(this, @"aBezeichnung");
            // The field Iso6392b is given the column string ISO639_2B, with different casing and
            // an underscore.
            Iso6392b = new TableColumn(this, @"ISO639_2B");
            aVersion = new TableColumn(this, @"aVersion");
            // The field BlobBZIPText is given the column string blobBZIP_Text.
            BlobBZIPText = new TableColumn(this, @"blobBZIP_Text");
        }

        public readonly TableColumn Id;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn Iso6392b;
        public readonly TableColumn aVersion;
        public readonly TableColumn BlobBZIPText;
    }
}
