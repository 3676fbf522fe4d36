/*
 * Maps the "suchbedingungen" table under a given alias with ten columns, SuchbedingungID being the
 * primary key. Each column object is created with this instance as owner and with a name string
 * that matches its field name exactly.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "suchbedingungen"
    /// </summary>
    public sealed class SuchbedingungenTable : Table
    {


        public readonly TableColumn SuchbedingungID;
        public readonly TableColumn SuchvoreinstellungID;
        public readonly TableColumn DatenbankfeldID;
        public readonly TableColumn TabellenModulZuordnungID;
        public readonly TableColumn aWert1;
        public readonly TableColumn aWert2;
        public readonly TableColumn bNot;
        public readonly TableColumn bWildcardsAuswerten;
        public readonly TableColumn aBezeichnung1;
        public readonly TableColumn aBezeichnung2;

        public SuchbedingungenTable(string alias) : base("suchbedingungen", alias)
        {
            // This column must be created before the primaryKey assignment, which would otherwise
            // store null.
            SuchbedingungID = new TableColumn(this, "SuchbedingungID");
            this.primaryKey = SuchbedingungID;
            // The "SuchvoreinstellungID" string is also the primary key column of
            // SuchvoreinstellungenTable, and "TabellenModulZuordnungID" below is the primary key
            // column of TabellenmodulzuordnungTable.
            SuchvoreinstellungID = new TableColumn(this, "SuchvoreinstellungID");
            DatenbankfeldID = new TableColumn(this, "DatenbankfeldID");
            TabellenModulZuordnungID = new TableColumn(this, "TabellenModulZuordnungID");
            aWert1 = new TableColumn(this, "aWert1");
            aWert2 = new TableColumn(this, "aWert2");
            bNot = new TableColumn(this, "bNot");
            bWildcardsAuswerten = new TableColumn(this, "bWildcardsAuswerten");
            aBezeichnung1 = new TableColumn(this, "aBezeichnung1");
            aBezeichnung2 = new TableColumn(this, "aBezeichnung2");
        }
    }
}
