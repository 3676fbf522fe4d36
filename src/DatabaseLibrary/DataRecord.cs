using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace DatabaseLibrary
{
	/// <summary>
	/// Describes a column of a result or an auxiliary column that FenvitoDataTable adds after the
	/// columns of its query (these hold any object and are never written to the database).
	/// </summary>
	public class ColumnDescriptor
	{
		public ColumnDescriptor(string name)
			: this(name, null)
		{
		}

		public ColumnDescriptor(string name, string dataTypeName)
		{
			Name = name;
			DataTypeName = dataTypeName ?? "";
		}

		internal ColumnDescriptor(string name, string dataTypeName, Type fieldType)
			: this(name, dataTypeName)
		{
			FieldType = fieldType;
		}

		public string Name { get; private set; }

		/// <summary>The server's type name (int, varchar, decimal, blob …).</summary>
		public string DataTypeName { get; private set; }

		internal Type FieldType { get; private set; }

		internal Type TypeOrObject
		{
			get { return FieldType ?? typeof(object); }
		}
	}

	/// <summary>The column layout shared by the rows of one result.</summary>
	internal sealed class ColumnSet
	{
		private readonly Dictionary<string, int> ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

		internal readonly List<ColumnDescriptor> Columns = new List<ColumnDescriptor>();

		/// <summary>The number of columns that came from the query (the rest are auxiliary).</summary>
		internal int QueryColumns;

		internal void Add(ColumnDescriptor c)
		{
			if (!this.ordinals.ContainsKey(c.Name))
				this.ordinals.Add(c.Name, Columns.Count);
			Columns.Add(c);
		}

		internal int TryGetOrdinal(string name)
		{
			int i;
			return name != null && this.ordinals.TryGetValue(name, out i) ? i : -1;
		}

		internal static ColumnSet FromReader(IDataReader rd)
		{
			ColumnSet cs = new ColumnSet();
			for (int i = 0; i < rd.FieldCount; i++)
				cs.Add(new ColumnDescriptor(rd.GetName(i), rd.GetDataTypeName(i), rd.GetFieldType(i)));
			cs.QueryColumns = cs.Columns.Count;
			return cs;
		}
	}

	/// <summary>
	/// The values of one row, read by name or ordinal. The typed getters convert what the server
	/// sends (a flag read as int, a number as string …); a NULL gives the type's default (null,
	/// 0, false, DateTime.MinValue); GetValue and the indexer give DBNull.
	/// </summary>
	public abstract class DataRecord : IDataRecord
	{
		internal abstract ColumnSet ColumnSet { get; }

		/// <summary>The raw value of the current row (DBNull or null for NULL).</summary>
		protected abstract object Raw(int i);

		private static bool IsNull(object v)
		{
			return v == null || v is DBNull;
		}

		public virtual int FieldCount
		{
			get { return ColumnSet.Columns.Count; }
		}

		public object this[int i]
		{
			get { return GetValue(i); }
		}

		public object this[string name]
		{
			get { return GetValue(Ordinal(name)); }
		}

		/// <summary>The column's ordinal, or -1 when there is no such column.</summary>
		public int GetOrdinal(string name)
		{
			return ColumnSet.TryGetOrdinal(name);
		}

		/// <summary>The ordinal of a column that must exist (for the getters by name).</summary>
		internal int Ordinal(string name)
		{
			int i = ColumnSet.TryGetOrdinal(name);
			if (i < 0)
				throw new IndexOutOfRangeException("Unbekannte Spalte: " + name);
			return i;
		}

		/// <summary>As GetOrdinal.</summary>
		public int TryGetOrdinal(string name)
		{
			return ColumnSet.TryGetOrdinal(name);
		}

		public bool HasField(string name)
		{
			return ColumnSet.TryGetOrdinal(name) >= 0;
		}

		public string GetName(int i)
		{
			return ColumnSet.Columns[i].Name;
		}

		public string GetDataTypeName(int i)
		{
			return ColumnSet.Columns[i].DataTypeName;
		}

		public Type GetFieldType(int i)
		{
			return ColumnSet.Columns[i].TypeOrObject;
		}

		public object GetValue(int i)
		{
			return Raw(i) ?? DBNull.Value;
		}

		public object GetValue(string name)
		{
			return GetValue(Ordinal(name));
		}

		public int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++)
				values[i] = GetValue(i);
			return n;
		}

		public bool IsDBNull(int i)
		{
			return IsNull(Raw(i));
		}

		public bool IsDBNull(string name)
		{
			return IsDBNull(Ordinal(name));
		}

		public string GetString(int i)
		{
			object v = Raw(i);
			if (IsNull(v))
				return null;
			if (v is string)
				return (string)v;
			if (v is byte[])
				return Encoding.UTF8.GetString((byte[])v);
			return Convert.ToString(v);
		}

		public string GetString(string name)
		{
			return GetString(Ordinal(name));
		}

		/// <summary>Like GetString, but "" for NULL.</summary>
		public string GetNullsafeString(int i)
		{
			return GetString(i) ?? "";
		}

		public string GetNullsafeString(string name)
		{
			return GetNullsafeString(Ordinal(name));
		}

		/// <summary>A number as decimal, or null for NULL; strings in either culture.</summary>
		private decimal? Number(int i)
		{
			object v = Raw(i);
			if (IsNull(v))
				return null;
			if (v is bool)
				return (bool)v ? 1 : 0;
			if (v is string)
			{
				string s = ((string)v).Trim();
				if (s.Length == 0)
					return null;
				decimal d;
				if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
					return d;
				return decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
			}
			if (v is double || v is float)
				return (decimal)Convert.ToDouble(v);
			return Convert.ToDecimal(v);
		}

		public bool GetBoolean(int i)
		{
			object v = Raw(i);
			if (v is bool)
				return (bool)v;
			if (v is string && bool.TryParse((string)v, out bool b))
				return b;
			decimal? n = Number(i);
			return n.HasValue && n.Value != 0;
		}

		public bool GetBoolean(string name)
		{
			return GetBoolean(Ordinal(name));
		}

		public bool GetNullsafeBoolean(int i)
		{
			return GetBoolean(i);
		}

		public bool GetNullsafeBoolean(string name)
		{
			return GetBoolean(Ordinal(name));
		}

		public byte GetByte(int i)
		{
			decimal? n = Number(i);
			return n.HasValue ? unchecked((byte)(long)n.Value) : (byte)0;
		}

		public byte GetByte(string name)
		{
			return GetByte(Ordinal(name));
		}

		public sbyte GetSByte(int i)
		{
			decimal? n = Number(i);
			return n.HasValue ? unchecked((sbyte)(long)n.Value) : (sbyte)0;
		}

		public sbyte GetSByte(string name)
		{
			return GetSByte(Ordinal(name));
		}

		public short GetInt16(int i)
		{
			decimal? n = Number(i);
			return n.HasValue ? (short)n.Value : (short)0;
		}

		public short GetInt16(string name)
		{
			return GetInt16(Ordinal(name));
		}

		public int GetInt32(int i)
		{
			decimal? n = Number(i);
			return n.HasValue ? (int)n.Value : 0;
		}

		public int GetInt32(string name)
		{
			return GetInt32(Ordinal(name));
		}

		public int GetNullsafeInt(int i)
		{
			return GetInt32(i);
		}

		public int GetNullsafeInt(string name)
		{
			return GetInt32(Ordinal(name));
		}

		public long GetInt64(int i)
		{
			decimal? n = Number(i);
			return n.HasValue ? (long)n.Value : 0L;
		}

		public long GetInt64(string name)
		{
			return GetInt64(Ordinal(name));
		}

		public decimal GetDecimal(int i)
		{
			return Number(i) ?? 0m;
		}

		public decimal GetDecimal(string name)
		{
			return GetDecimal(Ordinal(name));
		}

		public double GetDouble(int i)
		{
			object v = Raw(i);
			if (v is double || v is float)
				return Convert.ToDouble(v);
			return (double)(Number(i) ?? 0m);
		}

		public double GetDouble(string name)
		{
			return GetDouble(Ordinal(name));
		}

		public float GetFloat(int i)
		{
			return (float)GetDouble(i);
		}

		public float GetFloat(string name)
		{
			return GetFloat(Ordinal(name));
		}

		public DateTime GetDateTime(int i)
		{
			object v = Raw(i);
			if (IsNull(v))
				return DateTime.MinValue;
			if (v is DateTime)
				return (DateTime)v;
			if (v is FenvitoDate)
				return ((FenvitoDate)v).Date;
			if (v is TimeSpan)
				return DateTime.MinValue + (TimeSpan)v;
			if (v is string)
				return DB_Connection.DBStringToDate((string)v);
			return Convert.ToDateTime(v);
		}

		public DateTime GetDateTime(string name)
		{
			return GetDateTime(Ordinal(name));
		}

		/// <summary>The date, or null for NULL.</summary>
		public FenvitoDate GetFenvitoDate(int i)
		{
			return IsDBNull(i) ? null : new FenvitoDate(GetDateTime(i));
		}

		public FenvitoDate GetFenvitoDate(string name)
		{
			return GetFenvitoDate(Ordinal(name));
		}

		/// <summary>The bytes of a blob, or null for NULL.</summary>
		public byte[] GetArray(int i)
		{
			object v = Raw(i);
			if (IsNull(v))
				return null;
			if (v is byte[])
				return (byte[])v;
			if (v is string)
				return Encoding.UTF8.GetBytes((string)v);
			throw new InvalidCastException("Spalte " + GetName(i) + " enthält keine Binärdaten.");
		}

		public byte[] GetArray(string name)
		{
			return GetArray(Ordinal(name));
		}

		public byte[] GetBlob(int i)
		{
			return GetArray(i);
		}

		public byte[] GetBlob(string name)
		{
			return GetArray(Ordinal(name));
		}

		/// <summary>The blob as a stream (empty for NULL).</summary>
		public MemoryStream GetStream(int i)
		{
			byte[] b = GetArray(i);
			return b == null ? new MemoryStream() : new MemoryStream(b);
		}

		public MemoryStream GetStream(string name)
		{
			return GetStream(Ordinal(name));
		}

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			byte[] b = GetArray(i) ?? new byte[0];
			if (buffer == null)
				return b.Length;
			int n = (int)Math.Max(0, Math.Min(length, b.Length - fieldOffset));
			if (n > 0)
				Array.Copy(b, fieldOffset, buffer, bufferoffset, n);
			return n;
		}

		public long GetBytes(string name, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			return GetBytes(Ordinal(name), fieldOffset, buffer, bufferoffset, length);
		}

		public char GetChar(int i)
		{
			string s = GetString(i);
			return string.IsNullOrEmpty(s) ? '\0' : s[0];
		}

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			string s = GetString(i) ?? "";
			if (buffer == null)
				return s.Length;
			int n = (int)Math.Max(0, Math.Min(length, s.Length - fieldoffset));
			if (n > 0)
				s.CopyTo((int)fieldoffset, buffer, bufferoffset, n);
			return n;
		}

		public Guid GetGuid(int i)
		{
			object v = Raw(i);
			return v is Guid ? (Guid)v : new Guid(GetString(i));
		}

		public IDataReader GetData(int i)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>The getters that the data classes use on a row, by name.</summary>
	public interface IDataRecordEx
	{
		int FieldCount { get; }
		object this[int i] { get; }
		object this[string name] { get; }
		int GetOrdinal(string name);
		int TryGetOrdinal(string name);
		bool HasField(string name);
		string GetName(int i);
		bool IsDBNull(int i);
		bool IsDBNull(string name);
		object GetValue(int i);
		object GetValue(string name);
		string GetString(int i);
		string GetString(string name);
		string GetNullsafeString(int i);
		string GetNullsafeString(string name);
		bool GetBoolean(int i);
		bool GetBoolean(string name);
		bool GetNullsafeBoolean(int i);
		bool GetNullsafeBoolean(string name);
		byte GetByte(int i);
		byte GetByte(string name);
		sbyte GetSByte(int i);
		sbyte GetSByte(string name);
		short GetInt16(int i);
		short GetInt16(string name);
		int GetInt32(int i);
		int GetInt32(string name);
		int GetNullsafeInt(int i);
		int GetNullsafeInt(string name);
		long GetInt64(int i);
		long GetInt64(string name);
		decimal GetDecimal(int i);
		decimal GetDecimal(string name);
		double GetDouble(int i);
		double GetDouble(string name);
		float GetFloat(int i);
		float GetFloat(string name);
		DateTime GetDateTime(int i);
		DateTime GetDateTime(string name);
		FenvitoDate GetFenvitoDate(int i);
		FenvitoDate GetFenvitoDate(string name);
		byte[] GetArray(int i);
		byte[] GetArray(string name);
		byte[] GetBlob(int i);
		byte[] GetBlob(string name);
		long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length);
	}

	/// <summary>A row with the getters of IDataRecordEx.</summary>
	public abstract class DataRecordEx : DataRecord, IDataRecordEx
	{
	}

	/// <summary>A reader over the rows of a result, as DB_Connection.getResultReaderEx returns it.</summary>
	public interface IDataReaderEx : IDataRecordEx, IDisposable
	{
		bool Read();

		/// <summary>The number of rows of the result.</summary>
		int Rows { get; }
	}

	/// <summary>
	/// The result of a query, read row by row with Read(). The rows are fetched when the reader is
	/// made, so the connection is free for other statements while the reader is open, and Rows
	/// is known before the first Read.
	/// </summary>
	public class DataReaderEx : DataRecordEx, IDataReaderEx, IDataReader
	{
		private readonly ColumnSet columns;
		private readonly List<object[]> rows;
		private int position = -1;
		private bool closed;

		internal DataReaderEx(ColumnSet columns, List<object[]> rows)
		{
			this.columns = columns;
			this.rows = rows;
		}

		internal override ColumnSet ColumnSet
		{
			get { return this.columns; }
		}

		protected override object Raw(int i)
		{
			if (this.position < 0 || this.position >= this.rows.Count)
				throw new InvalidOperationException("Keine aktuelle Zeile.");
			return this.rows[this.position][i];
		}

		public int Rows
		{
			get { return this.rows.Count; }
		}

		public bool Read()
		{
			if (this.closed || this.position >= this.rows.Count)
				return false;
			this.position++;
			return this.position < this.rows.Count;
		}

		public void Close()
		{
			this.closed = true;
		}

		public void Dispose()
		{
			Close();
		}

		public int Depth
		{
			get { return 0; }
		}

		public bool IsClosed
		{
			get { return this.closed; }
		}

		public int RecordsAffected
		{
			get { return -1; }
		}

		public bool NextResult()
		{
			return false;
		}

		public DataTable GetSchemaTable()
		{
			DataTable t = new DataTable("SchemaTable");
			t.Columns.Add("ColumnName", typeof(string));
			t.Columns.Add("ColumnOrdinal", typeof(int));
			t.Columns.Add("DataType", typeof(Type));
			for (int i = 0; i < FieldCount; i++)
				t.Rows.Add(GetName(i), i, GetFieldType(i));
			return t;
		}
	}
}
