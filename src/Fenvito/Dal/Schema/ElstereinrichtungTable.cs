using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Elstereinrichtung</b> table.
    /// </summary>
    public sealed class ElstereinrichtungTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>ElsterEinrichtungID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
        /// </summary>
        public readonly TableColumn ElsterEinrichtungID;
        /// <summary>
        /// Database column.
        /// <para><b>aElsterIP1</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aElsterIP1;
        /// <summary>
        /// Database column.
        /// <para><b>aElsterIP2</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aElsterIP2;
        /// <summary>
        /// Database column.
        /// <para><b>aElsterIP3</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aElsterIP3;
        /// <summary>
        /// Database column.
        /// <para><b>aElsterIP4</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aElsterIP4;
        /// <summary>
        /// Database column.
        /// <para><b>aElsterIP5</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aElsterIP5;
        /// <summary>
        /// Database column.
        /// <para><b>aMyIP1</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aMyIP1;
        /// <summary>
        /// Database column.
        /// <para><b>ElsterPort1</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ElsterPort1;
        /// <summary>
        /// Database column.
        /// <para><b>ElsterPort2</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ElsterPort2;
        /// <summary>
        /// Database column.
        /// <para><b>ElsterPort3</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ElsterPort3;
        /// <summary>
        /// Database column.
        /// <para><b>ElsterPort4</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ElsterPort4;
        /// <summary>
        /// Database column.
        /// <para><b>ElsterPort5</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ElsterPort5;
        /// <summary>
        /// Database column.
        /// <para><b>MyPort1</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MyPort1;
        /// <summary>
        /// Database column.
        /// <para><b>MyPort2</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MyPort2;
        /// <summary>
        /// Database column.
        /// <para><b>MyPort3</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MyPort3;
        /// <summary>
        /// Database column.
        /// <para><b>MyPort4</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MyPort4;
        /// <summary>
        /// Database column.
        /// <para><b>MyPort5</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MyPort5;
        /// <summary>
        /// Database column.
        /// <para><b>bZeitraumMelden</b> tinyint(1) NULL,</para>
        /// </summary>
        public readonly TableColumn bZeitraumMelden;
        /// <summary>
        /// Database column.
        /// <para><b>bIsTestsendung</b> tinyint(1) NULL,</para>
        /// </summary>
        public readonly TableColumn bIsTestsendung;
        /// <summary>
        /// Database column.
        /// <para><b>bBescheidAbholen</b> tinyint(1) NULL,</para>
        /// </summary>
        public readonly TableColumn bBescheidAbholen;
        /// <summary>
        /// Database column.
        /// <para><b>bSchluesselErzeugen</b> tinyint(1) NULL,</para>
        /// </summary>
        public readonly TableColumn bSchluesselErzeugen;
        /// <summary>
        /// Database column.
        /// <para><b>aEmail</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aEmail;
        /// <summary>
        /// Database column.
        /// <para><b>VersionHash</b> varchar(128) NULL,</para>
        /// </summary>
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Builds the column map for the elstereinrichtung table under the given alias. Each
        /// TableColumn receives this instance as its owner, so a column belongs to exactly one
        /// table object and alias. Queries that join the table twice need two instances with
        /// different aliases.
        /// </summary>
        public ElstereinrichtungTable(string alias)
            : base("elstereinrichtung", alias)
        {
            // The key column has to exist before primaryKey can point at it. That is why the key
            // is created first and the other columns follow.
            ElsterEinrichtungID = new TableColumn(this, "ElsterEinrichtungID");
            // ElsterEinrichtungID is the primary key, and autoInc marks it as generated by the
            // database. Its value becomes known only after an insert, so callers should not supply
            // it themselves.
            primaryKey = ElsterEinrichtungID;
            autoInc = true;

            // The remaining columns are all nullable in the schema, so a row may leave any of them
            // unset. The five IP/port pairs are separate columns rather than a list, and adding a
            // sixth means a new field, a new column and a new line here.
            aElsterIP1 = new TableColumn(this, "aElsterIP1");
            aElsterIP2 = new TableColumn(this, "aElsterIP2");
            aElsterIP3 = new TableColumn(this, "aElsterIP3");
            aElsterIP4 = new TableColumn(this, "aElsterIP4");
            aElsterIP5 = new TableColumn(this, "aElsterIP5");
            aMyIP1 = new TableColumn(this, "aMyIP1");
            // The port columns are bigint(19), wider than any port number. Range checks, if any,
            // are not made by the schema.
            ElsterPort1 = new TableColumn(this, "ElsterPort1");
            ElsterPort2 = new TableColumn(this, "ElsterPort2");
            ElsterPort3 = new TableColumn(this, "ElsterPort3");
            ElsterPort4 = new TableColumn(this, "ElsterPort4");
            ElsterPort5 = new TableColumn(this, "ElsterPort5");
            MyPort1 = new TableColumn(this, "MyPort1");
            MyPort2 = new TableColumn(this, "MyPort2");
            MyPort3 = new TableColumn(this, "MyPort3");
            MyPort4 = new TableColumn(this, "MyPort4");
            MyPort5 = new TableColumn(this, "MyPort5");
            // The b-prefixed columns are tinyint(1) flags and nullable. Readers must therefore
            // handle three states: true, false and NULL.
            bZeitraumMelden = new TableColumn(this, "bZeitraumMelden");
            bIsTestsendung = new TableColumn(this, "bIsTestsendung");
            bBescheidAbholen = new TableColumn(this, "bBescheidAbholen");
            bSchluesselErzeugen = new TableColumn(this, "bSchluesselErzeugen");
            aEmail = new TableColumn(this, "aEmail");
            // The string passed to TableColumn must match the database column name exactly. A
            // rename of the field alone leaves the SQL intact, but a rename of the string breaks
            // every query built from it.
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
