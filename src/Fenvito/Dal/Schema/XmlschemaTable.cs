/*
 * Maps the xmlschema table as nine readonly TableColumn fields. The constructor forwards the table
 * name and alias to the base class, sets XMLSchemaID as the auto-increment primary key and creates
 * the other columns.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class XmlschemaTable : Table
	{
		public readonly TableColumn XMLSchemaID;
		public readonly TableColumn UserID;
		public readonly TableColumn dateSchemaDatum;
		public readonly TableColumn aSchemaName;
		public readonly TableColumn aModul;
		public readonly TableColumn aArt;
		public readonly TableColumn aBeschreibung;
		public readonly TableColumn BlobXMLSchema;
		public readonly TableColumn bIsExport;

		public XmlschemaTable(string alias) : base("xmlschema", alias)
		{
			this.XMLSchemaID = new TableColumn(this, "XMLSchemaID");
			this.primaryKey = this.XMLSchemaID;
			this.autoInc = true;
			this.UserID = new TableColumn(this, "UserID");
			this.dateSchemaDatum = new TableColumn(this, "dateSchemaDatum");
			this.aSchemaName = new TableColumn(this, "aSchemaName");
			this.aModul = new TableColumn(this, "aModul");
			this.aArt = new TableColumn(this, "aArt");
			this.aBeschreibung = new TableColumn(this, "aBeschreibung");
			// The field is named BlobXMLSchema but the column string is blobXMLSchema, and the
			// string passed here is the name that is used.
			this.BlobXMLSchema = new TableColumn(this, "blobXMLSchema");
			this.bIsExport = new TableColumn(this, "bIsExport");
		}
	}
}
