/*
 * Maps the "ppsstltext" table under a given alias with five columns, TextID being the primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "ppsstltext"
    /// </summary>
    public sealed class PpsstltextTable : Table
    {


        public readonly TableColumn TextID;
        public readonly TableColumn BetriebsmittelID;
        public readonly TableColumn aKurzText;
        public readonly TableColumn aLangText;
        public readonly TableColumn PositionNummer;

        public PpsstltextTable(string alias) : base("ppsstltext", alias)
        {
            // TextID is created first so that primaryKey on the next line receives a non-null
            // column.
            TextID = new TableColumn(this, "TextID");
            this.primaryKey = TextID;
            // Only this name string is upper case ("BETRIEBSMITTELID"); the other four keep the
            // spelling of their fields.
            BetriebsmittelID = new TableColumn(this, "BETRIEBSMITTELID");
            aKurzText = new TableColumn(this, "aKurzText");
            aLangText = new TableColumn(this, "aLangText");
            PositionNummer = new TableColumn(this, "PositionNummer");
        }
    }
}
