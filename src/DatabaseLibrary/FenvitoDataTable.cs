using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DatabaseLibrary
{
	/// <summary>
	/// The rows of a query in memory, with a cursor (First/Next/EOF …) and, when it is made with
	/// a table name and key columns, editing: change values, add and delete rows, then write the
	/// changes with Update(). Auxiliary columns (ColumnDescriptor) follow the query's columns,
	/// hold any object and are never written. The getters work on the row under the cursor.
	/// </summary>
	public class FenvitoDataTable : DataRecordEx, IEnumerable
	{
		/// <summary>Compares two values of a column for Sort.</summary>
		public delegate int ComparerDelegate(object x, object y);

		internal sealed class Row
		{
			internal object[] Values;
			internal object[] OriginalKeys;
			internal bool[] Changed;
			internal bool IsNew;

			internal Row(int width)
			{
				Values = new object[width];
				Changed = new bool[width];
			}

			internal Row Copy()
			{
				Row r = new Row(Values.Length);
				Array.Copy(Values, r.Values, Values.Length);
				Array.Copy(Changed, r.Changed, Changed.Length);
				r.OriginalKeys = OriginalKeys == null ? null : (object[])OriginalKeys.Clone();
				r.IsNew = IsNew;
				return r;
			}

			internal bool Modified
			{
				get { return IsNew || Array.IndexOf(Changed, true) >= 0; }
			}
		}

		private DB_Connection db;
		private readonly string table;
		private readonly string query;
		private readonly ColumnDescriptor[] auxColumns;
		private readonly string[] keyColumns;
		private ColumnSet columns;
		private List<Row> rows = new List<Row>();
		private List<Row> deleted = new List<Row>();
		private int cursor;

		/// <summary>The rows of a query, read only.</summary>
		public FenvitoDataTable(DB_Connection db, string query)
			: this(db, null, query, null, false, new string[0])
		{
		}

		/// <summary>The rows of a query on a table, editable; keyColumns identify a row for Update.</summary>
		public FenvitoDataTable(DB_Connection db, string table, string query, ColumnDescriptor[] auxColumns, params string[] keyColumns)
			: this(db, table, query, auxColumns, false, keyColumns)
		{
		}

		/// <summary>As above; noAutoInc: the database doesn't generate the key (AutoInc off).</summary>
		public FenvitoDataTable(DB_Connection db, string table, string query, ColumnDescriptor[] auxColumns, bool noAutoInc, params string[] keyColumns)
		{
			this.db = db;
			this.table = table;
			this.query = query;
			this.auxColumns = auxColumns ?? new ColumnDescriptor[0];
			this.keyColumns = keyColumns ?? new string[0];
			AutoInc = !noAutoInc;
			Load();
		}

		private FenvitoDataTable(FenvitoDataTable source, DB_Connection db, bool withRows)
		{
			this.db = db;
			this.table = source.table;
			this.query = source.query;
			this.auxColumns = source.auxColumns;
			this.keyColumns = source.keyColumns;
			this.columns = source.columns;
			AutoInc = source.AutoInc;
			if (withRows)
			{
				foreach (Row r in source.rows)
					this.rows.Add(r.Copy());
				foreach (Row r in source.deleted)
					this.deleted.Add(r.Copy());
				this.cursor = source.cursor;
			}
		}

		private void Load()
		{
			using (DataReaderEx rd = this.db.getResultReaderEx(this.query))
			{
				ColumnSet cs = new ColumnSet();
				foreach (ColumnDescriptor c in rd.ColumnSet.Columns)
					cs.Add(c);
				cs.QueryColumns = cs.Columns.Count;
				foreach (ColumnDescriptor c in this.auxColumns)
					cs.Add(c);
				this.columns = cs;
				this.rows = new List<Row>(rd.Rows);
				this.deleted = new List<Row>();
				int width = cs.Columns.Count;
				while (rd.Read())
				{
					Row r = new Row(width);
					rd.GetValues(r.Values);
					SetOriginal(r);
					this.rows.Add(r);
				}
			}
			this.cursor = 0;
		}

		internal override ColumnSet ColumnSet
		{
			get { return this.columns; }
		}

		protected override object Raw(int i)
		{
			return Current.Values[i];
		}

		private Row Current
		{
			get
			{
				if (this.cursor < 0 || this.cursor >= this.rows.Count)
					throw new InvalidOperationException("Keine aktuelle Zeile (Cursor " + this.cursor + ").");
				return this.rows[this.cursor];
			}
		}

		/// <summary>An insert leaves a single key column that is null or 0 to the database and reads the generated key back.</summary>
		public bool AutoInc { get; set; }

		public string Query
		{
			get { return this.query; }
		}

		#region Cursor

		public int RowCount
		{
			get { return this.rows.Count; }
		}

		public int Cursor
		{
			get { return this.cursor; }
		}

		public bool EOF
		{
			get { return this.cursor >= this.rows.Count || this.rows.Count == 0; }
		}

		public bool BOF
		{
			get { return this.cursor < 0 || this.rows.Count == 0; }
		}

		public void First()
		{
			this.cursor = 0;
		}

		public void Last()
		{
			this.cursor = this.rows.Count - 1;
		}

		public void Next()
		{
			if (this.cursor < this.rows.Count)
				this.cursor++;
		}

		public void Prior()
		{
			if (this.cursor >= 0)
				this.cursor--;
		}

		public void MoveTo(int row)
		{
			this.cursor = row;
		}

		/// <summary>Moves to the first row whose column shows the value; false (cursor unchanged) when there is none.</summary>
		public bool Locate(string column, string value)
		{
			return Find(new string[] { column }, new string[] { value }, StringComparison.Ordinal);
		}

		/// <summary>As Locate, ignoring case.</summary>
		public bool LocateEx(string column, string value)
		{
			return Find(new string[] { column }, new string[] { value }, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Moves to the first row that matches all columns, ignoring case.</summary>
		public bool LocateEx(string[] columns, string[] values)
		{
			return Find(columns, values, StringComparison.OrdinalIgnoreCase);
		}

		private bool Find(string[] cols, string[] values, StringComparison cmp)
		{
			int[] ord = new int[cols.Length];
			for (int i = 0; i < cols.Length; i++)
				ord[i] = Ordinal(cols[i]);
			int old = this.cursor;
			for (this.cursor = 0; this.cursor < this.rows.Count; this.cursor++)
			{
				bool all = true;
				for (int i = 0; i < ord.Length && all; i++)
					all = string.Equals(GetString(ord[i]), values[i], cmp);
				if (all)
					return true;
			}
			this.cursor = old;
			return false;
		}

		public FenvitoDataRow CurrentDataRow
		{
			get { return new FenvitoDataRow(this, Current); }
		}

		public IEnumerator GetEnumerator()
		{
			return new ZDT_Enumerator(this);
		}

		internal Row RowAt(int i)
		{
			return this.rows[i];
		}

		#endregion

		#region Columns

		/// <summary>The columns of the query.</summary>
		public int ColumnCount
		{
			get { return this.columns.QueryColumns; }
		}

		public int AuxColumnCount
		{
			get { return this.columns.Columns.Count - this.columns.QueryColumns; }
		}

		public ColumnDescriptor GetColumnDescr(int i)
		{
			return this.columns.Columns[i];
		}

		#endregion

		#region Editing

		public new object this[int i]
		{
			get { return GetValue(i); }
			set { SetValue(Current, i, value); }
		}

		public new object this[string name]
		{
			get { return GetValue(Ordinal(name)); }
			set { SetValue(Current, Ordinal(name), value); }
		}

		internal void SetValue(Row r, int i, object value)
		{
			object old = r.Values[i];
			r.Values[i] = value;
			bool same = (old == null || old is DBNull) ? (value == null || value is DBNull) : old.Equals(value);
			if (!same && i < this.columns.QueryColumns)
				r.Changed[i] = true;
		}

		/// <summary>Adds an empty row and moves to it; gives the new number of rows.</summary>
		public int AddRow()
		{
			Row r = new Row(this.columns.Columns.Count);
			r.IsNew = true;
			this.rows.Add(r);
			this.cursor = this.rows.Count - 1;
			return this.rows.Count;
		}

		public FenvitoDataRow AddDataRow()
		{
			AddRow();
			return CurrentDataRow;
		}

		/// <summary>Removes the row under the cursor (from the database at Update); gives the new number of rows.</summary>
		public int DeleteRow()
		{
			Remove(Current);
			return this.rows.Count;
		}

		internal void Remove(Row r)
		{
			int i = this.rows.IndexOf(r);
			if (i < 0)
				return;
			this.rows.RemoveAt(i);
			if (!r.IsNew)
				this.deleted.Add(r);
			if (i < this.cursor || this.cursor >= this.rows.Count)
				this.cursor--;
		}

		/// <summary>Removes all rows, without deleting them in the database.</summary>
		public void Clear()
		{
			this.rows.Clear();
			this.deleted.Clear();
			this.cursor = 0;
		}

		public bool IsTableModified()
		{
			if (this.deleted.Count > 0)
				return true;
			foreach (Row r in this.rows)
				if (r.Modified)
					return true;
			return false;
		}

		/// <summary>Whether the row under the cursor is new (inserted at Update).</summary>
		public bool IsNew()
		{
			return Current.IsNew;
		}

		/// <summary>Marks the row as new, so that Update inserts it.</summary>
		public void Reset_IsNew(int row)
		{
			this.rows[row].IsNew = true;
		}

		/// <summary>Marks the row under the cursor as stored and unchanged.</summary>
		public void SetRowUnmodified()
		{
			Row r = Current;
			r.IsNew = false;
			Array.Clear(r.Changed, 0, r.Changed.Length);
			SetOriginal(r);
		}

		private void SetOriginal(Row r)
		{
			r.OriginalKeys = new object[this.keyColumns.Length];
			for (int k = 0; k < this.keyColumns.Length; k++)
			{
				int i = this.columns.TryGetOrdinal(this.keyColumns[k]);
				r.OriginalKeys[k] = i < 0 ? null : r.Values[i];
			}
		}

		/// <summary>Reads the rows anew; changes not written are lost.</summary>
		public void Resync()
		{
			Load();
		}

		public FenvitoDataTable Clone()
		{
			return new FenvitoDataTable(this, this.db, true);
		}

		/// <summary>A table with the same columns and no rows, on the given connection.</summary>
		public FenvitoDataTable CreateTemplate(DB_Connection db)
		{
			return new FenvitoDataTable(this, db, false);
		}

		public void ChangeDbConnection(DB_Connection db)
		{
			this.db = db;
		}

		/// <summary>Sorts the rows by one column.</summary>
		public void Sort(ComparerDelegate cmp, int column)
		{
			Row current = this.cursor >= 0 && this.cursor < this.rows.Count ? this.rows[this.cursor] : null;
			List<Row> sorted = new List<Row>(this.rows);
			// A stable sort, so rows with equal values keep their order.
			Row[] arr = sorted.ToArray();
			int[] index = new int[arr.Length];
			for (int i = 0; i < index.Length; i++)
				index[i] = i;
			Array.Sort(index, (a, b) =>
			{
				int c = cmp(arr[a].Values[column], arr[b].Values[column]);
				return c != 0 ? c : a.CompareTo(b);
			});
			this.rows.Clear();
			foreach (int i in index)
				this.rows.Add(arr[i]);
			if (current != null)
				this.cursor = this.rows.IndexOf(current);
		}

		/// <summary>Writes the changes (deleted, new, changed rows) in one transaction.</summary>
		public bool Update()
		{
			return Update(false);
		}

		/// <summary>As Update(); the table has no child tables, so UpdateChilds changes nothing.</summary>
		public bool Update(bool UpdateChilds)
		{
			if (this.table == null)
				throw new InvalidOperationException("Die Tabelle ist nur lesbar.");
			if (!IsTableModified())
				return true;
			bool done = false;
			this.db.BeginTransaction();
			try
			{
				foreach (Row r in this.deleted)
					this.db.nonquery("DELETE FROM " + this.table + " WHERE " + KeyCondition(r, true), KeyParameters(r, true));
				foreach (Row r in this.rows)
				{
					if (r.IsNew)
						Insert(r);
					else if (r.Modified)
						UpdateRow(r);
				}
				this.db.Commit();
				done = true;
			}
			finally
			{
				if (!done)
					this.db.Rollback();
			}
			this.deleted.Clear();
			foreach (Row r in this.rows)
			{
				r.IsNew = false;
				Array.Clear(r.Changed, 0, r.Changed.Length);
				SetOriginal(r);
			}
			return true;
		}

		private void Insert(Row r)
		{
			int generated = -1;
			if (AutoInc && this.keyColumns.Length == 1)
			{
				int k = this.columns.TryGetOrdinal(this.keyColumns[0]);
				object v = k < 0 ? null : r.Values[k];
				if (v == null || v is DBNull || (IsNumber(v) && Convert.ToDecimal(v) == 0))
					generated = k;
			}
			List<Parameter> values = new List<Parameter>();
			for (int i = 0; i < this.columns.QueryColumns; i++)
			{
				object v = r.Values[i];
				if (i == generated || v == null || v is DBNull)
					continue;
				values.Add(new Parameter(this.columns.Columns[i].Name, v));
			}
			if (generated >= 0)
				r.Values[generated] = this.db.InsertValues_ID(this.table, values.ToArray());
			else
				this.db.InsertValues(this.table, values.ToArray());
		}

		private static bool IsNumber(object v)
		{
			return v is int || v is long || v is short || v is byte || v is sbyte || v is decimal || v is uint || v is ulong || v is ushort;
		}

		private void UpdateRow(Row r)
		{
			List<Parameter> values = new List<Parameter>();
			for (int i = 0; i < this.columns.QueryColumns; i++)
				if (r.Changed[i])
					values.Add(new Parameter(this.columns.Columns[i].Name, r.Values[i]));
			List<Parameter> all = new List<Parameter>(values);
			StringBuilder set = new StringBuilder();
			foreach (Parameter p in values)
				set.Append(set.Length > 0 ? "," : "").Append('`').Append(p.Name.Replace("`", "``")).Append("`=?");
			all.AddRange(KeyParameters(r, false));
			this.db.nonquery("UPDATE " + this.table + " SET " + set + " WHERE " + KeyCondition(r, false), all.ToArray());
		}

		/// <summary>The key of a stored row: its values when read (or marked stored), else its current values.</summary>
		private object KeyValue(Row r, int k)
		{
			object v = r.OriginalKeys == null ? null : r.OriginalKeys[k];
			if (v == null || v is DBNull)
			{
				int i = this.columns.TryGetOrdinal(this.keyColumns[k]);
				v = i < 0 ? null : r.Values[i];
			}
			return v;
		}

		private string KeyCondition(Row r, bool forDelete)
		{
			if (this.keyColumns.Length == 0)
				throw new InvalidOperationException("Die Tabelle " + this.table + " hat keine Schlüsselspalten.");
			StringBuilder sb = new StringBuilder();
			for (int k = 0; k < this.keyColumns.Length; k++)
			{
				object v = KeyValue(r, k);
				sb.Append(k > 0 ? " AND " : "").Append('`').Append(this.keyColumns[k].Replace("`", "``")).Append('`');
				sb.Append(v == null || v is DBNull ? " IS NULL" : "=?");
			}
			return sb.ToString();
		}

		private Parameter[] KeyParameters(Row r, bool forDelete)
		{
			List<Parameter> list = new List<Parameter>();
			for (int k = 0; k < this.keyColumns.Length; k++)
			{
				object v = KeyValue(r, k);
				if (!(v == null || v is DBNull))
					list.Add(new Parameter(this.keyColumns[k], v));
			}
			return list.ToArray();
		}

		#endregion
	}

	/// <summary>One row of a FenvitoDataTable; stays with its row when other rows are added or deleted.</summary>
	public class FenvitoDataRow : DataRecordEx
	{
		private readonly FenvitoDataTable table;
		private readonly FenvitoDataTable.Row row;

		internal FenvitoDataRow(FenvitoDataTable table, FenvitoDataTable.Row row)
		{
			this.table = table;
			this.row = row;
		}

		internal override ColumnSet ColumnSet
		{
			get { return this.table.ColumnSet; }
		}

		protected override object Raw(int i)
		{
			return this.row.Values[i];
		}

		public FenvitoDataTable Table
		{
			get { return this.table; }
		}

		public bool IsModified
		{
			get { return this.row.Modified; }
		}

		public new object this[int i]
		{
			get { return GetValue(i); }
			set { this.table.SetValue(this.row, i, value); }
		}

		public new object this[string name]
		{
			get { return GetValue(Ordinal(name)); }
			set { this.table.SetValue(this.row, Ordinal(name), value); }
		}

		/// <summary>Removes the row from its table (from the database at the table's Update).</summary>
		public void Delete()
		{
			this.table.Remove(this.row);
		}
	}

	/// <summary>Goes through the rows of a FenvitoDataTable as FenvitoDataRow.</summary>
	public class ZDT_Enumerator : IEnumerator
	{
		private readonly FenvitoDataTable table;
		private int index = -1;

		public ZDT_Enumerator(FenvitoDataTable table)
		{
			this.table = table;
		}

		public object Current
		{
			get { return new FenvitoDataRow(this.table, this.table.RowAt(this.index)); }
		}

		public bool MoveNext()
		{
			if (this.index < this.table.RowCount)
				this.index++;
			return this.index < this.table.RowCount;
		}

		public void Reset()
		{
			this.index = -1;
		}
	}
}
