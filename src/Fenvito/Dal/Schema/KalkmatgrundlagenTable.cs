/*
 * Maps the kalkmatgrundlagen table in the same pattern as the other table classes here. The table
 * name and alias go to the base constructor, and KalkMatGrundlagenID is created first, then set as
 * primary key with autoInc set to true. Every other readonly field gets a TableColumn whose name
 * string matches the field name exactly. The fields can only be assigned in this constructor, so
 * an instance's columns never change after construction.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkmatgrundlagenTable : Table
	{
		public readonly TableColumn KalkMatGrundlagenID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn aNummer;
		public readonly TableColumn MengeVar;
		public readonly TableColumn MengeVarWE;
		public readonly TableColumn MengeFix;
		public readonly TableColumn MengeFixWE;
		public readonly TableColumn KalkAGGrundlagenID;
		public readonly TableColumn VariantenID;
		public readonly TableColumn eBezug;
		public readonly TableColumn fpEKP;
		public readonly TableColumn fpMaterialFaktor;
		public readonly TableColumn LieferantID;
		public readonly TableColumn TechPosID;
		public readonly TableColumn RabattID;
		public readonly TableColumn KatalogartikelID;
		public readonly TableColumn PPSEinheitID;
		public readonly TableColumn KatalogartikelMenge;
		public readonly TableColumn KatalogartikelEinheit;
		public readonly TableColumn MatPositionID;

		public KalkmatgrundlagenTable(string @alias) : base("kalkmatgrundlagen", @alias)
		{
			KalkMatGrundlagenID = new TableColumn(this, "KalkMatGrundlagenID");
			// Must follow the column's creation; before it the field is still null and primaryKey
			// would hold null.
			primaryKey = KalkMatGrundlagenID;
			autoInc = true;
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			aNummer = new TableColumn(this, "aNummer");
			MengeVar = new TableColumn(this, "MengeVar");
			MengeVarWE = new TableColumn(this, "MengeVarWE");
			MengeFix = new TableColumn(this, "MengeFix");
			MengeFixWE = new TableColumn(this, "MengeFixWE");
			// Column name shared with the primary key of the kalkaggrundlagen table class.
			KalkAGGrundlagenID = new TableColumn(this, "KalkAGGrundlagenID");
			VariantenID = new TableColumn(this, "VariantenID");
			eBezug = new TableColumn(this, "eBezug");
			fpEKP = new TableColumn(this, "fpEKP");
			fpMaterialFaktor = new TableColumn(this, "fpMaterialFaktor");
			LieferantID = new TableColumn(this, "LieferantID");
			TechPosID = new TableColumn(this, "TechPosID");
			RabattID = new TableColumn(this, "RabattID");
			KatalogartikelID = new TableColumn(this, "KatalogartikelID");
			PPSEinheitID = new TableColumn(this, "PPSEinheitID");
			KatalogartikelMenge = new TableColumn(this, "KatalogartikelMenge");
			KatalogartikelEinheit = new TableColumn(this, "KatalogartikelEinheit");
			MatPositionID = new TableColumn(this, "MatPositionID");
		}
	}
}
