// Stand-in for System.Data.SqlServerCe, the embedded database engine of the device, which cannot be had here.
// A small working replacement that hands the work on to SQLite through Mono.Data.Sqlite, with only the members
// the program calls. It accepts the statement forms of the project's SQL that SQLite spells otherwise, and reports
// column types by their declared names (nvarchar, smallint, int, float, datetime, image, ...).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum ResultSetOptions { None = 0, Updatable = 1, Scrollable = 2 }

    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public ConnectionState State { get { return Inner.State; } }
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
        public SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
        public SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(Inner.BeginTransaction()); }
    }

    public class SqlCeTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;
        internal SqlCeTransaction(SqliteTransaction inner) { Inner = inner; }
        public void Commit() { Inner.Commit(); }
        public void Rollback() { Inner.Rollback(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }
        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeCommand : IDisposable
    {
        private static readonly Regex NoLock = new Regex(@"\s+WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex DeleteWithoutFrom = new Regex(@"^\s*DELETE\s+(?!FROM\b)", RegexOptions.IgnoreCase);
        private static readonly Regex InsertWithoutInto = new Regex(@"^\s*INSERT\s+(?!INTO\b)", RegexOptions.IgnoreCase);
        private static readonly Regex ConvertToText = new Regex(@"CONVERT\s*\(\s*NVARCHAR\s*(\(\s*\d+\s*\))?\s*,\s*([^()]+)\)", RegexOptions.IgnoreCase);
        private static readonly Regex JoinStrings = new Regex(@"(?<='|\))\s*\+\s*(?=')|(?<=')\s*\+\s*(?=\w)");

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText, connection, null) { }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            CommandText = commandText;
            Connection = connection;
            Transaction = transaction;
            CommandType = CommandType.Text;
            Parameters = new List<SqlCeParameter>();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        /// <summary>
        /// This stub uses a plain list where the library has SqlCeParameterCollection, so Add
        /// returns nothing and a parameter cannot be looked up by name.
        /// </summary>
        public List<SqlCeParameter> Parameters { get; private set; }

        /// <summary>Rewrites the SQL Server CE forms that SQLite spells otherwise.</summary>
        internal static string ToSqlite(string sql)
        {
            sql = NoLock.Replace(sql, "");
            sql = DeleteWithoutFrom.Replace(sql, "DELETE FROM ");
            sql = JoinStrings.Replace(ConvertToText.Replace(sql, "CAST($2 AS TEXT)"), " || ");
            return InsertWithoutInto.Replace(sql, "INSERT INTO ");
        }

        private SqliteCommand Build()
        {
            SqliteCommand command = Connection.Inner.CreateCommand();
            command.CommandText = ToSqlite(CommandText);
            if (Transaction != null)
                command.Transaction = Transaction.Inner;
            foreach (SqlCeParameter p in Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            return command;
        }

        private T Run<T>(Func<SqliteCommand, T> work)
        {
            try
            {
                return work(Build());
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public int ExecuteNonQuery() { return Run(c => c.ExecuteNonQuery()); }
        public object ExecuteScalar() { return Run(c => c.ExecuteScalar()); }
        /// <summary>
        /// This stub returns a plain DbDataReader, while the library returns a SqlCeDataReader.
        /// </summary>
        public DbDataReader ExecuteReader() { return Run<DbDataReader>(c => c.ExecuteReader()); }

        /// <summary>CommandType.TableDirect: the table named by CommandText, opened for inserts.</summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // This stub ignores options and CommandType, always takes CommandText as a table name
            // and offers only inserts. The library runs the command by its CommandType and honors
            // Updatable and Scrollable.
            return new SqlCeResultSet(this);
        }

        /// <summary>
        /// Does nothing in this stub, unlike the library, whose Dispose releases the command's
        /// resources.
        /// </summary>
        public void Dispose() { }
    }

    public class SqlCeResultSet : IDisposable
    {
        private readonly SqlCeCommand owner;
        private readonly List<string> names = new List<string>();
        private readonly List<string> types = new List<string>();

        internal SqlCeResultSet(SqlCeCommand command)
        {
            owner = command;
            SqlCeCommand info = new SqlCeCommand("PRAGMA table_info(" + command.CommandText + ")", command.Connection, command.Transaction);
            using (DbDataReader reader = info.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(1));
                    types.Add(Regex.Replace(reader.GetString(2), @"\s*\(.*$", "").ToLowerInvariant());
                }
            }
            if (names.Count == 0)
                throw new SqlCeException("The table " + command.CommandText + " does not exist.", null);
        }

        public SqlCeUpdatableRecord CreateRecord() { return new SqlCeUpdatableRecord(names, types); }

        public void Insert(SqlCeUpdatableRecord record)
        {
            SqlCeCommand insert = new SqlCeCommand(null, owner.Connection, owner.Transaction);
            string[] marks = new string[names.Count];
            for (int i = 0; i < names.Count; i++)
            {
                marks[i] = "@c" + i;
                insert.Parameters.Add(new SqlCeParameter(marks[i], SqlDbType.Variant) { Value = record.Values[i] });
            }
            insert.CommandText = "INSERT INTO " + owner.CommandText + " ([" + string.Join("], [", names.ToArray()) + "]) VALUES (" + string.Join(", ", marks) + ")";
            insert.ExecuteNonQuery();
        }

        /// <summary>
        /// Close and Dispose do nothing in this stub; in the library they close the result set and
        /// release its resources.
        /// </summary>
        public void Close() { }
        public void Dispose() { }
    }

    public class SqlCeUpdatableRecord
    {
        private readonly List<string> names;
        private readonly List<string> types;
        internal readonly object[] Values;

        internal SqlCeUpdatableRecord(List<string> names, List<string> types)
        {
            this.names = names;
            this.types = types;
            Values = new object[names.Count];
        }

        public int FieldCount { get { return names.Count; } }
        public string GetName(int ordinal) { return names[ordinal]; }
        public string GetDataTypeName(int ordinal) { return types[ordinal]; }
        public void SetSqlString(int ordinal, string value) { Values[ordinal] = value; }
        public void SetSqlDateTime(int ordinal, DateTime value) { Values[ordinal] = value; }
        public void SetSqlDouble(int ordinal, double value) { Values[ordinal] = value; }
        public void SetSqlBinary(int ordinal, byte[] value) { Values[ordinal] = value; }
        public void SetSqlInt16(int ordinal, short value) { Values[ordinal] = value; }
        public void SetSqlInt32(int ordinal, int value) { Values[ordinal] = value; }
    }
}
