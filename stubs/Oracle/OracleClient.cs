// Replacement for Oracle's ODP.NET client (Oracle.ManagedDataAccess.Client), which no registry
// here serves for net48, with no Oracle server to talk to. It holds only what MELROLIX Core's
// db/oracle/query.cs calls and hands the work on to MySqlConnector, against a MariaDB server run in
// Oracle mode (stubs/Oracle/mariadb.sh): the Oracle connection string's User Id, Password and Data
// Source (HOST, PORT, and SID or SERVICE_NAME as the database) become MySqlConnector's, and the
// server's errors come back as OracleException.
using MySqlConnector;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Int32,
        Varchar2
    }

    /// <summary>
    /// Carries only the message, with the MySqlException as its inner exception. ODP.NET's Number
    /// and Errors properties are absent here.
    /// </summary>
    public sealed class OracleException : DbException
    {
        internal OracleException(MySqlException inner) : base(inner.Message, inner)
        {
        }

        internal static T Rethrow<T>(System.Func<T> work)
        {
            try
            {
                return work();
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
        }
    }

    public sealed class OracleConnection : System.IDisposable
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        private string connectionString;

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Data Source is a descriptor, (DESCRIPTION=(ADDRESS=(HOST=..)(PORT=..))(CONNECT_DATA=(SID=..))),
        /// or a host name alone; the port defaults to Oracle's 1521.
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                DbConnectionStringBuilder oracle = new DbConnectionStringBuilder { ConnectionString = value };
                string source = oracle.TryGetValue("Data Source", out object dataSource) ? dataSource.ToString() : "";
                string port = Part(source, "PORT");
                // ODP.NET accepts a Data Source in Easy Connect form such as host:1521/ORCL. Here,
                // with no '(' in it, the whole text becomes the server name, the port falls back
                // to 1521 and the database is left empty.
                MySqlConnectionStringBuilder mysql = new MySqlConnectionStringBuilder
                {
                    Server = source.Contains("(") ? Part(source, "HOST") : source.Trim(),
                    Port = port == "" ? 1521 : uint.Parse(port),
                    Database = Part(source, "SID|SERVICE_NAME"),
                    UserID = oracle.TryGetValue("User Id", out object user) ? user.ToString() : "",
                    Password = oracle.TryGetValue("Password", out object password) ? password.ToString() : ""
                };
                Inner.ConnectionString = mysql.ConnectionString;
                connectionString = value;
            }
        }

        private static string Part(string descriptor, string keys)
        {
            return Regex.Match(descriptor, @"\(\s*(?:" + keys + @")\s*=\s*([^)\s]+)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            OracleException.Rethrow(() => { Inner.Open(); return 0; });
        }

        public void Close()
        {
            Inner.Close();
        }

        public OracleCommand CreateCommand()
        {
            return new OracleCommand { Connection = this };
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    /// <summary>
    /// Unlike ODP.NET's OracleCommand, which derives from DbCommand and is disposable, this class
    /// is neither.
    /// </summary>
    public sealed class OracleCommand
    {
        internal readonly MySqlCommand Inner = new MySqlCommand();
        private OracleConnection connection;

        public OracleCommand()
        {
            Parameters = new OracleParameterCollection(Inner.Parameters);
        }

        public OracleCommand(string commandText, OracleConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OracleConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
                Inner.Connection = value?.Inner;
            }
        }

        public string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = value; }
        }

        public CommandType CommandType
        {
            get { return Inner.CommandType; }
            set { Inner.CommandType = value; }
        }

        public OracleParameterCollection Parameters { get; }

        public int ExecuteNonQuery()
        {
            return OracleException.Rethrow(() => Inner.ExecuteNonQuery());
        }

        public OracleDataReader ExecuteReader()
        {
            return new OracleDataReader(OracleException.Rethrow(() => Inner.ExecuteReader()));
        }
    }

    /// <summary>
    /// MySqlConnector matches a stored routine's parameters by their names in the database and a
    /// ReturnValue parameter by its direction.
    /// </summary>
    public sealed class OracleParameterCollection : IEnumerable
    {
        private readonly MySqlParameterCollection inner;
        private readonly List<OracleParameter> parameters = new List<OracleParameter>();

        internal OracleParameterCollection(MySqlParameterCollection inner)
        {
            this.inner = inner;
        }

        public OracleParameter this[string parameterName]
        {
            get { return parameters.Find(p => p.ParameterName == parameterName); }
        }

        /// <summary>
        /// ODP.NET binds parameters by position unless the command's BindByName is true. Here the
        /// names must match the routine's, and their order does not matter.
        /// </summary>
        public OracleParameter Add(string name, OracleDbType dbType)
        {
            OracleParameter parameter = new OracleParameter(inner.Add(name, dbType == OracleDbType.Int32 ? MySqlDbType.Int32 : MySqlDbType.VarChar));
            parameters.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, OracleDbType dbType, int size)
        {
            OracleParameter parameter = Add(name, dbType);
            parameter.Inner.Size = size;
            return parameter;
        }

        public IEnumerator GetEnumerator()
        {
            return parameters.GetEnumerator();
        }
    }

    public sealed class OracleParameter
    {
        internal readonly MySqlParameter Inner;

        internal OracleParameter(MySqlParameter inner)
        {
            Inner = inner;
        }

        public string ParameterName
        {
            get { return Inner.ParameterName; }
        }

        public object Value
        {
            get { return Inner.Value; }
            set { Inner.Value = value; }
        }

        public ParameterDirection Direction
        {
            get { return Inner.Direction; }
            set { Inner.Direction = value; }
        }
    }

    public sealed class OracleDataAdapter
    {
        public OracleDataAdapter()
        {
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand(selectCommandText, selectConnection);
        }

        public OracleDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OracleConnection(selectConnectionString))
        {
        }

        public OracleCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            return OracleException.Rethrow(() => new MySqlDataAdapter(SelectCommand.Inner).Fill(dataSet));
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return OracleException.Rethrow(() => new MySqlDataAdapter(SelectCommand.Inner).Fill(dataSet, srcTable));
        }

        public int Fill(DataTable dataTable)
        {
            return OracleException.Rethrow(() => new MySqlDataAdapter(SelectCommand.Inner).Fill(dataTable));
        }
    }

    public sealed class OracleDataReader
    {
        private readonly MySqlDataReader inner;

        internal OracleDataReader(MySqlDataReader inner)
        {
            this.inner = inner;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            return OracleException.Rethrow(() => inner.Read());
        }
    }
}
