/*
 * Maps the eigenleistungresszuo table with fifteen columns, keyed by EigenLeistZuOID with autoInc
 * set. EigenleistungID and RessourcenHeaderID are ordinary columns, followed by aKurztext, four
 * fpKosten columns, the b and e prefixed columns and AnzahlRessourcen, all created in field order
 * on this instance.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EigenleistungresszuoTable : DatabaseLibrary.Dal.Table
    {
		/// <summary>
		/// Its column string, EigenLeistZuOID, is the same one eigenleistungsubresszuo uses for an
		/// ordinary column.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn EigenLeistZuOID;

		public readonly DatabaseLibrary.Dal.TableColumn EigenleistungID;

		public readonly DatabaseLibrary.Dal.TableColumn RessourcenHeaderID;

		public readonly DatabaseLibrary.Dal.TableColumn aKurztext;

		/// <summary>
		/// The four fpKosten columns, TSMasch, TSLohn, TA and Fix, appear in the same order in
		/// eigenleistungsubresszuo.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn fpKostenTSMasch;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenTSLohn;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenTA;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenFix;

		/// <summary>
		/// The b columns are split: bIsTeam comes before eRole, then bEinrichter and bBearbeiter.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn bIsTeam;

		public readonly DatabaseLibrary.Dal.TableColumn eRole;

		public readonly DatabaseLibrary.Dal.TableColumn bEinrichter;

		public readonly DatabaseLibrary.Dal.TableColumn bBearbeiter;

		/// <summary>
		/// Apart from the ID columns, this is the only column here without a short lower-case
		/// prefix.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn AnzahlRessourcen;

		public readonly DatabaseLibrary.Dal.TableColumn eAttrib;

		public readonly DatabaseLibrary.Dal.TableColumn eVerwendungsart;


		public EigenleistungresszuoTable(string @alias)
			: base(@"eigenleistungresszuo", @alias)
		{
            EigenLeistZuOID = new DatabaseLibrary.Dal.TableColumn(this, @"EigenLeistZuOID");

            primaryKey = EigenLeistZuOID;
            autoInc = true;

			EigenleistungID = new DatabaseLibrary.Dal.TableColumn(this, @"EigenleistungID");
			RessourcenHeaderID = new DatabaseLibrary.Dal.TableColumn(this, @"RessourcenHeaderID");
			aKurztext = new DatabaseLibrary.Dal.TableColumn(this, @"aKurztext");
			fpKostenTSMasch = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenTSMasch");
			fpKostenTSLohn = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenTSLohn");
			fpKostenTA = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenTA");
			fpKostenFix = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenFix");
			bIsTeam = new DatabaseLibrary.Dal.TableColumn(this, @"bIsTeam");
			eRole = new DatabaseLibrary.Dal.TableColumn(this, @"eRole");
			bEinrichter = new DatabaseLibrary.Dal.TableColumn(this, @"bEinrichter");
			bBearbeiter = new DatabaseLibrary.Dal.TableColumn(this, @"bBearbeiter");
			AnzahlRessourcen = new DatabaseLibrary.Dal.TableColumn(this, @"AnzahlRessourcen");
			eAttrib = new DatabaseLibrary.Dal.TableColumn(this, @"eAttrib");
			eVerwendungsart = new DatabaseLibrary.Dal.TableColumn(this, @"eVerwendungsart");
		}
	}
}
