/*
 * Builds the text of one SQL SELECT statement from parts collected through chained calls. Select,
 * Alias, From, Join, LeftJoin, Where, GroupBy, Having, OrderBy, Limit and Offset fill private
 * lists and fields, and most of them return the same instance so calls can be chained. Nothing is
 * rendered until QueryString is read. That property writes the clauses in a fixed order and takes
 * the cache keyword and the LIMIT syntax from the current user's database connection Functions.
 * Reading it twice gives the same text, because it does not change the collected state.
 */
namespace WindowsControlLibrary.Dal {
	using System;
	using System.Text;
	using System.Collections.Generic;

	using DatabaseLibrary.Base;
	using DatabaseLibrary.Dal;

	/// <summary>
	/// Erstellt eine SQL-Abfrage im SELECT-Format.
	/// </summary>
	public class SelectQuery {
		/// <summary>
		/// Zero means no LIMIT was set, because Limit rejects zero and negative values.
		/// </summary>
		private int limit;
		/// <summary>
		/// Zero means no offset. It is only written when a limit is set as well.
		/// </summary>
		private int offset;
		private bool distinct = false;
		private bool sqlCache = false;
		/// <summary>
		/// Cache keyword followed by a space, or an empty string when there was no current user or
		/// connection at construction time. It is only written after SQL_Cache() was called.
		/// </summary>
		private string strSQLCache = null;
		private Functions functions;
		private Expression whereClause;
		private Expression havingClause;
		private List<Table> fromTables = new List<Table>();
		private List<Expression> groupFields = new List<Expression>();
		private List<Expression> selectFields = new List<Expression>();
		private List<JoinDefinition> joins = new List<JoinDefinition>();
		private List<OrderByDefinition> orderFields = new List<OrderByDefinition>();

		public SelectQuery() {
			// The field is still null at this point, so the text is always taken from the user's
			// connection when the object is built.
			if (this.strSQLCache == null)
				this.strSQLCache = (WindowsControlLibrary.Benutzerverwaltung.User.Current != null && !(WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung is null)
							? WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.Functions.SQL_Cache.ExpressionString + " "
							: ""
						  );
		}

		/// <summary>
		/// Standartanbieter für allgemeine SQL-Funktionen.
		/// </summary>
		public Functions Functions {
			get {
				// The provider is fetched lazily on first use and then kept. Unlike the
				// constructor, there is no check here for a missing current user.
				if (this.functions == null)
					this.functions = WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.Functions;

				return this.functions;
			}
		}

		/// <summary>
		/// SELECT bestimmte Felder
		/// </summary>
		public SelectQuery Select(params TableColumn[] SelectFields) {
			this.selectFields.AddRange(SelectFields);

			return this;
		}

		/// <summary>
		/// SELECT bestimmte Felder
		/// </summary>
		public SelectQuery Select(params Expression[] SelectFields) {
			this.selectFields.AddRange(SelectFields);

			return this;
		}

		/// <summary>
		/// AS Wert
		/// </summary>
		public Expression Alias(Expression Expr) {
			// This method returns the wrapped expression rather than the query, so it cannot be
			// chained further. The wrapper is already in the select list when it is returned.
			AliasedExpression result = new AliasedExpression(Expr);

			this.selectFields.Add(result);

			return result;
		}

		public SelectQuery SQL_Cache() {
			this.sqlCache = true;

			return this;
		}

		public SelectQuery Distinct() {
			this.distinct = true;

			return this;
		}

		/// <summary>
		/// FROM-Tabelle(n)
		/// </summary>
		public SelectQuery From(params Table[] FromTables) {
			this.fromTables.AddRange(FromTables);

			return this;
		}

		/// <summary>
		/// JOIN auf eine Tabelle mit der angegebenen Bedingung.
		/// </summary>
		public SelectQuery Join(Table Table, Expression Condition) {
			this.joins.Add(new JoinDefinition(JoinType.Inner, Table, Condition));

			return this;
		}

		/// <summary>
		/// LEFT JOIN auf eine Tabelle mit der angegebenen Bedingung.
		/// </summary>
		public SelectQuery LeftJoin(Table Table, Expression Condition) {
			this.joins.Add(new JoinDefinition(JoinType.Left, Table, Condition));

			return this;
		}

		/// <summary>
		/// WHERE-Klausel
		/// </summary>
		public SelectQuery Where(Expression WhereClause) {
			// A repeated Where call merges the new condition with the stored one using the
			// Expression & operator, instead of replacing it.
			if (this.whereClause is null)
				this.whereClause = WhereClause;
			else
				this.whereClause = this.whereClause & WhereClause;

			return this;
		}

		/// <summary>
		/// Gruppierung
		/// </summary>
		public SelectQuery GroupBy(Expression GroupBy) {
			this.groupFields.Add(GroupBy);

			return this;
		}

		/// <summary>
		/// HAVING-Klausel
		/// </summary>
		public SelectQuery Having(Expression HavingClause) {
			// Having merges repeated calls the same way Where does.
			if (this.havingClause is null)
				this.havingClause = HavingClause;
			else
				this.havingClause = this.havingClause & HavingClause;

			return this;
		}

		public SelectQuery OrderBy(Expression OrderBy, SortOrder Order) {
			this.orderFields.Add(new OrderByDefinition(OrderBy, Order));

			return this;
		}

		public SelectQuery Limit(int Limit) {
			if (Limit <= 0)
				throw new ArgumentOutOfRangeException("LIMIT");

			this.limit = Limit;

			return this;
		}

		public SelectQuery Offset(int Offset) {
			if (Offset < 0)
				throw new ArgumentOutOfRangeException("OFFSET");

			this.offset = Offset;

			return this;
		}

		public string QueryString {
			get {
				// Reading the property without any selected field or any FROM table throws, so
				// both lists must be filled first.
				if (this.selectFields.Count == 0)
					throw new InvalidOperationException("Es muß mindestens ein Feld selektiert werden.");

				if (this.fromTables.Count == 0)
					throw new InvalidOperationException("Es muß mindestens eine Tabelle in die FROM-Klausel genommen werden.");

				StringBuilder sb = new StringBuilder("SELECT ");

				if (this.sqlCache == true)
					sb.Append(this.strSQLCache);

				if (this.distinct == true)
					sb.Append("DISTINCT ");

				foreach (var item in this.selectFields) {
					if (item is AliasedExpression) {
						AliasedExpression expr = (AliasedExpression)item;

						// The cast picks the wrapped expression's own text, followed by AS and the
						// alias.
						sb.Append(((Expression)expr).ExpressionString).Append(" AS ").Append(expr.Alias);
					} else
						sb.Append(item.ExpressionString);

					sb.Append(',');
				}

				// This replaces the trailing comma. For example, Select(x, y) gives "SELECT x,y,"
				// and then "SELECT x,y FROM ".
				sb[sb.Length - 1] = ' ';
				sb.Append("FROM ");

				// With several FROM tables and at least one join, the table list is put in
				// parentheses, so From(a, b).Join(c, …) renders "FROM (a,b)" before the JOIN
				// lines.
				if (this.fromTables.Count > 1 && this.joins.Count > 0)
					sb.Append('(');

				foreach (Table tab in this.fromTables) {
					sb.Append(tab.TableName);

					if (tab.Alias != null)
						sb.Append(" AS ").Append(tab.Alias);

					sb.Append(',');
				}

				// The last comma becomes the closing parenthesis in that case, and a space
				// otherwise. The newline written for the joins follows the parenthesis.
				sb[sb.Length - 1] = this.fromTables.Count > 1 && this.joins.Count > 0 ? ')' : ' ';

				if (this.joins.Count > 0)
					sb.Append("\r\n");

				foreach (JoinDefinition join in this.joins) {
					switch (join.JoinType) {
						case JoinType.Inner:
							sb.Append("JOIN ");
							break;
						case JoinType.Left:
							sb.Append("LEFT JOIN ");
							break;
						default:
							// Only Inner and Left are rendered. Any other enum value throws.
							throw new FenvitoIllegalOperationException("Unbekannter JOIN-Typ");
					}

					sb.Append(join.Table.TableName);

					// Join aliases are written after a space without AS, unlike FROM aliases.
					if (join.Table.Alias != null)
						sb.Append(' ').Append(join.Table.Alias);

					sb.Append(" ON ").Append(join.Condition.ExpressionString).Append("\r\n");
				}

				if (!(this.whereClause is null))
					sb.Append("WHERE ").Append(this.whereClause.ExpressionString).Append(' ');

				if (this.groupFields.Count > 0)
					sb.Append("\r\nGROUP BY ");

				foreach (Expression item in this.groupFields) {
					sb.Append(item.ExpressionString).Append(',');
				}

				// When GROUP BY fields were written, this turns their trailing comma into a space.
				sb[sb.Length - 1] = ' ';

				if (!(this.havingClause is null))
					sb.Append("\r\nHAVING ").Append(this.havingClause.ExpressionString).Append(' ');

				if (this.orderFields.Count > 0)
					sb.Append("\r\nORDER BY ");

				foreach (OrderByDefinition item in this.orderFields) {
					sb.Append(item.Expr.ExpressionString).Append(item.Order == SortOrder.Ascending ? " ASC," : " DESC,");
				}

				// Likewise, this turns the trailing comma of the ORDER BY list into a space.
				sb[sb.Length - 1] = ' ';

				// The two-argument form is used only when both limit and offset are non-zero. An
				// offset without a limit produces no clause.
				if (this.limit != 0 && this.offset != 0)
					sb.Append("\r\n").Append(this.Functions.Limit(this.limit, this.offset));
				else if (this.limit != 0)
					sb.Append("\r\n").Append(this.Functions.Limit(this.limit));

				return sb.ToString();
			}
		}

		#region Internal Join Definition

		private enum JoinType {
			Inner = 0,
			Left = 1
		}

		/// <summary>
		/// Holds one join in the order it was added, and joins are rendered in that order.
		/// </summary>
		private class JoinDefinition {
			public Table Table;
			public JoinType JoinType;
			public Expression Condition;

			public JoinDefinition(JoinType type, Table table, Expression condition) {
				this.Table = table;
				this.JoinType = type;
				this.Condition = condition;
			}
		}

		/// <summary>
		/// Pairs an ORDER BY expression with its direction. Ascending renders ASC, and any other
		/// SortOrder value renders DESC.
		/// </summary>
		private class OrderByDefinition {
			public SortOrder Order;
			public Expression Expr;

			public OrderByDefinition(Expression expr, SortOrder order) {
				this.Order = order;
				this.Expr = expr;
			}
		}

		#endregion
	}
}
