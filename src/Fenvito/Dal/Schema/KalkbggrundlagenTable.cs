/*
 * Maps the kalkbggrundlagen table. The constructor hands the fixed table name and the alias to the
 * base Table, builds KalkBgGrundlagenID first and records it as primary key with autoInc set to
 * true. It then creates one TableColumn for each remaining readonly field. Every column is bound
 * to this instance, so instances built with different aliases never share column objects.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkbggrundlagenTable : Table
	{
		public readonly TableColumn KalkBgGrundlagenID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn aNummer;
		public readonly TableColumn MengeVar;
		public readonly TableColumn MengeVarWE;
		public readonly TableColumn MengeFix;
		public readonly TableColumn MengeFixWE;
		/// <summary>
		/// Same column name as the primary key of the kalkaggrundlagen table class.
		/// </summary>
		public readonly TableColumn KalkAGGrundlagenID;
		public readonly TableColumn eBezugsart;
		public readonly TableColumn VariantenID;
		public readonly TableColumn Losgroesse;
		public readonly TableColumn LosgroesseWE;
		public readonly TableColumn eBezug;
		public readonly TableColumn LieferantID;
		public readonly TableColumn TechPosMatZuordnungID;
		public readonly TableColumn aZeichnungsnummer;
		public readonly TableColumn RabattID;
		public readonly TableColumn KatalogartikelID;
		public readonly TableColumn PPSEinheitID;
		public readonly TableColumn KatalogartikelMenge;
		public readonly TableColumn KatalogartikelEinheit;

		public KalkbggrundlagenTable(string @alias) : base("kalkbggrundlagen", @alias)
		{
			KalkBgGrundlagenID = new TableColumn(this, "KalkBgGrundlagenID");
			primaryKey = KalkBgGrundlagenID;
			autoInc = true;
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			aNummer = new TableColumn(this, "aNummer");
			MengeVar = new TableColumn(this, "MengeVar");
			MengeVarWE = new TableColumn(this, "MengeVarWE");
			MengeFix = new TableColumn(this, "MengeFix");
			MengeFixWE = new TableColumn(this, "MengeFixWE");
			KalkAGGrundlagenID = new TableColumn(this, "KalkAGGrundlagenID");
			eBezugsart = new TableColumn(this, "eBezugsart");
			VariantenID = new TableColumn(this, "VariantenID");
			// The name strings passed here begin in lower case while the fields begin in upper
			// case, so the TableColumn receives a name that is not the field name.
			Losgroesse = new TableColumn(this, "losgroesse");
			LosgroesseWE = new TableColumn(this, "losgroesseWE");
			eBezug = new TableColumn(this, "eBezug");
			LieferantID = new TableColumn(this, "LieferantID");
			TechPosMatZuordnungID = new TableColumn(this, "TechPosMatZuordnungID");
			aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
			RabattID = new TableColumn(this, "RabattID");
			KatalogartikelID = new TableColumn(this, "KatalogartikelID");
			PPSEinheitID = new TableColumn(this, "PPSEinheitID");
			KatalogartikelMenge = new TableColumn(this, "KatalogartikelMenge");
			KatalogartikelEinheit = new TableColumn(this, "KatalogartikelEinheit");
		}
	}
}
