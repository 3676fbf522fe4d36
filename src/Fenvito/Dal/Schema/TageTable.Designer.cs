namespace Fenvito.Dal.Schema
{
    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TageTable : Table
    {
        #region Constructor

        public TageTable(string alias) : base("tage", alias)
        {
            TagID = new TableColumn(this, "TagID");
            primaryKey = TagID;
            Tag = new TableColumn(this, "Tag");
            aTagValue = new TableColumn(this, "aTagValue");
        }

        #endregion

        #region Columns

        /// <summary>TagID</summary>
        public readonly TableColumn TagID;

        /// <summary>Tag</summary>
        public readonly TableColumn Tag;

        /// <summary>aTagValue</summary>
        public readonly TableColumn aTagValue;

        #endregion
    }
}
