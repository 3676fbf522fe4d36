namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechnologiedokumenteTable : Table
    {
        #region Constructor

        public TechnologiedokumenteTable(string alias) : base("technologiedokumente", alias)
        {
            Id = new TableColumn(this, "ID");
            primaryKey = Id;
            autoInc = true;
            DokumentenID = new TableColumn(this, "DOKUMENTENID");
            aPfad = new TableColumn(this, "APFAD");
            aDateiname = new TableColumn(this, "ADATEINAME");
            aVerzeichnis = new TableColumn(this, "AVERZEICHNIS");
            aTyp = new TableColumn(this, "ATYP");
            dateErstellt = new TableColumn(this, "DATEERSTELLT");
            dateGeaendert = new TableColumn(this, "DATEGEAENDERT");
            fpGroesse = new TableColumn(this, "FPGROESSE");
            bMove = new TableColumn(this, "BMOVE");
            aQuelle = new TableColumn(this, "AQUELLE");
            aBeschreibung = new TableColumn(this, "ABESCHREIBUNG");
            dateRunat = new TableColumn(this, "DATERUNAT");
            dateRunto = new TableColumn(this, "DATERUNTO");
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            aUser = new TableColumn(this, "aUser");
        }

        #endregion

        #region Columns

        /// <summary>ID</summary>
        public readonly TableColumn Id;

        /// <summary>DOKUMENTENID</summary>
        public readonly TableColumn DokumentenID;

        /// <summary>APFAD</summary>
        public readonly TableColumn aPfad;

        /// <summary>ADATEINAME</summary>
        public readonly TableColumn aDateiname;

        /// <summary>AVERZEICHNIS</summary>
        public readonly TableColumn aVerzeichnis;

        /// <summary>ATYP</summary>
        public readonly TableColumn aTyp;

        /// <summary>DATEERSTELLT</summary>
        public readonly TableColumn dateErstellt;

        /// <summary>DATEGEAENDERT</summary>
        public readonly TableColumn dateGeaendert;

        /// <summary>FPGROESSE</summary>
        public readonly TableColumn fpGroesse;

        /// <summary>BMOVE</summary>
        public readonly TableColumn bMove;

        /// <summary>AQUELLE</summary>
        public readonly TableColumn aQuelle;

        /// <summary>ABESCHREIBUNG</summary>
        public readonly TableColumn aBeschreibung;

        /// <summary>DATERUNAT</summary>
        public readonly TableColumn dateRunat;

        /// <summary>DATERUNTO</summary>
        public readonly TableColumn dateRunto;

        /// <summary>aZielVerzeichnis</summary>
        public readonly TableColumn aZielVerzeichnis;

        /// <summary>aPcName</summary>
        public readonly TableColumn aPcName;

        /// <summary>aUser</summary>
        public readonly TableColumn aUser;

        #endregion
    }
}
