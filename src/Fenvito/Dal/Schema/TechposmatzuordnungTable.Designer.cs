namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechposmatzuordnungTable : Table
    {
        #region Constructor

        public TechposmatzuordnungTable(string alias) : base("techposmatzuordnung", alias)
        {
            TechPosMatZuordnungID = new TableColumn(this, "TechPosMatZuordnungID");
            primaryKey = TechPosMatZuordnungID;
            autoInc = true;
            OberTechnologieID = new TableColumn(this, "OberTechnologieID");
            TechnologieID = new TableColumn(this, "TechnologieID");
            VariantenID = new TableColumn(this, "VariantenID");
            TechPosID = new TableColumn(this, "TechPosID");
            fpMengeVar = new TableColumn(this, "fpMengeVar");
            fpMengeVarWE = new TableColumn(this, "fpMengeVarWE");
            fpMengeFix = new TableColumn(this, "fpMengeFix");
            fpMengeFixWE = new TableColumn(this, "fpMengeFixWE");
            bEigenfertigung = new TableColumn(this, "bEigenfertigung");
            bLagerentnahme = new TableColumn(this, "bLagerentnahme");
            eOptionalSelected = new TableColumn(this, "eOptionalSelected");
            eBezug = new TableColumn(this, "eBezug");
            aBemerkung = new TableColumn(this, "aBemerkung");
            fpMaterialFaktor = new TableColumn(this, "fpMaterialFaktor");
            bDirektArtikel = new TableColumn(this, "bDirektArtikel");
            aArtikelbezeichnung = new TableColumn(this, "aArtikelbezeichnung");
            LieferantID = new TableColumn(this, "LieferantID");
            fpLieferzeit = new TableColumn(this, "fpLieferzeit");
            fpLieferzeitWE = new TableColumn(this, "fpLieferzeitWE");
            fpEKP = new TableColumn(this, "fpEKP");
            fpEntnommen = new TableColumn(this, "fpEntnommen");
            fpEntnommenWE = new TableColumn(this, "fpEntnommenWE");
            PosNum = new TableColumn(this, "posNum");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            bKundenbeistellung = new TableColumn(this, "bKundenbeistellung");
        }

        #endregion

        #region Columns

        /// <summary>TechPosMatZuordnungID</summary>
        public readonly TableColumn TechPosMatZuordnungID;

        /// <summary>OberTechnologieID</summary>
        public readonly TableColumn OberTechnologieID;

        /// <summary>TechnologieID</summary>
        public readonly TableColumn TechnologieID;

        /// <summary>VariantenID</summary>
        public readonly TableColumn VariantenID;

        /// <summary>TechPosID</summary>
        public readonly TableColumn TechPosID;

        /// <summary>fpMengeVar</summary>
        public readonly TableColumn fpMengeVar;

        /// <summary>fpMengeVarWE</summary>
        public readonly TableColumn fpMengeVarWE;

        /// <summary>fpMengeFix</summary>
        public readonly TableColumn fpMengeFix;

        /// <summary>fpMengeFixWE</summary>
        public readonly TableColumn fpMengeFixWE;

        /// <summary>bEigenfertigung</summary>
        public readonly TableColumn bEigenfertigung;

        /// <summary>bLagerentnahme</summary>
        public readonly TableColumn bLagerentnahme;

        /// <summary>eOptionalSelected</summary>
        public readonly TableColumn eOptionalSelected;

        /// <summary>eBezug</summary>
        public readonly TableColumn eBezug;

        /// <summary>aBemerkung</summary>
        public readonly TableColumn aBemerkung;

        /// <summary>fpMaterialFaktor</summary>
        public readonly TableColumn fpMaterialFaktor;

        /// <summary>bDirektArtikel</summary>
        public readonly TableColumn bDirektArtikel;

        /// <summary>aArtikelbezeichnung</summary>
        public readonly TableColumn aArtikelbezeichnung;

        /// <summary>LieferantID</summary>
        public readonly TableColumn LieferantID;

        /// <summary>fpLieferzeit</summary>
        public readonly TableColumn fpLieferzeit;

        /// <summary>fpLieferzeitWE</summary>
        public readonly TableColumn fpLieferzeitWE;

        /// <summary>fpEKP</summary>
        public readonly TableColumn fpEKP;

        /// <summary>fpEntnommen</summary>
        public readonly TableColumn fpEntnommen;

        /// <summary>fpEntnommenWE</summary>
        public readonly TableColumn fpEntnommenWE;

        /// <summary>posNum</summary>
        public readonly TableColumn PosNum;

        /// <summary>LagerplatzID</summary>
        public readonly TableColumn LagerplatzID;

        /// <summary>bKundenbeistellung</summary>
        public readonly TableColumn bKundenbeistellung;

        #endregion
    }
}
