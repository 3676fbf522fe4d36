/*
 * Maps the eigenleistungbgzuo table with thirteen columns, keyed by BaugruppenZuOID with autoInc
 * set. EigenleistungID, TechnologieID and LagerplatzID are ordinary columns, alongside fp, a, e
 * and b prefixed ones.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EigenleistungbgzuoTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn BaugruppenZuOID;

		/// <summary>
		/// Named like the eigenleistung key but an ordinary column here; this class declares no
		/// link between the two tables.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn EigenleistungID;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeVar;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeVarWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeFix;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeFixWE;

		public readonly DatabaseLibrary.Dal.TableColumn TechnologieID;

		public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;

		public readonly DatabaseLibrary.Dal.TableColumn eBezug;

		public readonly DatabaseLibrary.Dal.TableColumn bIsOptional;

		public readonly DatabaseLibrary.Dal.TableColumn bEigenfertigung;

		public readonly DatabaseLibrary.Dal.TableColumn bLagerentnahme;

		public readonly DatabaseLibrary.Dal.TableColumn LagerplatzID;


		public EigenleistungbgzuoTable(string @alias)
			: base(@"eigenleistungbgzuo", @alias)
		{
            BaugruppenZuOID = new DatabaseLibrary.Dal.TableColumn(this, @"BaugruppenZuOID");

            primaryKey = BaugruppenZuOID;
            autoInc = true;

			EigenleistungID = new DatabaseLibrary.Dal.TableColumn(this, @"EigenleistungID");
			// Both fpMenge columns come with a WE partner, built in Var then Fix order.
			fpMengeVar = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeVar");
			fpMengeVarWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeVarWE");
			fpMengeFix = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeFix");
			fpMengeFixWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeFixWE");
			// The field TechnologieID maps to the string technologieID with a lower-case t.
			TechnologieID = new DatabaseLibrary.Dal.TableColumn(this, @"technologieID");
			aBemerkung = new DatabaseLibrary.Dal.TableColumn(this, @"aBemerkung");
			eBezug = new DatabaseLibrary.Dal.TableColumn(this, @"eBezug");
			// Three b columns follow, declared and built in the same order.
			bIsOptional = new DatabaseLibrary.Dal.TableColumn(this, @"bIsOptional");
			bEigenfertigung = new DatabaseLibrary.Dal.TableColumn(this, @"bEigenfertigung");
			bLagerentnahme = new DatabaseLibrary.Dal.TableColumn(this, @"bLagerentnahme");
			LagerplatzID = new DatabaseLibrary.Dal.TableColumn(this, @"LagerplatzID");
		}
	}
}
