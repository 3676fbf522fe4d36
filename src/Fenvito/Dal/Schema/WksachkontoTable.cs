/*
 * Maps the wksachkonto table. The constructor passes the name and alias to the base class, makes
 * WKSachkontoID the auto-increment primary key, and creates the remaining six columns, including
 * WKBuchungID, on this instance.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class WksachkontoTable : Table
	{
		public readonly TableColumn WKSachkontoID;
		public readonly TableColumn WKBuchungID;
		public readonly TableColumn SachkontoID;
		public readonly TableColumn KostenstelleID;
		public readonly TableColumn KostentraegerID;
		public readonly TableColumn SteuerschluesselID;
		/// <summary>
		/// fpBetrag is the only column in this table that is not an ID.
		/// </summary>
		public readonly TableColumn fpBetrag;

		public WksachkontoTable(string alias) : base("wksachkonto", alias)
		{
			this.WKSachkontoID = new TableColumn(this, "WKSachkontoID");
			this.primaryKey = this.WKSachkontoID;
			this.autoInc = true;
			this.WKBuchungID = new TableColumn(this, "WKBuchungID");
			this.SachkontoID = new TableColumn(this, "SachkontoID");
			this.KostenstelleID = new TableColumn(this, "KostenstelleID");
			this.KostentraegerID = new TableColumn(this, "KostentraegerID");
			this.SteuerschluesselID = new TableColumn(this, "SteuerschluesselID");
			this.fpBetrag = new TableColumn(this, "fpBetrag");
		}
	}
}
