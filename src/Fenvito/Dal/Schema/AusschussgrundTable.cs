/*
 * Describes the ausschussgrund table with six TableColumn fields bound to this instance, with
 * AusschussgrundID as the auto-incremented primary key.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class AusschussgrundTable : Table
	{
		
		public readonly TableColumn AusschussgrundID;
		
		public readonly TableColumn aCode;
		
		public readonly TableColumn aBez;
		
		public readonly TableColumn SpAGTexteID;
		
		public readonly TableColumn TexteID;
		
		public readonly TableColumn aText;
		
		public AusschussgrundTable(string alias) : 
				base("ausschussgrund", alias)
		{
			this.AusschussgrundID = new TableColumn(this, "AusschussgrundID");
			this.primaryKey = this.AusschussgrundID;
			this.autoInc = true;
			this.aCode = new TableColumn(this, "aCode");
			this.aBez = new TableColumn(this, "aBez");
			// The field is SpAGTexteID but the column string starts with a lower-case s, so the
			// string is what the column carries.
			this.SpAGTexteID = new TableColumn(this, "spAGTexteID");
			this.TexteID = new TableColumn(this, "TexteID");
			this.aText = new TableColumn(this, "aText");
		}
	}
}
#pragma warning restore 1591
