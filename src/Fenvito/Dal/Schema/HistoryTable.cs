/*
 * Maps table history to one TableColumn per column under the given alias. The constructor sets
 * HistoryID as primary key and sets autoInc.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class HistoryTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn UserID;
        public readonly TableColumn dateZeit;
        public readonly TableColumn eStatus;
        public readonly TableColumn aFeld;
        public readonly TableColumn aWert;

        public HistoryTable(String alias) : base("history", alias)
        {
            HistoryID = new TableColumn(this, "HistoryID");
            // This is assigned only once HistoryID holds its column, so primaryKey does not point
            // at a null field.
            primaryKey = HistoryID;
            autoInc = true;
            UserID = new TableColumn(this, "UserID");
            dateZeit = new TableColumn(this, "dateZeit");
            eStatus = new TableColumn(this, "eStatus");
            aFeld = new TableColumn(this, "aFeld");
            aWert = new TableColumn(this, "aWert");
        }
    }
}
