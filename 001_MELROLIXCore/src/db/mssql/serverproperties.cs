/*
 * Reads single SQL Server instance properties on demand. Each public static method sends a small
 * batch that calls SERVERPROPERTY with a fixed property name. It fills a DataSet through a
 * SqlDataAdapter built from the caller's connection string and returns the first cell of the first
 * row as text. The only state the methods share is main.sError, which receives the message of any
 * exception caught on the client side; the method then returns null. No call order is required,
 * because each call opens its own connection through its own adapter and does not depend on the
 * others.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MELROLIX.Core.db.mssql
{
    /// <summary>
    /// Holds no fields, so concurrent calls to different getters do not interfere except through
    /// the shared main.sError.
    /// </summary>
    public class serverproperties
    {
        /// <summary>
        /// There are three possible outcomes: the property text, an empty string when
        /// SERVERPROPERTY yields NULL (DBNull.ToString() gives an empty string), or null when the
        /// catch below handles a failure. Callers can tell "unknown to the server" apart from
        /// "query failed" by checking for null first.
        /// </summary>
        public static string getBuildClrVersion(string connectionstring)
        {
            try
            {
                // The TRY/CATCH wrapper gives one result set of one row and one column in both
                // branches. If the SELECT raises an error on the server, the CATCH branch still
                // returns a single NULL cell, so the indexing after Fill finds a row instead of
                // throwing.
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'BuildClrVersion')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                // Given only a connection string, the adapter creates its own SqlConnection. Fill
                // opens it and closes it again because it was closed beforehand, so no connection
                // stays open between calls.
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                // Fill places the single result set in Tables[0]; the DataSet name "Script" plays
                // no part in the lookup.
                adapter.Fill(ds);
                // Column 0 is read by position, so the "date" alias in the CATCH branch has no
                // effect in this class.
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                // main.sError is written only on failure and is never cleared on success, so it
                // can still hold a message from an earlier call. Test the return value for null
                // rather than relying on sError alone.
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the name of the server's default collation. The sql_variant cell arrives as a
        /// .NET string, and ToString returns it unchanged.
        /// </summary>
        public static string getCollation(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'Collation')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                // Both batch branches produce Rows[0], so an index error here would only come from
                // an unexpectedly empty result, which the catch below also turns into null.
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The collation ID comes back as an integer, so ToString yields its decimal digits. A
        /// caller that needs a number must parse the string, and an empty string from a NULL value
        /// makes int.Parse throw.
        /// </summary>
        public static string getCollationID(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'CollationID')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the comparison style as the decimal text of an integer; interpreting its bits is
        /// left to the caller.
        /// </summary>
        public static string getComparisonStyle(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ComparisonStyle')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the NetBIOS name of the machine the instance is currently running on. On a
        /// failover cluster this can differ from getMachineName, since the active node can change.
        /// </summary>
        public static string getComputerNamePhysicalNetBIOS(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ComputerNamePhysicalNetBIOS')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                // A malformed connection string is rejected while the adapter builds its
                // SqlConnection, whereas network and login failures surface in Fill. Both end up
                // in the catch, giving null.
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the edition as descriptive text. getEditionID and getEngineEdition return
        /// numeric values for related information, each in its own round trip.
        /// </summary>
        public static string getEdition(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'Edition')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The edition ID is a bigint and can be negative, so ToString may produce a leading minus
        /// sign. Parse it as long rather than int when a number is needed.
        /// </summary>
        public static string getEditionID(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'EditionID')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The engine edition is a small integer returned as text. Compare it as a string or parse
        /// it first, since the method never returns an int.
        /// </summary>
        public static string getEngineEdition(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'EngineEdition')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// For a default instance SERVERPROPERTY returns NULL, which arrives here as an empty
        /// string, not null. Only a named instance yields a non-empty result.
        /// </summary>
        public static string getInstanceName(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'InstanceName')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Yields "1", "0" or an empty string when the server reports NULL. A caller mapping this
        /// to bool has to handle all three, plus null for failure.
        /// </summary>
        public static string getIsClustered(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'IsClustered')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// bool.Parse rejects "1" and "0", so convert this result by comparing the string, for
        /// example result == "1".
        /// </summary>
        public static string getIsFullTextInstalled(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'IsFullTextInstalled')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The value describes whether the server accepts only Windows authentication. It is read
        /// through a connection that has already logged in with the caller's connection string.
        /// </summary>
        public static string getIsIntegratedSecurityOnly(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'IsIntegratedSecurityOnly')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Each call needs a fresh login, so this value can only be read when the server admits the
        /// new connection. Otherwise the catch returns null instead of a flag.
        /// </summary>
        public static string getIsSingleUser(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'IsSingleUser')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The locale ID of the collation arrives as decimal digits. After int.Parse it can be
        /// passed to the CultureInfo(int) constructor if a culture object is needed.
        /// </summary>
        public static string getLCID(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'LCID')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the license type as text. An empty string means the server reported NULL for
        /// this property on this instance.
        /// </summary>
        public static string getLicenseType(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'LicenseType')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the computer name without any instance part. getServername adds the instance
        /// name for named instances, so the two differ only in that case.
        /// </summary>
        public static string getMachineName(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'MachineName')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// An empty string here means the server returned NULL for the license count. A null return
        /// means the query itself failed and main.sError holds the reason.
        /// </summary>
        public static string getNumLicenses(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'NumLicenses')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The process ID identifies the server's service process on the server host, not any
        /// process on the machine running this code.
        /// </summary>
        public static string getProcessID(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ProcessID')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The version is dotted numeric text. To order versions, split it on '.' and compare the
        /// parts as integers, since plain string order puts "9" after "10".
        /// </summary>
        public static string getProductVersion(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ProductVersion')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The release level is short text that is separate from the numeric version, so reading
        /// both costs two connections and two round trips.
        /// </summary>
        public static string getProductLevel(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ProductLevel')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The value is a datetime, so ToString formats it with the current thread culture. The
        /// same instant can produce different text on differently configured clients, and parsing
        /// it back must use the same culture.
        /// </summary>
        public static string getResourceLastUpdateDateTime(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ResourceLastUpdateDateTime')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the resource database version as dotted text, read independently of
        /// getProductVersion.
        /// </summary>
        public static string getResourceVersion(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ResourceVersion')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// For a named instance the result is the machine name and the instance name joined by a
        /// backslash; for a default instance it matches getMachineName.
        /// </summary>
        public static string getServername(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'ServerName')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The character set ID arrives as a small integer rendered in decimal digits.
        /// getSqlCharSetName reads the matching name in a separate round trip.
        /// </summary>
        public static string getSqlCharSet(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'SqlCharSet')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The character set name is text. Because it is read in a separate call, it is not
        /// guaranteed to come from the same moment as getSqlCharSet.
        /// </summary>
        public static string getSqlCharSetName(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'SqlCharSetName')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// The sort order ID is returned as decimal digits. Pair it with getSqlSortOrderName for a
        /// readable form.
        /// </summary>
        public static string getSqlSortOrder(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'SqlSortOrder')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the sort order name as text. An empty string signals a NULL from the server
        /// rather than a failed query.
        /// </summary>
        public static string getSqlSortOrderName(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'SqlSortOrderName')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the Windows share name used for FILESTREAM. If the server reports NULL, for
        /// example when no share is set, the result is an empty string.
        /// </summary>
        public static string getFileStreamShareName(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'FilestreamShareName')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                // The share name is returned as plain text with no path prefix added by this code.
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the FILESTREAM access level that is configured, as integer text. Compare it with
        /// getFileStreamEffectiveLevel to see whether that setting is in force yet.
        /// </summary>
        public static string getFileStreamConfiguredLevel(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'FilestreamConfiguredLevel')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns the FILESTREAM access level currently in effect, as integer text. It can differ
        /// from the configured level, and the comparison is only meaningful when neither call
        /// returned null.
        /// </summary>
        public static string getFileStreamEffectiveLevel(string connectionstring)
        {
            try
            {
                string sql = "begin try\r\n" +
                                                "select SERVERPROPERTY(N'FilestreamEffectiveLevel')\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                // Like the other getters, this returns the raw text of cell [0][0]. No mapping to
                // a level name is done here.
                return ds.Tables[0].Rows[0][0].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
    }
}
