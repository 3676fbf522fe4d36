/*
 * Describes the dynsynapse table to DatabaseLibrary's data access layer as 27 readonly TableColumn
 * fields, each built in the constructor with this table as owner and its database column name.
 * DynSynapseID is created first and then made primaryKey with autoInc on, before any other column
 * exists; the rest are plain columns. Several fields are capitalised while their column strings
 * stay lower case, and the string is the name handed to TableColumn.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>The <c>dynsynapse</c> table.</summary>
    public sealed class DynsynapseTable : Table {
        /// <summary>The <c>DynSynapseID</c> column.</summary>
        public readonly TableColumn DynSynapseID;
        /// <summary>The <c>aTabControlGuid</c> column.</summary>
        public readonly TableColumn aTabControlGuid;
        /// <summary>The <c>aBeschriftung</c> column.</summary>
        public readonly TableColumn aBeschriftung;
        /// <summary>The <c>links</c> column.</summary>
        public readonly TableColumn Links;
        /// <summary>The <c>oben</c> column.</summary>
        public readonly TableColumn Oben;
        /// <summary>The <c>aTyp</c> column.</summary>
        public readonly TableColumn aTyp;
        /// <summary>The <c>aName</c> column.</summary>
        public readonly TableColumn aName;
        /// <summary>The <c>aModul</c> column.</summary>
        public readonly TableColumn aModul;
        /// <summary>The <c>aFormular</c> column.</summary>
        public readonly TableColumn aFormular;
        /// <summary>The <c>aKartei</c> column.</summary>
        public readonly TableColumn aKartei;
        /// <summary>The <c>aDynControlModul</c> column.</summary>
        public readonly TableColumn aDynControlModul;
        /// <summary>The <c>aDynControlPK</c> column.</summary>
        public readonly TableColumn aDynControlPK;
        /// <summary>The <c>aDynControlDestination</c> column.</summary>
        public readonly TableColumn aDynControlDestination;
        /// <summary>The <c>aDynControlSource</c> column.</summary>
        public readonly TableColumn aDynControlSource;
        /// <summary>The <c>aDynControlConfig</c> column.</summary>
        public readonly TableColumn aDynControlConfig;
        /// <summary>The <c>TabIndex</c> column.</summary>
        public readonly TableColumn TabIndex;
        /// <summary>The <c>bSynapseEnabled</c> column.</summary>
        public readonly TableColumn bSynapseEnabled;
        /// <summary>The <c>aPfad</c> column.</summary>
        public readonly TableColumn aPfad;
        /// <summary>The <c>aKlasse</c> column.</summary>
        public readonly TableColumn aKlasse;
        /// <summary>The <c>aBeschreibung</c> column.</summary>
        public readonly TableColumn aBeschreibung;
        /// <summary>The <c>ElementFrom</c> column.</summary>
        public readonly TableColumn ElementFrom;
        /// <summary>The <c>horizontal</c> column.</summary>
        public readonly TableColumn Horizontal;
        /// <summary>The <c>vertikal</c> column.</summary>
        public readonly TableColumn Vertikal;
        /// <summary>The <c>aSchriftart</c> column.</summary>
        public readonly TableColumn aSchriftart;
        /// <summary>The <c>aARGBSchrift</c> column.</summary>
        public readonly TableColumn aARGBSchrift;
        /// <summary>The <c>aARGBHintergrund</c> column.</summary>
        public readonly TableColumn aARGBHintergrund;
        /// <summary>The <c>VersionHash</c> column.</summary>
        public readonly TableColumn VersionHash;

        /// <summary>Constructs the <see cref="DynsynapseTable"/>.</summary>
        /// <param name="alias">Table alias.</param>
        public DynsynapseTable(string alias) : base("dynsynapse", alias) {
            DynSynapseID = new TableColumn(this, "DynSynapseID");
            // primaryKey must refer to the DynSynapseID object already built on the line above.
            // Moving this assignment before that creation would store null, because the readonly
            // field is still unset at that point.
            primaryKey = DynSynapseID;
            // autoInc is set together with primaryKey, as in the other tables here that have an ID
            // key.
            autoInc = true;
            // aTabControlGuid and, further down, aKartei also appear in DynkarteiTable with the
            // same column strings. Each table builds its own TableColumn objects for them.
            aTabControlGuid = new TableColumn(this, "aTabControlGuid");
            aBeschriftung = new TableColumn(this, "aBeschriftung");
            // The field Links maps to the lower-case column "links", and Oben maps to "oben". The
            // field name was capitalised while the string keeps the column's own name, so only the
            // string has to match the database.
            Links = new TableColumn(this, "links");
            Oben = new TableColumn(this, "oben");
            aTyp = new TableColumn(this, "aTyp");
            aName = new TableColumn(this, "aName");
            aModul = new TableColumn(this, "aModul");
            aFormular = new TableColumn(this, "aFormular");
            aKartei = new TableColumn(this, "aKartei");
            // The five aDynControl columns are independent. Nothing here links aDynControlPK to
            // DynSynapseID or to any other key.
            aDynControlModul = new TableColumn(this, "aDynControlModul");
            aDynControlPK = new TableColumn(this, "aDynControlPK");
            aDynControlDestination = new TableColumn(this, "aDynControlDestination");
            aDynControlSource = new TableColumn(this, "aDynControlSource");
            aDynControlConfig = new TableColumn(this, "aDynControlConfig");
            TabIndex = new TableColumn(this, "TabIndex");
            bSynapseEnabled = new TableColumn(this, "bSynapseEnabled");
            aPfad = new TableColumn(this, "aPfad");
            aKlasse = new TableColumn(this, "aKlasse");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            ElementFrom = new TableColumn(this, "ElementFrom");
            // Horizontal and Vertikal follow the same pattern as Links and Oben: a capitalised
            // field over a lower-case column string.
            Horizontal = new TableColumn(this, "horizontal");
            Vertikal = new TableColumn(this, "vertikal");
            aSchriftart = new TableColumn(this, "aSchriftart");
            aARGBSchrift = new TableColumn(this, "aARGBSchrift");
            aARGBHintergrund = new TableColumn(this, "aARGBHintergrund");
            // DynmenuTable also declares VersionHash under the same string. This is the last
            // column, and the constructor ends with no further setup.
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
