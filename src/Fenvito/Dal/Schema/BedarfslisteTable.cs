using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>bedarfsliste</c>.
    /// </summary>
    public sealed class BedarfslisteTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>BedarfslisteID</c>.
        /// </summary>
        public readonly TableColumn BedarfslisteID;

        /// <summary>
        /// Column <c>VariantenID</c>.
        /// </summary>
        public readonly TableColumn VariantenID;

        /// <summary>
        /// Column <c>LieferantenArtikelstammID</c>.
        /// </summary>
        public readonly TableColumn LieferantenArtikelstammID;

        /// <summary>
        /// Column <c>LagerplatzID</c>.
        /// </summary>
        public readonly TableColumn LagerplatzID;

        /// <summary>
        /// Column <c>LieferantID</c>.
        /// </summary>
        public readonly TableColumn LieferantID;

        /// <summary>
        /// Column <c>KundenID</c>.
        /// </summary>
        public readonly TableColumn KundenID;

        /// <summary>
        /// Column <c>dateLieferfrist</c>.
        /// </summary>
        public readonly TableColumn dateLieferfrist;

        /// <summary>
        /// Column <c>aBez1</c>.
        /// </summary>
        public readonly TableColumn aBez1;

        /// <summary>
        /// Column <c>aBez2</c>.
        /// </summary>
        public readonly TableColumn aBez2;

        /// <summary>
        /// Column <c>aEinheit</c>.
        /// </summary>
        public readonly TableColumn aEinheit;

        /// <summary>
        /// Column <c>aBemerkungen</c>.
        /// </summary>
        public readonly TableColumn aBemerkungen;

        /// <summary>
        /// Column <c>fpEKP</c>.
        /// </summary>
        public readonly TableColumn fpEKP;

        /// <summary>
        /// Column <c>fpMenge</c>.
        /// </summary>
        public readonly TableColumn fpMenge;

        /// <summary>
        /// Column <c>fpRabatt</c>.
        /// </summary>
        public readonly TableColumn fpRabatt;

        /// <summary>
        /// Column <c>bPreisanfrageErstellt</c>.
        /// </summary>
        public readonly TableColumn bPreisanfrageErstellt;

        /// <summary>
        /// Column <c>fremdleistungfapid</c>.
        /// </summary>
        public readonly TableColumn Fremdleistungfapid;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BedarfslisteTable(string alias)
            : base(@"bedarfsliste", alias)
        {
            // BedarfslisteID is created first so that it can be assigned as primaryKey on the next
            // line.
            this.BedarfslisteID = new TableColumn(this, "BedarfslisteID");
            // No autoInc is set for this table, unlike the tables that generate their keys. A
            // BedarfslisteID value is therefore expected to come with each inserted row rather
            // than from the database.
            this.primaryKey = BedarfslisteID;
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.LieferantenArtikelstammID = new TableColumn(this, "LieferantenArtikelstammID");
            this.LagerplatzID = new TableColumn(this, "LagerplatzID");
            this.LieferantID = new TableColumn(this, "LieferantID");
            this.KundenID = new TableColumn(this, "KundenID");
            this.dateLieferfrist = new TableColumn(this, "dateLieferfrist");
            this.aBez1 = new TableColumn(this, "aBez1");
            this.aBez2 = new TableColumn(this, "aBez2");
            this.aEinheit = new TableColumn(this, "aEinheit");
            this.aBemerkungen = new TableColumn(this, "aBemerkungen");
            this.fpEKP = new TableColumn(this, "fpEKP");
            this.fpMenge = new TableColumn(this, "fpMenge");
            this.fpRabatt = new TableColumn(this, "fpRabatt");
            this.bPreisanfrageErstellt = new TableColumn(this, "bPreisanfrageErstellt");
            // The database name fremdleistungfapid is all lower case, while the field is
            // Fremdleistungfapid. Keep the string unchanged when renaming the field.
            this.Fremdleistungfapid = new TableColumn(this, "fremdleistungfapid");
        }
    }
}
