/*
 * Maps the "tabellenmodulzuordnung" table under a given alias with five columns,
 * TabellenModulZuordnungID being the primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "tabellenmodulzuordnung"
    /// </summary>
    public sealed class TabellenmodulzuordnungTable : Table
    {


        public readonly TableColumn TabellenModulZuordnungID;
        public readonly TableColumn TabelleID;
        public readonly TableColumn ModulID;
        public readonly TableColumn aTableAlias;
        public readonly TableColumn aBezeichnung;

        public TabellenmodulzuordnungTable(string alias) : base("tabellenmodulzuordnung", alias)
        {
            TabellenModulZuordnungID = new TableColumn(this, "TabellenModulZuordnungID");
            this.primaryKey = TabellenModulZuordnungID;
            // The name string here is "TabelleID", unlike the "TabellenID" key column of
            // TabellenTable, so code that pairs the two must use each table's own field rather
            // than one shared name.
            TabelleID = new TableColumn(this, "TabelleID");
            // The ModulID string matches the key name of ModulTable.
            ModulID = new TableColumn(this, "ModulID");
            aTableAlias = new TableColumn(this, "aTableAlias");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
        }
    }
}
