using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Fahrtenbuchreise</b> table.
    /// </summary>
    public sealed class FahrtenbuchreiseTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>ReiseID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
        /// </summary>
        public readonly TableColumn ReiseID;
        /// <summary>
        /// Database column.
        /// <para><b>aNummer</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aNummer;
        /// <summary>
        /// Database column.
        /// <para><b>aReiseName</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aReiseName;
        /// <summary>
        /// Database column.
        /// <para><b>datetimeAufschlag</b> datetime NOT NULL,</para>
        /// </summary>
        public readonly TableColumn DatetimeAufschlag;
        /// <summary>
        /// Database column.
        /// <para><b>VersionHash</b> varchar(128) NULL</para>
        /// </summary>
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Builds the column map for the fahrtenbuchreise table. ReiseID is its auto-increment key,
        /// and fahrtenbuch and fahrtenbuchreisezuordnung refer to it through their own ReiseID
        /// columns.
        /// </summary>
        public FahrtenbuchreiseTable(string alias)
            : base("fahrtenbuchreise", alias)
        {
            ReiseID = new TableColumn(this, "ReiseID");
            primaryKey = ReiseID;
            autoInc = true;

            // aNummer, aReiseName and datetimeAufschlag are NOT NULL, so creating a journey
            // requires all three. The SQL name of the date column starts with a lowercase d.
            aNummer = new TableColumn(this, "aNummer");
            aReiseName = new TableColumn(this, "aReiseName");
            DatetimeAufschlag = new TableColumn(this, "datetimeAufschlag");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
