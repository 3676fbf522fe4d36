/*
 * Maps the lagerplanung table in the same pattern as the other schema classes. The table name and
 * alias go to the Table base, each TableColumn is created against this instance, LagerplanungID
 * becomes primaryKey and autoInc is set. Every column string in this class matches its field name
 * exactly.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class LagerplanungTable : Table
    {
        public readonly TableColumn LagerplanungID;
        public readonly TableColumn LagerplatzID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn ePlanungstyp;
        public readonly TableColumn fpMenge;
        public readonly TableColumn dateTermin;
        public readonly TableColumn ePrioritaet;
        public readonly TableColumn aGeschaeftspartner;
        public readonly TableColumn aBelegnummer;
        public readonly TableColumn WaWiBelegID;
        public readonly TableColumn FertigungsAuftragID;
        public readonly TableColumn dateErstellt;
        public readonly TableColumn MatPosID;
        public readonly TableColumn WaWiBelegPosID;
        public readonly TableColumn StklstPosID;
        public readonly TableColumn CheckTag;
        public readonly TableColumn CheckTag2;

        /// <summary>
        /// The alias is passed straight to the base. Separate instances each hold their own column
        /// objects.
        /// </summary>
        public LagerplanungTable(string alias)
            : base("lagerplanung", alias)
        {
            LagerplanungID = new TableColumn(this, "LagerplanungID");
            // This relies on LagerplanungID having been created on the line above; otherwise the
            // key would be null.
            primaryKey = LagerplanungID;
            autoInc = true;
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            VariantenID = new TableColumn(this, "VariantenID");
            ePlanungstyp = new TableColumn(this, "ePlanungstyp");
            fpMenge = new TableColumn(this, "fpMenge");
            dateTermin = new TableColumn(this, "dateTermin");
            ePrioritaet = new TableColumn(this, "ePrioritaet");
            aGeschaeftspartner = new TableColumn(this, "aGeschaeftspartner");
            aBelegnummer = new TableColumn(this, "aBelegnummer");
            WaWiBelegID = new TableColumn(this, "WaWiBelegID");
            FertigungsAuftragID = new TableColumn(this, "FertigungsAuftragID");
            dateErstellt = new TableColumn(this, "dateErstellt");
            MatPosID = new TableColumn(this, "MatPosID");
            WaWiBelegPosID = new TableColumn(this, "WaWiBelegPosID");
            StklstPosID = new TableColumn(this, "StklstPosID");
            CheckTag = new TableColumn(this, "CheckTag");
            CheckTag2 = new TableColumn(this, "CheckTag2");
        }
    }
}
