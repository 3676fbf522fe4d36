/*
 * Maps the "suchvoreinstellungen" table under a given alias with nine columns,
 * SuchvoreinstellungID being the primary key. Only the last name string, "versionhash", is lower
 * case while its field is Versionhash; the rest match their fields exactly.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "suchvoreinstellungen"
    /// </summary>
    public sealed class SuchvoreinstellungenTable : Table
    {


        public readonly TableColumn SuchvoreinstellungID;
        public readonly TableColumn aMatchcode;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn SortiertNachID;
        public readonly TableColumn TabellenModulZuordnungID;
        public readonly TableColumn FormularID;
        public readonly TableColumn ModulID;
        public readonly TableColumn bAbsteigend;
        public readonly TableColumn Versionhash;

        public SuchvoreinstellungenTable(string alias) : base("suchvoreinstellungen", alias)
        {
            SuchvoreinstellungID = new TableColumn(this, "SuchvoreinstellungID");
            // This is set right after its column exists; moving it above the line before would
            // assign null.
            this.primaryKey = SuchvoreinstellungID;
            aMatchcode = new TableColumn(this, "aMatchcode");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            SortiertNachID = new TableColumn(this, "SortiertNachID");
            // This column shares its name string with the key of TabellenmodulzuordnungTable, and
            // ModulID below shares its name with the key of ModulTable.
            TabellenModulZuordnungID = new TableColumn(this, "TabellenModulZuordnungID");
            FormularID = new TableColumn(this, "FormularID");
            ModulID = new TableColumn(this, "ModulID");
            bAbsteigend = new TableColumn(this, "bAbsteigend");
            Versionhash = new TableColumn(this, "versionhash");
        }
    }
}
