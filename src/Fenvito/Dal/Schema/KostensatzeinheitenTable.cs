/*
 * Maps the "kostensatzeinheiten" table under a given alias with two columns: KSatzEinheitID, which
 * becomes the primary key, and aKostensatzEinheit.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "kostensatzeinheiten"
    /// </summary>
    public sealed class KostensatzeinheitenTable : Table
    {


        public readonly TableColumn KSatzEinheitID;
        public readonly TableColumn aKostensatzEinheit;

        public KostensatzeinheitenTable(string alias) : base("kostensatzeinheiten", alias)
        {
            // Passing this ties the column to this particular table instance.
            KSatzEinheitID = new TableColumn(this, "KSatzEinheitID");
            this.primaryKey = KSatzEinheitID;
            aKostensatzEinheit = new TableColumn(this, "aKostensatzEinheit");
        }
    }
}
