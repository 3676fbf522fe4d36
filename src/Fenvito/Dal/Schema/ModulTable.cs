/*
 * Maps the "modul" table under a given alias with one column, ModulID, which the constructor also
 * assigns as the primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "modul"
    /// </summary>
    public sealed class ModulTable : Table
    {


        public readonly TableColumn ModulID;

        public ModulTable(string alias) : base("modul", alias)
        {
            ModulID = new TableColumn(this, "ModulID");
            primaryKey = ModulID;
        }
    }
}
