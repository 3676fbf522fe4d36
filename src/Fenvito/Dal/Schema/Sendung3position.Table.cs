/*
 * Describes the sendung3position table under a caller-given alias, with twenty-seven columns bound
 * to this instance and Sendung3positionid as the key column with the autoInc flag set to true.
 * Several columns repeat names used by other tables in this schema, such as sendung3id,
 * sendung3lsid, position and barchiv, yet each instance builds its own column objects bound to
 * itself. Column strings are lower case except psnVon, psnBis and aBestellnummer, and all are
 * passed as they stand.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class Sendung3positionTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn Sendung3positionid;
		public readonly DatabaseLibrary.Dal.TableColumn Sendung3id;
		/// <summary>
		/// Parentid is a column of this same table; nothing here declares what it points to.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn Parentid;
		public readonly DatabaseLibrary.Dal.TableColumn Variantenid;
		public readonly DatabaseLibrary.Dal.TableColumn Sendung3lsid;
		public readonly DatabaseLibrary.Dal.TableColumn Einkaufartikelpositionenid;
		public readonly DatabaseLibrary.Dal.TableColumn Fpmenge;
		public readonly DatabaseLibrary.Dal.TableColumn Fpmengeinsendung;
		public readonly DatabaseLibrary.Dal.TableColumn Vdaschl;
		public readonly DatabaseLibrary.Dal.TableColumn Etyp;
		public readonly DatabaseLibrary.Dal.TableColumn Position;
		public readonly DatabaseLibrary.Dal.TableColumn Avolleposition;
		public readonly DatabaseLibrary.Dal.TableColumn Aartikelnummer;
		/// <summary>
		/// Aartikelnummer2 maps to its own column, aartikelnummer2, and is not derived from
		/// Aartikelnummer.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn Aartikelnummer2;
		public readonly DatabaseLibrary.Dal.TableColumn Abez1;
		public readonly DatabaseLibrary.Dal.TableColumn Abez2;
		public readonly DatabaseLibrary.Dal.TableColumn Asachnummerbackup;
		public readonly DatabaseLibrary.Dal.TableColumn Aaenderung;
		/// <summary>
		/// PsnVon and PsnBis keep mixed-case strings, psnVon and psnBis, unlike the neighbouring
		/// columns.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn PsnVon;
		public readonly DatabaseLibrary.Dal.TableColumn PsnBis;
		public readonly DatabaseLibrary.Dal.TableColumn Barchiv;
		public readonly DatabaseLibrary.Dal.TableColumn Lagerplatzid;
		public readonly DatabaseLibrary.Dal.TableColumn Elabelkennung;
		public readonly DatabaseLibrary.Dal.TableColumn Fpmasse;
		public readonly DatabaseLibrary.Dal.TableColumn Datehaltbar;
		public readonly DatabaseLibrary.Dal.TableColumn Akommentar;
		/// <summary>
		/// The field name keeps a lower-case a, matching its mixed-case column string
		/// aBestellnummer.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn aBestellnummer;
		#endregion properties
		/// <summary>
		/// Columns are built in the order of their field declarations, and every readonly field is
		/// assigned before the constructor returns.
		/// </summary>
		public Sendung3positionTable(string alias)
			: base("sendung3position",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.Sendung3positionid = new DatabaseLibrary.Dal.TableColumn(this,"sendung3positionid");
			// Follows the creation of Sendung3positionid; placed any earlier, primaryKey would get
			// null.
			this.primaryKey = this.Sendung3positionid;
			this.autoInc = true;
			this.Sendung3id = new DatabaseLibrary.Dal.TableColumn(this,"sendung3id");
			this.Parentid = new DatabaseLibrary.Dal.TableColumn(this,"parentid");
			this.Variantenid = new DatabaseLibrary.Dal.TableColumn(this,"variantenid");
			// sendung3lsid is also the key column name of Sendung3lsTable; here it is a plain
			// column.
			this.Sendung3lsid = new DatabaseLibrary.Dal.TableColumn(this,"sendung3lsid");
			this.Einkaufartikelpositionenid = new DatabaseLibrary.Dal.TableColumn(this,"einkaufartikelpositionenid");
			this.Fpmenge = new DatabaseLibrary.Dal.TableColumn(this,"fpmenge");
			this.Fpmengeinsendung = new DatabaseLibrary.Dal.TableColumn(this,"fpmengeinsendung");
			this.Vdaschl = new DatabaseLibrary.Dal.TableColumn(this,"vdaschl");
			this.Etyp = new DatabaseLibrary.Dal.TableColumn(this,"etyp");
			// Position here and Position in Sendung3Table are different objects, each bound to the
			// instance that creates it.
			this.Position = new DatabaseLibrary.Dal.TableColumn(this,"position");
			this.Avolleposition = new DatabaseLibrary.Dal.TableColumn(this,"avolleposition");
			this.Aartikelnummer = new DatabaseLibrary.Dal.TableColumn(this,"aartikelnummer");
			this.Aartikelnummer2 = new DatabaseLibrary.Dal.TableColumn(this,"aartikelnummer2");
			this.Abez1 = new DatabaseLibrary.Dal.TableColumn(this,"abez1");
			this.Abez2 = new DatabaseLibrary.Dal.TableColumn(this,"abez2");
			this.Asachnummerbackup = new DatabaseLibrary.Dal.TableColumn(this,"asachnummerbackup");
			this.Aaenderung = new DatabaseLibrary.Dal.TableColumn(this,"aaenderung");
			this.PsnVon = new DatabaseLibrary.Dal.TableColumn(this,"psnVon");
			this.PsnBis = new DatabaseLibrary.Dal.TableColumn(this,"psnBis");
			this.Barchiv = new DatabaseLibrary.Dal.TableColumn(this,"barchiv");
			this.Lagerplatzid = new DatabaseLibrary.Dal.TableColumn(this,"lagerplatzid");
			this.Elabelkennung = new DatabaseLibrary.Dal.TableColumn(this,"elabelkennung");
			this.Fpmasse = new DatabaseLibrary.Dal.TableColumn(this,"fpmasse");
			this.Datehaltbar = new DatabaseLibrary.Dal.TableColumn(this,"datehaltbar");
			this.Akommentar = new DatabaseLibrary.Dal.TableColumn(this,"akommentar");
			this.aBestellnummer = new DatabaseLibrary.Dal.TableColumn(this,"aBestellnummer");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}
