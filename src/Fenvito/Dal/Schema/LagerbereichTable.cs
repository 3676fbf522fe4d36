#pragma warning disable CS1591 CS1574 CS1587

using DatabaseLibrary.Dal;
using System;
using System.Data.Odbc;

namespace Fenvito.Dal.Schema
{
	/// <summary>Bereich im Lager</summary>
	public sealed class LagerbereichTable : Table
	 {
		/// <summary>Primary Key:
		/// LagerbereichID</summary>
		public readonly TableColumn LagerbereichID;
		/// <summary>Foreign Key auf lagerort
		/// LagerOrtID</summary>
		public readonly TableColumn LagerOrtID;
		/// <summary>Foreign Key auf mitarbeiter
		/// BereichsleiterID</summary>
		public readonly TableColumn BereichsleiterID;
		/// <summary>aNummer</summary>
		public readonly TableColumn aNummer;
		/// <summary>aBez</summary>
		public readonly TableColumn aBez;
		/// <summary>aBemerkung</summary>
		public readonly TableColumn aBemerkung;
		/// <summary>fplaenge.
		/// Fplaenge</summary>
		public readonly TableColumn Fplaenge;
		/// <summary>fpbreite
		/// Fpbreite</summary>
		public readonly TableColumn Fpbreite;
		/// <summary>fphoehe
		/// Fphoehe</summary>
		public readonly TableColumn Fphoehe;
		/// <summary>Tragkraft</summary>
		public readonly TableColumn Tragkraft;
		/// <summary>Typ im Lagerort (gemäß den in der Enum definierten Typen)
		/// eTyp</summary>
		public readonly TableColumn eTyp;
		/// <summary>Flag, dass der Bereich den Status default hat.
		/// bDefault</summary>
		public readonly TableColumn bDefault;
		/// <summary>Höhe maximalen Wareneingang
		/// HoeheWE</summary>
		public readonly TableColumn HoeheWE;
		/// <summary>Breite maximalen Wareneingang
		/// BreiteWE</summary>
		public readonly TableColumn BreiteWE;
		/// <summary>Länge maximalen Wareneingang
		/// LaengeWE</summary>
		public readonly TableColumn LaengeWE;
		/// <summary>Flag, dass die Bereich gesperrt ist.
		/// bBereichsperre</summary>
		public readonly TableColumn bBereichsperre;
		/// <summary>Verkörpert die Tabelle <c>lagerbereich</c> zum Zugriff mit der Klasse <c>Command</c>.</summary>
		/// <param name="alias">Vergibt einen Tabellenalias.</param>
		public LagerbereichTable(string alias) : base("lagerbereich", alias)
		 {
			// The column string and the field name are identical here, while later columns such as
			// "fplaenge" and "tragkraft" are lower case and differ from their fields.
			LagerbereichID = new TableColumn(this, "LagerbereichID");
			// LagerbereichID must be created before it becomes primaryKey, otherwise the key
			// reference would be null.
			primaryKey = LagerbereichID;
			// The database generates the area key, so an insert should not set LagerbereichID.
			autoInc = true;
			LagerOrtID = new TableColumn(this, "LagerOrtID");
			BereichsleiterID = new TableColumn(this, "BereichsleiterID");
			aNummer = new TableColumn(this, "aNummer");
			aBez = new TableColumn(this, "aBez");
			aBemerkung = new TableColumn(this, "aBemerkung");
			// Fplaenge, Fpbreite and Fphoehe hold the area's own dimensions. The WE columns
			// further down are separate maximum sizes for incoming goods.
			Fplaenge = new TableColumn(this, "fplaenge");
			Fpbreite = new TableColumn(this, "fpbreite");
			Fphoehe = new TableColumn(this, "fphoehe");
			Tragkraft = new TableColumn(this, "tragkraft");
			// eTyp holds a value of an enum that this class does not define, so its meaning
			// depends on that enum's order.
			eTyp = new TableColumn(this, "eTyp");
			bDefault = new TableColumn(this, "bDefault");
			HoeheWE = new TableColumn(this, "hoeheWE");
			BreiteWE = new TableColumn(this, "breiteWE");
			LaengeWE = new TableColumn(this, "laengeWE");
			// bBereichsperre is only a stored flag here. Blocking moves into a blocked area is
			// left to the code that reads it.
			bBereichsperre = new TableColumn(this, "bBereichsperre");
		}
	}
} // Ende Namespace
#pragma warning restore CS1591 CS1574 CS1587
