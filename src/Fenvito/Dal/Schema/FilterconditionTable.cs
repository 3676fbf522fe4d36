/*
 * Maps the "filtercondition" table: nine TableColumn fields are bound to each new instance, with
 * FilterConditionID as primaryKey and autoInc set on the base Table.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class FilterconditionTable : Table
	{
		public readonly TableColumn FilterConditionID;
		public readonly TableColumn BenutzerReportID;
		public readonly TableColumn TableID;
		public readonly TableColumn FieldID;
		public readonly TableColumn eConditionType;
		public readonly TableColumn aWert1;
		public readonly TableColumn aAnzeigeWert1;
		public readonly TableColumn aWert2;
		public readonly TableColumn aAnzeigeWert2;

		public FilterconditionTable(string alias) : base("filtercondition", alias)
		{
			FilterConditionID = new TableColumn(this, "FilterConditionID");
			// Comes after the key column is built, so primaryKey never receives null.
			primaryKey = FilterConditionID;
			autoInc = true;
			BenutzerReportID = new TableColumn(this, "BenutzerReportID");
			TableID = new TableColumn(this, "TableID");
			FieldID = new TableColumn(this, "FieldID");
			eConditionType = new TableColumn(this, "eConditionType");
			// aWert1, aAnzeigeWert1, aWert2 and aAnzeigeWert2 are four independent columns; the
			// constructor creates no link between any two of them.
			aWert1 = new TableColumn(this, "aWert1");
			aAnzeigeWert1 = new TableColumn(this, "aAnzeigeWert1");
			aWert2 = new TableColumn(this, "aWert2");
			aAnzeigeWert2 = new TableColumn(this, "aAnzeigeWert2");
		}
	}
}
