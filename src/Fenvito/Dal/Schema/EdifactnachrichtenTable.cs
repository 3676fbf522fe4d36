/*
 * Maps the edifactnachrichten table with six columns. The constructor builds the key column first
 * and sets it as primaryKey with autoInc, then adds PROFIL, TRANSAKTION, AOBJEKT, NUMMER and
 * GRUPPE.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactnachrichtenTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactnachrichtenID;

		public readonly DatabaseLibrary.Dal.TableColumn Profil;

		public readonly DatabaseLibrary.Dal.TableColumn Transaktion;

		public readonly DatabaseLibrary.Dal.TableColumn aObjekt;

		public readonly DatabaseLibrary.Dal.TableColumn Nummer;

		public readonly DatabaseLibrary.Dal.TableColumn Gruppe;


		/// <summary>
		/// Each new instance, one per alias, gets its own TableColumn objects, because every column
		/// is constructed with this as owner.
		/// </summary>
		public EdifactnachrichtenTable(string @alias)
			: base(@"edifactnachrichten", @alias)
		{
            EdifactnachrichtenID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTNACHRICHTENID");

            primaryKey = EdifactnachrichtenID;
            autoInc = true;

			Profil = new DatabaseLibrary.Dal.TableColumn(this, @"PROFIL");
			Transaktion = new DatabaseLibrary.Dal.TableColumn(this, @"TRANSAKTION");
			aObjekt = new DatabaseLibrary.Dal.TableColumn(this, @"AOBJEKT");
			Nummer = new DatabaseLibrary.Dal.TableColumn(this, @"NUMMER");
			Gruppe = new DatabaseLibrary.Dal.TableColumn(this, @"GRUPPE");
		}
	}
}
