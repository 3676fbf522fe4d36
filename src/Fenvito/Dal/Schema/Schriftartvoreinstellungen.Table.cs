/*
 * Describes the schriftartvoreinstellungen table under a caller-given alias, with five columns
 * bound to the instance. Unlike most tables in this schema, the constructor assigns neither
 * primaryKey nor autoInc, so both stay at whatever the base Table sets.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SchriftartvoreinstellungenTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SchriftartVoreinstellungsTypID;
		public readonly DatabaseLibrary.Dal.TableColumn UserID;
		public readonly DatabaseLibrary.Dal.TableColumn aFontFamily;
		public readonly DatabaseLibrary.Dal.TableColumn FontSize;
		public readonly DatabaseLibrary.Dal.TableColumn SchriftFarbe;
		#endregion properties
		public SchriftartvoreinstellungenTable(string alias)
			: base("schriftartvoreinstellungen",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SchriftartVoreinstellungsTypID = new DatabaseLibrary.Dal.TableColumn(this,"SchriftartVoreinstellungsTypID");
			// UserID and SchriftartVoreinstellungsTypID are plain columns here; no key is declared
			// across them.
			this.UserID = new DatabaseLibrary.Dal.TableColumn(this,"UserID");
			this.aFontFamily = new DatabaseLibrary.Dal.TableColumn(this,"aFontFamily");
			this.FontSize = new DatabaseLibrary.Dal.TableColumn(this,"FontSize");
			this.SchriftFarbe = new DatabaseLibrary.Dal.TableColumn(this,"SchriftFarbe");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}
