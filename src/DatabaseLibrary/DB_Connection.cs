using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;

namespace DatabaseLibrary
{
	/// <summary>
	/// A connection to a database of the MySQL/MariaDB server, through ODBC (driver "MariaDB
	/// Unicode"). The SQL is written as the server takes it, with "?" for the parameters, which
	/// are bound in the order given.
	///
	/// Errors: an SQL error is thrown as FenvitoException (its dbException tells access denied,
	/// missing element or other). A duplicate key is thrown as FenvitoDuplicateEntryException, a
	/// foreign key as FenvitoConstraintException, a lock timeout or deadlock as
	/// FenvitoTimeoutException; these and a missing element (a grant or account to revoke or
	/// drop) go to the caller only. For any other error the connection
	/// first shows the dialog of the static ErrorDialogHelper (when one is set), unless the
	/// caller enabled exceptions: EnableExceptions() for the next statement,
	/// EnableExceptionsPermanent until it is reset.
	///
	/// Transactions nest: BeginTransaction opens one on level 0 and counts the levels above; the
	/// last Commit commits. A Rollback on any level rolls back the whole transaction; the levels
	/// still open then end with a rollback too.
	/// </summary>
	public class DB_Connection : IDisposable
	{
		private const string DefaultInterface = "MYSQL";
		private const uint DefaultPort = 3306;

		private static I_ErrorDialogHelper errorDialogHelper;

		private readonly string iface;
		private readonly string database;
		private readonly string server;
		private readonly uint port;
		private string login;
		private string password;
		private readonly OdbcConnection conn;
		private readonly Functions functions;
		private int connectionID;
		private string serverVersion;

		private int transactionLevel;
		private bool rollbackOnly;
		private int savepointCounter;
		private bool exceptionsOnce;
		private bool exceptionsPermanent;
		private List<string> cmdQueue;

		/// <summary>Connects with the default interface (MYSQL).</summary>
		public DB_Connection(string database, string server, uint port, string login, string password)
			: this(DefaultInterface, database, server, port, login, password)
		{
		}

		/// <summary>
		/// Connects to the database (may be empty) on server:port (0 = the interface's port) and
		/// throws when that fails.
		/// </summary>
		public DB_Connection(string iface, string database, string server, uint port, string login, string password)
		{
			this.iface = string.IsNullOrEmpty(iface) ? DefaultInterface : iface;
			if (this.getDB_Type != DB_TYPE.MySQL)
				throw new NotSupportedException("Datenbankschnittstelle " + this.iface + " wird nicht unterstützt.");
			this.database = database ?? "";
			this.server = string.IsNullOrEmpty(server) ? "127.0.0.1" : server;
			this.port = port == 0 ? DefaultPort : port;
			this.login = login ?? "";
			this.password = password ?? "";
			this.functions = new Functions(this.getDB_Type);
			this.conn = new OdbcConnection(BuildConnectionString(true));
			try
			{
				this.conn.Open();
			}
			catch (OdbcException e)
			{
				this.conn.Dispose();
				throw ToFenvitoException(e, null);
			}
		}

		#region Settings and information

		/// <summary>The dialog for SQL errors; the program sets it once at login.</summary>
		public static I_ErrorDialogHelper ErrorDialogHelper
		{
			get { return errorDialogHelper; }
			set { errorDialogHelper = value; }
		}

		/// <summary>The interfaces a connection can use.</summary>
		public static object[] GetInterfaces
		{
			get { return new object[] { DefaultInterface }; }
		}

		public string getIFace
		{
			get { return this.iface; }
		}

		public DB_TYPE getDB_Type
		{
			get { return this.iface.ToUpperInvariant().StartsWith("POSTGRES") ? DB_TYPE.POSTGRES : DB_TYPE.MySQL; }
		}

		public string Database
		{
			get { return this.database; }
		}

		public string Server
		{
			get { return this.server; }
		}

		public uint Port
		{
			get { return this.port; }
		}

		public ConnectionState State
		{
			get { return this.conn.State; }
		}

		public Functions Functions
		{
			get { return this.functions; }
		}

		public string ConnectionString
		{
			get { return BuildConnectionString(true); }
		}

		/// <summary>The server's thread id of this connection.</summary>
		public int ConnectionID
		{
			get
			{
				if (this.connectionID == 0)
					this.connectionID = Convert.ToInt32(Scalar("SELECT CONNECTION_ID()"));
				return this.connectionID;
			}
		}

		/// <summary>The server version as major*1000000 + minor*10000 + patch*100 (5.0.2 = 5000200).</summary>
		public int ServerVers
		{
			get
			{
				Match m = Regex.Match(ServerVersion, @"^(\d+)\.(\d+)\.(\d+)");
				if (!m.Success)
					return 0;
				return int.Parse(m.Groups[1].Value) * 1000000 + int.Parse(m.Groups[2].Value) * 10000 + int.Parse(m.Groups[3].Value) * 100;
			}
		}

		private string ServerVersion
		{
			get
			{
				if (this.serverVersion == null)
					this.serverVersion = Convert.ToString(Scalar("SELECT VERSION()"));
				return this.serverVersion;
			}
		}

		public object ServerInfo
		{
			get { return ServerVersion; }
		}

		public object ClientInfo
		{
			get { return this.conn.Driver; }
		}

		/// <summary>Dates and times come from the server (GetDateTime).</summary>
		public bool ServerZeitVerwenden
		{
			get { return true; }
		}

		/// <summary>Replaces the login that a reconnect would use (after the user's password changed).</summary>
		public void SetEncryptedData(string login, string password)
		{
			this.login = login;
			this.password = password;
		}

		private string BuildConnectionString(bool withPassword)
		{
			return "Driver={MariaDB Unicode};Server=" + this.server + ";Port=" + this.port.ToString(CultureInfo.InvariantCulture)
				+ ";Database=" + this.database + ";Uid=" + Braced(this.login) + ";Pwd=" + (withPassword ? Braced(this.password) : "***")
				+ ";OPTION=2;CHARSET=utf8mb4;";
		}

		private static string Braced(string s)
		{
			return "{" + s.Replace("}", "}}") + "}";
		}

		public void Close()
		{
			if (this.conn.State != ConnectionState.Closed)
			{
				if (this.transactionLevel > 0)
				{
					try
					{
						Execute("ROLLBACK", null, true, c => c.ExecuteNonQuery());
					}
					catch (FenvitoException)
					{
					}
					this.transactionLevel = 0;
				}
				this.conn.Close();
			}
		}

		public void Dispose()
		{
			Close();
			this.conn.Dispose();
		}

		#endregion

		#region Errors

		/// <summary>The next statement's error goes to the caller only, without the error dialog.</summary>
		public void EnableExceptions()
		{
			this.exceptionsOnce = true;
		}

		/// <summary>While set, errors go to the caller only, without the error dialog.</summary>
		public bool EnableExceptionsPermanent
		{
			get { return this.exceptionsPermanent; }
			set { this.exceptionsPermanent = value; }
		}

		public bool ExceptionsEnabled
		{
			get { return this.exceptionsOnce || this.exceptionsPermanent; }
		}

		/// <summary>Records the statements from now on (GetCommandStrings), or stops recording.</summary>
		public void EnableCmdQueue(bool enable)
		{
			this.cmdQueue = enable ? (this.cmdQueue ?? new List<string>()) : null;
		}

		/// <summary>The statements recorded since EnableCmdQueue(true), or null.</summary>
		public List<string> GetCommandStrings()
		{
			return this.cmdQueue == null ? null : new List<string>(this.cmdQueue);
		}

		/// <summary>Takes the one-statement flag of EnableExceptions: true when errors go only to the caller.</summary>
		private bool TakeExceptionsFlag()
		{
			bool quiet = this.exceptionsOnce || this.exceptionsPermanent;
			this.exceptionsOnce = false;
			return quiet;
		}

		private static FenvitoException ToFenvitoException(OdbcException e, string sql)
		{
			int native = e.Errors.Count > 0 ? e.Errors[0].NativeError : 0;
			string msg = e.Errors.Count > 0 ? e.Errors[0].Message : e.Message;
			switch (native)
			{
				case 1022:
				case 1062:
				case 1586:
					return new FenvitoDuplicateEntryException(msg, e, native, sql);
				case 1216:
				case 1217:
				case 1451:
				case 1452:
					return new FenvitoConstraintException(msg, e, native, sql);
				case 1205:
				case 1213:
					return new FenvitoTimeoutException(msg, e, native, sql);
				case 1044:
				case 1045:
				case 1142:
				case 1143:
				case 1227:
				case 1370:
				case 1410:
					return new FenvitoException(msg, e, DB_EXCEPTIONS.E_ACCESS_DENIED, native, sql);
				case 1141:
				case 1147:
				case 1396:
					return new FenvitoException(msg, e, DB_EXCEPTIONS.ELEMENT_NOT_FOUND, native, sql);
				default:
					return new FenvitoException(msg, e, DB_EXCEPTIONS.UNKNOWN, native, sql);
			}
		}

		/// <summary>Shows the error dialog for an error the caller didn't ask for, then gives the exception to throw.</summary>
		private static FenvitoException Fail(OdbcException e, string sql, bool quiet)
		{
			FenvitoException fe = ToFenvitoException(e, sql);
			Trace.WriteLine(fe.Message + " <" + sql + ">", "DB_Connection");
			bool expected = fe is FenvitoConstraintException || fe is FenvitoTimeoutException || fe.dbException == DB_EXCEPTIONS.ELEMENT_NOT_FOUND;
			if (!quiet && !expected && errorDialogHelper != null)
			{
				using (System.Windows.Forms.Form dlg = errorDialogHelper.CreateErrorDialog(fe, sql))
					dlg.ShowDialog();
			}
			return fe;
		}

		#endregion

		#region Execution

		/// <summary>Runs one statement, recording it and turning an ODBC error into a FenvitoException.</summary>
		private T Execute<T>(string sql, Parameter[] parameters, bool quiet, Func<OdbcCommand, T> action)
		{
			if (this.cmdQueue != null)
				this.cmdQueue.Add(sql);
			try
			{
				// One statement at a time on the connection, also when a timer thread uses it.
				lock (this.conn)
					using (OdbcCommand cmd = new OdbcCommand(sql, this.conn))
					{
						if (parameters != null)
							foreach (Parameter p in parameters)
								cmd.Parameters.Add(p.ToOdbc());
						return action(cmd);
					}
			}
			catch (OdbcException e)
			{
				throw Fail(e, sql, quiet);
			}
		}

		/// <summary>Runs a query and reads all its rows.</summary>
		private DataReaderEx Query(string sql, Parameter[] parameters, bool quiet)
		{
			return Execute(sql, parameters, quiet, cmd =>
			{
				using (OdbcDataReader rd = cmd.ExecuteReader())
				{
					ColumnSet cs = ColumnSet.FromReader(rd);
					List<object[]> rows = new List<object[]>();
					while (rd.Read())
					{
						object[] row = new object[rd.FieldCount];
						rd.GetValues(row);
						rows.Add(row);
					}
					return new DataReaderEx(cs, rows);
				}
			});
		}

		/// <summary>Executes a statement; gives the number of rows it changed.</summary>
		public int nonquery(string sql, params Parameter[] parameters)
		{
			return Execute(sql, parameters, TakeExceptionsFlag(), cmd => cmd.ExecuteNonQuery());
		}

		/// <summary>The rows of a query, read with Read().</summary>
		public DataReaderEx getResultReaderEx(string sql, params Parameter[] parameters)
		{
			return Query(sql, parameters, TakeExceptionsFlag());
		}

		public IDataReader getResultReader(string sql)
		{
			return Query(sql, null, TakeExceptionsFlag());
		}

		/// <summary>The first value of the first row; null without a row or for NULL.</summary>
		public object getScalar(string sql, params Parameter[] parameters)
		{
			IList row = FirstRow(sql, parameters, TakeExceptionsFlag());
			return row == null || row.Count == 0 || row[0] is DBNull ? null : row[0];
		}

		/// <summary>As getScalar(sql); the flag (results may come from a cache) has no effect, every value is read anew.</summary>
		public object getScalar(string sql, bool cached)
		{
			return getScalar(sql);
		}

		/// <summary>
		/// A value the connection reads for itself (server time, id, version): it leaves a pending
		/// EnableExceptions for the caller's next statement, as it is often read while building
		/// that statement.
		/// </summary>
		private object Scalar(string sql)
		{
			IList row = FirstRow(sql, null, ExceptionsEnabled);
			return row == null || row[0] is DBNull ? null : row[0];
		}

		/// <summary>The first value of the first row as text; null without a row or for NULL.</summary>
		public string gettext(string sql, params Parameter[] parameters)
		{
			object v = getScalar(sql, parameters);
			if (v == null)
				return null;
			if (v is byte[])
				return Encoding.UTF8.GetString((byte[])v);
			return Convert.ToString(v);
		}

		private IList FirstRow(string sql, Parameter[] parameters, bool quiet)
		{
			using (DataReaderEx rd = Query(sql, parameters, quiet))
			{
				if (!rd.Read())
					return null;
				object[] row = new object[rd.FieldCount];
				rd.GetValues(row);
				return row;
			}
		}

		/// <summary>
		/// The first row, or null without one: NULL as null, the small integer types (flags) as
		/// int.
		/// </summary>
		public IList getSingleRow(string sql, params Parameter[] parameters)
		{
			IList row = FirstRow(sql, parameters, TakeExceptionsFlag());
			if (row != null)
				for (int i = 0; i < row.Count; i++)
					row[i] = Plain(row[i]);
			return row;
		}

		/// <summary>The first row as the driver reads it (DBNull for NULL), or null without a row.</summary>
		public IList getSingleRow_Raw(string sql, params Parameter[] parameters)
		{
			return FirstRow(sql, parameters, TakeExceptionsFlag());
		}

		/// <summary>As getSingleRow_Raw(sql); the flag (results may come from a cache) has no effect.</summary>
		public IList getSingleRow_Raw(string sql, bool cached)
		{
			return getSingleRow_Raw(sql);
		}

		private static object Plain(object v)
		{
			if (v is DBNull)
				return null;
			if (v is short || v is byte || v is sbyte || v is ushort)
				return Convert.ToInt32(v);
			return v;
		}

		/// <summary>The first column of all rows as text (null for NULL).</summary>
		public List<string> getSingleColumn(string sql, params Parameter[] parameters)
		{
			List<string> list = new List<string>();
			using (DataReaderEx rd = Query(sql, parameters, TakeExceptionsFlag()))
				while (rd.Read())
					list.Add(rd.GetString(0));
			return list;
		}

		/// <summary>The first column of all rows as the driver reads it.</summary>
		public IList getSingleColumn_Raw(string sql, params Parameter[] parameters)
		{
			ArrayList list = new ArrayList();
			using (DataReaderEx rd = Query(sql, parameters, TakeExceptionsFlag()))
				while (rd.Read())
					list.Add(rd.GetValue(0));
			return list;
		}

		/// <summary>All rows, each an IList of its values as the driver reads them.</summary>
		public IList getmore(string sql, params Parameter[] parameters)
		{
			ArrayList list = new ArrayList();
			using (DataReaderEx rd = Query(sql, parameters, TakeExceptionsFlag()))
				while (rd.Read())
				{
					object[] row = new object[rd.FieldCount];
					rd.GetValues(row);
					list.Add(row);
				}
			return list;
		}

		#endregion

		#region Insert, update, delete

		/// <summary>"col" for the column list; an Expression value is written as SQL, any other as "?".</summary>
		private static string Placeholder(Parameter p, List<Parameter> bound)
		{
			if (p.Value is Expression)
				return ((Expression)p.Value).ExpressionString;
			bound.Add(p);
			return "?";
		}

		private static string Column(string name)
		{
			return "`" + name.Replace("`", "``") + "`";
		}

		private string InsertSql(string table, Parameter[] values, List<Parameter> bound)
		{
			StringBuilder cols = new StringBuilder();
			StringBuilder vals = new StringBuilder();
			if (values != null)
				foreach (Parameter p in values)
				{
					if (cols.Length > 0)
					{
						cols.Append(',');
						vals.Append(',');
					}
					cols.Append(Column(p.Name));
					vals.Append(Placeholder(p, bound));
				}
			return "INSERT INTO " + table + " (" + cols + ") VALUES (" + vals + ")";
		}

		public void InsertValues(string table, params Parameter[] values)
		{
			List<Parameter> bound = new List<Parameter>();
			string sql = InsertSql(table, values, bound);
			Execute(sql, bound.ToArray(), TakeExceptionsFlag(), cmd => cmd.ExecuteNonQuery());
		}

		/// <summary>Inserts a row and gives the key that the database generated for it.</summary>
		public int InsertValues_ID(string table, params Parameter[] values)
		{
			List<Parameter> bound = new List<Parameter>();
			string sql = InsertSql(table, values, bound);
			bool quiet = TakeExceptionsFlag();
			Execute(sql, bound.ToArray(), quiet, cmd => cmd.ExecuteNonQuery());
			return LastInsertID(quiet);
		}

		private int LastInsertID(bool quiet)
		{
			return Execute("SELECT LAST_INSERT_ID()", null, quiet, cmd => Convert.ToInt32(cmd.ExecuteScalar()));
		}

		/// <summary>Sets the given columns of the rows that match the condition; gives the number of rows matched.</summary>
		public int UpdateValues(string table, string whereClause, params Parameter[] values)
		{
			List<Parameter> bound = new List<Parameter>();
			StringBuilder sb = new StringBuilder("UPDATE ").Append(table).Append(" SET ");
			for (int i = 0; i < values.Length; i++)
				sb.Append(i > 0 ? "," : "").Append(Column(values[i].Name)).Append('=').Append(Placeholder(values[i], bound));
			if (!string.IsNullOrEmpty(whereClause))
				sb.Append(" WHERE ").Append(whereClause);
			return Execute(sb.ToString(), bound.ToArray(), TakeExceptionsFlag(), cmd => cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Copies the rows of srcTable that match the condition into destTable; the given
		/// parameters replace columns of the copy, one with a null value resets it to the column's default
		/// (as a new row gets it); the others are copied.
		/// A generated key that isn't replaced is generated anew.
		/// </summary>
		public void InsertSelect(string destTable, string srcTable, string srcWhere, params Parameter[] overrides)
		{
			InsertSelect(destTable, srcTable, srcWhere, overrides, TakeExceptionsFlag());
		}

		/// <summary>As InsertSelect; gives the key generated for the (last) copy.</summary>
		public int InsertSelect_ID(string destTable, string srcTable, string srcWhere, params Parameter[] overrides)
		{
			bool quiet = TakeExceptionsFlag();
			InsertSelect(destTable, srcTable, srcWhere, overrides, quiet);
			return LastInsertID(quiet);
		}

		private void InsertSelect(string destTable, string srcTable, string srcWhere, Parameter[] overrides, bool quiet)
		{
			Dictionary<string, Parameter> byName = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);
			foreach (Parameter p in overrides)
				byName[p.Name] = p;
			StringBuilder cols = new StringBuilder();
			StringBuilder sel = new StringBuilder();
			List<Parameter> bound = new List<Parameter>();
			using (DataReaderEx rd = Query("SHOW COLUMNS FROM " + srcTable, null, quiet))
				while (rd.Read())
				{
					string name = rd.GetString("Field");
					Parameter p;
					bool has = byName.TryGetValue(name, out p);
					if (!has && (rd.GetString("Extra") ?? "").IndexOf("auto_increment", StringComparison.OrdinalIgnoreCase) >= 0)
						continue;
					if (cols.Length > 0)
					{
						cols.Append(',');
						sel.Append(',');
					}
					cols.Append(Column(name));
					sel.Append(!has ? Column(name) : p.Value == null || p.Value is DBNull ? "DEFAULT(" + Column(name) + ")" : Placeholder(p, bound));
				}
			string sql = "INSERT INTO " + destTable + " (" + cols + ") SELECT " + sel + " FROM " + srcTable
				+ (string.IsNullOrEmpty(srcWhere) ? "" : " WHERE " + srcWhere);
			Execute(sql, bound.ToArray(), quiet, cmd => cmd.ExecuteNonQuery());
		}

		public void DeleteRow(string table, string whereClause)
		{
			DeleteMultipleRows(table, whereClause);
		}

		/// <summary>Deletes the rows that match the condition; gives their number.</summary>
		public int DeleteMultipleRows(string table, string whereClause)
		{
			string sql = "DELETE FROM " + table + (string.IsNullOrEmpty(whereClause) ? "" : " WHERE " + whereClause);
			return Execute(sql, null, TakeExceptionsFlag(), cmd => cmd.ExecuteNonQuery());
		}

		/// <summary>The next ID above the highest in the column (1 for an empty table).</summary>
		public int NextAvailableID(string table, string idColumn)
		{
			return Convert.ToInt32(getScalar("SELECT COALESCE(MAX(" + idColumn + "),0)+1 FROM " + table));
		}

		/// <summary>The blob of one row, or null.</summary>
		public byte[] ReadBlob(string table, string column, string idColumn, int id)
		{
			return getScalar("SELECT " + column + " FROM " + table + " WHERE " + idColumn + "=?", new Parameter(idColumn, id)) as byte[];
		}

		public void WriteBlob(string table, string column, string idColumn, int id, byte[] data)
		{
			UpdateValues(table, idColumn + "=" + id.ToString(CultureInfo.InvariantCulture), new Parameter(column, data, OdbcType.Image));
		}

		/// <summary>LOCK TABLES firstTable modeAndMore (e.g. "User", "READ, Gruppen READ").</summary>
		public void LockTables(string firstTable, string modeAndMore)
		{
			nonquery("LOCK TABLES " + firstTable + " " + modeAndMore.Trim());
		}

		public void UnlockTables()
		{
			nonquery("UNLOCK TABLES");
		}

		#endregion

		#region Transactions

		public bool InTransaction
		{
			get { return this.transactionLevel > 0; }
		}

		public int TransactionLevel
		{
			get { return this.transactionLevel; }
		}

		/// <summary>Begins a transaction, or one more level of the open one.</summary>
		public IDbTransaction BeginTransaction()
		{
			if (this.transactionLevel == 0)
			{
				Execute("START TRANSACTION", null, TakeExceptionsFlag(), cmd => cmd.ExecuteNonQuery());
				this.rollbackOnly = false;
			}
			this.transactionLevel++;
			return new ConnectionTransaction(this);
		}

		/// <summary>Ends a level; the last one commits (true) or, after a Rollback on an inner level, rolls back (false).</summary>
		public bool Commit()
		{
			if (this.transactionLevel == 0)
				return false;
			if (--this.transactionLevel > 0)
				return true;
			bool commit = !this.rollbackOnly;
			this.rollbackOnly = false;
			Execute(commit ? "COMMIT" : "ROLLBACK", null, TakeExceptionsFlag(), cmd => cmd.ExecuteNonQuery());
			return commit;
		}

		/// <summary>Rolls back the whole transaction and ends a level; outer levels end with a rollback too.</summary>
		public bool Rollback()
		{
			if (this.transactionLevel == 0)
				return false;
			bool quiet = TakeExceptionsFlag();
			Execute("ROLLBACK", null, quiet, cmd => cmd.ExecuteNonQuery());
			if (--this.transactionLevel > 0)
			{
				// The outer levels go on in a new transaction that their end rolls back.
				this.rollbackOnly = true;
				Execute("START TRANSACTION", null, quiet, cmd => cmd.ExecuteNonQuery());
			}
			else
				this.rollbackOnly = false;
			return true;
		}

		public Savepoint SetSavepoint()
		{
			if (this.transactionLevel == 0)
				throw new FenvitoIllegalOperationException("Ein Sicherungspunkt braucht eine Transaktion.");
			Savepoint sp = new Savepoint("SP" + (++this.savepointCounter).ToString(CultureInfo.InvariantCulture), this.transactionLevel);
			nonquery("SAVEPOINT " + sp.Name);
			return sp;
		}

		public void ReleaseSavepoint(Savepoint sp)
		{
			nonquery("RELEASE SAVEPOINT " + sp.Name);
		}

		/// <summary>
		/// Undoes what happened after the savepoint; with endTransaction also ends the transaction
		/// level that was begun with it. Gives 1 when done, 0 without a transaction.
		/// </summary>
		public int RollbackToSavepoint(Savepoint sp, bool endTransaction)
		{
			if (this.transactionLevel == 0)
				return 0;
			nonquery("ROLLBACK TO SAVEPOINT " + sp.Name);
			if (endTransaction && this.transactionLevel > 1)
				this.transactionLevel--;
			return 1;
		}

		/// <summary>Checks that no transaction was left open (after a command of the UI); an open one is rolled back.</summary>
		public void TestTransactionComplete()
		{
			if (this.transactionLevel == 0)
				return;
			Trace.WriteLine("Offene Transaktion (Ebene " + this.transactionLevel + ") wird zurückgesetzt.", "DB_Connection");
			this.transactionLevel = 1;
			Rollback();
		}

		#endregion

		#region Server time and values

		public DateTime GetDateTime()
		{
			return Convert.ToDateTime(Scalar("SELECT NOW()"));
		}

		public DateTime GetDate()
		{
			return GetDateTime().Date;
		}

		/// <summary>DBNull for 0 (no record), else the value.</summary>
		public static object NullsafeInt(int value)
		{
			return value == 0 ? (object)DBNull.Value : value;
		}

		/// <summary>DBNull for null or "", else the text.</summary>
		public static object NullsafeString(string value)
		{
			return string.IsNullOrEmpty(value) ? (object)DBNull.Value : value;
		}

		/// <summary>
		/// A date from text: the SQL form yyyy-MM-dd[ HH:mm:ss], day.month.year, or month/day/year;
		/// DateTime.MinValue for an empty text.
		/// </summary>
		public static DateTime DBStringToDate(string s)
		{
			if (string.IsNullOrWhiteSpace(s))
				return DateTime.MinValue;
			s = s.Trim();
			DateTime d;
			string[] sqlForms = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd H:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm" };
			if (DateTime.TryParseExact(s, sqlForms, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return d;
			CultureInfo first = s.IndexOf('/') >= 0 ? CultureInfo.InvariantCulture : DbTools.CI_de_DE;
			CultureInfo second = first == DbTools.CI_de_DE ? CultureInfo.InvariantCulture : DbTools.CI_de_DE;
			if (DateTime.TryParse(s, first, DateTimeStyles.None, out d) || DateTime.TryParse(s, second, DateTimeStyles.None, out d))
				return d;
			return DateTime.Parse(s, CultureInfo.CurrentCulture);
		}

		#endregion
	}
}
