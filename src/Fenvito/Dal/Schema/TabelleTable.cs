/*
 * Maps the tabelle table under a given alias. TabelleID is primaryKey with autoInc set, followed
 * by the columns aTabellenName, aBezeichnung and aAlias.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class TabelleTable : Table
    {
        public readonly TableColumn TabelleID;
        public readonly TableColumn aTabellenName;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aAlias;
        
        public TabelleTable(string alias):base("tabelle", alias)
        {
            TabelleID = new TableColumn(this, "TabelleID");
            primaryKey = TabelleID;
			autoInc = true;
            aTabellenName = new TableColumn(this, "aTabellenName");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            // aAlias is a stored column of the table. It is separate from the alias argument given
            // to this constructor.
            aAlias = new TableColumn(this, "aAlias");
            
        }
    }
}
