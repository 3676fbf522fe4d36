using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DatabaseLibrary;

namespace Fenvito.Tests.Support
{
    /// <summary>
    /// Test databases on the MariaDB that fenvito.sh starts, made from the SQL files that ship with
    /// the program (they are copied next to the tests). Name them after your part (dal_…).
    /// </summary>
    public static class TestDb
    {
        public static string Server => "127.0.0.1";
        public static uint Port => uint.Parse(Environment.GetEnvironmentVariable("FENVITO_DB_PORT") ?? "3306");
        public static string Login => Environment.GetEnvironmentVariable("FENVITO_DB_USER") ?? "fenvito";
        public static string Password => Environment.GetEnvironmentVariable("FENVITO_DB_PASSWORD") ?? "fenvito";

        public static DB_Connection Connect(string database = "") => new DB_Connection(database, Server, Port, Login, Password);

        /// <summary>Drops the database if it exists and creates it empty.</summary>
        public static DB_Connection CreateEmpty(string name)
        {
            Drop(name);
            using (DB_Connection c = Connect())
                c.nonquery("CREATE DATABASE `" + name + "` CHARACTER SET utf8mb4");
            return Connect(name);
        }

        /// <summary>A new mandant database from GEN_create_mand.sql, as the mandant generator makes it.</summary>
        public static DB_Connection CreateMandant(string name, string firma = "Test GmbH")
        {
            Drop(name);
            using (DB_Connection c = Connect())
                RunScript(c, "GEN_create_mand.sql", new Dictionary<string, string> {
                    { "$DATABASE1$", name }, { "$FIRMA1$", "'" + firma + "'" }, { "$ZPVERSION$", "'2.4.3'" } });
            return Connect(name);
        }

        /// <summary>An index database (the program's "mandanten") from mandanten.sql.</summary>
        public static DB_Connection CreateIndex(string name)
        {
            DB_Connection c = CreateEmpty(name);
            RunScript(c, "mandanten.sql", new Dictionary<string, string>());
            return c;
        }

        public static void Drop(string name)
        {
            using (DB_Connection c = Connect())
                c.nonquery("DROP DATABASE IF EXISTS `" + name + "`");
        }

        /// <summary>
        /// Runs a shipped script statement by statement (split at ";" outside strings and
        /// comments), with the $…$ variables filled in.
        /// </summary>
        public static void RunScript(DB_Connection conn, string file, IDictionary<string, string> vars)
        {
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Encoding.GetEncoding(1252));
            sql = sql.Replace("$VAR_ON$", "").Replace("$VAR_OFF$", "");
            foreach (var v in vars)
                sql = sql.Replace(v.Key, v.Value);
            var stmt = new StringBuilder();
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    stmt.Append(c);
                    if (c == '\\' && i + 1 < sql.Length)
                        stmt.Append(sql[++i]);
                    else if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"' || c == '`')
                {
                    quote = c;
                    stmt.Append(c);
                }
                else if (c == '#' || (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-'))
                {
                    while (i < sql.Length && sql[i] != '\n')
                        i++;
                    stmt.Append('\n');
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 1;
                }
                else if (c == ';')
                {
                    Execute(conn, stmt.ToString());
                    stmt.Clear();
                }
                else
                    stmt.Append(c);
            }
            Execute(conn, stmt.ToString());
        }

        private static void Execute(DB_Connection conn, string stmt)
        {
            if (stmt.Trim().Length == 0)
                return;
            conn.EnableExceptions();
            conn.nonquery(stmt.Trim());
        }
    }
}
