/*
 * Maps the ppsbericht table. The constructor hands the name and alias to Table, creates a
 * TableColumn for each of its five columns, and makes PPSBerichtID the primary key with autoInc
 * set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PpsberichtTable : Table
    {
        public readonly TableColumn PPSBerichtID;
        public readonly TableColumn PPSBerichtTyp;
        public readonly TableColumn aBenutzername;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn dateErstellt;
        public PpsberichtTable(string alias) : base("ppsbericht", alias)
        {
			PPSBerichtID = new TableColumn(this, "PPSBerichtID");
			primaryKey = PPSBerichtID;
			autoInc = true;
			PPSBerichtTyp = new TableColumn(this, "PPSBerichtTyp");
			aBenutzername = new TableColumn(this, "aBenutzername");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			dateErstellt = new TableColumn(this, "dateErstellt");
        }
    }
}
