// Stand-in: U8's database access (UFIDA.U8.HR.Framework.DbAccess). A SQLite file, through Mono's own
// Mono.Data.Sqlite, stands in for U8's SQL Server; the T-SQL that the code sends is turned into SQLite
// before it runs. The file is made from sql/EastRiver.sql and host.sql when it is missing.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace UFIDA.U8.HR.Framework.DbAccess
{
    public interface IDbSession
    {
        DataTable GetDataTable(string sql);
        int Exec(string sql);
        object GetScalar(string sql);
        void Open();
        void Close();
        void BeginTransaction();
        void Commit();
        void Rollback();
    }

    /// <summary>
    /// One session on the database: opened, it keeps one connection (and its transaction); else each call connects
    /// </summary>
    public class DbSession : IDbSession
    {
        private SqliteConnection _conn;
        private SqliteTransaction _tran;

        static DbSession()
        {
            foreach (Type type in new Type[] { typeof(LenFunction), typeof(RightFunction), typeof(LeftFunction),
                typeof(CharIndexFunction), typeof(GetDateFunction), typeof(ConvertFunction) })
                SqliteFunction.RegisterFunction(type);
        }

        public static SqliteConnection Connect()
        {
            string file = Stubs.Settings.Path("Database");
            bool isNew = !File.Exists(file);
            SqliteConnection conn = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=10");
            conn.Open();
            if (isNew)
            {
                foreach (string script in new string[] { "sql/EastRiver.sql", "host.sql" })
                    Exec(conn, null, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script)));
            }
            return conn;
        }

        public void Open()
        {
            if (_conn == null)
                _conn = Connect();
        }

        public void Close()
        {
            Rollback();
            if (_conn != null)
                _conn.Dispose();
            _conn = null;
        }

        public void BeginTransaction()
        {
            _tran = _conn.BeginTransaction();
        }

        public void Commit()
        {
            _tran.Commit();
            _tran = null;
        }

        public void Rollback()
        {
            if (_tran != null)
                _tran.Rollback();
            _tran = null;
        }

        public DataTable GetDataTable(string sql)
        {
            return Run((conn, tran) => Table(conn, tran, sql));
        }

        public int Exec(string sql)
        {
            return Run((conn, tran) => Exec(conn, tran, sql));
        }

        public object GetScalar(string sql)
        {
            DataTable dt = GetDataTable(sql);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        /// <summary>
        /// Runs one statement whose values are given as parameters @p0, @p1, ...
        /// </summary>
        internal int Exec(string sql, object[] args)
        {
            return Run((conn, tran) =>
            {
                using (SqliteCommand cmd = Command(conn, tran, sql))
                {
                    for (int i = 0; i < args.Length; i++)
                        cmd.Parameters.Add(new SqliteParameter("@p" + i, args[i] ?? DBNull.Value));
                    return cmd.ExecuteNonQuery();
                }
            });
        }

        private T Run<T>(Func<SqliteConnection, SqliteTransaction, T> work)
        {
            if (_conn != null)
                return work(_conn, _tran);
            using (SqliteConnection conn = Connect())
                return work(conn, null);
        }

        private static SqliteCommand Command(SqliteConnection conn, SqliteTransaction tran, string sql)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = tran;
            return cmd;
        }

        private static int Exec(SqliteConnection conn, SqliteTransaction tran, string sql)
        {
            int count = 0;
            foreach (string statement in TSql.Split(sql))
            {
                bool not;
                string query, then;
                if (TSql.IfExists(statement, out not, out query, out then))
                {
                    if (Table(conn, tran, query).Rows.Count > 0 != not)
                        count += Exec(conn, tran, then);
                    continue;
                }
                using (SqliteCommand cmd = Command(conn, tran, TSql.Translate(statement)))
                    count += Math.Max(0, cmd.ExecuteNonQuery());
            }
            return count;
        }

        private static DataTable Table(SqliteConnection conn, SqliteTransaction tran, string sql)
        {
            DataTable dt = new DataTable();
            using (SqliteCommand cmd = Command(conn, tran, TSql.Translate(sql)))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(Array.ConvertAll(values, Whole));
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    Type type = null;
                    foreach (object[] values in rows)
                    {
                        if (values[i] is DBNull)
                            continue;
                        type = type == null || type == values[i].GetType() ? values[i].GetType() : typeof(object);
                    }
                    dt.Columns.Add(reader.GetName(i), type ?? typeof(object));
                }
                foreach (object[] values in rows)
                    dt.Rows.Add(values);
            }
            return dt;
        }

        /// <summary>
        /// SQLite gives Int64 for count(0), isnull(x,0) and the like, where SQL Server gives int
        /// </summary>
        private static object Whole(object value)
        {
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }
    }

    /// <summary>
    /// Turns the T-SQL that U8's code sends into SQLite
    /// </summary>
    internal static class TSql
    {
        private const RegexOptions I = RegexOptions.IgnoreCase;

        public static IEnumerable<string> Split(string batch)
        {
            batch = Regex.Replace(batch, @"^\s*--.*$", "", RegexOptions.Multiline);
            int start = 0;
            bool quoted = false;
            for (int i = 0; i <= batch.Length; i++)
            {
                if (i < batch.Length && batch[i] == '\'')
                    quoted = !quoted;
                if (i == batch.Length || (batch[i] == ';' && !quoted))
                {
                    string statement = batch.Substring(start, i - start).Trim();
                    if (statement.Length > 0)
                        yield return statement;
                    start = i + 1;
                }
            }
        }

        /// <summary>
        /// if [not] exists(query) statement
        /// </summary>
        public static bool IfExists(string statement, out bool not, out string query, out string then)
        {
            Match m = Regex.Match(statement, @"^\s*if\s+(not\s+)?exists\s*\(", I);
            not = m.Groups[1].Success;
            query = then = null;
            if (!m.Success)
                return false;
            int depth = 1, i = m.Length;
            bool quoted = false;
            for (; depth > 0; i++)
            {
                if (statement[i] == '\'')
                    quoted = !quoted;
                else if (!quoted)
                    depth += statement[i] == '(' ? 1 : statement[i] == ')' ? -1 : 0;
            }
            query = statement.Substring(m.Length, i - 1 - m.Length);
            then = statement.Substring(i);
            return true;
        }

        public static string Translate(string sql)
        {
            List<string> literals = new List<string>();
            string code = Regex.Replace(sql, "'(?:[^']|'')*'", m =>
            {
                literals.Add(m.Value);
                return "\u0001" + (literals.Count - 1) + "\u0002";
            });
            code = Regex.Replace(code, @"\bisnull\s*\(", "ifnull(", I);
            code = Regex.Replace(code, @"\b(right|left)\s*\(", "$1str(", I);
            code = Regex.Replace(code, @"\bconvert\s*\(\s*(\w+(\s*\(\s*\d+\s*\))?)\s*,", "convert('$1',", I);
            code = Regex.Replace(code, @"\+(?!\s*\d)", "||");
            Match top = Regex.Match(code, @"^\s*select\s+top\s+(\d+)\s", I);
            if (top.Success)
                code = "select " + code.Substring(top.Length) + " limit " + top.Groups[1].Value;
            code = Regex.Replace(code, @"^\s*select\s+(.*?)\s+into\s+(\w+)\s+from\b", "create table $2 as select $1 from", I | RegexOptions.Singleline);
            code = Regex.Replace(code, @"^\s*delete\s+(?!from\b)", "delete from ", I);
            if (Regex.IsMatch(code, @"^\s*create\s+table\s+\w+\s*\(", I))
                code = Regex.Replace(code, @"\bn?(var)?char\s*\(\s*\d+\s*\)", "$0 collate nocase", I);
            return Regex.Replace(code, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }
    }

    [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class LenFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[0] is DBNull ? args[0] : args[0].ToString().TrimEnd(' ').Length;
        }
    }

    [SqliteFunction(Name = "rightstr", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class RightFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull)
                return args[0];
            string text = args[0].ToString();
            return text.Substring(Math.Max(0, text.Length - Math.Max(0, Convert.ToInt32(args[1]))));
        }
    }

    [SqliteFunction(Name = "leftstr", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class LeftFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull)
                return args[0];
            string text = args[0].ToString();
            return text.Substring(0, Math.Min(text.Length, Math.Max(0, Convert.ToInt32(args[1]))));
        }
    }

    [SqliteFunction(Name = "charindex", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class CharIndexFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[1] is DBNull)
                return DBNull.Value;
            return args[1].ToString().IndexOf(args[0].ToString(), StringComparison.OrdinalIgnoreCase) + 1;
        }
    }

    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class GetDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    /// <summary>
    /// convert(type, value[, style]) for the whole-number and text types
    /// </summary>
    [SqliteFunction(Name = "convert", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class ConvertFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string type = args[0].ToString().ToLower();
            if (args[1] is DBNull)
                return args[1];
            string text = args[1].ToString().Trim();
            if (type.Contains("int"))
                return text.Length == 0 ? 0L : long.Parse(text);
            Match size = Regex.Match(type, @"\d+");
            return size.Success && text.Length > int.Parse(size.Value) ? text.Substring(0, int.Parse(size.Value)) : text;
        }
    }
}
