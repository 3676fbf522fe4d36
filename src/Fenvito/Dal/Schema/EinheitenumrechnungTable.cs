/*
 * Describes the einheitenumrechnung table for the DatabaseLibrary data layer. The constructor
 * hands the table name and the caller's alias to Table, then builds one TableColumn per column,
 * each bound to this instance. It marks EinheitenumrechnungID as primaryKey and sets autoInc.
 * Warning 1591 (missing XML comments on public members) is disabled for the file.
 */
#pragma warning disable 1591

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class EinheitenumrechnungTable : Table
    {
		public readonly TableColumn EinheitenumrechnungID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn fpMengeEK;
		public readonly TableColumn fpMengeVK;
		public readonly TableColumn fpFaktor;
		public readonly TableColumn bFaktorVkZuEk;
		public readonly TableColumn EkEinheitID;
		public readonly TableColumn eEkEinheitModus;
		public readonly TableColumn VkEinheitID;
		public readonly TableColumn eVkEinheitModus;

		public EinheitenumrechnungTable(string alias) : base ("einheitenumrechnung", alias)
        {
			EinheitenumrechnungID = new TableColumn(this, "EinheitenumrechnungID");
			// This must follow the line above, because until then the readonly field is still null
			// and primaryKey would receive null.
			primaryKey = EinheitenumrechnungID;
			autoInc = true;
			
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			fpMengeEK = new TableColumn(this, "fpMengeEK");
			fpMengeVK = new TableColumn(this, "fpMengeVK");
			fpFaktor = new TableColumn(this, "fpFaktor");
			bFaktorVkZuEk = new TableColumn(this, "bFaktorVkZuEk");
			EkEinheitID = new TableColumn(this, "EkEinheitID");
			eEkEinheitModus = new TableColumn(this, "eEkEinheitModus");
			VkEinheitID = new TableColumn(this, "VkEinheitID");
			eVkEinheitModus = new TableColumn(this, "eVkEinheitModus");
		}
	}
}
