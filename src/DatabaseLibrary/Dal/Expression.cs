using System;
using System.Globalization;

namespace DatabaseLibrary.Dal
{
	/// <summary>
	/// A piece of SQL that the query builder (SelectQuery) writes into its statement: a column, a
	/// function call, a raw fragment or a condition built with the operators below. The operators
	/// build SQL text, they don't compare; test an expression for null with "is null".
	/// </summary>
	public abstract class Expression
	{
		/// <summary>The SQL text of the expression.</summary>
		public abstract string ExpressionString { get; }

		/// <summary>The value the expression stands for, where it has one on the client (e.g. the current time).</summary>
		public virtual object ExpressionValue
		{
			get { return null; }
		}

		public override string ToString()
		{
			return ExpressionString;
		}

		/// <summary>An operand as SQL: an expression as it is, any other value as a literal.</summary>
		internal static string Sql(object value)
		{
			if (value is Expression)
				return ((Expression)value).ExpressionString;
			return DbTools.ValueToDBValue(value);
		}

		private static Expression Compare(Expression left, string op, object right)
		{
			return new ComplexExpression(Sql(left) + op + Sql(right));
		}

		private static bool IsNull(object value)
		{
			return value == null || value is DBNull;
		}

		public static Expression operator ==(Expression left, object right)
		{
			return IsNull(right) ? new ComplexExpression(Sql(left) + " IS NULL") : Compare(left, "=", right);
		}

		public static Expression operator !=(Expression left, object right)
		{
			return IsNull(right) ? new ComplexExpression(Sql(left) + " IS NOT NULL") : Compare(left, "<>", right);
		}

		public static Expression operator >=(Expression left, object right)
		{
			return Compare(left, ">=", right);
		}

		public static Expression operator <=(Expression left, object right)
		{
			return Compare(left, "<=", right);
		}

		public static Expression operator >(Expression left, object right)
		{
			return Compare(left, ">", right);
		}

		public static Expression operator <(Expression left, object right)
		{
			return Compare(left, "<", right);
		}

		public static Expression operator &(Expression left, Expression right)
		{
			return new ComplexExpression("(" + Sql(left) + " AND " + Sql(right) + ")");
		}

		public static Expression operator |(Expression left, Expression right)
		{
			return new ComplexExpression("(" + Sql(left) + " OR " + Sql(right) + ")");
		}

		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>A raw SQL fragment.</summary>
	public class ComplexExpression : Expression
	{
		private readonly string sql;
		private readonly Func<object> value;

		public ComplexExpression(string sql)
		{
			this.sql = sql;
		}

		internal ComplexExpression(string sql, Func<object> value)
		{
			this.sql = sql;
			this.value = value;
		}

		public override string ExpressionString
		{
			get { return this.sql; }
		}

		public override object ExpressionValue
		{
			get { return this.value == null ? null : this.value(); }
		}
	}

	/// <summary>An expression written with "AS alias" in the select list.</summary>
	public class AliasedExpression : Expression
	{
		private static int counter;
		private readonly Expression expr;
		private readonly string alias;

		public AliasedExpression(Expression expr)
			: this(expr, "expr" + System.Threading.Interlocked.Increment(ref counter).ToString(CultureInfo.InvariantCulture))
		{
		}

		public AliasedExpression(Expression expr, string alias)
		{
			this.expr = expr;
			this.alias = alias;
		}

		public string Alias
		{
			get { return this.alias; }
		}

		/// <summary>The inner expression; in a condition or ORDER BY the alias itself is written.</summary>
		public override string ExpressionString
		{
			get { return this.expr.ExpressionString; }
		}

		public override object ExpressionValue
		{
			get { return this.expr.ExpressionValue; }
		}
	}

	public enum SortOrder
	{
		Ascending,
		Descending
	}

	/// <summary>A database of the schema (only named by the schema files).</summary>
	public class Database
	{
	}
}
