using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data.Odbc;
using DatabaseLibrary.Dal;

namespace DatabaseLibrary
{
	/// <summary>
	/// A named value for a statement: bound to the "?" markers of the SQL in the order given, or
	/// naming the column in InsertValues/UpdateValues. A record (anything with an int ID, such as
	/// IDatabaseRow or an EnumWrapper) stands for its ID; an Expression in InsertValues/UpdateValues
	/// is written as SQL (e.g. Functions.DateAndTime gives NOW()).
	/// </summary>
	public class Parameter
	{
		private readonly string name;
		private readonly object value;
		private readonly OdbcType? type;

		public Parameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		public Parameter(string name, object value, OdbcType type)
			: this(name, value)
		{
			this.type = type;
		}

		public Parameter(TableColumn column, object value)
			: this(column.ColumnName, value)
		{
		}

		public string Name
		{
			get { return this.name; }
		}

		public object Value
		{
			get { return this.value; }
		}

		public OdbcType? Type
		{
			get { return this.type; }
		}

		/// <summary>The value as it goes to the database (DBNull, or a type the ODBC driver binds).</summary>
		internal object DbValue
		{
			get
			{
				return DbTools.ToDbValue(this.value is Expression ? ((Expression)this.value).ExpressionValue : this.value);
			}
		}

		internal OdbcParameter ToOdbc()
		{
			OdbcParameter p = new OdbcParameter();
			p.ParameterName = this.name;
			object v = DbValue;
			if (this.type.HasValue)
				p.OdbcType = this.type.Value;
			else if (v is byte[])
				p.OdbcType = OdbcType.Image;
			else if (v is string && ((string)v).Length > 4000)
				p.OdbcType = OdbcType.NText;
			else if (v is decimal)
				v = ((decimal)v).ToString(CultureInfo.InvariantCulture); // Mono's ODBC would write it in the current culture ("1,5")
			p.Value = v;
			return p;
		}

		public override string ToString()
		{
			return this.name + "=" + Convert.ToString(this.value);
		}
	}

	/// <summary>A growing list of parameters; converts to Parameter[] where a method takes one.</summary>
	public class ParameterArray
	{
		private readonly List<Parameter> list = new List<Parameter>();

		public ParameterArray()
		{
		}

		public ParameterArray(Parameter[] parameters)
		{
			this.list.AddRange(parameters);
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public void Add(Parameter p)
		{
			this.list.Add(p);
		}

		public void AddRange(params Parameter[] p)
		{
			this.list.AddRange(p);
		}

		public void InsertFirst(Parameter p)
		{
			this.list.Insert(0, p);
		}

		public Parameter[] ToArray()
		{
			return this.list.ToArray();
		}

		public static implicit operator Parameter[](ParameterArray p)
		{
			return p == null ? null : p.ToArray();
		}
	}
}
