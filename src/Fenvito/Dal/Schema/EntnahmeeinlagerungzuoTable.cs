using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Entnahmeeinlagerungzuo</b> table.
    /// </summary>
    public sealed class EntnahmeeinlagerungzuoTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>ZuoID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
        /// </summary>
        public readonly TableColumn ZuoID;
        /// <summary>
        /// Database column.
        /// <para><b>PositionID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn PositionID;
        /// <summary>
        /// Database column.
        /// <para><b>AuftragID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn AuftragID;
        /// <summary>
        /// Database column.
        /// <para><b>MaterialentnahmescheinID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn MaterialentnahmescheinID;
        /// <summary>
        /// Database column.
        /// <para><b>bEntnahme</b> tinyint(1) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn bEntnahme;
        /// <summary>
        /// Database column.
        /// <para><b>bDurchgefuehrt</b> tinyint(1) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn bDurchgefuehrt;
        /// <summary>
        /// Database column.
        /// <para><b>aSeriennummer</b> varchar(200) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aSeriennummer;
        /// <summary>
        /// Database column.
        /// <para><b>aChargennummer</b> varchar(200) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aChargennummer;
        /// <summary>
        /// Database column.
        /// <para><b>fpMenge</b> double(15,2) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpMenge;
        /// <summary>
        /// Database column.
        /// <para><b>fpMengeWE</b> double(115,2) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpMengeWE;
        /// <summary>
        /// Database column.
        /// <para><b>dateEintrag</b> datetime NOT NULL,</para>
        /// </summary>
        public readonly TableColumn dateEintrag;
        /// <summary>
        /// Database column.
        /// <para><b>entnahmeVorschlagID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn EntnahmeVorschlagID;
        /// <summary>
        /// Database column.
        /// <para><b>LagerplatzID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn LagerplatzID;
        /// <summary>
        /// Database column.
        /// <para><b>dateHerstellung</b> datetime NULL,</para>
        /// </summary>
        public readonly TableColumn dateHerstellung;
        /// <summary>
        /// Database column.
        /// <para><b>aBearbeiter</b> varchar(200) NULL,</para>
        /// </summary>
        public readonly TableColumn aBearbeiter;
        /// <summary>
        /// Database column.
        /// <para><b>LagerEinzelobjektID</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn LagerEinzelobjektID;
        /// <summary>
        /// Database column.
        /// <para><b>aZeichnungsnummer</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aZeichnungsnummer;
        /// <summary>
        /// Database column.
        /// <para><b>aVersion</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aVersion;
        /// <summary>
        /// Database column.
        /// <para><b>aGebindenummer</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn aGebindenummer;

        /// <summary>
        /// Builds the column map for the live entnahmeeinlagerungzuo table. A sibling archive table
        /// repeats most of these columns under its own key.
        /// </summary>
        public EntnahmeeinlagerungzuoTable(string alias)
            : base("entnahmeeinlagerungzuo", alias)
        {
            // ZuoID is the auto-increment primary key. It is created first because primaryKey must
            // reference an existing column.
            ZuoID = new TableColumn(this, "ZuoID");
            primaryKey = ZuoID;
            autoInc = true;

            // PositionID, AuftragID and MaterialentnahmescheinID are all nullable, so a row may
            // refer to any combination of them, or to none.
            PositionID = new TableColumn(this, "PositionID");
            AuftragID = new TableColumn(this, "AuftragID");
            MaterialentnahmescheinID = new TableColumn(this, "MaterialentnahmescheinID");
            // bEntnahme and bDurchgefuehrt are NOT NULL flags, so every insert must set both. No
            // default is declared for them.
            bEntnahme = new TableColumn(this, "bEntnahme");
            bDurchgefuehrt = new TableColumn(this, "bDurchgefuehrt");
            // Serial and batch numbers are NOT NULL varchar(200). An item without one still needs
            // a value written, for example an empty string, or the insert fails.
            aSeriennummer = new TableColumn(this, "aSeriennummer");
            aChargennummer = new TableColumn(this, "aChargennummer");
            // fpMenge is declared double(15,2), which keeps two decimal places. A quantity of
            // 1.005, for example, is stored rounded to two places.
            fpMenge = new TableColumn(this, "fpMenge");
            // fpMengeWE is declared with precision 115. The archive table declares the same column
            // as double(15,2).
            fpMengeWE = new TableColumn(this, "fpMengeWE");
            dateEintrag = new TableColumn(this, "dateEintrag");
            // The C# field is EntnahmeVorschlagID, but the database column starts with a lowercase
            // e. The string passed here is the name used in SQL.
            EntnahmeVorschlagID = new TableColumn(this, "entnahmeVorschlagID");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            dateHerstellung = new TableColumn(this, "dateHerstellung");
            aBearbeiter = new TableColumn(this, "aBearbeiter");
            // LagerEinzelobjektID and the text columns below are nullable. Older or partial rows
            // may leave them empty.
            LagerEinzelobjektID = new TableColumn(this, "LagerEinzelobjektID");
            aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            aVersion = new TableColumn(this, "aVersion");
            aGebindenummer = new TableColumn(this, "aGebindenummer");
        }
    }
}
