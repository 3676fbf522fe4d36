/*
 * Maps the kalkflgrundlagen table. The constructor passes the table name and alias to the base,
 * creates KalkFLGrundlagenID, makes it the primary key with autoInc set to true, then builds the
 * other eight columns in declaration order.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkflgrundlagenTable : Table
	{
		public readonly TableColumn KalkFLGrundlagenID;
		public readonly TableColumn aArtikelnummer;
		public readonly TableColumn aArtikelbezeichnung;
		public readonly TableColumn KalkAGGrundlagenID;
		public readonly TableColumn TechPosID;
		public readonly TableColumn LieferantenID;
		public readonly TableColumn RabattID;
		public readonly TableColumn Beistellwert;
		public readonly TableColumn fpFaktorZuPPSeinheit;

		public KalkflgrundlagenTable(string @alias) : base("kalkflgrundlagen", @alias)
		{
			KalkFLGrundlagenID = new TableColumn(this, "KalkFLGrundlagenID");
			primaryKey = KalkFLGrundlagenID;
			autoInc = true;
			aArtikelnummer = new TableColumn(this, "aArtikelnummer");
			aArtikelbezeichnung = new TableColumn(this, "aArtikelbezeichnung");
			// Same column name as the primary key of the kalkaggrundlagen table class.
			KalkAGGrundlagenID = new TableColumn(this, "KalkAGGrundlagenID");
			TechPosID = new TableColumn(this, "TechPosID");
			LieferantenID = new TableColumn(this, "LieferantenID");
			RabattID = new TableColumn(this, "RabattID");
			// The field Beistellwert receives the column name beistellwert, with a lower-case
			// first letter.
			Beistellwert = new TableColumn(this, "beistellwert");
			fpFaktorZuPPSeinheit = new TableColumn(this, "fpFaktorZuPPSeinheit");
		}
	}
}
