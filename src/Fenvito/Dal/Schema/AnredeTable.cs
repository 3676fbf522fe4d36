/*
 * Maps the anrede table with six columns and uses AnredeID as the primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnredeTable : Table
    {
        public readonly TableColumn    AnredeID;
        public readonly TableColumn    aAnrede;
        public readonly TableColumn    eGeschlecht;
        public readonly TableColumn    aBriefanrede;
        public readonly TableColumn    aTextanrede;
        public readonly TableColumn    VersionHash;

        public AnredeTable(string alias)
            : base("anrede", alias)
        {
            this.AnredeID = new TableColumn(this, "AnredeID");
            // Unlike most tables in this namespace, this constructor does not set autoInc, so the
            // key stays at whatever Table provides by default.
            primaryKey = this.AnredeID;
            this.aAnrede = new TableColumn(this, "aAnrede");
            this.eGeschlecht = new TableColumn(this, "eGeschlecht");
            this.aBriefanrede = new TableColumn(this, "aBriefanrede");
            this.aTextanrede = new TableColumn(this, "aTextanrede");
            this.VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
