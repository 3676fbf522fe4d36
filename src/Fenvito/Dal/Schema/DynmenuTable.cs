using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>The <c>dynmenu</c> table.</summary>
    public sealed class DynmenuTable : Table {
        /// <summary>The <c>DynMenuID</c> column.</summary>
        public readonly TableColumn DynMenuID;
        /// <summary>The <c>aClass</c> column.</summary>
        public readonly TableColumn aClass;
        /// <summary>The <c>aMenuPath</c> column.</summary>
        public readonly TableColumn aMenuPath;
        /// <summary>The <c>aDll</c> column.</summary>
        public readonly TableColumn aDll;
        /// <summary>The <c>bUnderneath</c> column.</summary>
        public readonly TableColumn bUnderneath;
        /// <summary>The <c>aText</c> column.</summary>
        public readonly TableColumn aText;
        /// <summary>The <c>VersionHash</c> column.</summary>
        public readonly TableColumn VersionHash;

        /// <summary>Constructs the <see cref="DynmenuTable"/>.</summary>
        /// <param name="alias">Table alias.</param>
        public DynmenuTable(string alias) : base("dynmenu", alias) {
            DynMenuID = new TableColumn(this, "DynMenuID");
            // DynMenuID is the key, and the database fills it in on insert because autoInc is set.
            primaryKey = DynMenuID;
            autoInc = true;
            aClass = new TableColumn(this, "aClass");
            aMenuPath = new TableColumn(this, "aMenuPath");
            aDll = new TableColumn(this, "aDll");
            bUnderneath = new TableColumn(this, "bUnderneath");
            aText = new TableColumn(this, "aText");
            // VersionHash has the same column name in dynsynapse, so both tables can be checked by
            // the same column name.
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
