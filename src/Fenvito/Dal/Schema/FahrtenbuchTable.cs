using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Fahrtenbuch</b> table.
    /// </summary>
    public sealed class FahrtenbuchTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>FahrtenbuchID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
        /// </summary>
        public readonly TableColumn FahrtenbuchID;
        /// <summary>
        /// Database column.
        /// <para><b>PersID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn PersID;
        /// <summary>
        /// Database column.
        /// <para><b>LeihArbID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn LeihArbID;
        /// <summary>
        /// Database column.
        /// <para><b>AnschriftVonID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn AnschriftVonID;
        /// <summary>
        /// Database column.
        /// <para><b>AnschriftNachID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn AnschriftNachID;
        /// <summary>
        /// Database column.
        /// <para><b>FahrzeugID</b> bigint(19) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn FahrzeugID;
        /// <summary>
        /// Database column.
        /// <para><b>NutzungsID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn NutzungsID;
        /// <summary>
        /// Database column.
        /// <para><b>ReiseID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn ReiseID;
        /// <summary>
        /// Database column.
        /// <para><b>KategorieID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn KategorieID;
        /// <summary>
        /// Database column.
        /// <para><b>fpKmStandEnde</b> double NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpKmStandEnde;
        /// <summary>
        /// Database column.
        /// <para><b>fpKmStandAnfang</b> double NULL,</para>
        /// </summary>
        public readonly TableColumn fpKmStandAnfang;
        /// <summary>
        /// Database column.
        /// <para><b>fpEntfernung</b> double NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpEntfernung;
        /// <summary>
        /// Database column.
        /// <para><b>datetimeAbfahrt</b> datetime NOT NULL,</para>
        /// </summary>
        public readonly TableColumn DatetimeAbfahrt;
        /// <summary>
        /// Database column.
        /// <para><b>datetimeAnkunft</b> datetime NOT NULL,</para>
        /// </summary>
        public readonly TableColumn DatetimeAnkunft;
        /// <summary>
        /// Database column.
        /// <para><b>aVonOrt</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aVonOrt;
        /// <summary>
        /// Database column.
        /// <para><b>aNachOrt</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aNachOrt;
        /// <summary>
        /// Database column.
        /// <para><b>aFahrerVorname</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aFahrerVorname;
        /// <summary>
        /// Database column.
        /// <para><b>aFahrerName</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aFahrerName;
        /// <summary>
        /// Database column.
        /// <para><b>aBemerkungen</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aBemerkungen;
        /// <summary>
        /// Database column.
        /// <para><b>aNutzung</b> varchar(20) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aNutzung;
        /// <summary>
        /// Database column.
        /// <para><b>bStorniert</b> tinyint(1) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn bStorniert;
        /// <summary>
        /// Database column.
        /// <para><b>bVerbucht</b> tinyint(1) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn bVerbucht;
        /// <summary>
        /// Database column.
        /// <para><b>VersionHash</b> varchar(128) NULL,</para>
        /// </summary>
        public readonly TableColumn VersionHash;
        /// <summary>
        /// Database column.
        /// <para><b>FahrzeugRouteID</b> bigint(19) NULL</para>
        /// </summary>
        public readonly TableColumn FahrzeugRouteID;

        /// <summary>
        /// Builds the column map for the fahrtenbuch table. Each row holds one trip entry for a
        /// vehicle.
        /// </summary>
        public FahrtenbuchTable(string alias)
            : base("fahrtenbuch", alias)
        {
            // FahrtenbuchID is the auto-increment primary key, created first so primaryKey can
            // reference it.
            FahrtenbuchID = new TableColumn(this, "FahrtenbuchID");
            primaryKey = FahrtenbuchID;
            autoInc = true;

            // All ID references except FahrzeugID are nullable. A trip must name a vehicle, but it
            // may leave the person, leased worker, addresses, usage, journey, category and route
            // unset.
            PersID = new TableColumn(this, "PersID");
            LeihArbID = new TableColumn(this, "LeihArbID");
            AnschriftVonID = new TableColumn(this, "AnschriftVonID");
            AnschriftNachID = new TableColumn(this, "AnschriftNachID");
            FahrzeugID = new TableColumn(this, "FahrzeugID");
            NutzungsID = new TableColumn(this, "NutzungsID");
            ReiseID = new TableColumn(this, "ReiseID");
            KategorieID = new TableColumn(this, "KategorieID");
            // fpKmStandEnde and fpEntfernung are NOT NULL, while fpKmStandAnfang may be NULL. The
            // schema does not enforce that the distance equals end minus start; for example, start
            // 1000, end 1250 and distance 250 is consistent only by convention.
            fpKmStandEnde = new TableColumn(this, "fpKmStandEnde");
            fpKmStandAnfang = new TableColumn(this, "fpKmStandAnfang");
            fpEntfernung = new TableColumn(this, "fpEntfernung");
            // The C# fields DatetimeAbfahrt and DatetimeAnkunft use an upper-case D, while the SQL
            // names start with a lowercase d. Both are NOT NULL, and no ordering between them is
            // enforced here.
            DatetimeAbfahrt = new TableColumn(this, "datetimeAbfahrt");
            DatetimeAnkunft = new TableColumn(this, "datetimeAnkunft");
            // The place, driver, remarks and usage text columns are NOT NULL. An entry with no
            // remarks must still write a value, such as an empty string.
            aVonOrt = new TableColumn(this, "aVonOrt");
            aNachOrt = new TableColumn(this, "aNachOrt");
            aFahrerVorname = new TableColumn(this, "aFahrerVorname");
            aFahrerName = new TableColumn(this, "aFahrerName");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            // aNutzung is limited to varchar(20). Longer text is either rejected or truncated,
            // depending on the server mode.
            aNutzung = new TableColumn(this, "aNutzung");
            // bStorniert and bVerbucht are required flags. A cancelled trip can stay in the table
            // marked by bStorniert instead of being deleted.
            bStorniert = new TableColumn(this, "bStorniert");
            bVerbucht = new TableColumn(this, "bVerbucht");
            // VersionHash is nullable varchar(128). The same column name appears in several tables
            // of this schema.
            VersionHash = new TableColumn(this, "VersionHash");
            FahrzeugRouteID = new TableColumn(this, "FahrzeugRouteID");
        }
    }
}
