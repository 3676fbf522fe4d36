/*
 * Describes the einheithistoryzuordnung table with just HistoryID and EinheitID; unlike its
 * neighbours, its constructor sets neither primaryKey nor autoInc.
 */
#pragma warning disable 1591

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class EinheithistoryzuordnungTable : Table
    {
		public readonly TableColumn HistoryID;
		public readonly TableColumn EinheitID;

		public EinheithistoryzuordnungTable(string alias) : base ("einheithistoryzuordnung", alias)
        {
			HistoryID = new TableColumn(this, "HistoryID");
			EinheitID = new TableColumn(this, "EinheitID");
		}
	}
}
