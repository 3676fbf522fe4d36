/*
 * Maps the eigenleistung table with twenty columns. EIGENLEISTUNGID is the autoInc primary key,
 * followed by ARBEITSGANGID, a run of fp columns, faktorLohnTS, bTsMaschNetto and four
 * tsMaschNettoRatio columns. Each column is constructed with this as owner, so every instance
 * created under a different alias carries its own set of column objects.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EigenleistungTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EigenleistungID;

		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsgangID;

		public readonly DatabaseLibrary.Dal.TableColumn fpRuestzeit;

		public readonly DatabaseLibrary.Dal.TableColumn fpRuestzeitWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpDurchlaufzeit;

		public readonly DatabaseLibrary.Dal.TableColumn fpDurchlaufzeitWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpDurchlaufzeitMasch;

		public readonly DatabaseLibrary.Dal.TableColumn fpDurchlaufzeitMaschWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpTransportzeit;

		public readonly DatabaseLibrary.Dal.TableColumn fpTransportzeitWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpLiegezeit;

		public readonly DatabaseLibrary.Dal.TableColumn fpLiegezeitWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpAusschuss;

		public readonly DatabaseLibrary.Dal.TableColumn fpAusschussfaktor;

		public readonly DatabaseLibrary.Dal.TableColumn FaktorLohnTS;

		public readonly DatabaseLibrary.Dal.TableColumn bTsMaschNetto;

		public readonly DatabaseLibrary.Dal.TableColumn TsMaschNettoRatioWerktag;

		public readonly DatabaseLibrary.Dal.TableColumn TsMaschNettoRatioSamstag;

		public readonly DatabaseLibrary.Dal.TableColumn TsMaschNettoRatioSonntag;

		public readonly DatabaseLibrary.Dal.TableColumn TsMaschNettoRatioFeiertag;


		public EigenleistungTable(string @alias)
			: base(@"eigenleistung", @alias)
		{
            // Only the two ID column strings are upper case; from fpRuestzeit on, the strings are
            // mixed case exactly as written.
            EigenleistungID = new DatabaseLibrary.Dal.TableColumn(this, @"EIGENLEISTUNGID");

            primaryKey = EigenleistungID;
            autoInc = true;

			ArbeitsgangID = new DatabaseLibrary.Dal.TableColumn(this, @"ARBEITSGANGID");
			// From fpRuestzeit through fpLiegezeit, each fp column is paired with a second column
			// of the same name plus WE, five pairs in all, built side by side.
			fpRuestzeit = new DatabaseLibrary.Dal.TableColumn(this, @"fpRuestzeit");
			fpRuestzeitWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpRuestzeitWE");
			fpDurchlaufzeit = new DatabaseLibrary.Dal.TableColumn(this, @"fpDurchlaufzeit");
			fpDurchlaufzeitWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpDurchlaufzeitWE");
			fpDurchlaufzeitMasch = new DatabaseLibrary.Dal.TableColumn(this, @"fpDurchlaufzeitMasch");
			fpDurchlaufzeitMaschWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpDurchlaufzeitMaschWE");
			fpTransportzeit = new DatabaseLibrary.Dal.TableColumn(this, @"fpTransportzeit");
			fpTransportzeitWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpTransportzeitWE");
			fpLiegezeit = new DatabaseLibrary.Dal.TableColumn(this, @"fpLiegezeit");
			fpLiegezeitWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpLiegezeitWE");
			// fpAusschuss and fpAusschussfaktor have no WE partner.
			fpAusschuss = new DatabaseLibrary.Dal.TableColumn(this, @"fpAusschuss");
			fpAusschussfaktor = new DatabaseLibrary.Dal.TableColumn(this, @"fpAusschussfaktor");
			// The field is FaktorLohnTS but its column string starts with a lower-case f; the four
			// TsMaschNettoRatio fields below likewise map to strings starting with ts.
			FaktorLohnTS = new DatabaseLibrary.Dal.TableColumn(this, @"faktorLohnTS");
			bTsMaschNetto = new DatabaseLibrary.Dal.TableColumn(this, @"bTsMaschNetto");
			// Four ratio columns follow, one each for Werktag, Samstag, Sonntag and Feiertag, all
			// built the same way after bTsMaschNetto.
			TsMaschNettoRatioWerktag = new DatabaseLibrary.Dal.TableColumn(this, @"tsMaschNettoRatioWerktag");
			TsMaschNettoRatioSamstag = new DatabaseLibrary.Dal.TableColumn(this, @"tsMaschNettoRatioSamstag");
			TsMaschNettoRatioSonntag = new DatabaseLibrary.Dal.TableColumn(this, @"tsMaschNettoRatioSonntag");
			TsMaschNettoRatioFeiertag = new DatabaseLibrary.Dal.TableColumn(this, @"tsMaschNettoRatioFeiertag");
		}
	}
}
