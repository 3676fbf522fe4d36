/*
 * Maps the zaehlliste table. The constructor forwards the table name and alias to the base class
 * and creates ZaehllisteID as the auto-increment primary key. It then creates the ten remaining
 * columns, each bound to this instance.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class ZaehllisteTable : Table
	{
		public readonly TableColumn ZaehllisteID;
		public readonly TableColumn InventurID;
		public readonly TableColumn aNummer;
		public readonly TableColumn ZaehlerID;
		/// <summary>
		/// Auswahlart and Positionen carry no prefix, unlike aNummer or dateDatum. Their column
		/// strings match the field names exactly.
		/// </summary>
		public readonly TableColumn Auswahlart;
		public readonly TableColumn ArtikelID;
		public readonly TableColumn LagerID;
		public readonly TableColumn LagerbereichID;
		public readonly TableColumn LagerplatzID;
		public readonly TableColumn dateDatum;
		public readonly TableColumn Positionen;

		public ZaehllisteTable(string alias) : base("zaehlliste", alias)
		{
			this.ZaehllisteID = new TableColumn(this, "ZaehllisteID");
			this.primaryKey = this.ZaehllisteID;
			this.autoInc = true;
			this.InventurID = new TableColumn(this, "InventurID");
			this.aNummer = new TableColumn(this, "aNummer");
			this.ZaehlerID = new TableColumn(this, "ZaehlerID");
			this.Auswahlart = new TableColumn(this, "Auswahlart");
			this.ArtikelID = new TableColumn(this, "ArtikelID");
			this.LagerID = new TableColumn(this, "LagerID");
			this.LagerbereichID = new TableColumn(this, "LagerbereichID");
			this.LagerplatzID = new TableColumn(this, "LagerplatzID");
			this.dateDatum = new TableColumn(this, "dateDatum");
			this.Positionen = new TableColumn(this, "Positionen");
		}
	}
}
