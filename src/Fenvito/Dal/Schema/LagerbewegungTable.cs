#pragma warning disable CS1591 CS1574 CS1587

using DatabaseLibrary.Dal;
using System.Data.Odbc;

namespace Fenvito.Dal.Schema
{
	/// <summary>Lagerbewegung von Waren (Inventur/Wareneingang/Warenausgang/Korrektur) Aber auch von Fertigungsauftragspositionen und Fertigungsauftragseinsatzteilen.</summary>
	public sealed class LagerbewegungTable : Table
	 {
		/// <summary>Primary Key:
		/// LagerbewegungID</summary>
		public readonly TableColumn LagerbewegungID;
		/// <summary>Foreign Key auf auftraege
		/// BelegID</summary>
		public readonly TableColumn BelegID;
		/// <summary>Foreign Key auf inventur
		/// InventurID</summary>
		public readonly TableColumn InventurID;
		/// <summary>FEAuftragID</summary>
		public readonly TableColumn FEAuftragID;
		/// <summary>Foreign Key auf fertigungsauftragsposition
		/// FAPID</summary>
		public readonly TableColumn FapID;
		/// <summary>Die Menge die bewegt wird. Wenn es ein Zugang zum Lager ist, entsprechend ein positiver Wert, wenn Es ein Abgang vom Lager
		/// ist, ein negativer Wert.
		/// fpMenge</summary>
		public readonly TableColumn fpMenge;
		/// <summary>Die Menge im Lagerort die dem fpMenge Wert vorrausgeht.
		/// fpMengeBefore</summary>
		public readonly TableColumn fpMengeBefore;
		/// <summary>Datum der Lagerbewegung. Die LagerbewegungID ist der inkrementelle Wert der der Lagerbewegung zugewiesen wird. Somit lassen sich
		/// Ordnung und Sortierung auch nach der LagerbewegungID sortieren.
		/// dateBewegDatum</summary>
		public readonly TableColumn dateBewegDatum;
		/// <summary>Typ der Lagerbewegung (Zugang oder Abgang Manuell oder Beleg
		/// bBewegungTyp</summary>
		public readonly TableColumn bBewegungTyp;
		/// <summary>Seriennummer oder int zugewiesen.
		/// aSeriennummer</summary>
		public readonly TableColumn aSeriennummer;
		/// <summary>Chargennummer oder Herkunftszwischensystemdeckamtnummer.
		/// aChargennummer</summary>
		public readonly TableColumn aChargennummer;
		/// <summary>Artikelnummer oder Zwischensystem
		/// aArtikelnummer</summary>
		public readonly TableColumn aArtikelnummer;
		/// <summary>Foreign Key auf Variante
		/// VariantenID</summary>
		public readonly TableColumn VariantenID;
		/// <summary>Foreign Key auf lagerplatz
		/// LagerPlatzID</summary>
		public readonly TableColumn LagerPlatzID;
		/// <summary>aBelegNr</summary>
		public readonly TableColumn aBelegNr;
		/// <summary>aLagerBez</summary>
		public readonly TableColumn aLagerBez;
		/// <summary>aBelegTyp</summary>
		public readonly TableColumn aBelegTyp;
		/// <summary>aText</summary>
		public readonly TableColumn aText;
		/// <summary>eBewegungsBereich</summary>
		public readonly TableColumn eBewegungsBereich;
		/// <summary>aUserName</summary>
		public readonly TableColumn aUserName;
		/// <summary>Foreign Key auf packmittel
		/// PackmittelID</summary>
		public readonly TableColumn PackmittelID;
		/// <summary>aZeichnungsnummer</summary>
		public readonly TableColumn aZeichnungsnummer;
		/// <summary>aVersion</summary>
		public readonly TableColumn aVersion;
		/// <summary>aGebindenummer</summary>
		public readonly TableColumn aGebindenummer;
		/// <summary>Verkörpert die Tabelle <c>lagerbewegung</c> zum Zugriff mit der Klasse <c>Command</c>.</summary>
		/// <param name="alias">Vergibt einen Tabellenalias.</param>
		public LagerbewegungTable(string alias) : base("lagerbewegung", alias)
		 {
			// The key is incremented per movement, so sorting by LagerbewegungID gives the same
			// order as booking time, as the field comment notes.
			LagerbewegungID = new TableColumn(this, "LagerbewegungID");
			// The key column must exist before it is assigned, otherwise primaryKey would be null.
			primaryKey = LagerbewegungID;
			// The database assigns LagerbewegungID, so an insert should not supply it. Its
			// increasing values are what the ordering above relies on.
			autoInc = true;
			BelegID = new TableColumn(this, "BelegID");
			InventurID = new TableColumn(this, "InventurID");
			FEAuftragID = new TableColumn(this, "FEAuftragID");
			// The field is FapID but the column is "FAPID"; keep the string in step with the
			// database, not with the field.
			FapID = new TableColumn(this, "FAPID");
			// The sign carries the direction: positive for stock coming in, negative for stock
			// going out. For example, taking 5 units out is stored as -5.
			fpMenge = new TableColumn(this, "fpMenge");
			// fpMengeBefore is the quantity at the location before this movement. So 12 before and
			// -5 moved leaves 7 afterwards.
			fpMengeBefore = new TableColumn(this, "fpMengeBefore");
			dateBewegDatum = new TableColumn(this, "dateBewegDatum");
			// Despite its b prefix, bBewegungTyp distinguishes incoming from outgoing and manual
			// from document-based movements according to its comment, so it is not just a flag.
			bBewegungTyp = new TableColumn(this, "bBewegungTyp");
			aSeriennummer = new TableColumn(this, "aSeriennummer");
			aChargennummer = new TableColumn(this, "aChargennummer");
			aArtikelnummer = new TableColumn(this, "aArtikelnummer");
			VariantenID = new TableColumn(this, "VariantenID");
			LagerPlatzID = new TableColumn(this, "LagerPlatzID");
			aBelegNr = new TableColumn(this, "aBelegNr");
			aLagerBez = new TableColumn(this, "aLagerBez");
			aBelegTyp = new TableColumn(this, "aBelegTyp");
			aText = new TableColumn(this, "aText");
			eBewegungsBereich = new TableColumn(this, "eBewegungsBereich");
			aUserName = new TableColumn(this, "aUserName");
			PackmittelID = new TableColumn(this, "PackmittelID");
			aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
			aVersion = new TableColumn(this, "aVersion");
			// aGebindenummer is the container number. The selection table's fpVon and fpBis
			// bounds, described there as container numbers, are applied to it.
			aGebindenummer = new TableColumn(this, "aGebindenummer");
		}
	}
} // Ende Namespace
#pragma warning restore CS1591 CS1574 CS1587
