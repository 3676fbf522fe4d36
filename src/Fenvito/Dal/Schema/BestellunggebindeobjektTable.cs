/*
 * Maps the "bestellunggebindeobjekt" table to readonly TableColumn handles, one per column, each
 * built in the constructor with this table as owner and its column name. BestellungGebindeObjektID
 * is created first and then stored as the inherited primary key with autoInc set true. The other
 * columns follow in declaration order.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class BestellunggebindeobjektTable : Table
	{
		public readonly TableColumn BestellungGebindeObjektID;

		/// <summary>
		/// Only a column handle; this class declares no link to the positions table or its key.
		/// </summary>
		public readonly TableColumn BestellungGebindePositionenID;

		public readonly TableColumn VariantenID;

		public readonly TableColumn LieferantID;

		public readonly TableColumn HerstellerID;

		public readonly TableColumn aSerial;

		public readonly TableColumn aCharge;

		public readonly TableColumn aZeichnungsnummer;

		public readonly TableColumn aVersion;

		public readonly TableColumn aBezeichnung;

		public readonly TableColumn aBemerkungen;

		public readonly TableColumn dateHerstellung;

		public readonly TableColumn dateVerfall;

		public readonly TableColumn dateEinkauf;

		public readonly TableColumn fpEkp;

		public readonly TableColumn fpMenge;

		public readonly TableColumn LagerplatzID;

		public readonly TableColumn EKFaktorID;

		public readonly TableColumn EtikettenProCharge;

		public readonly TableColumn bRetoureObjekt;

		public BestellunggebindeobjektTable(string alias) : base("bestellunggebindeobjekt", alias)
		{
			BestellungGebindeObjektID = new TableColumn(this, "BestellungGebindeObjektID");
			// Placed after the column is created, because the readonly field is null until then.
			primaryKey = BestellungGebindeObjektID;
			autoInc = true;
			BestellungGebindePositionenID = new TableColumn(this, "BestellungGebindePositionenID");
			VariantenID = new TableColumn(this, "VariantenID");
			LieferantID = new TableColumn(this, "LieferantID");
			HerstellerID = new TableColumn(this, "HerstellerID");
			aSerial = new TableColumn(this, "aSerial");
			aCharge = new TableColumn(this, "aCharge");
			aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
			aVersion = new TableColumn(this, "aVersion");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			aBemerkungen = new TableColumn(this, "aBemerkungen");
			dateHerstellung = new TableColumn(this, "dateHerstellung");
			dateVerfall = new TableColumn(this, "dateVerfall");
			dateEinkauf = new TableColumn(this, "dateEinkauf");
			// Spelled fpEkp here, while the articles table passes "fpEKP"; each class uses its own
			// string, so code that matches names must not assume one spelling.
			fpEkp = new TableColumn(this, "fpEkp");
			fpMenge = new TableColumn(this, "fpMenge");
			LagerplatzID = new TableColumn(this, "LagerplatzID");
			EKFaktorID = new TableColumn(this, "EKFaktorID");
			EtikettenProCharge = new TableColumn(this, "EtikettenProCharge");
			bRetoureObjekt = new TableColumn(this, "bRetoureObjekt");
		}
	}
}
