/*
 * Describes the zuordnungselektionsvorgabe table for the data access layer. The constructor
 * creates one column object per column, each bound to this table instance, and marks ZUORDNUNGID
 * as the auto-incrementing primary key.
 */
namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Dal;

    public sealed class ZuordnungselektionsvorgabeTable : Table
    {
        public readonly TableColumn ZuordnungID;

        public readonly TableColumn InventurID;

        public readonly TableColumn eArt;

        public readonly TableColumn fpVon;

        public readonly TableColumn aVon;
        
        public readonly TableColumn fpBis;
        
        public readonly TableColumn aBis;
        
        public readonly TableColumn eVerknuepfung;
        
        public readonly TableColumn bAlleLager;
        
        /// <summary>
        /// The alias goes to the base class with the fixed table name, and the columns are created
        /// per instance, so each instance owns its own column objects.
        /// </summary>
        public ZuordnungselektionsvorgabeTable(string alias) : base("zuordnungselektionsvorgabe", alias)
        {
            this.ZuordnungID = new TableColumn(this, "ZUORDNUNGID");
            // ZuordnungID is assigned on the line above first, so primaryKey receives an existing
            // column instead of null.
            this.primaryKey = this.ZuordnungID;
            this.autoInc = true;
            this.InventurID = new TableColumn(this, "InventurID");
            this.eArt = new TableColumn(this, "eArt");
            this.fpVon = new TableColumn(this, "fpVon");
            this.aVon = new TableColumn(this, "aVon");
            this.fpBis = new TableColumn(this, "fpBis");
            this.aBis = new TableColumn(this, "aBis");
            this.eVerknuepfung = new TableColumn(this, "eVerknuepfung");
            this.bAlleLager = new TableColumn(this, "bAlleLager");
        }
    }
}
