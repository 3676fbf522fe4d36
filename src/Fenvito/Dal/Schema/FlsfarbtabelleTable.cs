/*
 * Maps "flsfarbtabelle" as two columns keyed by fertigungsauftragid; the constructor never sets
 * autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class FlsfarbtabelleTable : Table
	{
		public readonly TableColumn Fertigungsauftragid;
		public readonly TableColumn Farbwert;

		public FlsfarbtabelleTable(string alias) : base("flsfarbtabelle", alias)
		{
			Fertigungsauftragid = new TableColumn(this, "fertigungsauftragid");
			primaryKey = Fertigungsauftragid;
			Farbwert = new TableColumn(this, "farbwert");
		}
	}
}
