/*
 * Maps the eigenleistungsubresszuo table with seven columns, keyed by EigenLeistSubZuOID with
 * autoInc set. EigenLeistZuOID and RessourcenHeaderID are ordinary columns, and the four fpKosten
 * columns repeat those of eigenleistungresszuo.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EigenleistungsubresszuoTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EigenLeistSubZuOID;

		/// <summary>
		/// Uses the same column string as the eigenleistungresszuo key; this class declares no link
		/// between the two tables.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn EigenLeistZuOID;

		public readonly DatabaseLibrary.Dal.TableColumn RessourcenHeaderID;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenTSMasch;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenTSLohn;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenTA;

		public readonly DatabaseLibrary.Dal.TableColumn fpKostenFix;


		public EigenleistungsubresszuoTable(string @alias)
			: base(@"eigenleistungsubresszuo", @alias)
		{
            EigenLeistSubZuOID = new DatabaseLibrary.Dal.TableColumn(this, @"EigenLeistSubZuOID");

            // Set after the key column is built; placed earlier, primaryKey would receive its
            // unassigned default.
            primaryKey = EigenLeistSubZuOID;
            autoInc = true;

			EigenLeistZuOID = new DatabaseLibrary.Dal.TableColumn(this, @"EigenLeistZuOID");
			RessourcenHeaderID = new DatabaseLibrary.Dal.TableColumn(this, @"RessourcenHeaderID");
			fpKostenTSMasch = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenTSMasch");
			fpKostenTSLohn = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenTSLohn");
			fpKostenTA = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenTA");
			fpKostenFix = new DatabaseLibrary.Dal.TableColumn(this, @"fpKostenFix");
		}
	}
}
