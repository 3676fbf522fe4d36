/*
 * Maps ansprechpartnerkategorienzuordnung with two columns, KategorienID and AnspID. AnspID has
 * the same name as the key of AnsprechpartnerTable, and the constructor does not set autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnsprechpartnerkategorienzuordnungTable : Table
    {
        public readonly TableColumn    KategorienID;
        public readonly TableColumn    AnspID;

        public AnsprechpartnerkategorienzuordnungTable(string alias)
            : base("ansprechpartnerkategorienzuordnung", alias)
        {
            this.KategorienID = new TableColumn(this, "KategorienID");
            primaryKey = this.KategorienID;
            this.AnspID = new TableColumn(this, "AnspID");
            primaryKey = this.AnspID;
        }
    }
}
