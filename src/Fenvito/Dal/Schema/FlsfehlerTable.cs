/*
 * Maps "flsfehler" as two columns with FapID, string "FAPID", as primaryKey; the constructor
 * leaves autoInc unset.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class FlsfehlerTable : Table
	{
		public readonly TableColumn FapID;
		public readonly TableColumn Options;

		public FlsfehlerTable(string alias) : base("flsfehler", alias)
		{
			FapID = new TableColumn(this, "FAPID");
			primaryKey = FapID;
			Options = new TableColumn(this, "Options");
		}
	}
}
