using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Entnahmevorschlagarchiv</b> table.
    /// </summary>
    public sealed class EntnahmevorschlagarchivTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>ENTNAHMEVORSCHLAGArchivID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
        /// </summary>
        public readonly TableColumn ENTNAHMEVORSCHLAGArchivID;
        /// <summary>
        /// Database column.
        /// <para><b>ENTNAHMEVORSCHLAGID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn EntnahmevorschlagID;
        /// <summary>
        /// Database column.
        /// <para><b>VARID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn VarID;
        /// <summary>
        /// Database column.
        /// <para><b>FAPID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn FapID;
        /// <summary>
        /// Database column.
        /// <para><b>FPMENGE</b> double NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpMenge;
        /// <summary>
        /// Database column.
        /// <para><b>FPMENGEWE</b> double NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpMengeWE;
        /// <summary>
        /// Database column.
        /// <para><b>aBezeichnung</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aBezeichnung;
        /// <summary>
        /// Database column.
        /// <para><b>LagerplatzID</b> bigint(19) NULL</para>
        /// </summary>
        public readonly TableColumn LagerplatzID;

        /// <summary>
        /// Builds the column map for the archive of entnahmevorschlag. Its own key is
        /// ENTNAHMEVORSCHLAGArchivID, while ENTNAHMEVORSCHLAGID is kept as an ordinary nullable
        /// column.
        /// </summary>
        public EntnahmevorschlagarchivTable(string alias)
            : base("entnahmevorschlagarchiv", alias)
        {
            // Only the archive ID is the primary key and auto-increment. The copied
            // ENTNAHMEVORSCHLAGID is not unique here, and several archive rows may share it.
            ENTNAHMEVORSCHLAGArchivID = new TableColumn(this, "ENTNAHMEVORSCHLAGArchivID");
            primaryKey = ENTNAHMEVORSCHLAGArchivID;
            autoInc = true;

            EntnahmevorschlagID = new TableColumn(this, "ENTNAHMEVORSCHLAGID");
            VarID = new TableColumn(this, "VARID");
            FapID = new TableColumn(this, "FAPID");
            // Both quantities are double NOT NULL, so archived rows must carry values for them.
            fpMenge = new TableColumn(this, "FPMENGE");
            fpMengeWE = new TableColumn(this, "FPMENGEWE");
            // aBezeichnung is a NOT NULL text column. The live table has no such column, so the
            // archiving code has to supply it.
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
        }
    }
}
