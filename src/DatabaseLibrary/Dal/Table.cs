namespace DatabaseLibrary.Dal
{
	/// <summary>
	/// Base of the schema classes (Fenvito.Dal.Schema.*Table): the table's name, an optional alias
	/// under which it appears in a query, its primary key and whether the key is generated.
	/// </summary>
	public abstract class Table
	{
		private readonly string tableName;
		private readonly string alias;
		private TableColumn all;

		/// <summary>Set by the schema class to its key column.</summary>
		protected TableColumn primaryKey;

		/// <summary>Set by the schema class when the database generates the key (AUTO_INCREMENT).</summary>
		protected bool autoInc;

		protected Table(string tableName, string alias)
		{
			this.tableName = tableName;
			this.alias = alias;
		}

		public string TableName
		{
			get { return this.tableName; }
		}

		/// <summary>The alias, or null when the table has none.</summary>
		public string Alias
		{
			get { return this.alias; }
		}

		public TableColumn PrimaryKey
		{
			get { return this.primaryKey; }
		}

		public bool AutoIncrement
		{
			get { return this.autoInc; }
		}

		/// <summary>All columns of the table (alias.* or table.*).</summary>
		public TableColumn All
		{
			get
			{
				if (this.all is null)
					this.all = new TableColumn(this, "*");
				return this.all;
			}
		}

		/// <summary>The name a column is qualified with: the alias, else the table name.</summary>
		internal string Qualifier
		{
			get { return this.alias ?? this.tableName; }
		}
	}

	/// <summary>A column of a schema table; as an expression it is written qualified (table.column).</summary>
	public class TableColumn : Expression
	{
		private readonly Table table;
		private readonly string columnName;

		public TableColumn(Table table, string columnName)
		{
			this.table = table;
			this.columnName = columnName;
		}

		public Table Table
		{
			get { return this.table; }
		}

		public string ColumnName
		{
			get { return this.columnName; }
		}

		/// <summary>The name of the column in a result set: the column name without qualifier.</summary>
		public string Alias
		{
			get { return this.columnName; }
		}

		/// <summary>alias.column or table.column.</summary>
		public string QualifiedName
		{
			get { return this.table.Qualifier + "." + this.columnName; }
		}

		public override string ExpressionString
		{
			get { return QualifiedName; }
		}
	}
}
