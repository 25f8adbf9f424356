// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the few types and members the
// program calls, handing on to Microsoft.Data.Sqlite. The Emko.sdf file becomes an SQLite file.
// SQL CE's "SELECT TOP n" becomes SQLite's trailing "LIMIT n"; dates are stored and compared as text
// "yyyy-MM-dd HH:mm:ss"; Fill gives columns the .NET types SQL CE would give (int, float, datetime, ...).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string connectionString;
        internal SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void Open()
        {
            if (Inner == null)
                Inner = new SqliteConnection(SqliteConnectionString(connectionString, SqliteOpenMode.ReadWrite));
            if (Inner.State != ConnectionState.Open)
                Inner.Open();
        }

        public void Close()
        {
            if (Inner != null)
                Inner.Close();
        }

        public void Dispose()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
        }

        // "Data Source=C:\...\Emko.sdf;Persist Security Info=False;" -> the file's path on this machine.
        internal static string FilePath(string connectionString)
        {
            string path = null;
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim().Replace(" ", "");
                if (string.Equals(key, "DataSource", StringComparison.OrdinalIgnoreCase))
                    path = part.Substring(eq + 1).Trim().Trim('"', '\'');
            }
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("The connection string has no Data Source.");

            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(dir)) dir = AppDomain.CurrentDomain.BaseDirectory;
                path = dir.TrimEnd('\\', '/') + "\\" + path.Substring("|DataDirectory|".Length).TrimStart('\\', '/');
            }
            if (Path.DirectorySeparatorChar != '\\' && !File.Exists(path))
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            return path;
        }

        internal static string SqliteConnectionString(string connectionString, SqliteOpenMode mode)
        {
            // No pooling: as with SQL CE, the file is let go on Close.
            return new SqliteConnectionStringBuilder
            {
                DataSource = FilePath(connectionString),
                Mode = mode,
                Pooling = false
            }.ToString();
        }
    }

    public sealed class SqlCeCommand
    {
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+)TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s*",
            RegexOptions.IgnoreCase);
        private static readonly Regex Literal = new Regex(@"'([^']*)'");

        private readonly string commandText;
        private readonly SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        internal SqlCeConnection Connection
        {
            get { return connection; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = Build())
                return c.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            object value;
            using (SqliteCommand c = Build())
                value = c.ExecuteScalar();
            // SQLite gives every integer as long; SQL CE gives int for COUNT(*) and int columns.
            if (value is long)
            {
                long l = (long)value;
                if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
            }
            return value;
        }

        internal SqliteCommand Build()
        {
            if (connection == null || connection.Inner == null || connection.Inner.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            SqliteCommand c = connection.Inner.CreateCommand();
            c.CommandText = Translate(commandText);
            foreach (SqlCeParameter p in parameters.Items)
                c.Parameters.AddWithValue(p.ParameterName, p.SqliteValue());
            return c;
        }

        /// <summary>
        /// Any quoted literal that reads exactly as a date in this machine's culture is rewritten
        /// to the stored date form, even when it is meant as plain text for a text column. SQL CE
        /// keeps such a literal as written.
        /// </summary>
        private static string Translate(string sql)
        {
            Match m = Top.Match(sql);
            if (m.Success)
            {
                string n = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                sql = m.Groups[1].Value + sql.Substring(m.Length).TrimEnd().TrimEnd(';') + " LIMIT " + n;
            }
            // Dates written into the text as DateTime.ToString() (this machine's culture): the stored form.
            return Literal.Replace(sql, lit => "'" + SqlCeParameter.NormalizeDateText(lit.Groups[1].Value) + "'");
        }
    }

    public sealed class SqlCeParameter
    {
        private readonly SqlDbType? type;

        internal SqlCeParameter(string name, SqlDbType? type, object value)
        {
            ParameterName = name;
            this.type = type;
            Value = value;
        }

        public string ParameterName { get; private set; }

        public object Value { get; set; }

        internal object SqliteValue()
        {
            object v = Value;
            if (v == null || v is DBNull) return DBNull.Value;
            if (type.HasValue)
            {
                switch (type.Value)
                {
                    case SqlDbType.DateTime:
                    case SqlDbType.SmallDateTime:
                    case SqlDbType.Date:
                        v = Convert.ToDateTime(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.Int: v = Convert.ToInt32(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.BigInt: v = Convert.ToInt64(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.SmallInt: v = Convert.ToInt16(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.TinyInt: v = Convert.ToByte(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.Bit: v = Convert.ToBoolean(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.Float: v = Convert.ToDouble(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.Real: v = Convert.ToSingle(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.Decimal:
                    case SqlDbType.Money: v = Convert.ToDecimal(v, CultureInfo.CurrentCulture); break;
                    case SqlDbType.NVarChar:
                    case SqlDbType.NChar:
                    case SqlDbType.NText:
                    case SqlDbType.VarChar:
                    case SqlDbType.Char:
                    case SqlDbType.Text: v = Convert.ToString(v, CultureInfo.CurrentCulture); break;
                }
            }
            // A DateTime loses any fraction of a second here, while SQL CE's datetime keeps
            // fractions of a second.
            if (v is DateTime) return DateText((DateTime)v);
            // A string parameter that reads exactly as a date in this machine's culture is stored
            // in the date form even when it goes into a text column. SQL CE would keep the string
            // as passed.
            if (v is string) return NormalizeDateText((string)v);
            return v;
        }

        internal static string DateText(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        // A string that is exactly DateTime.ToString() in this machine's culture (as the program passes
        // dates to compare with) is turned into the stored form; any other string is left alone.
        internal static string NormalizeDateText(string s)
        {
            DateTime d;
            if (s.Length >= 8 && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                && d.ToString(CultureInfo.CurrentCulture) == s)
                return DateText(d);
            return s;
        }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, null, value));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(new SqlCeParameter(parameterName, type, null));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            // The size is ignored here, while SQL CE's Add(string, SqlDbType, int) sets the
            // parameter's Size.
            return Add(new SqlCeParameter(parameterName, type, null));
        }

        private SqlCeParameter Add(SqlCeParameter p)
        {
            Items.Add(p);
            return p;
        }
    }

    public sealed class SqlCeDataAdapter
    {
        private readonly SqlCeCommand command;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            // Like a DataAdapter, open the connection for the fill if it is closed, and close it again.
            SqlCeConnection connection = command.Connection;
            bool opened = connection != null && (connection.Inner == null || connection.Inner.State != ConnectionState.Open);
            if (opened) connection.Open();
            try
            {
                int rows = 0;
                using (SqliteCommand c = command.Build())
                using (SqliteDataReader reader = c.ExecuteReader())
                {
                    int n = reader.FieldCount;
                    var columns = new DataColumn[n];
                    var types = new Type[n];
                    for (int i = 0; i < n; i++)
                    {
                        types[i] = ClrType(reader.GetDataTypeName(i));
                        string name = reader.GetName(i);
                        columns[i] = dataTable.Columns.Contains(name)
                            ? dataTable.Columns[name]
                            : dataTable.Columns.Add(name, types[i]);
                    }
                    while (reader.Read())
                    {
                        DataRow row = dataTable.NewRow();
                        for (int i = 0; i < n; i++)
                            row[columns[i]] = Value(reader, i, types[i]);
                        dataTable.Rows.Add(row);
                        rows++;
                    }
                }
                dataTable.AcceptChanges();
                return rows;
            }
            finally
            {
                if (opened) connection.Close();
            }
        }

        // The .NET type SQL CE gives for a column of the declared type.
        private static Type ClrType(string declared)
        {
            string t = (declared ?? "").ToUpperInvariant();
            if (t == "BIGINT") return typeof(long);
            if (t == "SMALLINT") return typeof(short);
            if (t == "TINYINT") return typeof(byte);
            if (t == "BIT") return typeof(bool);
            if (t.Contains("INT")) return typeof(int);
            if (t.Contains("DATE") || t.Contains("TIME")) return typeof(DateTime);
            // A REAL column comes back as double here, whereas SQL CE gives float (System.Single)
            // for real.
            if (t == "FLOAT" || t.StartsWith("DOUBLE") || t == "REAL") return typeof(double);
            // Only the bare names match, so a declared type with precision such as NUMERIC(18,2)
            // falls through to object. SQL CE gives decimal for it.
            if (t == "MONEY" || t == "NUMERIC" || t == "DECIMAL") return typeof(decimal);
            // A uniqueidentifier column comes back as string here, where SQL CE gives Guid.
            if (t.Contains("CHAR") || t.Contains("TEXT") || t == "UNIQUEIDENTIFIER") return typeof(string);
            if (t.Contains("BINARY") || t == "IMAGE") return typeof(byte[]);
            return typeof(object);
        }

        private static object Value(SqliteDataReader reader, int i, Type type)
        {
            if (reader.IsDBNull(i)) return DBNull.Value;
            if (type == typeof(DateTime)) return reader.GetDateTime(i);
            if (type == typeof(byte[]) || type == typeof(object)) return reader.GetValue(i);
            return Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture);
        }
    }

    public sealed class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        // Makes the empty database file; as SQL CE, fails when the file is already there.
        public void CreateDatabase()
        {
            string path = SqlCeConnection.FilePath(connectionString);
            // An existing file raises IOException here, while SQL CE's CreateDatabase raises
            // SqlCeException.
            if (File.Exists(path))
                throw new IOException("The database file already exists: " + path);
            using (var c = new SqliteConnection(SqlCeConnection.SqliteConnectionString(connectionString, SqliteOpenMode.ReadWriteCreate)))
            {
                c.Open();
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA user_version = 0;";
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
