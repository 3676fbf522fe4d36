/*
 * Describes the globaleoptionen table for building queries. Each readonly TableColumn is created
 * in the constructor with this table as its owner, and the string given is the real column name.
 * OptionenID is made the primary key and autoInc is set right after that column exists.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GlobaleoptionenTable : Table
    {
        public readonly TableColumn OptionenID;
        public readonly TableColumn aBez;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn WarengruppeID;
        public readonly TableColumn HerstellerID;
        public readonly TableColumn FolgeOptionenID;
        public readonly TableColumn aNummer;
        public readonly TableColumn Position;
        public readonly TableColumn Stellen;
        public readonly TableColumn VersionHash;

        public GlobaleoptionenTable(String alias) : base("globaleoptionen", alias)
        {
            OptionenID = new TableColumn(this, "OptionenID");
            // primaryKey and autoInc belong to the base class and are only assigned here; the key
            // must be created before it can be assigned.
            primaryKey = OptionenID;
            autoInc = true;
            aBez = new TableColumn(this, "aBez");
            aBemerkung = new TableColumn(this, "aBemerkung");
            WarengruppeID = new TableColumn(this, "WarengruppeID");
            HerstellerID = new TableColumn(this, "HerstellerID");
            FolgeOptionenID = new TableColumn(this, "FolgeOptionenID");
            aNummer = new TableColumn(this, "aNummer");
            // These two column names are lower case, unlike their fields; queries use the string,
            // not the field name.
            Position = new TableColumn(this, "position");
            Stellen = new TableColumn(this, "stellen");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
