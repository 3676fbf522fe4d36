/*
 * Describes the provisionsgruppen table with four columns under a caller-given alias, with
 * ProvisionsgruppenID as the inherited primaryKey and autoInc set to true.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProvisionsgruppenTable : Table
    {
        public readonly TableColumn ProvisionsgruppenID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn Nummer;
        public readonly TableColumn VersionHash;

        public ProvisionsgruppenTable(string alias) : base("provisionsgruppen", alias)
        {
            ProvisionsgruppenID = new TableColumn(this, "ProvisionsgruppenID");
            // Must follow the construction of ProvisionsgruppenID, or primaryKey would hold null.
            primaryKey = ProvisionsgruppenID;
            autoInc = true;
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            Nummer = new TableColumn(this, "Nummer");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
