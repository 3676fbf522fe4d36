using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table 'dbverbindungen'.
    /// Enthaelt alle Datenbankverbindungen
    /// </summary>
    public sealed class DbverbindungenTable : Table
    {
        /// <summary>
        /// <para>Column 'ConnID'.</para>
        /// </summary>
        public readonly TableColumn ConnID;

        /// <summary>
        /// <para>Column 'UserID'.</para>
        /// </summary>
        public readonly TableColumn UserID;

        /// <summary>
        /// <para>Column 'aUserName'.</para>
        /// </summary>
        public readonly TableColumn aUserName;

        /// <summary>
        /// <para>Column 'ThreadID'.</para>
        /// </summary>
        public readonly TableColumn ThreadID;

        /// <summary>
        /// <para>Column 'aIP'.</para>
        /// </summary>
        public readonly TableColumn aIP;

        /// <summary>
        /// <para>Column 'aHost'.</para>
        /// </summary>
        public readonly TableColumn aHost;

        /// <summary>
        /// <para>Column 'Ticks'.</para>
        /// </summary>
        public readonly TableColumn Ticks;

        /// <summary>
        /// <para>Column 'dateLogin'.</para>
        /// </summary>
        public readonly TableColumn dateLogin;

        /// <summary>
        /// <para>Column 'dateLogout'.</para>
        /// </summary>
        public readonly TableColumn dateLogout;

        /// <summary>
        /// <para>Column 'UID'.</para>
        /// </summary>
        public readonly TableColumn UID;

        /// <summary>
        /// <para>Column 'aComment'.</para>
        /// </summary>
        public readonly TableColumn aComment;

        /// <summary>
        /// <para>Column 'MandantenspracheID'.</para>
        /// </summary>
        public readonly TableColumn MandantenspracheID;

        /// <summary>
        /// Construct the table model by specifying the table alias.
        /// Please use <tt>fenvito.Dbverbindungen</tt> to get a cached instance per session.
        /// </summary>
        /// <param name="alias">Table alias in the SQL statement.</param>
        public DbverbindungenTable(string alias) : base("dbverbindungen", alias)
        {
            // ConnID is created first because the next line makes it the primary key.
            ConnID           = new TableColumn(this, "ConnID");
            primaryKey       = ConnID;
            // Each connection row receives its ConnID from the database on insert.
            autoInc          = true;
            // UserID and aUserName are separate columns. This model does not tie one to the other.
            UserID           = new TableColumn(this, "UserID");
            aUserName        = new TableColumn(this, "aUserName");
            ThreadID         = new TableColumn(this, "ThreadID");
            aIP              = new TableColumn(this, "aIP");
            aHost            = new TableColumn(this, "aHost");
            // Ticks, ThreadID and UID are stored as independent columns. Nothing here derives one
            // from another.
            Ticks            = new TableColumn(this, "Ticks");
            dateLogin        = new TableColumn(this, "dateLogin");
            // dateLogout is an ordinary column next to dateLogin. This model sets no rule that it
            // must be filled in or must follow dateLogin.
            dateLogout       = new TableColumn(this, "dateLogout");
            UID              = new TableColumn(this, "UID");
            aComment         = new TableColumn(this, "aComment");
            // The column strings must match the database spelling, because queries refer to them
            // by these names.
            MandantenspracheID = new TableColumn(this, "MandantenspracheID");
        }
    }
}
