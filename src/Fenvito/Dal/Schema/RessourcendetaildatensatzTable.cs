/*
 * Describes the ressourcendetaildatensatz table for the DatabaseLibrary.Dal layer. The constructor
 * passes the table name and a caller-chosen alias to the Table base. It then creates one
 * TableColumn per database column, each bound to this instance. The public readonly fields are the
 * handles other code uses to refer to these columns, and RessourcendetailID is also registered as
 * the primary key with autoInc set.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Sealed, so the column set defined here cannot be extended by a subclass.
    /// </summary>
    public sealed class RessourcendetaildatensatzTable : Table
    {

        /// <summary>
        /// Each readonly field can only be assigned in the constructor, so a field declared here
        /// without a matching assignment below would stay null for the life of the object.
        /// </summary>
        public readonly TableColumn RessourcendetailID;
        public readonly TableColumn DispositionsartID;
        public readonly TableColumn ZeichungID;
        public readonly TableColumn KostenstelleID;
        public readonly TableColumn KostentraegerID;
        public readonly TableColumn KostenartID;
        public readonly TableColumn fpGewicht;
        public readonly TableColumn fpLaenge;
        public readonly TableColumn fpHoehe;
        public readonly TableColumn fpBreite;
        public readonly TableColumn fpLosgroessemin;
        public readonly TableColumn fpLosgroesseopt;
        public readonly TableColumn fpLosgroessemax;
        public readonly TableColumn dateGueltigvon;
        public readonly TableColumn dateGueltigbis;
        public readonly TableColumn aTeilversion;
        public readonly TableColumn fpDauerts;
        public readonly TableColumn Dauertscode;
        public readonly TableColumn fpLiegezeit;
        public readonly TableColumn fpRuestzeit;
        public readonly TableColumn Liegezeitcode;
        public readonly TableColumn Ruestzeitcode;
        public readonly TableColumn fpRuestkosten;
        public readonly TableColumn fpStueckkosten;
        public readonly TableColumn fpLagerkosten;
        public readonly TableColumn fpEinstandspreis;
        public readonly TableColumn fpKostenfix;
        public readonly TableColumn eStatus;

        /// <summary>
        /// The alias goes to the base constructor unchanged, so separate instances can carry
        /// different aliases for the same table name.
        /// </summary>
        public RessourcendetaildatensatzTable(string alias)
          : base("ressourcendetaildatensatz", alias)
        {

            // The column strings in this class are upper case while the field names are mixed
            // case; TableColumn receives the string, and the field name only identifies the handle
            // in C#.
            this.RessourcendetailID = new TableColumn(this, "RESSOURCENDETAILID");
            // primaryKey is assigned right after RessourcendetailID is created, because before
            // that line the field is still null.
            this.primaryKey = this.RessourcendetailID;
            // autoInc is a table-level flag inherited from Table, set here together with the
            // primary key.
            this.autoInc = true;
            this.DispositionsartID = new TableColumn(this, "DISPOSITIONSARTID");
            // ZeichungID is spelled the same way in the field and in the column string, so a
            // rename has to change both together.
            this.ZeichungID = new TableColumn(this, "ZEICHUNGID");
            this.KostenstelleID = new TableColumn(this, "KOSTENSTELLEID");
            this.KostentraegerID = new TableColumn(this, "KOSTENTRAEGERID");
            this.KostenartID = new TableColumn(this, "KOSTENARTID");
            this.fpGewicht = new TableColumn(this, "FPGEWICHT");
            this.fpLaenge = new TableColumn(this, "FPLAENGE");
            this.fpHoehe = new TableColumn(this, "FPHOEHE");
            this.fpBreite = new TableColumn(this, "FPBREITE");
            this.fpLosgroessemin = new TableColumn(this, "FPLOSGROESSEMIN");
            this.fpLosgroesseopt = new TableColumn(this, "FPLOSGROESSEOPT");
            this.fpLosgroessemax = new TableColumn(this, "FPLOSGROESSEMAX");
            this.dateGueltigvon = new TableColumn(this, "DATEGUELTIGVON");
            this.dateGueltigbis = new TableColumn(this, "DATEGUELTIGBIS");
            this.aTeilversion = new TableColumn(this, "ATEILVERSION");
            this.fpDauerts = new TableColumn(this, "FPDAUERTS");
            this.Dauertscode = new TableColumn(this, "DAUERTSCODE");
            this.fpLiegezeit = new TableColumn(this, "FPLIEGEZEIT");
            this.fpRuestzeit = new TableColumn(this, "FPRUESTZEIT");
            this.Liegezeitcode = new TableColumn(this, "LIEGEZEITCODE");
            this.Ruestzeitcode = new TableColumn(this, "RUESTZEITCODE");
            this.fpRuestkosten = new TableColumn(this, "FPRUESTKOSTEN");
            this.fpStueckkosten = new TableColumn(this, "FPSTUECKKOSTEN");
            this.fpLagerkosten = new TableColumn(this, "FPLAGERKOSTEN");
            this.fpEinstandspreis = new TableColumn(this, "FPEINSTANDSPREIS");
            this.fpKostenfix = new TableColumn(this, "FPKOSTENFIX");
            // This is the last of the assignments, and each of the 28 fields declared above gets
            // exactly one; a new field needs its own assignment in this constructor.
            this.eStatus = new TableColumn(this, "ESTATUS");
        }
    }
}
