/*
 * Gives code typed handles on the columns of the table "wawiauswertungsperiode". It has the same
 * period columns as the Vertreterprovision period table, plus VersionHash and bAbgeschlossen. The
 * constructor passes name and alias to Table, binds each TableColumn to this instance and makes
 * the ID the auto-incremented primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class WawiauswertungsperiodeTable : Table
    {
        public readonly TableColumn WaWiAuswertungsPeriodeID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn MonatAnfang;
        public readonly TableColumn MonatEnde;
        public readonly TableColumn JahrAnfang;
        public readonly TableColumn JahrEnde;
        public readonly TableColumn VersionHash;
        public readonly TableColumn bAbgeschlossen;

        public WawiauswertungsperiodeTable(string alias)
            : base("wawiauswertungsperiode", alias)
        {
            // nameof yields the field identifier, so the column name here is exactly
            // "WaWiAuswertungsPeriodeID". Renaming the field therefore also renames the column the
            // code refers to.
            this.WaWiAuswertungsPeriodeID = new TableColumn(this, nameof(WaWiAuswertungsPeriodeID));
            this.primaryKey = this.WaWiAuswertungsPeriodeID;
            this.autoInc = true;
            this.aBezeichnung = new TableColumn(this, nameof(aBezeichnung));
            this.MonatAnfang = new TableColumn(this, nameof(MonatAnfang));
            this.MonatEnde = new TableColumn(this, nameof(MonatEnde));
            this.JahrAnfang = new TableColumn(this, nameof(JahrAnfang));
            this.JahrEnde = new TableColumn(this, nameof(JahrEnde));
            this.VersionHash = new TableColumn(this, nameof(VersionHash));
            // Added last, after the key setup. Column order in this constructor is only the order
            // of the assignments; primaryKey depends only on its own column having been created
            // first.
            this.bAbgeschlossen = new TableColumn(this, nameof(bAbgeschlossen));
        }
    }
}
