#pragma warning disable CS1591 CS1574 CS1587

using DatabaseLibrary.Dal;
using System.Data.Odbc;

namespace Fenvito.Dal.Schema
{
	/// <summary>Entspricht einer Position in der KW Übersicht eine Position ist entweder ein Auftrag oder eine Fertigungsposition. Somit wird
	/// Eigentlich nur die Kalenderwoche und die Verknüpfung zum Auftrag oder FAP gespeichert.
	/// </summary>
	public sealed class KwterminierungpositionTable : Table
	 {
		/// <summary>Primary Key:
		/// KWPositionID</summary>
		public readonly TableColumn KwPositionID;
		/// <summary>Foreign Key auf auftraege
		/// AuftragID</summary>
		public readonly TableColumn AuftragID;
		/// <summary>Foreign Key auf fertigungsauftragsposition
		/// FapID</summary>
		public readonly TableColumn FapID;
		/// <summary>Die Kalender-Woche die in der Terminierung angezeigt werden soll.
		/// Kw</summary>
		public readonly TableColumn Kw;
		/// <summary>Start der Position.
		/// DateStart</summary>
		public readonly TableColumn DateStart;
		/// <summary>Ende der Position
		/// DateEnde</summary>
		public readonly TableColumn DateEnde;
		/// <summary>Flag, dass die Kw vom User bei der KW Terminierung gezogen wurde
		/// bManuell</summary>
		public readonly TableColumn bManuell;
		/// <summary>Verkörpert die Tabelle <c>kwterminierungposition</c> zum Zugriff mit der Klasse <c>Command</c>.</summary>
		/// <param name="alias">Vergibt einen Tabellenalias.</param>
		public KwterminierungpositionTable(string alias) : base("kwterminierungposition", alias)
		 {
			// The field is KwPositionID but the column string is "kwPositionID"; the database name
			// is the string, not the field.
			KwPositionID = new TableColumn(this, "kwPositionID");
			// The key column must be created before this assignment so that primaryKey is not
			// null.
			primaryKey = KwPositionID;
			// The database assigns kwPositionID, so an insert should leave it out.
			autoInc = true;
			// A position refers either to an order through auftragID or to a production position
			// through fapID; the field comments describe one of the two per row.
			AuftragID = new TableColumn(this, "auftragID");
			FapID = new TableColumn(this, "fapID");
			Kw = new TableColumn(this, "kw");
			DateStart = new TableColumn(this, "DateStart");
			DateEnde = new TableColumn(this, "DateEnde");
			// bManuell marks a week set by the user in the scheduling view, as opposed to one
			// derived from DateStart and DateEnde.
			bManuell = new TableColumn(this, "bManuell");
		}
	}
} // Ende Namespace
#pragma warning restore CS1591 CS1574 CS1587
