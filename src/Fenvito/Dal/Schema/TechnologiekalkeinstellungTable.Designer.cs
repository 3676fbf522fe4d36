namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechnologiekalkeinstellungTable : Table
    {
        #region Constructor

        public TechnologiekalkeinstellungTable(string alias) : base("technologiekalkeinstellung", alias)
        {
            TechnologieKalkEinstellungID = new TableColumn(this, "TechnologieKalkEinstellungID");
            primaryKey = TechnologieKalkEinstellungID;
            autoInc = true;
            TechnologieID = new TableColumn(this, "TechnologieID");
            fpMaterialZuschlag = new TableColumn(this, "fpMaterialZuschlag");
            fpMaschineZuschlag = new TableColumn(this, "fpMaschineZuschlag");
            fpLohnZuschlag = new TableColumn(this, "fpLohnZuschlag");
            fpFremdleistungZuschlag = new TableColumn(this, "fpFremdleistungZuschlag");
            Optionen = new TableColumn(this, "Optionen");
            KalkMengenStaffelID = new TableColumn(this, "KalkMengenStaffelID");
            bSpeichern = new TableColumn(this, "bSpeichern");
            bMitTechnologiePreiseKalkulieren = new TableColumn(this, "bMitTechnologiePreiseKalkulieren");
        }

        #endregion

        #region Columns

        /// <summary>TechnologieKalkEinstellungID</summary>
        public readonly TableColumn TechnologieKalkEinstellungID;

        /// <summary>TechnologieID</summary>
        public readonly TableColumn TechnologieID;

        /// <summary>fpMaterialZuschlag</summary>
        public readonly TableColumn fpMaterialZuschlag;

        /// <summary>fpMaschineZuschlag</summary>
        public readonly TableColumn fpMaschineZuschlag;

        /// <summary>fpLohnZuschlag</summary>
        public readonly TableColumn fpLohnZuschlag;

        /// <summary>fpFremdleistungZuschlag</summary>
        public readonly TableColumn fpFremdleistungZuschlag;

        /// <summary>Optionen</summary>
        public readonly TableColumn Optionen;

        /// <summary>KalkMengenStaffelID</summary>
        public readonly TableColumn KalkMengenStaffelID;

        /// <summary>bSpeichern</summary>
        public readonly TableColumn bSpeichern;

        /// <summary>bMitTechnologiePreiseKalkulieren</summary>
        public readonly TableColumn bMitTechnologiePreiseKalkulieren;

        #endregion
    }
}
