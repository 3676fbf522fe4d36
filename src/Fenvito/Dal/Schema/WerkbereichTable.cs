/*
 * Describes the werkbereich database table as a Table subclass. The constructor passes the fixed
 * table name and the caller's alias to the base class. It creates one TableColumn per column, each
 * bound to this instance, and marks WerkBereichID as the primary key with autoInc set.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class WerkbereichTable : Table
	{
		/// <summary>
		/// Every field is readonly, so it can only be assigned in the constructor. A field declared
		/// here but not assigned there stays null.
		/// </summary>
		public readonly TableColumn WerkBereichID;
		public readonly TableColumn aWerkBereichNummer;
		public readonly TableColumn aMatchCode;
		public readonly TableColumn KostenstelleID;
		public readonly TableColumn KostentraegerID;
		public readonly TableColumn aBeschreibung;
		public readonly TableColumn dateErstelltAm;
		public readonly TableColumn dateLetzteAenderung;
		public readonly TableColumn fpFlaechenKostenProQm;
		public readonly TableColumn bStandardwerkbereich;

		public WerkbereichTable(string alias) : base("werkbereich", alias)
		{
			this.WerkBereichID = new TableColumn(this, "WerkBereichID");
			this.primaryKey = this.WerkBereichID;
			this.autoInc = true;
			this.aWerkBereichNummer = new TableColumn(this, "aWerkBereichNummer");
			this.aMatchCode = new TableColumn(this, "aMatchCode");
			this.KostenstelleID = new TableColumn(this, "KostenstelleID");
			this.KostentraegerID = new TableColumn(this, "KostentraegerID");
			this.aBeschreibung = new TableColumn(this, "aBeschreibung");
			this.dateErstelltAm = new TableColumn(this, "dateErstelltAm");
			this.dateLetzteAenderung = new TableColumn(this, "dateLetzteAenderung");
			this.fpFlaechenKostenProQm = new TableColumn(this, "fpFlaechenKostenProQm");
			this.bStandardwerkbereich = new TableColumn(this, "bStandardwerkbereich");
		}
	}
}
