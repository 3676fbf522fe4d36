/*
 * Describes the einheitkategorie table with a key column and a name column, without autoInc; the
 * names passed in are upper case, unlike the fields.
 */
#pragma warning disable 1591

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class EinheitkategorieTable : Table
    {
		public readonly TableColumn KategorieID;
		public readonly TableColumn aBezeichnung;

		public EinheitkategorieTable(string alias) : base ("einheitkategorie", alias)
        {
			KategorieID = new TableColumn(this, "KATEGORIEID");
			primaryKey = KategorieID;
			aBezeichnung = new TableColumn(this, "ABEZEICHNUNG");
		}
	}
}
