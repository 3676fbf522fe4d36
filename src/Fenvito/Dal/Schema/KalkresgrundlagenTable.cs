/*
 * Maps the kalkresgrundlagen table. The constructor passes the table name and alias to the base,
 * creates KalkResGrundlagenID and sets it as primary key with autoInc set to true. It then builds
 * nine further columns whose name strings match their field names.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkresgrundlagenTable : Table
	{
		public readonly TableColumn KalkResGrundlagenID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn aNummer;
		public readonly TableColumn eTyp;
		public readonly TableColumn bRuesten;
		public readonly TableColumn bBearbeitung;
		public readonly TableColumn fpKostenTaMin;
		public readonly TableColumn fpKostenTsMin;
		public readonly TableColumn fpKostenFix;
		public readonly TableColumn KalkAGGrundlagenID;

		public KalkresgrundlagenTable(string @alias) : base("kalkresgrundlagen", @alias)
		{
			KalkResGrundlagenID = new TableColumn(this, "KalkResGrundlagenID");
			primaryKey = KalkResGrundlagenID;
			autoInc = true;
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			aNummer = new TableColumn(this, "aNummer");
			eTyp = new TableColumn(this, "eTyp");
			bRuesten = new TableColumn(this, "bRuesten");
			bBearbeitung = new TableColumn(this, "bBearbeitung");
			fpKostenTaMin = new TableColumn(this, "fpKostenTaMin");
			fpKostenTsMin = new TableColumn(this, "fpKostenTsMin");
			fpKostenFix = new TableColumn(this, "fpKostenFix");
			// Carries the same column name as the primary key of the kalkaggrundlagen table class.
			KalkAGGrundlagenID = new TableColumn(this, "KalkAGGrundlagenID");
		}
	}
}
