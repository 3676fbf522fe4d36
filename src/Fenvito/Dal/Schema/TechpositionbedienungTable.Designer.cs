namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechpositionbedienungTable : Table
    {
        #region Constructor

        public TechpositionbedienungTable(string alias) : base("techpositionbedienung", alias)
        {
            TPBedienungID = new TableColumn(this, "TPBedienungID");
            primaryKey = TPBedienungID;
            autoInc = true;
            AktPositionID = new TableColumn(this, "AktPositionID");
            PositionID = new TableColumn(this, "PositionID");
            BedienungWert = new TableColumn(this, "BedienungWert");
            BedienungWertWE = new TableColumn(this, "BedienungWertWE");
            UebergabeMenge = new TableColumn(this, "UebergabeMenge");
            UebergabeMengeWE = new TableColumn(this, "UebergabeMengeWE");
            MaxTransport = new TableColumn(this, "MaxTransport");
            MaxTransportWE = new TableColumn(this, "MaxTransportWE");
            eBedienungsTyp = new TableColumn(this, "eBedienungsTyp");
        }

        #endregion

        #region Columns

        /// <summary>TPBedienungID</summary>
        public readonly TableColumn TPBedienungID;

        /// <summary>AktPositionID</summary>
        public readonly TableColumn AktPositionID;

        /// <summary>PositionID</summary>
        public readonly TableColumn PositionID;

        /// <summary>BedienungWert</summary>
        public readonly TableColumn BedienungWert;

        /// <summary>BedienungWertWE</summary>
        public readonly TableColumn BedienungWertWE;

        /// <summary>UebergabeMenge</summary>
        public readonly TableColumn UebergabeMenge;

        /// <summary>UebergabeMengeWE</summary>
        public readonly TableColumn UebergabeMengeWE;

        /// <summary>MaxTransport</summary>
        public readonly TableColumn MaxTransport;

        /// <summary>MaxTransportWE</summary>
        public readonly TableColumn MaxTransportWE;

        /// <summary>eBedienungsTyp</summary>
        public readonly TableColumn eBedienungsTyp;

        #endregion
    }
}
