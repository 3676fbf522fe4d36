/*
 * Describes the mahnvorschlag table for the DatabaseLibrary data layer. It holds one read-only
 * TableColumn per column, and each column is created with this table as owner plus its column
 * name. MVorschlagID is marked as the auto-increment primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class MahnvorschlagTable : Table
	{
		/// <summary>
		/// Readonly, so each column is set only in the constructor and stays fixed for the life of
		/// the instance.
		/// </summary>
		public readonly TableColumn MVorschlagID;
		public readonly TableColumn KundenID;
		public readonly TableColumn dateAktMahn;
		public readonly TableColumn dateZahlungsziel;
		public readonly TableColumn fpGebuehr;
		public readonly TableColumn AnspID;
		public readonly TableColumn AnschriftID;
		public readonly TableColumn fpBetrag;
		public readonly TableColumn fpZinsen;
		public readonly TableColumn AnzahlOP;
		public readonly TableColumn dateLtzBuch;
		public readonly TableColumn bMahnStatus;
		public readonly TableColumn aFirma;
		public readonly TableColumn Mahnstufe;
		public readonly TableColumn aText;
		public readonly TableColumn VersionHash;
		public readonly TableColumn bSeitenumbruch;
		/// <summary>
		/// The table name is fixed as "mahnvorschlag", so instances differ only by the alias passed
		/// on to Table.
		/// </summary>
		public MahnvorschlagTable(string alias) : base("mahnvorschlag", alias)
		{
			this.MVorschlagID = new TableColumn(this, "MVorschlagID");
			// Runs after MVorschlagID is created; assigned any earlier, primaryKey would hold
			// null, because readonly reference fields start as null.
			this.primaryKey = this.MVorschlagID;
			this.autoInc = true;
			this.KundenID = new TableColumn(this, "KundenID");
			this.dateAktMahn = new TableColumn(this, "dateAktMahn");
			this.dateZahlungsziel = new TableColumn(this, "dateZahlungsziel");
			this.fpGebuehr = new TableColumn(this, "fpGebuehr");
			this.AnspID = new TableColumn(this, "AnspID");
			this.AnschriftID = new TableColumn(this, "AnschriftID");
			this.fpBetrag = new TableColumn(this, "fpBetrag");
			this.fpZinsen = new TableColumn(this, "fpZinsen");
			this.AnzahlOP = new TableColumn(this, "AnzahlOP");
			this.dateLtzBuch = new TableColumn(this, "dateLtzBuch");
			this.bMahnStatus = new TableColumn(this, "bMahnStatus");
			this.aFirma = new TableColumn(this, "aFirma");
			this.Mahnstufe = new TableColumn(this, "Mahnstufe");
			this.aText = new TableColumn(this, "aText");
			this.VersionHash = new TableColumn(this, "VersionHash");
			this.bSeitenumbruch = new TableColumn(this, "bSeitenumbruch");
		}
	}
}
