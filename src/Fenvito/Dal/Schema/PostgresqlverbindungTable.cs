/*
 * Describes the postgresqlverbindung table to the DatabaseLibrary.Dal layer. The constructor
 * passes the table name and a caller-chosen alias to the Table base, then creates one TableColumn
 * per column, each bound to this instance. It marks PostgresqlverbindungID as the primary key and
 * sets autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PostgresqlverbindungTable : Table
    {
        public readonly TableColumn PostgresqlverbindungID;
        public readonly TableColumn aServerIP;
        public readonly TableColumn aDatenbank;
        public readonly TableColumn aUser;
        public readonly TableColumn aPasswort;
        public readonly TableColumn Port;
        public readonly TableColumn aNetzwerkpfad;
        public readonly TableColumn VersionHash;
        public readonly TableColumn ZeitFenvitoImport;
        public readonly TableColumn ZeitFenvitoExport;
        public readonly TableColumn bFenvitoImportAutomatisch;
        public readonly TableColumn bFenvitoExportAutomatisch;
        public readonly TableColumn LagerplatzID;
        /// <summary>
        /// Each column string here equals its field name, but the string is what names the database
        /// column. primaryKey has to be assigned after PostgresqlverbindungID is constructed;
        /// assigned before, it would copy the field's still-null value.
        /// </summary>
        public PostgresqlverbindungTable(string alias) : base("postgresqlverbindung", alias)
        {
			PostgresqlverbindungID = new TableColumn(this, "PostgresqlverbindungID");
			primaryKey = PostgresqlverbindungID;
			autoInc = true;
			aServerIP = new TableColumn(this, "aServerIP");
			aDatenbank = new TableColumn(this, "aDatenbank");
			aUser = new TableColumn(this, "aUser");
			aPasswort = new TableColumn(this, "aPasswort");
			Port = new TableColumn(this, "Port");
			aNetzwerkpfad = new TableColumn(this, "aNetzwerkpfad");
			VersionHash = new TableColumn(this, "VersionHash");
			ZeitFenvitoImport = new TableColumn(this, "ZeitFenvitoImport");
			ZeitFenvitoExport = new TableColumn(this, "ZeitFenvitoExport");
			bFenvitoImportAutomatisch = new TableColumn(this, "bFenvitoImportAutomatisch");
			bFenvitoExportAutomatisch = new TableColumn(this, "bFenvitoExportAutomatisch");
			LagerplatzID = new TableColumn(this, "LagerplatzID");
        }
    }
}
