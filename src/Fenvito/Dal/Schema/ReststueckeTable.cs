/*
 * Binds the reststuecke database table to TableColumn objects, so other code can refer to its
 * columns through the fields of a ReststueckeTable instead of raw name strings. The constructor
 * passes the table name and the given alias to the base Table, then creates one column per field
 * with this instance as its owner.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class ReststueckeTable : Table
	{
		// Declare a variable for each Column in this table.
		
		public readonly TableColumn ReststueckID;
		public readonly TableColumn VariantenID;
		public readonly TableColumn InventurID;
		public readonly TableColumn LagerObjektID;
		public readonly TableColumn LagerPlatzID;
		public readonly TableColumn FapID;
		public readonly TableColumn aReststuecknummer;
		public readonly TableColumn aBeschreibung;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn bArchiv;
        public readonly TableColumn fpLaenge;
        public readonly TableColumn fpLaengeWE;
        public readonly TableColumn fpBreite;
        public readonly TableColumn fpBreiteWE;
        public readonly TableColumn fpHoehe;
        public readonly TableColumn fpHoeheWE;
        public readonly TableColumn fpMenge;
        public readonly TableColumn fpMengeWE;
        public readonly TableColumn fpMengePPS;
        public readonly TableColumn fpMengePPSWE;
		public readonly TableColumn OriginalReststueckID;
		

		/// <summary>
		/// Every column field is readonly, so it can only be assigned here. A new column needs both
		/// a field declaration and a line below, and the string must match the database column name
		/// exactly.
		/// </summary>
		public ReststueckeTable(string alias)
			: base("reststuecke", alias)
		{
			ReststueckID = new TableColumn(this, "ReststueckID");
			this.primaryKey = this.ReststueckID;
			VariantenID = new TableColumn(this, "VariantenID");
			InventurID = new TableColumn(this, "InventurID");
			LagerObjektID = new TableColumn(this, "LagerObjektID");
			LagerPlatzID = new TableColumn(this, "LagerPlatzID");
			FapID = new TableColumn(this, "FapID");
			aReststuecknummer = new TableColumn(this, "aReststuecknummer");
			aBeschreibung = new TableColumn(this, "aBeschreibung");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			bArchiv = new TableColumn(this, "bArchiv");
            fpLaenge = new TableColumn(this, "fpLaenge");
            fpLaengeWE = new TableColumn(this, "fpLaengeWE");
            fpBreite = new TableColumn(this, "fpBreite");
            fpBreiteWE = new TableColumn(this, "fpBreiteWE");
            fpHoehe = new TableColumn(this, "fpHoehe");
            fpHoeheWE = new TableColumn(this, "fpHoeheWE");
            fpMenge = new TableColumn(this, "fpMenge");
            fpMengeWE = new TableColumn(this, "fpMengeWE");
            fpMengePPS = new TableColumn(this, "fpMengePPS");
            fpMengePPSWE = new TableColumn(this, "fpMengePPSWE");
			OriginalReststueckID = new TableColumn(this, "OriginalReststueckID");
			
		}

	} // End of ReststueckeTable class
}
