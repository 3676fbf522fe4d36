/*
 * Maps the "task" table under a given alias with nineteen columns, TaskID being the primary key.
 * The constructor hands the name and alias to the Table base, then creates one TableColumn per
 * field bound to this instance, so every alias gets its own set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "task"
    /// </summary>
    public sealed class TaskTable : Table
    {


        public readonly TableColumn TaskID;
        public readonly TableColumn TaskName;
        public readonly TableColumn Anleger;
        public readonly TableColumn Abschluss;
        public readonly TableColumn Start;
        /// <summary>
        /// Its column name string is "angelegt_am", with an underscore, so the field name cannot be
        /// used to derive it.
        /// </summary>
        public readonly TableColumn AngelegtAm;
        public readonly TableColumn IstStart;
        public readonly TableColumn IstAbschluss;
        public readonly TableColumn eStatus;
        public readonly TableColumn ePriority;
        public readonly TableColumn bDeleted;
        public readonly TableColumn bSperre;
        public readonly TableColumn ParentTaskID;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn Ansprechspartner;
        public readonly TableColumn StundenSoll;
        public readonly TableColumn StundenIst;
        public readonly TableColumn ProjektID;
        public readonly TableColumn Fortschritt;

        public TaskTable(string alias) : base("task", alias)
        {
            // ErinnernTable, MessageTable, TaskmitarbeiterTable and TaskzeitzuordnungTable all use
            // this same "TaskID" name string.
            TaskID = new TableColumn(this, "TaskID");
            this.primaryKey = TaskID;
            TaskName = new TableColumn(this, "TaskName");
            Anleger = new TableColumn(this, "Anleger");
            Abschluss = new TableColumn(this, "Abschluss");
            Start = new TableColumn(this, "Start");
            AngelegtAm = new TableColumn(this, "angelegt_am");
            // Several strings start lower case where the field does not, such as "istStart",
            // "istAbschluss", "parentTaskID" and "fortschritt"; only the string reaches
            // TableColumn.
            IstStart = new TableColumn(this, "istStart");
            IstAbschluss = new TableColumn(this, "istAbschluss");
            eStatus = new TableColumn(this, "eStatus");
            ePriority = new TableColumn(this, "ePriority");
            bDeleted = new TableColumn(this, "bDeleted");
            bSperre = new TableColumn(this, "bSperre");
            ParentTaskID = new TableColumn(this, "parentTaskID");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            Ansprechspartner = new TableColumn(this, "Ansprechspartner");
            StundenSoll = new TableColumn(this, "StundenSoll");
            StundenIst = new TableColumn(this, "StundenIst");
            ProjektID = new TableColumn(this, "ProjektID");
            Fortschritt = new TableColumn(this, "fortschritt");
        }
    }
}
