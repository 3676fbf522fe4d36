/*
 * Maps the dynsynapsecombobox table: the constructor binds three columns to this instance and
 * makes ID the primary key with autoInc on.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class DynsynapsecomboboxTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn Id;

		public readonly DatabaseLibrary.Dal.TableColumn ComboBoxID;

		public readonly DatabaseLibrary.Dal.TableColumn aContent;


		public DynsynapsecomboboxTable(string @alias)
			: base(@"dynsynapsecombobox", @alias)
		{
            Id = new DatabaseLibrary.Dal.TableColumn(this, @"ID");

            // Comes after Id is built; placed earlier, primaryKey would receive Id's unassigned
            // default.
            primaryKey = Id;
            autoInc = true;

			ComboBoxID = new DatabaseLibrary.Dal.TableColumn(this, @"ComboBoxID");
            aContent = new DatabaseLibrary.Dal.TableColumn(this, @"aContent");
		}
	}
}
