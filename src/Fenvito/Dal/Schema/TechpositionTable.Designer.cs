namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechpositionTable : Table
    {
        #region Constructor

        public TechpositionTable(string alias) : base("techposition", alias)
        {
            PositionID = new TableColumn(this, "POSITIONID");
            primaryKey = PositionID;
            autoInc = true;
            TechnologieID = new TableColumn(this, "TECHNOLOGIEID");
            KomponentID = new TableColumn(this, "KomponentID");
            fpMengevar = new TableColumn(this, "FPMENGEVAR");
            fpMengefix = new TableColumn(this, "FPMENGEFIX");
            fpBenoetigteMenge = new TableColumn(this, "fpBenoetigteMenge");
            PosNummer = new TableColumn(this, "PosNummer");
            Bemerkung = new TableColumn(this, "Bemerkung");
            bKalkSperre = new TableColumn(this, "bKalkSperre");
            bCanEigen = new TableColumn(this, "bCanEigen");
            bCanFremd = new TableColumn(this, "bCanFremd");
            xUeberfuehrungsFlag = new TableColumn(this, "xUeberfuehrungsFlag");
            xDruckFlag = new TableColumn(this, "xDruckFlag");
            eOptional = new TableColumn(this, "eOptional");
        }

        #endregion

        #region Columns

        /// <summary>POSITIONID</summary>
        public readonly TableColumn PositionID;

        /// <summary>TECHNOLOGIEID</summary>
        public readonly TableColumn TechnologieID;

        /// <summary>KomponentID</summary>
        public readonly TableColumn KomponentID;

        /// <summary>FPMENGEVAR</summary>
        public readonly TableColumn fpMengevar;

        /// <summary>FPMENGEFIX</summary>
        public readonly TableColumn fpMengefix;

        /// <summary>fpBenoetigteMenge</summary>
        public readonly TableColumn fpBenoetigteMenge;

        /// <summary>PosNummer</summary>
        public readonly TableColumn PosNummer;

        /// <summary>Bemerkung</summary>
        public readonly TableColumn Bemerkung;

        /// <summary>bKalkSperre</summary>
        public readonly TableColumn bKalkSperre;

        /// <summary>bCanEigen</summary>
        public readonly TableColumn bCanEigen;

        /// <summary>bCanFremd</summary>
        public readonly TableColumn bCanFremd;

        /// <summary>xUeberfuehrungsFlag</summary>
        public readonly TableColumn xUeberfuehrungsFlag;

        /// <summary>xDruckFlag</summary>
        public readonly TableColumn xDruckFlag;

        /// <summary>eOptional</summary>
        public readonly TableColumn eOptional;

        #endregion
    }
}
