using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the Fernwartung table
    /// </summary>
    public sealed class FernwartungTable : Table 
    {  
        /// <summary>
        /// Table: Fernwartung
        /// Column: KundenID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn KundenID;

        /// <summary>
        /// Table: Fernwartung
        /// Column: aTyp
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn aTyp;

        /// <summary>
        /// Table: Fernwartung
        /// Column: aServer
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aServer;

        /// <summary>
        /// Table: Fernwartung
        /// Column: aParameter
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aParameter;

        /// <summary>
        /// Table: Fernwartung
        /// Column: dateBegin
        /// SqlType: datetime
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateBegin;

        /// <summary>
        /// Table: Fernwartung
        /// Column: dateEnd
        /// SqlType: datetime
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateEnd;

        /// <summary>
        /// Table: Fernwartung
        /// Column: aUser
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aUser;

        /// <summary>
        /// Table: Fernwartung
        /// Column: aPassword
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aPassword;

        /// <summary>
        /// Binds this definition to the table name "fernwartung". The alias is handed to the base
        /// Table.
        /// </summary>
        public FernwartungTable(string alias) :  base("fernwartung", alias)
        {
            KundenID = new TableColumn(this, "KundenID");
            // KundenID is the primary key and autoInc is not set, so a table holds at most one row
            // per customer. The customer id has to be supplied on insert.
            primaryKey = KundenID;

            aTyp = new TableColumn(this, "aTyp");
            aServer = new TableColumn(this, "aServer");
            aParameter = new TableColumn(this, "aParameter");
            // dateBegin and dateEnd are nullable datetimes, so either end of the access window may
            // be left open.
            dateBegin = new TableColumn(this, "dateBegin");
            dateEnd = new TableColumn(this, "dateEnd");
            aUser = new TableColumn(this, "aUser");
            aPassword = new TableColumn(this, "aPassword");
        }        
    }
}
