/*
 * Describes the sendung table under a caller-given alias: ten columns bound to this instance, with
 * SendungID as the key column and the autoInc flag set to true. Other code reaches the columns
 * through the readonly fields, which can only be assigned in this constructor.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SendungTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SendungID;
		public readonly DatabaseLibrary.Dal.TableColumn SendeNummer;
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;
		public readonly DatabaseLibrary.Dal.TableColumn dateErstelltAm;
		public readonly DatabaseLibrary.Dal.TableColumn dateUebergebenAm;
		public readonly DatabaseLibrary.Dal.TableColumn TransportdienstID;
		public readonly DatabaseLibrary.Dal.TableColumn BearbeiterID;
		public readonly DatabaseLibrary.Dal.TableColumn bVersendet;
		public readonly DatabaseLibrary.Dal.TableColumn bImportiert;
		/// <summary>
		/// Declared like any other column; nothing in this class computes or checks its value.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn VersionHash;
		#endregion properties
		/// <summary>
		/// Passes the fixed table name sendung and the alias unchanged to the base constructor.
		/// </summary>
		public SendungTable(string alias)
			: base("sendung",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SendungID = new DatabaseLibrary.Dal.TableColumn(this,"SendungID");
			// Must follow the creation of SendungID, because before that the field is still null.
			this.primaryKey = this.SendungID;
			this.autoInc = true;
			this.SendeNummer = new DatabaseLibrary.Dal.TableColumn(this,"SendeNummer");
			this.aBemerkung = new DatabaseLibrary.Dal.TableColumn(this,"aBemerkung");
			this.dateErstelltAm = new DatabaseLibrary.Dal.TableColumn(this,"dateErstelltAm");
			this.dateUebergebenAm = new DatabaseLibrary.Dal.TableColumn(this,"dateUebergebenAm");
			this.TransportdienstID = new DatabaseLibrary.Dal.TableColumn(this,"TransportdienstID");
			this.BearbeiterID = new DatabaseLibrary.Dal.TableColumn(this,"BearbeiterID");
			this.bVersendet = new DatabaseLibrary.Dal.TableColumn(this,"bVersendet");
			this.bImportiert = new DatabaseLibrary.Dal.TableColumn(this,"bImportiert");
			this.VersionHash = new DatabaseLibrary.Dal.TableColumn(this,"VersionHash");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}
