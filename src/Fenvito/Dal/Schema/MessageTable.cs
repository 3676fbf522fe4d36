/*
 * Maps the "message" table under a given alias with eight columns, MsgNr serving as the primary
 * key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "message"
    /// </summary>
    public sealed class MessageTable : Table
    {


        public readonly TableColumn MsgNr;
        public readonly TableColumn Msgfrom;
        public readonly TableColumn Msgto;
        public readonly TableColumn Gelesen;
        public readonly TableColumn Priority;
        public readonly TableColumn Time;
        public readonly TableColumn TaskID;
        public readonly TableColumn Msg;

        public MessageTable(string alias) : base("message", alias)
        {
            MsgNr = new TableColumn(this, "MsgNr");
            this.primaryKey = MsgNr;
            // Six of the eight name strings differ in case from their fields, such as "msgfrom",
            // "gelesen", "time" and "MSG". The string, not the field name, is what TableColumn
            // receives.
            Msgfrom = new TableColumn(this, "msgfrom");
            Msgto = new TableColumn(this, "msgto");
            Gelesen = new TableColumn(this, "gelesen");
            Priority = new TableColumn(this, "priority");
            Time = new TableColumn(this, "time");
            TaskID = new TableColumn(this, "TaskID");
            Msg = new TableColumn(this, "MSG");
        }
    }
}
