/*
 * Maps the "taskzeitzuordnung" table under a given alias with seven columns, StundenzuordnungsID
 * being the primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "taskzeitzuordnung"
    /// </summary>
    public sealed class TaskzeitzuordnungTable : Table
    {


        public readonly TableColumn StundenzuordnungsID;
        public readonly TableColumn Anleger;
        public readonly TableColumn TaskID;
        /// <summary>
        /// This uses the same "angelegt_am" name string as TaskTable.AngelegtAm, and the field
        /// spelling differs from the column string.
        /// </summary>
        public readonly TableColumn AngelegtAm;
        public readonly TableColumn Verfallsdatum;
        public readonly TableColumn Stunden;
        public readonly TableColumn Bemerkung;

        public TaskzeitzuordnungTable(string alias) : base("taskzeitzuordnung", alias)
        {
            StundenzuordnungsID = new TableColumn(this, "StundenzuordnungsID");
            this.primaryKey = StundenzuordnungsID;
            Anleger = new TableColumn(this, "Anleger");
            // TaskID uses the primary key column name of TaskTable.
            TaskID = new TableColumn(this, "TaskID");
            AngelegtAm = new TableColumn(this, "angelegt_am");
            // The string is lower case "verfallsdatum", while the field is Verfallsdatum.
            Verfallsdatum = new TableColumn(this, "verfallsdatum");
            Stunden = new TableColumn(this, "Stunden");
            Bemerkung = new TableColumn(this, "Bemerkung");
        }
    }
}
