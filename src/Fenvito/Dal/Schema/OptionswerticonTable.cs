/*
 * Describes the optionswerticon table as an aliased Table with two columns; OptionswertIconID is
 * made the primary key and flagged for auto-increment.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class OptionswerticonTable : Table
    {
        public readonly TableColumn OptionswertIconID;
        public readonly TableColumn BlobIcon;

        public OptionswerticonTable(string alias)
            : base("optionswerticon", alias)
        {
            OptionswertIconID = new TableColumn(this, "OptionswertIconID");
            primaryKey = OptionswertIconID;
            autoInc = true;
            // The field is BlobIcon but the column string passed in is "blobIcon".
            BlobIcon = new TableColumn(this, "blobIcon");
        }
    }
}
