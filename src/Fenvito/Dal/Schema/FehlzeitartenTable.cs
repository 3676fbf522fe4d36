using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the FehlzeitArten table
    /// </summary>
    public sealed class FehlzeitartenTable : Table 
    {  
        /// <summary>
        /// Table: FehlzeitArten
        /// Column: FArtID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn FArtID;

        /// <summary>
        /// Table: FehlzeitArten
        /// Column: aName
        /// SqlType: varchar
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn aName;

        /// <summary>
        /// Table: FehlzeitArten
        /// Column: bBezahlt
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bBezahlt;

        /// <summary>
        /// Table: FehlzeitArten
        /// Column: bEntschuldigt
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bEntschuldigt;

        /// <summary>
        /// Table: FehlzeitArten
        /// Column: aBemerkungen
        /// SqlType: text
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aBemerkungen;

        /// <summary>
        /// Binds this definition to the table name "fehlzeitarten". FArtID is the key that
        /// FehlzeitTable.FArtID refers to.
        /// </summary>
        public FehlzeitartenTable(string alias) :  base("fehlzeitarten", alias)
        {
            FArtID = new TableColumn(this, "FArtID");
            // FArtID is the primary key and autoInc is never set here, so inserts must supply the
            // id.
            primaryKey = FArtID;

            aName = new TableColumn(this, "aName");
            // bBezahlt and bEntschuldigt are required tinyint(1) flags. Every insert has to set
            // both.
            bBezahlt = new TableColumn(this, "bBezahlt");
            bEntschuldigt = new TableColumn(this, "bEntschuldigt");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
        }        
    }
}
