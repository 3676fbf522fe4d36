/*
 * Maps the anwesenheit table with eleven columns, each created in the constructor with this
 * instance as owner. AnwesenheitID is the primary key, and autoInc is not set here. PersID uses
 * the same column name as in AnsprechpartnerTable, with no link declared between the two.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnwesenheitTable : Table
    {
        public readonly TableColumn    AnwesenheitID;
        public readonly TableColumn    PersID;
        public readonly TableColumn    LeihArbID;
        public readonly TableColumn    dateDatum;
        public readonly TableColumn    TimeVon;
        public readonly TableColumn    TimeBis;
        public readonly TableColumn    bAusserHaus;
        public readonly TableColumn    bGebucht;
        public readonly TableColumn    aBemerkungen;
        public readonly TableColumn    bFeiertag;
        public readonly TableColumn    Pause;

        public AnwesenheitTable(string alias)
            : base("anwesenheit", alias)
        {
            this.AnwesenheitID = new TableColumn(this, "AnwesenheitID");
            // primaryKey must be set after AnwesenheitID is created, because it takes that field's
            // current object; before then the field is still null.
            primaryKey = this.AnwesenheitID;
            this.PersID = new TableColumn(this, "PersID");
            this.LeihArbID = new TableColumn(this, "LeihArbID");
            this.dateDatum = new TableColumn(this, "dateDatum");
            // The column strings "timeVon" and "timeBis" start with a lowercase letter, while the
            // fields are TimeVon and TimeBis. Callers see the field names, but the strings are
            // what identify the columns.
            this.TimeVon = new TableColumn(this, "timeVon");
            this.TimeBis = new TableColumn(this, "timeBis");
            this.bAusserHaus = new TableColumn(this, "bAusserHaus");
            this.bGebucht = new TableColumn(this, "bGebucht");
            this.aBemerkungen = new TableColumn(this, "aBemerkungen");
            this.bFeiertag = new TableColumn(this, "bFeiertag");
            this.Pause = new TableColumn(this, "Pause");
        }
    }
}
