using System;
using System.Globalization;
using System.Text;

namespace DatabaseLibrary.Dal
{
	/// <summary>
	/// The SQL functions of a connection's dialect (DB_Connection.Functions), as expressions for
	/// SQL text that callers build themselves or with SelectQuery.
	/// </summary>
	public class Functions
	{
		private readonly DB_TYPE dbType;

		internal Functions(DB_TYPE dbType)
		{
			this.dbType = dbType;
		}

		private bool MySql
		{
			get { return this.dbType != DB_TYPE.POSTGRES; }
		}

		/// <summary>SQL_CACHE on MySQL/MariaDB, nothing elsewhere.</summary>
		public Expression SQL_Cache
		{
			get { return new ComplexExpression(MySql ? "SQL_CACHE" : ""); }
		}

		/// <summary>The current date and time: NOW() in SQL; as a value the client's clock.</summary>
		public Expression DateAndTime
		{
			get { return new ComplexExpression("NOW()", () => DateTime.Now); }
		}

		/// <summary>The LIKE operator that ignores case.</summary>
		public Expression Like_CI
		{
			get { return new ComplexExpression(MySql ? "LIKE" : "ILIKE"); }
		}

		public string Limit(int count)
		{
			return "LIMIT " + count.ToString(CultureInfo.InvariantCulture);
		}

		public string Limit(int count, int offset)
		{
			return MySql
				? "LIMIT " + offset.ToString(CultureInfo.InvariantCulture) + "," + count.ToString(CultureInfo.InvariantCulture)
				: "LIMIT " + count.ToString(CultureInfo.InvariantCulture) + " OFFSET " + offset.ToString(CultureInfo.InvariantCulture);
		}

		public Expression Count()
		{
			return new ComplexExpression("COUNT(*)");
		}

		public Expression Coalesce(params Expression[] values)
		{
			return new ComplexExpression("COALESCE(" + List(values) + ")");
		}

		/// <summary>Concatenation; an argument that is no expression is written as a literal.</summary>
		public Expression Concat(params object[] values)
		{
			if (MySql)
				return new ComplexExpression("CONCAT(" + List(values) + ")");
			StringBuilder sb = new StringBuilder("(");
			for (int i = 0; i < values.Length; i++)
				sb.Append(i > 0 ? " || " : "").Append(Expression.Sql(values[i]));
			return new ComplexExpression(sb.Append(')').ToString());
		}

		public Expression Trim(Expression value)
		{
			return new ComplexExpression("TRIM(" + value.ExpressionString + ")");
		}

		private static string List(object[] values)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < values.Length; i++)
				sb.Append(i > 0 ? "," : "").Append(Expression.Sql(values[i]));
			return sb.ToString();
		}
	}
}
