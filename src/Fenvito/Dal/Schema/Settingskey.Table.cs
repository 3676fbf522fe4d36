/*
 * Describes the settingskey table under a caller-given alias, with SettingsKeyID as the key
 * column, the autoInc flag set to true, and one second column, aKey.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SettingskeyTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SettingsKeyID;
		public readonly DatabaseLibrary.Dal.TableColumn aKey;
		#endregion properties
		public SettingskeyTable(string alias)
			: base("settingskey",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SettingsKeyID = new DatabaseLibrary.Dal.TableColumn(this,"SettingsKeyID");
			this.primaryKey = this.SettingsKeyID;
			this.autoInc = true;
			this.aKey = new DatabaseLibrary.Dal.TableColumn(this,"aKey");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}
