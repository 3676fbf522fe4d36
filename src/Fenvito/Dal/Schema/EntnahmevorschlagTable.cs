using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Entnahmevorschlag</b> table.
    /// </summary>
    public sealed class EntnahmevorschlagTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>ENTNAHMEVORSCHLAGID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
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
        /// <para><b>ReservID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ReservID;
        /// <summary>
        /// Database column.
        /// <para><b>MatPosID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MatPosID;
        /// <summary>
        /// Database column.
        /// <para><b>LagerplatzID</b> bigint(19) NULL</para>
        /// </summary>
        public readonly TableColumn LagerplatzID;

        /// <summary>
        /// Builds the column map for the entnahmevorschlag table. Its database column names are
        /// partly upper case (ENTNAHMEVORSCHLAGID, VARID, FAPID, FPMENGE, FPMENGEWE), and the
        /// strings here keep that spelling.
        /// </summary>
        public EntnahmevorschlagTable(string alias)
            : base("entnahmevorschlag", alias)
        {
            // ENTNAHMEVORSCHLAGID is the auto-increment primary key. It is created first so
            // primaryKey can point at it.
            EntnahmevorschlagID = new TableColumn(this, "ENTNAHMEVORSCHLAGID");
            primaryKey = EntnahmevorschlagID;
            autoInc = true;

            // VarID, FapID, ReservID, MatPosID and LagerplatzID are all nullable references.
            VarID = new TableColumn(this, "VARID");
            FapID = new TableColumn(this, "FAPID");
            // FPMENGE and FPMENGEWE are plain double NOT NULL with no declared scale, unlike the
            // two-decimal quantities in entnahmeeinlagerungzuo. Every insert must supply both.
            fpMenge = new TableColumn(this, "FPMENGE");
            fpMengeWE = new TableColumn(this, "FPMENGEWE");
            ReservID = new TableColumn(this, "ReservID");
            MatPosID = new TableColumn(this, "MatPosID");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
        }
    }
}
