/*
 * Describes the arbeitsgangdokumente table to the data access layer with seventeen read-only
 * column fields built in the constructor. Id is assigned as the primary key, and the autoInc flag
 * is set immediately afterwards. Most column strings are upper-case, but DokumentenID,
 * aZielVerzeichnis, aPcName and aUser keep mixed case. Each string is passed on exactly as
 * written, so the field name is not a reliable guide to the column's spelling.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsgangdokumente
	/// </summary>
	public sealed class ArbeitsgangdokumenteTable : DatabaseLibrary.Dal.Table
	{
		/// <summary>
		/// Field Id carries the column "ID" and is the only column this class assigns to
		/// primaryKey.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn Id;
		/// <summary>
		/// DokumentenID is a separate column from Id; it is not marked as a key here.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn DokumentenID;
		public readonly DatabaseLibrary.Dal.TableColumn aPfad;
		public readonly DatabaseLibrary.Dal.TableColumn aDateiname;
		public readonly DatabaseLibrary.Dal.TableColumn aVerzeichnis;
		public readonly DatabaseLibrary.Dal.TableColumn aTyp;
		public readonly DatabaseLibrary.Dal.TableColumn dateErstellt;
		public readonly DatabaseLibrary.Dal.TableColumn dateGeaendert;
		public readonly DatabaseLibrary.Dal.TableColumn fpGroesse;
		public readonly DatabaseLibrary.Dal.TableColumn bMove;
		public readonly DatabaseLibrary.Dal.TableColumn aQuelle;
		public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
		public readonly DatabaseLibrary.Dal.TableColumn dateRunat;
		public readonly DatabaseLibrary.Dal.TableColumn dateRunto;
		public readonly DatabaseLibrary.Dal.TableColumn aZielVerzeichnis;
		public readonly DatabaseLibrary.Dal.TableColumn aPcName;
		public readonly DatabaseLibrary.Dal.TableColumn aUser;

		public ArbeitsgangdokumenteTable(string alias)
		: base("arbeitsgangdokumente", alias)
		{
			// Built before the other columns because the following line stores this field as
			// primaryKey; assigning it any earlier would store null.
			Id = new DatabaseLibrary.Dal.TableColumn(this, "ID");
			this.primaryKey = Id;
			this.autoInc = true;
			DokumentenID = new DatabaseLibrary.Dal.TableColumn(this, "DokumentenID");
			aPfad = new DatabaseLibrary.Dal.TableColumn(this, "APFAD");
			aDateiname = new DatabaseLibrary.Dal.TableColumn(this, "ADATEINAME");
			aVerzeichnis = new DatabaseLibrary.Dal.TableColumn(this, "AVERZEICHNIS");
			aTyp = new DatabaseLibrary.Dal.TableColumn(this, "ATYP");
			dateErstellt = new DatabaseLibrary.Dal.TableColumn(this, "DATEERSTELLT");
			dateGeaendert = new DatabaseLibrary.Dal.TableColumn(this, "DATEGEAENDERT");
			fpGroesse = new DatabaseLibrary.Dal.TableColumn(this, "FPGROESSE");
			bMove = new DatabaseLibrary.Dal.TableColumn(this, "BMOVE");
			aQuelle = new DatabaseLibrary.Dal.TableColumn(this, "AQUELLE");
			aBeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "ABESCHREIBUNG");
			dateRunat = new DatabaseLibrary.Dal.TableColumn(this, "DATERUNAT");
			dateRunto = new DatabaseLibrary.Dal.TableColumn(this, "DATERUNTO");
			aZielVerzeichnis = new DatabaseLibrary.Dal.TableColumn(this, "aZielVerzeichnis");
			aPcName = new DatabaseLibrary.Dal.TableColumn(this, "aPcName");
			aUser = new DatabaseLibrary.Dal.TableColumn(this, "aUser");
		}
	}
}
