/*
 * Describes the krankmeldungen table with fourteen columns bound to this instance and KrankmeldID
 * as the primary key; unlike most tables described alongside it, the constructor does not set
 * autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KrankmeldungenTable : Table
    {
        public readonly TableColumn KrankmeldID, PersID, KrankmeldungsartID, dateKrankVon, dateKrankBis, Jahr, aArztName, AnschriftArztID, aArztVorw, aArztTel, aArztVorwFax, aArztFax, aBemerkungen, bGebucht;

        public KrankmeldungenTable(string alias) : base(@"krankmeldungen", alias)
        {
            KrankmeldID = new TableColumn(this, @"KrankmeldID");
            // Only primaryKey is set here; autoInc is left as the base class holds it.
            primaryKey = KrankmeldID;
            PersID = new TableColumn(this, @"PersID");
            // Same name as the key of KrankmeldungsartTable.
            KrankmeldungsartID = new TableColumn(this, @"KrankmeldungsartID");
            dateKrankVon = new TableColumn(this, @"dateKrankVon");
            dateKrankBis = new TableColumn(this, @"dateKrankBis");
            // Field Jahr carries the lower-case string jahr.
            Jahr = new TableColumn(this, @"jahr");
            aArztName = new TableColumn(this, @"aArztName");
            AnschriftArztID = new TableColumn(this, @"AnschriftArztID");
            aArztVorw = new TableColumn(this, @"aArztVorw");
            aArztTel = new TableColumn(this, @"aArztTel");
            aArztVorwFax = new TableColumn(this, @"aArztVorwFax");
            aArztFax = new TableColumn(this, @"aArztFax");
            aBemerkungen = new TableColumn(this, @"aBemerkungen");
            bGebucht = new TableColumn(this, @"bGebucht");
        }
    }
}
