namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechpostextTable : Table
    {
        #region Constructor

        public TechpostextTable(string alias) : base("techpostext", alias)
        {
            TextID = new TableColumn(this, "TextID");
            primaryKey = TextID;
            autoInc = true;
            PositionID = new TableColumn(this, "PositionID");
            aLangtext = new TableColumn(this, "aLangtext");
            aKurztext = new TableColumn(this, "aKurztext");
        }

        #endregion

        #region Columns

        /// <summary>TextID</summary>
        public readonly TableColumn TextID;

        /// <summary>PositionID</summary>
        public readonly TableColumn PositionID;

        /// <summary>aLangtext</summary>
        public readonly TableColumn aLangtext;

        /// <summary>aKurztext</summary>
        public readonly TableColumn aKurztext;

        #endregion
    }
}
