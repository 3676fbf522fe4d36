using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>The <c>dynkartei</c> table.</summary>
    public sealed class DynkarteiTable : Table {
        /// <summary>The <c>dynKarteiID</c> column.</summary>
        public readonly TableColumn DynKarteiID;
        /// <summary>The <c>aTabControlGuid</c> column.</summary>
        public readonly TableColumn aTabControlGuid;
        /// <summary>The <c>aKartei</c> column.</summary>
        public readonly TableColumn aKartei;

        /// <summary>Constructs the <see cref="DynkarteiTable"/>.</summary>
        /// <param name="alias">Table alias.</param>
        public DynkarteiTable(string alias) : base("dynkartei", alias) {
            DynKarteiID = new TableColumn(this, "dynKarteiID");
            // The field is spelled DynKarteiID with a capital D, but the column is dynKarteiID
            // with a lowercase d; the string, not the field name, is what reaches the SQL.
            primaryKey = DynKarteiID;
            // With autoInc set, the database assigns the key value on insert.
            autoInc = true;
            // aTabControlGuid is also a column of dynsynapse, which links rows in the two tables
            // by the same value.
            aTabControlGuid = new TableColumn(this, "aTabControlGuid");
            aKartei = new TableColumn(this, "aKartei");
        }
    }
}
