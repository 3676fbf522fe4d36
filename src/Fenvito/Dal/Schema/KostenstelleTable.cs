/*
 * Describes the kostenstelle table for the Table base class. The constructor passes name and alias
 * to the base, then creates twenty-eight TableColumn objects bound to this instance, with
 * KostenstelleID as the autoInc primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KostenstelleTable : Table
    {
        /// <summary>
        /// This long list has to stay in step with the constructor: each name here needs exactly
        /// one assignment below, or it stays null.
        /// </summary>
        public readonly TableColumn KostenstelleID, aName, aBeschreibung, eTyp, bAktiv, Nummer, fpPlanaktJahr, fpPlanGesamt, fpPlanVorjahr, fpUmsatzSollAktPeriode, fpUmsatzHabenAktPeriode, fpSaldo2Vorjahr, fpUmsatzSollFolgeperiode, fpUmsatzHabenFolgeperiode, fpUmsatzSollVorperiode, fpUmsatzHabenVorperiode, fpUmsatzSollLMVorjahr, fpUmsatzHabenLMVorjahr, fpUmsatzSollJahr, fpUmsatzHabenJahr, fpUmsatzHabenVorjahr, fpUmsatzSollVorjahr, fpUmsatzHabenGesamt, fpUmsatzSollGesamt, fpEroeffnungsWert, fpLohnkostenZuschlagsSatz, KostenbereichID, VersionHash;

        public KostenstelleTable(string alias) : base(@"kostenstelle", alias)
        {
            KostenstelleID = new TableColumn(this, @"KostenstelleID");
            primaryKey = KostenstelleID; autoInc = true;
            aName = new TableColumn(this, @"aName");
            aBeschreibung = new TableColumn(this, @"aBeschreibung");
            eTyp = new TableColumn(this, @"eTyp");
            bAktiv = new TableColumn(this, @"bAktiv");
            Nummer = new TableColumn(this, @"Nummer");
            fpPlanaktJahr = new TableColumn(this, @"fpPlanaktJahr");
            fpPlanGesamt = new TableColumn(this, @"fpPlanGesamt");
            fpPlanVorjahr = new TableColumn(this, @"fpPlanVorjahr");
            // The fpUmsatz columns come in Soll and Haben pairs, one each for AktPeriode,
            // Folgeperiode, Vorperiode, LMVorjahr, Jahr, Vorjahr and Gesamt; in the Vorjahr and
            // Gesamt pairs Haben is created before Soll, the reverse of the others.
            fpUmsatzSollAktPeriode = new TableColumn(this, @"fpUmsatzSollAktPeriode");
            fpUmsatzHabenAktPeriode = new TableColumn(this, @"fpUmsatzHabenAktPeriode");
            // fpSaldo2Vorjahr sits between the AktPeriode and Folgeperiode pairs and has no Soll
            // or Haben partner.
            fpSaldo2Vorjahr = new TableColumn(this, @"fpSaldo2Vorjahr");
            fpUmsatzSollFolgeperiode = new TableColumn(this, @"fpUmsatzSollFolgeperiode");
            fpUmsatzHabenFolgeperiode = new TableColumn(this, @"fpUmsatzHabenFolgeperiode");
            fpUmsatzSollVorperiode = new TableColumn(this, @"fpUmsatzSollVorperiode");
            fpUmsatzHabenVorperiode = new TableColumn(this, @"fpUmsatzHabenVorperiode");
            fpUmsatzSollLMVorjahr = new TableColumn(this, @"fpUmsatzSollLMVorjahr");
            fpUmsatzHabenLMVorjahr = new TableColumn(this, @"fpUmsatzHabenLMVorjahr");
            fpUmsatzSollJahr = new TableColumn(this, @"fpUmsatzSollJahr");
            fpUmsatzHabenJahr = new TableColumn(this, @"fpUmsatzHabenJahr");
            fpUmsatzHabenVorjahr = new TableColumn(this, @"fpUmsatzHabenVorjahr");
            fpUmsatzSollVorjahr = new TableColumn(this, @"fpUmsatzSollVorjahr");
            fpUmsatzHabenGesamt = new TableColumn(this, @"fpUmsatzHabenGesamt");
            fpUmsatzSollGesamt = new TableColumn(this, @"fpUmsatzSollGesamt");
            fpEroeffnungsWert = new TableColumn(this, @"fpEroeffnungsWert");
            fpLohnkostenZuschlagsSatz = new TableColumn(this, @"fpLohnkostenZuschlagsSatz");
            // Same name as the key column of KostenbereichTable.
            KostenbereichID = new TableColumn(this, @"KostenbereichID");
            VersionHash = new TableColumn(this, @"VersionHash");
        }
    }
}
