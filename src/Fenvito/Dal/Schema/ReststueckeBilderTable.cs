using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Schema of the picture table, which can hold several rows per remnant piece, each row
	/// pointing to its piece through ReststueckID.
	/// </summary>
	public sealed class ReststueckeBilderTable : Table
	{
		// Declare a variable for each Column in this table.
		
		public readonly TableColumn ReststueckbildID;
		public readonly TableColumn ReststueckID;
		public readonly TableColumn BlobBild;
		

		public ReststueckeBilderTable(string alias)
			: base("reststuecke_bilder", alias)
		{
			ReststueckbildID = new TableColumn(this, "ReststueckbildID");
			this.primaryKey = this.ReststueckbildID;
			ReststueckID = new TableColumn(this, "ReststueckID");
			// The database column name is lowercase "blobBild", which differs from the field name.
			BlobBild = new TableColumn(this, "blobBild");
			
		}

	} // End of ReststueckeBilderTable class
}
