/*
 * Maps the produktionsartikelzuordnunghistorie table. The constructor hands the name and alias to
 * Table, creates eighteen TableColumn objects bound to this instance, and makes
 * ProduktionsartikelzuordnunghistorieID the primary key with autoInc set. Every column string
 * equals its field name.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProduktionsartikelzuordnunghistorieTable : Table
    {
        public readonly TableColumn ProduktionsartikelzuordnunghistorieID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn Position;
        public readonly TableColumn aUsername;
        public readonly TableColumn aEditiergrund;
        public readonly TableColumn dateErstellt;
        public readonly TableColumn fpMinbestand;
        public readonly TableColumn fpNormbestand;
        public readonly TableColumn fpMaxbestand;
        public readonly TableColumn fpBestand;
        public readonly TableColumn fpBestellt;
        public readonly TableColumn fpVerfuegt;
        public readonly TableColumn fpAbrufAuftraege;
        public readonly TableColumn fpAbrufBestellungen;
        public readonly TableColumn fpInProduktion;
        public readonly TableColumn fpReserviert;
        public readonly TableColumn aPPSEinheit;
        public readonly TableColumn aVKEinheit;
        public readonly TableColumn fpFaktorVKzuPPS;
        public ProduktionsartikelzuordnunghistorieTable(string alias) : base("produktionsartikelzuordnunghistorie", alias)
        {
			// The key column is built first because primaryKey on the next line copies this field;
			// reversing the two lines would leave primaryKey null.
			ProduktionsartikelzuordnunghistorieID = new TableColumn(this, "ProduktionsartikelzuordnunghistorieID");
			primaryKey = ProduktionsartikelzuordnunghistorieID;
			autoInc = true;
			// VariantenID has the same column name as in the produktionsartikelzuordnung table.
			// Each class still creates its own TableColumn, bound to its own table and alias.
			VariantenID = new TableColumn(this, "VariantenID");
			Position = new TableColumn(this, "Position");
			aUsername = new TableColumn(this, "aUsername");
			aEditiergrund = new TableColumn(this, "aEditiergrund");
			dateErstellt = new TableColumn(this, "dateErstellt");
			// The fp columns below are separate TableColumn objects. Nothing in this class links
			// one to another, so any relation between them lives in the code that reads them.
			fpMinbestand = new TableColumn(this, "fpMinbestand");
			fpNormbestand = new TableColumn(this, "fpNormbestand");
			fpMaxbestand = new TableColumn(this, "fpMaxbestand");
			fpBestand = new TableColumn(this, "fpBestand");
			fpBestellt = new TableColumn(this, "fpBestellt");
			fpVerfuegt = new TableColumn(this, "fpVerfuegt");
			fpAbrufAuftraege = new TableColumn(this, "fpAbrufAuftraege");
			fpAbrufBestellungen = new TableColumn(this, "fpAbrufBestellungen");
			fpInProduktion = new TableColumn(this, "fpInProduktion");
			fpReserviert = new TableColumn(this, "fpReserviert");
			// The two unit-name columns and fpFaktorVKzuPPS come last in both the declarations and
			// the constructor.
			aPPSEinheit = new TableColumn(this, "aPPSEinheit");
			aVKEinheit = new TableColumn(this, "aVKEinheit");
			fpFaktorVKzuPPS = new TableColumn(this, "fpFaktorVKzuPPS");
        }
    }
}
