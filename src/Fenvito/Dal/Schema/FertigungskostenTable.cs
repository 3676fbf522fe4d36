/*
 * Maps the "fertigungskosten" table: each constructor call builds eleven TableColumn objects bound
 * to the new instance. It then makes FertKostenID the primary key and sets autoInc on the base
 * Table.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class FertigungskostenTable : Table
	{
		public readonly TableColumn FertKostenID;
		public readonly TableColumn VariantenID;
		public readonly TableColumn fpMengeAb;
		public readonly TableColumn fpKostenHerstellungSt;
		public readonly TableColumn fpKostenMaterialSt;
		public readonly TableColumn fpKostenLohnSt;
		public readonly TableColumn fpKostenMaschineSt;
		public readonly TableColumn fpKostenFLSt;
		public readonly TableColumn dateUeberfuehrt;
		public readonly TableColumn Kalkulationsid;
		public readonly TableColumn fpFaktor;

		public FertigungskostenTable(string alias) : base("fertigungskosten", alias)
		{
			FertKostenID = new TableColumn(this, "FertKostenID");
			// primaryKey is assigned only after FertKostenID has been built; moved above that
			// line, it would take the still-null readonly field.
			primaryKey = FertKostenID;
			autoInc = true;
			VariantenID = new TableColumn(this, "VariantenID");
			fpMengeAb = new TableColumn(this, "fpMengeAb");
			fpKostenHerstellungSt = new TableColumn(this, "fpKostenHerstellungSt");
			fpKostenMaterialSt = new TableColumn(this, "fpKostenMaterialSt");
			fpKostenLohnSt = new TableColumn(this, "fpKostenLohnSt");
			fpKostenMaschineSt = new TableColumn(this, "fpKostenMaschineSt");
			fpKostenFLSt = new TableColumn(this, "fpKostenFLSt");
			dateUeberfuehrt = new TableColumn(this, "dateUeberfuehrt");
			// The field is Kalkulationsid but the string is lowercase "kalkulationsid"; when
			// tracing this column, search by the string, not the field name.
			Kalkulationsid = new TableColumn(this, "kalkulationsid");
			fpFaktor = new TableColumn(this, "fpFaktor");
		}
	}
}
