// Stand-in for Microsoft SQL Server: the SQL side. Rewrites the T-SQL that the project sends into
// SQLite's dialect, runs it through Mono.Data.Sqlite and turns the answers into TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal class SqlEngine : IDisposable
    {
        private const RegexOptions CI = RegexOptions.IgnoreCase;
        private const string Now = "datetime('now','localtime')";
        private readonly string folder;
        private SqliteConnection db;

        public SqlEngine(string folder) { this.folder = folder; }

        private string FileOf(string database) { return Path.Combine(folder, database + ".db"); }

        public void Use(string database)
        {
            Dispose();
            // Opening a catalog that has no file creates an empty database. SQL Server refuses USE
            // for a database that does not exist.
            db = new SqliteConnection("Data Source=" + FileOf(database) + ";Version=3;Default Timeout=30");
            db.Open();
            NonQuery("create table if not exists __procedures (name text primary key)", null);
        }

        public void Dispose()
        {
            if (db != null) db.Dispose();
            db = null;
        }

        /// <summary>
        /// Runs each statement of a batch; stops at the first error, which becomes an ERROR token.
        /// </summary>
        public bool Execute(string sql, Dictionary<string, object> parameters, TokenWriter w, bool inProc)
        {
            List<string> statements = Split(sql);
            byte doneToken = (byte)(inProc ? 0xFF : 0xFD);
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = (ushort)(i < statements.Count - 1 || inProc ? 1 : 0);
                try
                {
                    Statement(statements[i], parameters, w, doneToken, more);
                }
                catch (SqliteException ex)
                {
                    Console.Error.WriteLine("error in: " + statements[i] + "\n  " + ex.Message.Replace("\n", " "));
                    // Only messages mentioning UNIQUE get 2627; every other SQLite error is
                    // reported as 50000. SQL Server instead gives each kind of error its own
                    // number.
                    w.Error(ex.Message.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) >= 0 ? 2627 : 50000, 1, 16, ex.Message);
                    w.Done(doneToken, (ushort)(2 | (inProc ? 1 : 0)), 0, 0);
                    return false;
                }
                catch (StandInException ex)
                {
                    w.Error(ex.Number, 1, 16, ex.Message);
                    w.Done(doneToken, (ushort)(2 | (inProc ? 1 : 0)), 0, 0);
                    return false;
                }
            }
            if (statements.Count == 0 && !inProc) w.Done(0xFD, 0, 0, 0);
            return true;
        }

        /// <summary>
        /// A named procedure: VeldavioPage, once the database has it, is run here.
        /// </summary>
        public bool CallProcedure(string name, Dictionary<string, object> p, TokenWriter w)
        {
            name = Regex.Replace(name, @"^(\[?dbo\]?\.)", "", CI).Trim('[', ']');
            // Only VeldavioPage can run, and only after its CREATE PROCEDURE has been seen. Any
            // other created procedure still fails here, unlike SQL Server.
            if (!name.Equals("VeldavioPage", StringComparison.OrdinalIgnoreCase) || Scalar("select count(*) from __procedures where name=@n", name) == 0)
            {
                w.Error(2812, 62, 16, "Could not find stored procedure '" + name + "'.");
                return false;
            }
            long size = System.Convert.ToInt64(p["@PageSize"]);
            long offset = (System.Convert.ToInt64(p["@PageIndex"]) - 1) * size;
            string from = " from " + p["@TableName"] + " " + p["@Where"];
            string order = System.Convert.ToInt32(p["@OrderType"]) == 1 ? " desc" : " asc";
            string page = "select " + p["@ReturnFields"] + from + " order by " + p["@Orderfld"] + order + " limit " + size + " offset " + Math.Max(0, offset);
            return Execute(page + ";select count(*) as RecordCount" + from, p, w, true);
        }

        private void Statement(string sql, Dictionary<string, object> p, TokenWriter w, byte doneToken, ushort more)
        {
            Match m;
            if ((m = Regex.Match(sql, @"^use\s+\[?(\w+)\]?$", CI)).Success)
            {
                Use(m.Groups[1].Value);
                w.Done(doneToken, more, 0, 0);
                return;
            }
            if ((m = Regex.Match(sql, @"^exec(ute)?\s*\(\s*'((?:[^']|'')*)'\s*\)$", CI | RegexOptions.Singleline)).Success)
            {
                string inner = m.Groups[2].Value.Replace("''", "'");
                Match proc = Regex.Match(inner, @"^\s*create\s+proc(edure)?\s+(\[?dbo\]?\.)?\[?(\w+)", CI);
                // CREATE PROCEDURE only records the name; its body is never kept or run. The
                // paging in CallProcedure takes its place.
                if (proc.Success)
                    NonQuery("insert or replace into __procedures(name) values (@n)", new Dictionary<string, object> { { "@n", proc.Groups[3].Value } });
                else
                    foreach (string s in Split(inner))
                        NonQuery(Rewrite(s), p);
                w.Done(doneToken, more, 0, 0);
                return;
            }
            if ((m = Regex.Match(sql, @"^restore\s+database\s+(\S+)\s+from\s+disk\s*=\s*(@\w+|'[^']*')", CI)).Success)
            {
                // The backup read here is a database file of this stub, copied over the target. A
                // SQL Server backup file is not read.
                Restore(Operand(m.Groups[1].Value, p), Operand(m.Groups[2].Value, p));
                w.Done(doneToken, more, 0, 0);
                return;
            }
            string text = Rewrite(sql);
            string verb = Regex.Match(text, @"^\w+").Value.ToLowerInvariant();
            using (SqliteCommand cmd = Command(text, p))
            {
                if (verb == "select" || verb == "with")
                {
                    List<object[]> rows = new List<object[]>();
                    string[] names;
                    Type[] types;
                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        names = new string[r.FieldCount];
                        types = new Type[r.FieldCount];
                        for (int i = 0; i < names.Length; i++)
                        {
                            names[i] = r.GetName(i);
                            types[i] = TypeOf(r.GetDataTypeName(i));
                        }
                        while (r.Read())
                        {
                            object[] row = new object[names.Length];
                            for (int i = 0; i < row.Length; i++)
                                row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                            rows.Add(row);
                        }
                    }
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (types[i] == null) types[i] = Infer(rows, i);
                        foreach (object[] row in rows)
                            row[i] = Convert(row[i], types[i]);
                    }
                    w.Result(names, types, rows);
                    w.Done(doneToken, (ushort)(more | 0x10), 0xC1, rows.Count);
                }
                else
                {
                    int count = cmd.ExecuteNonQuery();
                    ushort command = (ushort)(verb == "insert" ? 0xC3 : verb == "delete" ? 0xC4 : verb == "update" ? 0xC5 : 0);
                    w.Done(doneToken, (ushort)(more | (command != 0 ? 0x10 : 0)), command, command != 0 ? count : 0);
                }
            }
        }

        /// <summary>
        /// RESTORE DATABASE: the stand-in's backup is one of its own database files.
        /// </summary>
        private void Restore(string database, string file)
        {
            if (!File.Exists(file))
                throw new StandInException(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
            string temp = FileOf(database) + ".restore";
            File.Copy(file, temp, true);
            File.Delete(FileOf(database));
            File.Move(temp, FileOf(database));
        }

        private static string Operand(string token, Dictionary<string, object> p)
        {
            if (token.StartsWith("@")) return System.Convert.ToString(p[token]);
            return token.Trim('\'', '[', ']');
        }

        /// <summary>
        /// T-SQL that the project sends, in SQLite's words.
        /// </summary>
        internal static string Rewrite(string sql)
        {
            sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s*(not\s+null\s+)?primary\s+key", "integer primary key autoincrement", CI);
            sql = Regex.Replace(sql, @"\bdefault\s*(\(\s*getdate\(\)\s*\)|getdate\(\))", "default (" + Now + ")", CI);
            int at;
            while ((at = IndexOfWord(sql, "datediff(")) >= 0)
            {
                int end = at + 9, depth = 1;
                List<int> commas = new List<int>();
                for (; depth > 0; end++)
                {
                    if (sql[end] == '(') depth++;
                    else if (sql[end] == ')') depth--;
                    else if (sql[end] == ',' && depth == 1) commas.Add(end);
                }
                string a = sql.Substring(commas[0] + 1, commas[1] - commas[0] - 1);
                string b = sql.Substring(commas[1] + 1, end - 2 - commas[1]);
                sql = sql.Substring(0, at) + "CAST(julianday(date(" + b + ")) - julianday(date(" + a + ")) AS INTEGER)" + sql.Substring(end);
            }
            sql = Regex.Replace(sql, @"\bgetdate\(\)", Now, CI);
            sql = Regex.Replace(sql, @"@@identity\b", "last_insert_rowid()", CI);
            sql = Regex.Replace(sql, @"^delete\s+(?!from\b)", "delete from ", CI);
            // Only a + next to a string literal becomes ||. Any other + stays arithmetic in
            // SQLite, whereas SQL Server concatenates any two strings with +.
            sql = Regex.Replace(sql, @"\+\s*'", "|| '");
            sql = Regex.Replace(sql, @"'\s*\+", "' ||");
            Match top = Regex.Match(sql, @"^select\s+top\s+\(?(\d+)\)?\s*", CI);
            if (top.Success)
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            return sql;
        }

        private static int IndexOfWord(string sql, string word)
        {
            Match m = Regex.Match(sql, @"\b" + Regex.Escape(word), CI);
            return m.Success ? m.Index : -1;
        }

        /// <summary>
        /// Splits a batch at the semicolons that stand outside strings, brackets and comments.
        /// </summary>
        internal static List<string> Split(string sql)
        {
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    int end = sql.IndexOf(close, i + 1);
                    if (end < 0) end = sql.Length - 1;
                    current.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    current.Append(' ');
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2);
                    i = end < 0 ? sql.Length : end + 1;
                    current.Append(' ');
                }
                else if (c == ';')
                {
                    parts.Add(current.ToString());
                    current.Clear();
                }
                else current.Append(c);
            }
            parts.Add(current.ToString());
            return parts.ConvertAll(s => s.Trim()).FindAll(s => s.Length > 0);
        }

        private SqliteCommand Command(string sql, Dictionary<string, object> p)
        {
            SqliteCommand cmd = db.CreateCommand();
            if (p != null)
            {
                foreach (KeyValuePair<string, object> kv in p)
                {
                    string name = kv.Key.StartsWith("@") ? kv.Key : "@" + kv.Key;
                    Regex use = new Regex(Regex.Escape(name) + @"\b", CI);
                    if (!use.IsMatch(sql)) continue;
                    sql = use.Replace(sql, name);
                    cmd.Parameters.Add(new SqliteParameter(name, ToSqlite(kv.Value)));
                }
            }
            cmd.CommandText = sql;
            return cmd;
        }

        private static object ToSqlite(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is decimal) return (double)(decimal)v;
            return v;
        }

        private int NonQuery(string sql, Dictionary<string, object> p)
        {
            using (SqliteCommand cmd = Command(sql, p)) return cmd.ExecuteNonQuery();
        }

        private long Scalar(string sql, string n)
        {
            using (SqliteCommand cmd = Command(sql, new Dictionary<string, object> { { "@n", n } }))
                return System.Convert.ToInt64(cmd.ExecuteScalar());
        }

        /// <summary>
        /// The .NET type of a column from its declared SQL type; null when it has none.
        /// </summary>
        private static Type TypeOf(string declared)
        {
            string t = Regex.Replace(declared ?? "", @"\(.*$", "").Trim().ToLowerInvariant();
            switch (t)
            {
                case "": return null;
                case "int": case "integer": case "smallint": case "tinyint": return typeof(int);
                case "bigint": return typeof(long);
                case "bit": return typeof(bool);
                case "datetime": case "smalldatetime": case "date": return typeof(DateTime);
                case "money": case "smallmoney": case "decimal": case "numeric": return typeof(decimal);
                case "float": case "real": case "double": return typeof(double);
                default: return typeof(string);
            }
        }

        private static Type Infer(List<object[]> rows, int i)
        {
            Type type = typeof(int);
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v == null) continue;
                if (v is string) return typeof(string);
                if (v is double || v is float || v is decimal) type = typeof(double);
                else if (type == typeof(int) && System.Convert.ToInt64(v) != (int)System.Convert.ToInt64(v)) type = typeof(long);
            }
            return type;
        }

        private static object Convert(object v, Type t)
        {
            if (v == null || v is DBNull) return null;
            if (t == typeof(DateTime) && v is string) return DateTime.Parse((string)v, CultureInfo.InvariantCulture);
            if (t == typeof(bool) && v is string) return ((string)v).Trim() == "1" || ((string)v).Trim().ToLower() == "true";
            if (t == typeof(string) && v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }
    }

    internal class StandInException : Exception
    {
        public readonly int Number;
        public StandInException(int number, string message) : base(message) { Number = number; }
    }
}
