namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechnologiehistoryTable : Table
    {
        #region Constructor

        public TechnologiehistoryTable(string alias) : base("technologiehistory", alias)
        {
            HistoryID = new TableColumn(this, "HISTORYID");
            primaryKey = HistoryID;
            autoInc = true;
            TechnologieID = new TableColumn(this, "TECHNOLOGIEID");
            UserID = new TableColumn(this, "USERID");
            aMessage = new TableColumn(this, "AMESSAGE");
            Timestamp = new TableColumn(this, "TIMESTAMP");
        }

        #endregion

        #region Columns

        /// <summary>HISTORYID</summary>
        public readonly TableColumn HistoryID;

        /// <summary>TECHNOLOGIEID</summary>
        public readonly TableColumn TechnologieID;

        /// <summary>USERID</summary>
        public readonly TableColumn UserID;

        /// <summary>AMESSAGE</summary>
        public readonly TableColumn aMessage;

        /// <summary>TIMESTAMP</summary>
        public readonly TableColumn Timestamp;

        #endregion
    }
}
