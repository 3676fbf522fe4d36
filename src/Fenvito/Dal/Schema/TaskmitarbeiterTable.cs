/*
 * Maps the "taskmitarbeiter" table under a given alias with eight columns, TaskMitarbeiterID being
 * the primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "taskmitarbeiter"
    /// </summary>
    public sealed class TaskmitarbeiterTable : Table
    {


        public readonly TableColumn TaskMitarbeiterID;
        /// <summary>
        /// TaskID uses the same name string as the primary key of TaskTable.
        /// </summary>
        public readonly TableColumn TaskID;
        public readonly TableColumn PersID;
        public readonly TableColumn LeihArbID;
        public readonly TableColumn fpSollstunden;
        public readonly TableColumn Bemerkung;
        public readonly TableColumn Von;
        public readonly TableColumn Bis;

        public TaskmitarbeiterTable(string alias) : base("taskmitarbeiter", alias)
        {
            // This is created first so the next line stores a real column as primaryKey rather
            // than null.
            TaskMitarbeiterID = new TableColumn(this, "TaskMitarbeiterID");
            this.primaryKey = TaskMitarbeiterID;
            TaskID = new TableColumn(this, "TaskID");
            PersID = new TableColumn(this, "PersID");
            LeihArbID = new TableColumn(this, "LeihArbID");
            fpSollstunden = new TableColumn(this, "fpSollstunden");
            Bemerkung = new TableColumn(this, "Bemerkung");
            // The name strings "von" and "bis" are lower case while the fields are Von and Bis.
            Von = new TableColumn(this, "von");
            Bis = new TableColumn(this, "bis");
        }
    }
}
