/*
 * Maps the anschrift table. The constructor builds a TableColumn for each readonly field, makes
 * AnschriftID the auto-incremented primary key, and passes the caller's alias through to Table.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnschriftTable : Table
    {
        public readonly TableColumn    AnschriftID;
        public readonly TableColumn    BundeslandID;
        public readonly TableColumn    LandID;
        public readonly TableColumn    aPostfach;
        public readonly TableColumn    aStrasse;
        public readonly TableColumn    aPLZ;
        public readonly TableColumn    aOrt;
        public readonly TableColumn    aBundesland;

        public AnschriftTable(string alias)
            : base("anschrift", alias)
        {
            // AnschriftID has the same column name as the AnschriftID column in
            // AnsprechpartnerTable. This class declares no link between the two, so any join must
            // name both columns.
            this.AnschriftID = new TableColumn(this, "AnschriftID");
            primaryKey = this.AnschriftID;
            this.autoInc = true;
            this.BundeslandID = new TableColumn(this, "BundeslandID");
            this.LandID = new TableColumn(this, "LandID");
            this.aPostfach = new TableColumn(this, "aPostfach");
            this.aStrasse = new TableColumn(this, "aStrasse");
            this.aPLZ = new TableColumn(this, "aPLZ");
            this.aOrt = new TableColumn(this, "aOrt");
            this.aBundesland = new TableColumn(this, "aBundesland");
        }
    }
}
