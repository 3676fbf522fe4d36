/*
 * Maps the edifacttransaktionen table with twelve columns. EDIFACTTRANSAKTIONENID is the autoInc
 * primary key, and eleven more columns are bound to this instance in the order the fields are
 * declared.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifacttransaktionenTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifacttransaktionenID;

		public readonly DatabaseLibrary.Dal.TableColumn aNummer;

		public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;

		public readonly DatabaseLibrary.Dal.TableColumn dateErstelldatum;

		public readonly DatabaseLibrary.Dal.TableColumn Profil;

		public readonly DatabaseLibrary.Dal.TableColumn Kunde;

		public readonly DatabaseLibrary.Dal.TableColumn aStatus;

		public readonly DatabaseLibrary.Dal.TableColumn dateExportdatum;

		public readonly DatabaseLibrary.Dal.TableColumn aDateiname;

		public readonly DatabaseLibrary.Dal.TableColumn bLobinterchange;

		public readonly DatabaseLibrary.Dal.TableColumn aLog;

		public readonly DatabaseLibrary.Dal.TableColumn Versionhash;


		/// <summary>
		/// The alias parameter is only forwarded to the base; the table name edifacttransaktionen
		/// is fixed.
		/// </summary>
		public EdifacttransaktionenTable(string @alias)
			: base(@"edifacttransaktionen", @alias)
		{
            EdifacttransaktionenID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTTRANSAKTIONENID");

            primaryKey = EdifacttransaktionenID;
            autoInc = true;

			aNummer = new DatabaseLibrary.Dal.TableColumn(this, @"ANUMMER");
			aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, @"ABEZEICHNUNG");
			// Column strings keep the field prefixes, such as DATE and BLOB, in upper case, while
			// the field names use mixed case, so match schema names by the string rather than the
			// field.
			dateErstelldatum = new DatabaseLibrary.Dal.TableColumn(this, @"DATEERSTELLDATUM");
			// PROFIL and KUNDE are ordinary columns; nothing in this class links them to other
			// tables.
			Profil = new DatabaseLibrary.Dal.TableColumn(this, @"PROFIL");
			Kunde = new DatabaseLibrary.Dal.TableColumn(this, @"KUNDE");
			aStatus = new DatabaseLibrary.Dal.TableColumn(this, @"ASTATUS");
			dateExportdatum = new DatabaseLibrary.Dal.TableColumn(this, @"DATEEXPORTDATUM");
			aDateiname = new DatabaseLibrary.Dal.TableColumn(this, @"ADATEINAME");
			bLobinterchange = new DatabaseLibrary.Dal.TableColumn(this, @"BLOBINTERCHANGE");
			aLog = new DatabaseLibrary.Dal.TableColumn(this, @"ALOG");
			Versionhash = new DatabaseLibrary.Dal.TableColumn(this, @"VERSIONHASH");
		}
	}
}
