/*
 * Maps the "erinnern" table: the constructor passes the table name and a caller-chosen alias to
 * the Table base, then builds five column objects bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "erinnern"
    /// </summary>
    public sealed class ErinnernTable : Table
    {


        public readonly TableColumn ErinnernsNr;
        public readonly TableColumn TaskID;
        public readonly TableColumn ErinnernsZeit;
        public readonly TableColumn SoundPfad;
        public readonly TableColumn Email;

        public ErinnernTable(string alias) : base("erinnern", alias)
        {
            ErinnernsNr = new TableColumn(this, "ErinnernsNr");
            // This must come after the line above, because ErinnernsNr is still null until then
            // and primaryKey would receive null.
            this.primaryKey = ErinnernsNr;
            TaskID = new TableColumn(this, "TaskID");
            ErinnernsZeit = new TableColumn(this, "ErinnernsZeit");
            SoundPfad = new TableColumn(this, "SoundPfad");
            Email = new TableColumn(this, "Email");
        }
    }
}
