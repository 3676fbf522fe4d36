/*
 * Describes the sendung3 table under a caller-given alias, with sixteen columns bound to this
 * instance and Sendung3id as the key column with the autoInc flag set to true. Most column strings
 * are all lower case and differ from the capitalised field names; for example, the field
 * Dteintreffsoll maps to dteintreffsoll. VersenderadresseID is the exception and keeps mixed case.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class Sendung3Table : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn Sendung3id;
		/// <summary>
		/// Verladungid and Kundeid are declared as plain columns; no link to other tables is
		/// declared here.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn Verladungid;
		public readonly DatabaseLibrary.Dal.TableColumn Slbnummerpostfix;
		public readonly DatabaseLibrary.Dal.TableColumn Abeschreibung;
		public readonly DatabaseLibrary.Dal.TableColumn Afrachtfnr;
		public readonly DatabaseLibrary.Dal.TableColumn Dtuebergabe;
		public readonly DatabaseLibrary.Dal.TableColumn Efrankschl;
		public readonly DatabaseLibrary.Dal.TableColumn Bdfueschl;
		public readonly DatabaseLibrary.Dal.TableColumn Etranspmschl;
		public readonly DatabaseLibrary.Dal.TableColumn Dteintreffsoll;
		public readonly DatabaseLibrary.Dal.TableColumn Dtgeaendert;
		public readonly DatabaseLibrary.Dal.TableColumn Position;
		public readonly DatabaseLibrary.Dal.TableColumn Atransportmittel;
		public readonly DatabaseLibrary.Dal.TableColumn Barchiv;
		public readonly DatabaseLibrary.Dal.TableColumn Kundeid;
		public readonly DatabaseLibrary.Dal.TableColumn VersenderadresseID;
		#endregion properties
		/// <summary>
		/// Builds every column before returning, so each readonly field is non-null on any
		/// constructed instance.
		/// </summary>
		public Sendung3Table(string alias)
			: base("sendung3",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.Sendung3id = new DatabaseLibrary.Dal.TableColumn(this,"sendung3id");
			// Set once Sendung3id exists, so the key refers to that column object instead of null.
			this.primaryKey = this.Sendung3id;
			this.autoInc = true;
			this.Verladungid = new DatabaseLibrary.Dal.TableColumn(this,"verladungid");
			this.Slbnummerpostfix = new DatabaseLibrary.Dal.TableColumn(this,"slbnummerpostfix");
			this.Abeschreibung = new DatabaseLibrary.Dal.TableColumn(this,"abeschreibung");
			this.Afrachtfnr = new DatabaseLibrary.Dal.TableColumn(this,"afrachtfnr");
			this.Dtuebergabe = new DatabaseLibrary.Dal.TableColumn(this,"dtuebergabe");
			this.Efrankschl = new DatabaseLibrary.Dal.TableColumn(this,"efrankschl");
			this.Bdfueschl = new DatabaseLibrary.Dal.TableColumn(this,"bdfueschl");
			this.Etranspmschl = new DatabaseLibrary.Dal.TableColumn(this,"etranspmschl");
			this.Dteintreffsoll = new DatabaseLibrary.Dal.TableColumn(this,"dteintreffsoll");
			this.Dtgeaendert = new DatabaseLibrary.Dal.TableColumn(this,"dtgeaendert");
			this.Position = new DatabaseLibrary.Dal.TableColumn(this,"position");
			this.Atransportmittel = new DatabaseLibrary.Dal.TableColumn(this,"atransportmittel");
			this.Barchiv = new DatabaseLibrary.Dal.TableColumn(this,"barchiv");
			this.Kundeid = new DatabaseLibrary.Dal.TableColumn(this,"kundeid");
			// The only column in this table passed with mixed-case letters; the string is used as
			// it stands.
			this.VersenderadresseID = new DatabaseLibrary.Dal.TableColumn(this,"VersenderadresseID");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}
