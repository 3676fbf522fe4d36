/*
 * Describes the provisionsgruppeneintrag table: nine readonly TableColumn fields are created
 * against this instance, with ProvisionsgruppenEintragID as the inherited primaryKey and autoInc
 * set to true. Each row carries ProvisionsgruppenID, the key name used by ProvisionsgruppenTable,
 * alongside KundengruppenID and WarengruppeID.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProvisionsgruppeneintragTable : Table
    {
        public readonly TableColumn ProvisionsgruppenEintragID;
        public readonly TableColumn ProvisionsgruppenID;
        public readonly TableColumn KundengruppenID;
        public readonly TableColumn WarengruppeID;
        public readonly TableColumn eProvisionBasis;
        public readonly TableColumn fpProvisionSatz;
        public readonly TableColumn fpBetragvon;
        public readonly TableColumn fpBetragbis;
        public readonly TableColumn eVerknuepfung;

        public ProvisionsgruppeneintragTable(string alias) : base("provisionsgruppeneintrag", alias)
        {
            ProvisionsgruppenEintragID = new TableColumn(this, "ProvisionsgruppenEintragID");
            primaryKey = ProvisionsgruppenEintragID;
            autoInc = true;
            // Same column name string as the primary key of ProvisionsgruppenTable.
            ProvisionsgruppenID = new TableColumn(this, "ProvisionsgruppenID");
            KundengruppenID = new TableColumn(this, "KundengruppenID");
            WarengruppeID = new TableColumn(this, "WarengruppeID");
            eProvisionBasis = new TableColumn(this, "eProvisionBasis");
            fpProvisionSatz = new TableColumn(this, "fpProvisionSatz");
            // fpBetragvon and fpBetragbis are separate columns; nothing in this class ties their
            // values together or checks their order.
            fpBetragvon = new TableColumn(this, "fpBetragvon");
            fpBetragbis = new TableColumn(this, "fpBetragbis");
            eVerknuepfung = new TableColumn(this, "eVerknuepfung");
        }
    }
}
