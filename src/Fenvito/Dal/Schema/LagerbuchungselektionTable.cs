#pragma warning disable CS1591 CS1574 CS1587

using DatabaseLibrary.Dal;
using System.Data.Odbc;

namespace Fenvito.Dal.Schema
{
	/// <summary>Lagerbuchungsselektion zum umlagern von Waren nach verschiedenen Kriterein aus der Lagerbewegung heraus.</summary>
	public sealed class LagerbuchungselektionTable : Table
	 {
		/// <summary>Primary Key:
		/// LagerbuchungSelektionID</summary>
		public readonly TableColumn LagerbuchungSelektionID;
		/// <summary>aName</summary>
		public readonly TableColumn aName;
		/// <summary>eArt</summary>
		public readonly TableColumn eArt;
		/// <summary>eVerknuepfung</summary>
		public readonly TableColumn eVerknuepfung;
		/// <summary>Von gebindenr.
		/// fpVon</summary>
		public readonly TableColumn fpVon;
		/// <summary>Bis gebindenr.
		/// fpBis</summary>
		public readonly TableColumn fpBis;
		/// <summary>Ausgangslager.
		/// AusgangsLagerOrtID</summary>
		public readonly TableColumn AusgangsLagerOrtID;
		/// <summary>AusgangsLOBereichID</summary>
		public readonly TableColumn AusgangsLOBereichID;
		/// <summary>AusgangsLOPlatzID</summary>
		public readonly TableColumn AusgangsLOPlatzID;
		/// <summary>Ziellager
		/// ZiellagerOrtID</summary>
		public readonly TableColumn ZiellagerOrtID;
		/// <summary>ZielLOBereichID</summary>
		public readonly TableColumn ZielLOBereichID;
		/// <summary>ZielLOPlatzID</summary>
		public readonly TableColumn ZielLOPlatzID;
		/// <summary>Teilumlagerungsmenge.
		/// fpUmlagerungsmenge</summary>
		public readonly TableColumn fpUmlagerungsmenge;
		/// <summary>Verkörpert die Tabelle <c>lagerbuchungselektion</c> zum Zugriff mit der Klasse <c>Command</c>.</summary>
		/// <param name="alias">Vergibt einen Tabellenalias.</param>
		public LagerbuchungselektionTable(string alias) : base("lagerbuchungselektion", alias)
		 {
			// The field and column names match here. Fields such as ZiellagerOrtID use a
			// lower-case l where other names capitalise it.
			LagerbuchungSelektionID = new TableColumn(this, "LagerbuchungSelektionID");
			// The key column must be created before it is assigned, otherwise primaryKey would be
			// null.
			primaryKey = LagerbuchungSelektionID;
			// Saved selections get their key from the database, so inserts leave
			// LagerbuchungSelektionID unset.
			autoInc = true;
			aName = new TableColumn(this, "aName");
			eArt = new TableColumn(this, "eArt");
			eVerknuepfung = new TableColumn(this, "eVerknuepfung");
			// fpVon and fpBis bound a range of container numbers. This mapping does not require
			// fpVon to be no greater than fpBis.
			fpVon = new TableColumn(this, "fpVon");
			fpBis = new TableColumn(this, "fpBis");
			// The source is given at three levels: location, area and place. The target mirrors
			// them below, so a move can be narrowed to any of these levels.
			AusgangsLagerOrtID = new TableColumn(this, "AusgangsLagerOrtID");
			AusgangsLOBereichID = new TableColumn(this, "AusgangsLOBereichID");
			AusgangsLOPlatzID = new TableColumn(this, "AusgangsLOPlatzID");
			ZiellagerOrtID = new TableColumn(this, "ZiellagerOrtID");
			ZielLOBereichID = new TableColumn(this, "ZielLOBereichID");
			ZielLOPlatzID = new TableColumn(this, "ZielLOPlatzID");
			// fpUmlagerungsmenge is the quantity for a partial transfer, as its field comment
			// states.
			fpUmlagerungsmenge = new TableColumn(this, "fpUmlagerungsmenge");
		}
	}
} // Ende Namespace
#pragma warning restore CS1591 CS1574 CS1587
