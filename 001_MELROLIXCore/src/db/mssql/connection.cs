using System.Data.SqlClient;

namespace MELROLIX.Core.db.mssql.connection
{
    public class sql
    {
        /// <summary>
        /// Builds a SQL Server connection string for the server and database given, with Windows
        /// authentication when integratedSecurity is true.
        /// </summary>
        public static string create_SQLconnectionString(string server, string database, bool integratedSecurity)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = database;
            builder.IntegratedSecurity = integratedSecurity;
            return builder.ConnectionString;
        }
    }
}
