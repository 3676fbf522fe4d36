/*
 * Describes the kontakte table for the Table base class. The constructor passes its name and alias
 * to the base and creates eighteen columns bound to this instance, with KontaktID as the autoInc
 * primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KontakteTable : Table
    {
        public readonly TableColumn KontaktID, KontaktartID, dateDatum, dateUhrzeit, aBeleg, aBetreff, aBemerkungen, AnsprechID, BearbeiterID, TimeDauer, eTeilnehmertyp, TeilnehmerID, ProjektID, VersionHash, aFirma, bGesendet, aAnhang, aAnsprechpartner;

        public KontakteTable(string alias) : base(@"kontakte", alias)
        {
            // Several strings here are upper case (KONTAKTID, DATEDATUM, ABELEG and others) while
            // the fields are mixed case; the C# field name and the column string are independent,
            // so changing one does not change the other.
            KontaktID = new TableColumn(this, @"KONTAKTID");
            primaryKey = KontaktID; autoInc = true;
            // Same name as the key of KontaktartTable.
            KontaktartID = new TableColumn(this, @"KontaktartID");
            dateDatum = new TableColumn(this, @"DATEDATUM");
            dateUhrzeit = new TableColumn(this, @"DATEUHRZEIT");
            aBeleg = new TableColumn(this, @"ABELEG");
            aBetreff = new TableColumn(this, @"ABETREFF");
            aBemerkungen = new TableColumn(this, @"ABEMERKUNGEN");
            AnsprechID = new TableColumn(this, @"ANSPRECHID");
            BearbeiterID = new TableColumn(this, @"BearbeiterID");
            // Field TimeDauer carries the lower-case string timeDauer.
            TimeDauer = new TableColumn(this, @"timeDauer");
            eTeilnehmertyp = new TableColumn(this, @"eTeilnehmertyp");
            TeilnehmerID = new TableColumn(this, @"TeilnehmerID");
            ProjektID = new TableColumn(this, @"ProjektID");
            VersionHash = new TableColumn(this, @"VersionHash");
            aFirma = new TableColumn(this, @"aFirma");
            bGesendet = new TableColumn(this, @"bGesendet");
            aAnhang = new TableColumn(this, @"aAnhang");
            aAnsprechpartner = new TableColumn(this, @"aAnsprechpartner");
        }
    }
}
