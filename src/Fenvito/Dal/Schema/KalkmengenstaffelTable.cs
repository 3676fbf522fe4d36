/*
 * Maps the kalkmengenstaffel table, whose primary key is KalkMengenStaffelID. That column is set
 * as primaryKey immediately after it is created, and autoInc is set to true. The remaining fifteen
 * readonly fields each get a TableColumn bound to this instance, created in declaration order.
 * Name strings match the field names except for the calculation reference below.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkmengenstaffelTable : Table
	{
		public readonly TableColumn KalkMengenStaffelID;
		public readonly TableColumn KalkulationsID;
		public readonly TableColumn MengeAb;
		public readonly TableColumn MengeAbWE;
		public readonly TableColumn fpVK;
		public readonly TableColumn fpSelbstKosten;
		public readonly TableColumn fpKalkVKFaktor;
		public readonly TableColumn fpGesamtkostenMaterial;
		public readonly TableColumn fpGesamtkostenLohn;
		public readonly TableColumn fpGesamtkostenMaschine;
		public readonly TableColumn fpGesamtkostenFremdleistung;
		public readonly TableColumn fpGesamtDurchlaufzeit;
		public readonly TableColumn DurchlaufzeitNurFL;
		public readonly TableColumn DurchlaufzeitNetto;
		public readonly TableColumn fpFaktor;
		public readonly TableColumn TechnologieKalkEinstellungID;

		public KalkmengenstaffelTable(string @alias) : base("kalkmengenstaffel", @alias)
		{
			// The kalkekp table class has a column named kalkMengenStaffelID, which differs from
			// this key name only in the case of its first letter.
			KalkMengenStaffelID = new TableColumn(this, "KalkMengenStaffelID");
			primaryKey = KalkMengenStaffelID;
			autoInc = true;
			// The column name is passed entirely in upper case, unlike the field name
			// KalkulationsID, so the TableColumn receives this upper-case string.
			KalkulationsID = new TableColumn(this, "KALKULATIONSID");
			MengeAb = new TableColumn(this, "MengeAb");
			MengeAbWE = new TableColumn(this, "MengeAbWE");
			fpVK = new TableColumn(this, "fpVK");
			fpSelbstKosten = new TableColumn(this, "fpSelbstKosten");
			fpKalkVKFaktor = new TableColumn(this, "fpKalkVKFaktor");
			fpGesamtkostenMaterial = new TableColumn(this, "fpGesamtkostenMaterial");
			fpGesamtkostenLohn = new TableColumn(this, "fpGesamtkostenLohn");
			fpGesamtkostenMaschine = new TableColumn(this, "fpGesamtkostenMaschine");
			fpGesamtkostenFremdleistung = new TableColumn(this, "fpGesamtkostenFremdleistung");
			fpGesamtDurchlaufzeit = new TableColumn(this, "fpGesamtDurchlaufzeit");
			DurchlaufzeitNurFL = new TableColumn(this, "DurchlaufzeitNurFL");
			DurchlaufzeitNetto = new TableColumn(this, "DurchlaufzeitNetto");
			fpFaktor = new TableColumn(this, "fpFaktor");
			TechnologieKalkEinstellungID = new TableColumn(this, "TechnologieKalkEinstellungID");
		}
	}
}
