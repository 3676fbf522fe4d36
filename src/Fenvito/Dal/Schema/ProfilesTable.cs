/*
 * Describes the profiles table to the data layer. The constructor passes the table name and a
 * caller-chosen alias to the Table base, then creates nineteen TableColumn fields, each bound to
 * this instance and named by the string it receives. ProfileID is stored as the inherited
 * primaryKey, and autoInc is set to true. The column fields are readonly, so they are filled only
 * here, and each ProfilesTable instance owns its own set of column objects.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProfilesTable : Table
    {
        public readonly TableColumn ProfileID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn bProtected;
        public readonly TableColumn bDefault;
        public readonly TableColumn UserID;
        public readonly TableColumn BildID;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn MandSprachID;
        public readonly TableColumn dateCreated;
        public readonly TableColumn dateModified;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aAllgText;
        public readonly TableColumn aEmailSignatur;
        public readonly TableColumn SearchDelay;
        public readonly TableColumn bRechtschrKommunikation;
        public readonly TableColumn bRechtschrBeschreibungen;
        public readonly TableColumn MachineName;
        public readonly TableColumn StationKey;
        public readonly TableColumn bMachine;

        /// <summary>
        /// A second instance with a different alias gets its own separate column objects, so
        /// columns are never shared between instances.
        /// </summary>
        public ProfilesTable(string alias) : base("profiles", alias)
        {
            ProfileID = new TableColumn(this, "ProfileID");
            // This must come after ProfileID is constructed: the readonly field is still null
            // before its own assignment, so swapping the two lines would store null.
            primaryKey = ProfileID;
            autoInc = true;
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            bProtected = new TableColumn(this, "bProtected");
            bDefault = new TableColumn(this, "bDefault");
            UserID = new TableColumn(this, "UserID");
            BildID = new TableColumn(this, "BildID");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            MandSprachID = new TableColumn(this, "MandSprachID");
            dateCreated = new TableColumn(this, "dateCreated");
            dateModified = new TableColumn(this, "dateModified");
            VersionHash = new TableColumn(this, "VersionHash");
            aAllgText = new TableColumn(this, "aAllgText");
            aEmailSignatur = new TableColumn(this, "aEmailSignatur");
            SearchDelay = new TableColumn(this, "SearchDelay");
            bRechtschrKommunikation = new TableColumn(this, "bRechtschrKommunikation");
            bRechtschrBeschreibungen = new TableColumn(this, "bRechtschrBeschreibungen");
            MachineName = new TableColumn(this, "MachineName");
            StationKey = new TableColumn(this, "StationKey");
            bMachine = new TableColumn(this, "bMachine");
        }
    }
}
