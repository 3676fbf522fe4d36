#pragma warning disable CS1591 CS1574 CS1587

using DatabaseLibrary.Dal;
using System.Data.Odbc;

namespace Fenvito.Dal.Schema
{
	/// <summary> Kundenzuschüsse mit Prozent und absolutem Wert zu Angeboten, Auftragsbestätigung und Rechnung hinzurechnen. Der berechnete Zuschuss fließt
	/// in den Verkaufspreis
	/// </summary>
	public sealed class KundenzuschuesseTable : Table
	 {
		/// <summary>Primary Key:
		/// KundenZuschussID</summary>
		public readonly TableColumn KundenZuschussID;
		/// <summary>fpZuschussGeplJahrProz</summary>
		public readonly TableColumn fpZuschussGeplJahrProz;
		/// <summary>fpZuschussGeplJahr</summary>
		public readonly TableColumn fpZuschussGeplJahr;
		/// <summary>fpZuschussGeplQuartalProz</summary>
		public readonly TableColumn fpZuschussGeplQuartalProz;
		/// <summary>fpZuschussGeplQuartal</summary>
		public readonly TableColumn fpZuschussGeplQuartal;
		/// <summary>fpZuschussGeplKooperationProz</summary>
		public readonly TableColumn fpZuschussGeplKooperationProz;
		/// <summary>fpZuschussGeplKooperation</summary>
		public readonly TableColumn fpZuschussGeplKooperation;
		/// <summary>fpZuschussGeplWerbekostenProz</summary>
		public readonly TableColumn fpZuschussGeplWerbekostenProz;
		/// <summary>fpZuschussGeplWerbekosten</summary>
		public readonly TableColumn fpZuschussGeplWerbekosten;
		/// <summary>fpZuschussGeplSonstige1Proz</summary>
		public readonly TableColumn fpZuschussGeplSonstige1Proz;
		/// <summary>fpZuschussGeplSonstige1</summary>
		public readonly TableColumn fpZuschussGeplSonstige1;
		/// <summary>fpZuschussGeplSonstige2Proz</summary>
		public readonly TableColumn fpZuschussGeplSonstige2Proz;
		/// <summary>fpZuschussGeplSonstige2</summary>
		public readonly TableColumn fpZuschussGeplSonstige2;
		/// <summary>fpZuschussGeplSkontiProz</summary>
		public readonly TableColumn fpZuschussGeplSkontiProz;
		/// <summary>fpZuschussGeplSkonti</summary>
		public readonly TableColumn fpZuschussGeplSkonti;
		/// <summary>fpZuschussGeplGesamtProz</summary>
		public readonly TableColumn fpZuschussGeplGesamtProz;
		/// <summary>fpZuschussGeplGesamt</summary>
		public readonly TableColumn fpZuschussGeplGesamt;
		/// <summary>fpZuschussGewJahrProz</summary>
		public readonly TableColumn fpZuschussGewJahrProz;
		/// <summary>fpZuschussGewJahr</summary>
		public readonly TableColumn fpZuschussGewJahr;
		/// <summary>fpZuschussGewQuartalProz</summary>
		public readonly TableColumn fpZuschussGewQuartalProz;
		/// <summary>fpZuschussGewQuartal</summary>
		public readonly TableColumn fpZuschussGewQuartal;
		/// <summary>fpZuschussGewKooperationProz</summary>
		public readonly TableColumn fpZuschussGewKooperationProz;
		/// <summary>fpZuschussGewKooperation</summary>
		public readonly TableColumn fpZuschussGewKooperation;
		/// <summary>fpZuschussGewWerbekostenProz</summary>
		public readonly TableColumn fpZuschussGewWerbekostenProz;
		/// <summary>fpZuschussGewWerbekosten</summary>
		public readonly TableColumn fpZuschussGewWerbekosten;
		/// <summary>fpZuschussGewSonstige1Proz</summary>
		public readonly TableColumn fpZuschussGewSonstige1Proz;
		/// <summary>fpZuschussGewSonstige1</summary>
		public readonly TableColumn fpZuschussGewSonstige1;
		/// <summary>fpZuschussGewSonstige2Proz</summary>
		public readonly TableColumn fpZuschussGewSonstige2Proz;
		/// <summary>fpZuschussGewSonstige2</summary>
		public readonly TableColumn fpZuschussGewSonstige2;
		/// <summary>fpZuschussGewSkontiProz</summary>
		public readonly TableColumn fpZuschussGewSkontiProz;
		/// <summary>fpZuschussGewSkonti</summary>
		public readonly TableColumn fpZuschussGewSkonti;
		/// <summary>fpZuschussGewGesamtProz</summary>
		public readonly TableColumn fpZuschussGewGesamtProz;
		/// <summary>fpZuschussGewGesamt</summary>
		public readonly TableColumn fpZuschussGewGesamt;
		/// <summary>Paralleles Update auf Clients/Mobilen forcieren
		/// VersionHash</summary>
		public readonly TableColumn VersionHash;
		/// <summary>Verkörpert die Tabelle <c>kundenzuschuesse</c> zum Zugriff mit der Klasse <c>Command</c>.</summary>
		/// <param name="alias">Vergibt einen Tabellenalias.</param>
		public KundenzuschuesseTable(string alias) : base("kundenzuschuesse", alias)
		 {
			// The key column must be created first because primaryKey is assigned from this field
			// on the next line; until it is assigned, the readonly field is still null, so
			// swapping the two lines would store null as the primary key.
			KundenZuschussID = new TableColumn(this, "KundenZuschussID");
			// primaryKey is a field inherited from Table, and it receives the same TableColumn
			// object as KundenZuschussID, so both names refer to one instance.
			primaryKey = KundenZuschussID;
			// autoInc is an inherited flag set right after the key it describes, in the same
			// key-then-flag order that the other schema classes here, such as LagerbewegungTable,
			// use.
			autoInc = true;
			// The first block holds eight categories in this order: Jahr, Quartal, Kooperation,
			// Werbekosten, Sonstige1, Sonstige2, Skonti and Gesamt, each written as a Proz column
			// and then its absolute column, for 16 handles. The string passed is the database
			// column name, so renaming a field leaves the SQL unchanged, while editing a string
			// changes which column is addressed.
			fpZuschussGeplJahrProz = new TableColumn(this, "fpZuschussGeplJahrProz");
			fpZuschussGeplJahr = new TableColumn(this, "fpZuschussGeplJahr");
			fpZuschussGeplQuartalProz = new TableColumn(this, "fpZuschussGeplQuartalProz");
			fpZuschussGeplQuartal = new TableColumn(this, "fpZuschussGeplQuartal");
			fpZuschussGeplKooperationProz = new TableColumn(this, "fpZuschussGeplKooperationProz");
			fpZuschussGeplKooperation = new TableColumn(this, "fpZuschussGeplKooperation");
			fpZuschussGeplWerbekostenProz = new TableColumn(this, "fpZuschussGeplWerbekostenProz");
			fpZuschussGeplWerbekosten = new TableColumn(this, "fpZuschussGeplWerbekosten");
			fpZuschussGeplSonstige1Proz = new TableColumn(this, "fpZuschussGeplSonstige1Proz");
			fpZuschussGeplSonstige1 = new TableColumn(this, "fpZuschussGeplSonstige1");
			fpZuschussGeplSonstige2Proz = new TableColumn(this, "fpZuschussGeplSonstige2Proz");
			fpZuschussGeplSonstige2 = new TableColumn(this, "fpZuschussGeplSonstige2");
			fpZuschussGeplSkontiProz = new TableColumn(this, "fpZuschussGeplSkontiProz");
			fpZuschussGeplSkonti = new TableColumn(this, "fpZuschussGeplSkonti");
			// Nothing in this class computes Gesamt from the pairs above; the constructor only
			// binds the column name, exactly as it does for every other category.
			fpZuschussGeplGesamtProz = new TableColumn(this, "fpZuschussGeplGesamtProz");
			fpZuschussGeplGesamt = new TableColumn(this, "fpZuschussGeplGesamt");
			// The second block repeats the same eight categories in the same order, with the Gew
			// prefix instead of Gepl, again giving 16 columns. The n-th pair of one block
			// therefore lines up with the n-th pair of the other.
			fpZuschussGewJahrProz = new TableColumn(this, "fpZuschussGewJahrProz");
			fpZuschussGewJahr = new TableColumn(this, "fpZuschussGewJahr");
			fpZuschussGewQuartalProz = new TableColumn(this, "fpZuschussGewQuartalProz");
			fpZuschussGewQuartal = new TableColumn(this, "fpZuschussGewQuartal");
			fpZuschussGewKooperationProz = new TableColumn(this, "fpZuschussGewKooperationProz");
			fpZuschussGewKooperation = new TableColumn(this, "fpZuschussGewKooperation");
			fpZuschussGewWerbekostenProz = new TableColumn(this, "fpZuschussGewWerbekostenProz");
			fpZuschussGewWerbekosten = new TableColumn(this, "fpZuschussGewWerbekosten");
			fpZuschussGewSonstige1Proz = new TableColumn(this, "fpZuschussGewSonstige1Proz");
			fpZuschussGewSonstige1 = new TableColumn(this, "fpZuschussGewSonstige1");
			fpZuschussGewSonstige2Proz = new TableColumn(this, "fpZuschussGewSonstige2Proz");
			fpZuschussGewSonstige2 = new TableColumn(this, "fpZuschussGewSonstige2");
			fpZuschussGewSkontiProz = new TableColumn(this, "fpZuschussGewSkontiProz");
			fpZuschussGewSkonti = new TableColumn(this, "fpZuschussGewSkonti");
			fpZuschussGewGesamtProz = new TableColumn(this, "fpZuschussGewGesamtProz");
			fpZuschussGewGesamt = new TableColumn(this, "fpZuschussGewGesamt");
			// VersionHash is bound last, after both subsidy blocks; its field name and column
			// string are identical, so a search for either one finds the other.
			VersionHash = new TableColumn(this, "VersionHash");
		}
	}
} // Ende Namespace
#pragma warning restore CS1591 CS1574 CS1587
