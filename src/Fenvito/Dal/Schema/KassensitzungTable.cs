/*
 * Maps the "kassensitzung" table under a given alias: the base receives the table name and alias,
 * and five columns are created, with KassensitzungID first and assigned as primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "kassensitzung"
    /// </summary>
    public sealed class KassensitzungTable : Table
    {


        /// <summary>
        /// Because these fields are readonly, they are set only in the constructor and stay fixed
        /// for the life of the instance.
        /// </summary>
        public readonly TableColumn KassensitzungID;
        public readonly TableColumn dateStart;
        public readonly TableColumn dateAbschluss;
        public readonly TableColumn VorlageBelegID;
        public readonly TableColumn KassiererID;

        public KassensitzungTable(string alias) : base("kassensitzung", alias)
        {
            KassensitzungID = new TableColumn(this, "KassensitzungID");
            this.primaryKey = KassensitzungID;
            dateStart = new TableColumn(this, "dateStart");
            dateAbschluss = new TableColumn(this, "dateAbschluss");
            VorlageBelegID = new TableColumn(this, "VorlageBelegID");
            KassiererID = new TableColumn(this, "KassiererID");
        }
    }
}
