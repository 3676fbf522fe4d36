using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>The <c>druckerparam</c> table.</summary>
    public sealed class DruckerparamTable : Table {
        /// <summary>The <c>DruckerParamID</c> column.</summary>
        public readonly TableColumn DruckerParamID;
        /// <summary>The <c>FormularID</c> column.</summary>
        public readonly TableColumn FormularID;
        /// <summary>The <c>aDruckerName</c> column.</summary>
        public readonly TableColumn aDruckerName;
        /// <summary>The <c>aPapierQuelle</c> column.</summary>
        public readonly TableColumn aPapierQuelle;
        /// <summary>The <c>aPapierName</c> column.</summary>
        public readonly TableColumn aPapierName;
        /// <summary>The <c>aParamName</c> column.</summary>
        public readonly TableColumn aParamName;
        /// <summary>The <c>bSortierung</c> column.</summary>
        public readonly TableColumn bSortierung;
        /// <summary>The <c>Kopien</c> column.</summary>
        public readonly TableColumn Kopien;
        /// <summary>The <c>eDuplex</c> column.</summary>
        public readonly TableColumn eDuplex;
        /// <summary>The <c>bCustomFormat</c> column.</summary>
        public readonly TableColumn bCustomFormat;
        /// <summary>The <c>bQuerformat</c> column.</summary>
        public readonly TableColumn bQuerformat;
        /// <summary>The <c>RandOben</c> column.</summary>
        public readonly TableColumn RandOben;
        /// <summary>The <c>RandUnten</c> column.</summary>
        public readonly TableColumn RandUnten;
        /// <summary>The <c>RandLinks</c> column.</summary>
        public readonly TableColumn RandLinks;
        /// <summary>The <c>RandRechts</c> column.</summary>
        public readonly TableColumn RandRechts;
        /// <summary>The <c>bQuick</c> column.</summary>
        public readonly TableColumn bQuick;
        /// <summary>The <c>UID</c> column.</summary>
        public readonly TableColumn UID;
        /// <summary>The <c>UserID</c> column.</summary>
        public readonly TableColumn UserID;

        /// <summary>Constructs the <see cref="DruckerparamTable"/>.</summary>
        /// <param name="alias">Table alias.</param>
        public DruckerparamTable(string alias) : base("druckerparam", alias) {
            DruckerParamID = new TableColumn(this, "DruckerParamID");
            // Each constructor fills the key column first and then marks it as primaryKey, because
            // it must already be non-null when it is assigned.
            primaryKey = DruckerParamID;
            // autoInc marks DruckerParamID as filled in by the database, so inserts normally leave
            // it out and read the new value back afterwards.
            autoInc = true;
            FormularID = new TableColumn(this, "FormularID");
            aDruckerName = new TableColumn(this, "aDruckerName");
            aPapierQuelle = new TableColumn(this, "aPapierQuelle");
            aPapierName = new TableColumn(this, "aPapierName");
            aParamName = new TableColumn(this, "aParamName");
            bSortierung = new TableColumn(this, "bSortierung");
            // Kopien, eDuplex, RandOben, RandUnten, RandLinks and RandRechts have no type prefix
            // in their column names, unlike the a-, b- and fp-prefixed columns around them, so the
            // string cannot be built from the field name by a fixed rule.
            Kopien = new TableColumn(this, "Kopien");
            eDuplex = new TableColumn(this, "eDuplex");
            bCustomFormat = new TableColumn(this, "bCustomFormat");
            bQuerformat = new TableColumn(this, "bQuerformat");
            RandOben = new TableColumn(this, "RandOben");
            RandUnten = new TableColumn(this, "RandUnten");
            RandLinks = new TableColumn(this, "RandLinks");
            RandRechts = new TableColumn(this, "RandRechts");
            bQuick = new TableColumn(this, "bQuick");
            // UID and UserID are two different columns; the field for each must keep its own
            // column string.
            UID = new TableColumn(this, "UID");
            UserID = new TableColumn(this, "UserID");
        }
    }
}
