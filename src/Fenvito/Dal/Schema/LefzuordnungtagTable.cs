/*
 * Describes the lefzuordnungtag table to the data layer as readonly TableColumn fields, each built
 * once in the constructor, with LEFzuordnungTagID set as primaryKey and autoInc switched on.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    public sealed class LefzuordnungtagTable : Table
    {
        public readonly TableColumn LEFzuordnungTagID;
        public readonly TableColumn LEFzuordnungID;
        public readonly TableColumn NettoMinutenProTag;
        public readonly TableColumn dateDatum;
        public readonly TableColumn bWarnungAnzeigen;
        public LefzuordnungtagTable(string alias) : base("lefzuordnungtag", alias)
        {
            LEFzuordnungTagID = new TableColumn(this, "LEFzuordnungTagID");
            // This has to come after the line above, because until then LEFzuordnungTagID is still
            // null and primaryKey would hold null.
            primaryKey = LEFzuordnungTagID;
            autoInc = true;
            LEFzuordnungID = new TableColumn(this, "LEFzuordnungID");
            // The column string starts in lower case (nettoMinutenProTag), unlike the field name
            // NettoMinutenProTag.
            NettoMinutenProTag = new TableColumn(this, "nettoMinutenProTag");
            dateDatum = new TableColumn(this, "dateDatum");
            bWarnungAnzeigen = new TableColumn(this, "bWarnungAnzeigen");
        }
    }
}
