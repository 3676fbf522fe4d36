/*
 * Maps the eigenleistungbmzuo table with twenty-one columns, keyed by BetriebsmittelZuOID with
 * autoInc set. EigenleistungID, VariantenID, LieferantID, KatalogArtikelID and LagerplatzID are
 * ordinary columns next to the fp, a, b and e prefixed ones. The constructor creates them in field
 * order, all owned by this instance.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EigenleistungbmzuoTable : DatabaseLibrary.Dal.Table
    {
		/// <summary>
		/// Key column; it must be built before primaryKey is set in the constructor.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn BetriebsmittelZuOID;

		public readonly DatabaseLibrary.Dal.TableColumn EigenleistungID;

		/// <summary>
		/// Unlike eigenleistungbgzuo, the Menge columns here are declared Var, Fix, FixWE, VarWE;
		/// since each field is assigned explicitly, this order does not change which string a field
		/// gets.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn fpMengeVar;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeFix;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeFixWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpMengeVarWE;

		public readonly DatabaseLibrary.Dal.TableColumn VariantenID;

		public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;

		public readonly DatabaseLibrary.Dal.TableColumn bIsOptional;

		public readonly DatabaseLibrary.Dal.TableColumn eBezug;

		/// <summary>
		/// Shares the aBemerkung, bIsOptional and eBezug column strings with eigenleistungbgzuo,
		/// but here bIsOptional is built before eBezug.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn aArtikelbezeichnung;

		public readonly DatabaseLibrary.Dal.TableColumn LieferantID;

		/// <summary>
		/// fpLieferzeit has a WE partner; fpEKP and fpMaterialFaktor do not.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn fpLieferzeit;

		public readonly DatabaseLibrary.Dal.TableColumn fpLieferzeitWE;

		public readonly DatabaseLibrary.Dal.TableColumn fpEKP;

		public readonly DatabaseLibrary.Dal.TableColumn bDirektArtikel;

		public readonly DatabaseLibrary.Dal.TableColumn aArtikelnummer;

		public readonly DatabaseLibrary.Dal.TableColumn KatalogArtikelID;

		public readonly DatabaseLibrary.Dal.TableColumn fpMaterialFaktor;

		public readonly DatabaseLibrary.Dal.TableColumn LagerplatzID;

		public readonly DatabaseLibrary.Dal.TableColumn bKundenbeistellung;


		public EigenleistungbmzuoTable(string @alias)
			: base(@"eigenleistungbmzuo", @alias)
		{
            BetriebsmittelZuOID = new DatabaseLibrary.Dal.TableColumn(this, @"BetriebsmittelZuOID");

            // Assigned right after the key column exists; placed above it, primaryKey would
            // receive the field's unassigned default.
            primaryKey = BetriebsmittelZuOID;
            autoInc = true;

			EigenleistungID = new DatabaseLibrary.Dal.TableColumn(this, @"EigenleistungID");
			fpMengeVar = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeVar");
			fpMengeFix = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeFix");
			fpMengeFixWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeFixWE");
			fpMengeVarWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpMengeVarWE");
			VariantenID = new DatabaseLibrary.Dal.TableColumn(this, @"VariantenID");
			aBemerkung = new DatabaseLibrary.Dal.TableColumn(this, @"aBemerkung");
			bIsOptional = new DatabaseLibrary.Dal.TableColumn(this, @"bIsOptional");
			eBezug = new DatabaseLibrary.Dal.TableColumn(this, @"eBezug");
			aArtikelbezeichnung = new DatabaseLibrary.Dal.TableColumn(this, @"aArtikelbezeichnung");
			LieferantID = new DatabaseLibrary.Dal.TableColumn(this, @"LieferantID");
			fpLieferzeit = new DatabaseLibrary.Dal.TableColumn(this, @"fpLieferzeit");
			fpLieferzeitWE = new DatabaseLibrary.Dal.TableColumn(this, @"fpLieferzeitWE");
			fpEKP = new DatabaseLibrary.Dal.TableColumn(this, @"fpEKP");
			bDirektArtikel = new DatabaseLibrary.Dal.TableColumn(this, @"bDirektArtikel");
			aArtikelnummer = new DatabaseLibrary.Dal.TableColumn(this, @"aArtikelnummer");
			KatalogArtikelID = new DatabaseLibrary.Dal.TableColumn(this, @"KatalogArtikelID");
			fpMaterialFaktor = new DatabaseLibrary.Dal.TableColumn(this, @"fpMaterialFaktor");
			LagerplatzID = new DatabaseLibrary.Dal.TableColumn(this, @"LagerplatzID");
			// Last column; adding one means declaring a readonly field above and constructing it
			// here, since readonly fields can only be set in the constructor.
			bKundenbeistellung = new DatabaseLibrary.Dal.TableColumn(this, @"bKundenbeistellung");
		}
	}
}
