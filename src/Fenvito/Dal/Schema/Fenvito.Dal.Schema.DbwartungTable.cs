using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table 'dbwartung'.
    /// Protokollation der durchgeführten Wartungsmaßnahmen bzw. automatisierten Abläufe
    /// </summary>
    public sealed class DbwartungTable : Table
    {
        /// <summary>
        /// <para>Column 'WartungID'.</para>
        /// </summary>
        public readonly TableColumn WartungID;

        /// <summary>
        /// <para>Column 'Zeitpunkt'.</para>
        /// </summary>
        public readonly TableColumn Zeitpunkt;

        /// <summary>
        /// <para>Column 'eTyp'.</para>
        /// </summary>
        public readonly TableColumn eTyp;

        /// <summary>
        /// <para>Column 'aVersion'.</para>
        /// </summary>
        public readonly TableColumn aVersion;

        /// <summary>
        /// <para>Column 'aBemerkung'.</para>
        /// </summary>
        public readonly TableColumn aBemerkung;

        /// <summary>
        /// Construct the table model by specifying the table alias.
        /// Please use <tt>fenvito.Dbwartung</tt> to get a cached instance per session.
        /// </summary>
        /// <param name="alias">Table alias in the SQL statement.</param>
        public DbwartungTable(string alias) : base("dbwartung", alias)
        {
            // WartungID has to exist before it is assigned as primaryKey below.
            WartungID  = new TableColumn(this, "WartungID");
            primaryKey = WartungID;
            // Each maintenance entry receives its WartungID from the database on insert.
            autoInc    = true;
            // Zeitpunkt is stored as a separate column. The order of entries is not tied to the
            // generated WartungID in this model.
            Zeitpunkt  = new TableColumn(this, "Zeitpunkt");
            eTyp       = new TableColumn(this, "eTyp");
            aVersion   = new TableColumn(this, "aVersion");
            // Column name strings must match the database exactly, because they are used verbatim
            // in SQL.
            aBemerkung = new TableColumn(this, "aBemerkung");
        }
    }
}
