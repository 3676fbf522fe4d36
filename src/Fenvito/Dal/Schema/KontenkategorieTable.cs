/*
 * Describes the kontenkategorie table: the key KontenkategorieID, flagged autoInc, plus seven
 * columns, among them three numbered GruppeID columns and a VersionHash, all bound to this
 * instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KontenkategorieTable : Table
    {
        public readonly TableColumn KontenkategorieID, aBezeichnung, Nummer, GruppeID0, GruppeID1, GruppeID2, SKRNummer, VersionHash;

        public KontenkategorieTable(string alias) : base(@"kontenkategorie", alias)
        {
            KontenkategorieID = new TableColumn(this, @"KontenkategorieID");
            primaryKey = KontenkategorieID; autoInc = true;
            aBezeichnung = new TableColumn(this, @"aBezeichnung");
            Nummer = new TableColumn(this, @"Nummer");
            // GruppeID0, GruppeID1 and GruppeID2 are three separate columns, numbered from zero.
            GruppeID0 = new TableColumn(this, @"GruppeID0");
            GruppeID1 = new TableColumn(this, @"GruppeID1");
            GruppeID2 = new TableColumn(this, @"GruppeID2");
            SKRNummer = new TableColumn(this, @"SKRNummer");
            VersionHash = new TableColumn(this, @"VersionHash");
        }
    }
}
