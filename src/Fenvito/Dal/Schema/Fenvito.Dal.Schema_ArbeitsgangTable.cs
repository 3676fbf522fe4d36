/*
 * Describes the arbeitsgang table to the data access layer. It holds one read-only TableColumn
 * field per database column, and each field is built in the constructor from this table instance
 * and the exact column name string. ArbeitsgangID is assigned to the inherited primaryKey, and the
 * autoInc flag is set right after it. Callers create an instance with an alias and then refer to
 * its column fields; the table name "arbeitsgang" is fixed, and only the alias differs between
 * instances. The column strings mix upper-case and mixed-case spellings, so the string in each
 * constructor call, not the field name, is the name the column carries.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsgang
	/// </summary>
	public sealed class ArbeitsgangTable : DatabaseLibrary.Dal.Table
	{
		/// <summary>
		/// Key column: this is the field later assigned to primaryKey, so it has to be constructed
		/// before that assignment.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsgangID;
		public readonly DatabaseLibrary.Dal.TableColumn aArbeitsgangnummer;
		public readonly DatabaseLibrary.Dal.TableColumn KopieNummer;
		public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
		public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
		public readonly DatabaseLibrary.Dal.TableColumn bTeilbar;
		public readonly DatabaseLibrary.Dal.TableColumn bEigenleistbar;
		public readonly DatabaseLibrary.Dal.TableColumn bFremd;
		public readonly DatabaseLibrary.Dal.TableColumn bStatus;
		public readonly DatabaseLibrary.Dal.TableColumn KategorieID;
		public readonly DatabaseLibrary.Dal.TableColumn bWerteAusStamm;
		public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
		public readonly DatabaseLibrary.Dal.TableColumn AGHash;
		/// <summary>
		/// fpBearbeitungMenge and fpBearbeitungMengeWE below are two separate columns, each with
		/// its own field and its own column string.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn fpBearbeitungMenge;
		public readonly DatabaseLibrary.Dal.TableColumn fpBearbeitungMengeWE;
		public readonly DatabaseLibrary.Dal.TableColumn StrukturID;
		public readonly DatabaseLibrary.Dal.TableColumn LangtextID;
		public readonly DatabaseLibrary.Dal.TableColumn FremdleistungArtikelID;
		public readonly DatabaseLibrary.Dal.TableColumn fpFixeKosten;
		public readonly DatabaseLibrary.Dal.TableColumn xUeberfuehrungsflag;
		public readonly DatabaseLibrary.Dal.TableColumn eFixVariabel;
		public readonly DatabaseLibrary.Dal.TableColumn Wert;
		public readonly DatabaseLibrary.Dal.TableColumn bBerechnen;
		public readonly DatabaseLibrary.Dal.TableColumn WerkbereichID;
		public readonly DatabaseLibrary.Dal.TableColumn UnterTypID;
		public readonly DatabaseLibrary.Dal.TableColumn bRestriktiveBDE;
		public readonly DatabaseLibrary.Dal.TableColumn aReferenzdaten;
		/// <summary>
		/// fpDurchschnittDauer is likewise paired with a separate fpDurchschnittDauerWE column
		/// declared next to it.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn fpDurchschnittDauer;
		public readonly DatabaseLibrary.Dal.TableColumn fpDurchschnittDauerWE;
		public readonly DatabaseLibrary.Dal.TableColumn eFertigungskonzept;

		/// <summary>
		/// Passes the fixed name "arbeitsgang" and the caller's alias to the base constructor.
		/// Every readonly field can be assigned only here, so adding a column means adding both a
		/// field declaration and its assignment in this constructor.
		/// </summary>
		public ArbeitsgangTable(string alias)
		: base("arbeitsgang", alias)
		{
			// Builds the key column first because the next line copies this field into primaryKey;
			// moving that assignment above this line would store null, the default of an
			// unassigned reference field.
			ArbeitsgangID = new DatabaseLibrary.Dal.TableColumn(this, "ARBEITSGANGID");
			this.primaryKey = ArbeitsgangID;
			// Sets the inherited autoInc flag. Apart from primaryKey, this is the only table-level
			// setting made in this constructor.
			this.autoInc = true;
			aArbeitsgangnummer = new DatabaseLibrary.Dal.TableColumn(this, "AARBEITSGANGNUMMER");
			// "KopieNummer" keeps mixed case, while neighbours such as "AARBEITSGANGNUMMER" are
			// upper-case; each string is passed on exactly as written.
			KopieNummer = new DatabaseLibrary.Dal.TableColumn(this, "KopieNummer");
			aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "ABEZEICHNUNG");
			aBeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "ABESCHREIBUNG");
			bTeilbar = new DatabaseLibrary.Dal.TableColumn(this, "BTEILBAR");
			bEigenleistbar = new DatabaseLibrary.Dal.TableColumn(this, "BEIGENLEISTBAR");
			bFremd = new DatabaseLibrary.Dal.TableColumn(this, "BFREMD");
			bStatus = new DatabaseLibrary.Dal.TableColumn(this, "BSTATUS");
			KategorieID = new DatabaseLibrary.Dal.TableColumn(this, "KATEGORIEID");
			bWerteAusStamm = new DatabaseLibrary.Dal.TableColumn(this, "bWerteAusStamm");
			Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "VERSIONHASH");
			AGHash = new DatabaseLibrary.Dal.TableColumn(this, "AGHash");
			fpBearbeitungMenge = new DatabaseLibrary.Dal.TableColumn(this, "fpBearbeitungMenge");
			fpBearbeitungMengeWE = new DatabaseLibrary.Dal.TableColumn(this, "fpBearbeitungMengeWE");
			StrukturID = new DatabaseLibrary.Dal.TableColumn(this, "StrukturID");
			LangtextID = new DatabaseLibrary.Dal.TableColumn(this, "LangtextID");
			// The string starts with a lower-case letter ("fremdleistungArtikelID") although the
			// field name is capitalised; keep the string as it stands when editing.
			FremdleistungArtikelID = new DatabaseLibrary.Dal.TableColumn(this, "fremdleistungArtikelID");
			fpFixeKosten = new DatabaseLibrary.Dal.TableColumn(this, "fpFixeKosten");
			xUeberfuehrungsflag = new DatabaseLibrary.Dal.TableColumn(this, "xUeberfuehrungsflag");
			eFixVariabel = new DatabaseLibrary.Dal.TableColumn(this, "eFixVariabel");
			// Field Wert maps to the all-lower-case string "wert".
			Wert = new DatabaseLibrary.Dal.TableColumn(this, "wert");
			bBerechnen = new DatabaseLibrary.Dal.TableColumn(this, "bBerechnen");
			WerkbereichID = new DatabaseLibrary.Dal.TableColumn(this, "WerkbereichID");
			UnterTypID = new DatabaseLibrary.Dal.TableColumn(this, "UnterTypID");
			bRestriktiveBDE = new DatabaseLibrary.Dal.TableColumn(this, "bRestriktiveBDE");
			aReferenzdaten = new DatabaseLibrary.Dal.TableColumn(this, "aReferenzdaten");
			fpDurchschnittDauer = new DatabaseLibrary.Dal.TableColumn(this, "fpDurchschnittDauer");
			fpDurchschnittDauerWE = new DatabaseLibrary.Dal.TableColumn(this, "fpDurchschnittDauerWE");
			eFertigungskonzept = new DatabaseLibrary.Dal.TableColumn(this, "eFertigungskonzept");
		}
	}
}
