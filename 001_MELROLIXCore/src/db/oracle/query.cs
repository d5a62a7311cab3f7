/*
 * Runs SQL text, stored procedures and functions against Oracle through the managed ODP.NET
 * provider and returns strings, DataTables, DataSets or dictionaries. Most query and procedure
 * methods catch failures rather than throw them: they store the message in a field of main and
 * return null or a partly filled result. querySingleRowColumn and readFrom_Function instead return
 * the message text itself. Procedure helpers take parallel arrays of names, values and types that
 * share one index. Adapter methods let Fill open and close the connection, while procedure methods
 * open it themselves and close it in finally.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace MELROLIX.Core.db.oracle
{
    //Example Queries https://docs.oracle.com/cd/E75728_01/doc.122/e76012/ODT_Examples.htm#ODPNT-GUID-22952926-17E4-42C8-B7F2-FE0F39B32E56
    public class query
    {
        /// <summary>
        /// Plain concatenation with no quoting: fields "ID, NAME" and table "EMP" give "SELECT ID,
        /// NAME FROM EMP".
        /// </summary>
        public static string create_sql_script(string fields, string table)
        {
            return "SELECT " + fields + " FROM " + table;
        }

        /// <summary>
        /// Returns the script unchanged, so callers holding a full statement can use the same name
        /// as the builder overload.
        /// </summary>
        public static string create_sql_script(string sqlScript)
        {
            return sqlScript;
        }

        /// <summary>
        /// Returns the first column of the first row as text, null when there are no rows, and the
        /// Oracle error message when the query fails.
        /// </summary>
        public static string querySingleRowColumn(string _OracleConnection, string _Namespace, string _query)
        {

            OracleConnection connection = new OracleConnection(_OracleConnection);

            DataTable dataTable = new DataTable
            {
                Namespace = _Namespace
            };

            try
            {
                OracleCommand oraCommand = new OracleCommand(_query, connection)
                {
                    CommandType = CommandType.Text
                };
                OracleDataAdapter oraDa = new OracleDataAdapter
                {
                    SelectCommand = oraCommand,
                };
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it again when done.
                oraDa.Fill(ds);
                // Only the first result set is used.
                dataTable = ds.Tables[0];



                // No row gives no value.
                return dataTable.Rows.Count > 0 ? dataTable.Rows[0][0].ToString() : null;

            }
            catch (OracleException ex)
            {
                // The message comes back in the same string as data would.
                return ex.Message.ToString();
            }
        }

        //THIS IS A .Net FRAMEWORK Query not a CORE QUERY
        public static DataSet oracle_returnQuery_Dataset(string _OracleConnection, string _Namespace, string _query)
        {
            OracleConnection connection = new OracleConnection(_OracleConnection);

            DataTable dataTable = new DataTable
            {
                Namespace = _Namespace
            };

            try
            {
                OracleCommand oraCommand = new OracleCommand(_query, connection)
                {
                    CommandType = CommandType.Text
                };
                OracleDataAdapter oraDa = new OracleDataAdapter
                {
                    SelectCommand = oraCommand,
                };
                DataSet ds = new DataSet();
                // Names the filled table after _Namespace, so "EMP" is read back as
                // ds.Tables["EMP"].
                oraDa.Fill(ds, _Namespace);
                return ds;
            }
            catch (OracleException ex)
            {
                // Callers get null and must read main.sError for the reason.
                main.sError = ex.Message.ToString();
                return null;

            }
        }

        /// <summary>
        /// Fills every row of the query into a new table; an OracleException leaves null and the
        /// message in main.sError.
        /// </summary>
        public static DataTable oracle_returnQuery(string _OracleConnection, string _query)
        {

            OracleConnection connection = new OracleConnection(_OracleConnection);

            DataTable dataTable = new DataTable
            {
            };

            try
            {
                OracleDataAdapter oraDa = new OracleDataAdapter(_query, connection);

                oraDa.Fill(dataTable);
                return dataTable;
            }
            catch (OracleException ex)
            {
                main.sError = ex.Message.ToString();
                return null;

            }
        }

        /// <summary>
        /// Selects every column of the named table: "HR.EMP" gives "select * from HR.EMP".
        /// </summary>
        public static DataTable oracle_returnAllRows(string _OracleConnection, string DatabaseTable)
        {
            OracleConnection connection = new OracleConnection(_OracleConnection);

            DataTable dataTable = new DataTable
            {
            };

            try
            {
                string oraSelectQuery = "select * from " + DatabaseTable;

                OracleDataAdapter oraDa = new OracleDataAdapter(oraSelectQuery, connection);

                oraDa.Fill(dataTable);
                return dataTable;
            }
            catch (OracleException ex)
            {
                main.sError = ex.Message.ToString();
                return null;

            }
        }

        /// <summary>
        /// Unlike the methods above, the adapter gets a connection string and builds its own
        /// connection, and any exception, not just OracleException, returns null.
        /// </summary>
        public static DataTable Oracle_returnQueryColumns(string sConnectionString, string DatabaseTable, string Columns)
        {

            try
            {
                DataTable dataTable = new DataTable
                {
                };

                // Columns "ID,NAME" and table "EMP" give "select ID,NAME from EMP".
                string oraSelectQuery = "select " + Columns + " from " + DatabaseTable;

                OracleDataAdapter oraDa = new OracleDataAdapter(oraSelectQuery, sConnectionString);

                oraDa.Fill(dataTable);
                return dataTable;
            }
            catch (Exception ex)
            {
                main.sError = ex.Message.ToString();

                return null;
            }
        }

        /// <summary>
        /// Runs a procedure that takes no parameters; a failure goes to main.getSet_Error rather
        /// than main.sError and is not rethrown.
        /// </summary>
        public static void execute_storedProcedure(string _OracleConnection,
            string ProcedureName)
        {
            {
                // Create connection to Oracle DB
                OracleConnection con = new OracleConnection(_OracleConnection);

                // Create a command object to Execute source code                                    
                OracleCommand cmd = new OracleCommand();
                cmd.Connection = con;
                cmd.CommandText = ProcedureName;
                cmd.CommandType = CommandType.StoredProcedure;

                try
                {
                    con.Open();

                    // Execute command, DataReader can also be used here
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    main.getSet_Error = ex.Message.ToString();
                }
                finally
                {
                    // Runs on success and failure alike, so the connection opened above is closed
                    // either way.
                    con.Close();
                }
                return;
            }
        }

        /// <summary>
        /// Parameters, Values and DataTypes are read with the same index up to Parameters.Length,
        /// so the last two must be at least as long or the loop throws before the try.
        /// </summary>
        public static void execute_storedProcedure(string _OracleConnection,
        string ProcedureName, string[] Parameters, string[] Values, OracleDbType[] DataTypes)
        {
            using (OracleConnection con = new OracleConnection(_OracleConnection))
            {
                // Create connection to Oracle DB  
                // Create a command object to Execute source code
                OracleCommand cmd = new OracleCommand();
                cmd.Connection = con;
                cmd.CommandText = ProcedureName;
                cmd.CommandType = CommandType.StoredProcedure;


                // Every value is sent as a string and bound with its OracleDbType; all parameters
                // keep the default Input direction.
                for (int i = 0; i < Parameters.Length; i++)
                { cmd.Parameters.Add(Parameters[i].ToString(), DataTypes[i]).Value = Values[i].ToString(); }

                try
                {
                    con.Open();

                    // Execute command, DataReader can also be used here
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    main.getSet_Error = ex.Message.ToString();
                }
                finally
                {
                    con.Close();
                }
                return;
            }
        }

        //FOR Dictionary --> KEY = PARAMETER, VALUE = DATA 
        public static Dictionary<string, string> execute_storedProcedure(string _OracleConnection,
        string ProcedureName, string[] Parameters, string[] Values, OracleDbType[] DataTypes,
        ParameterDirection[] ParameterDirections)
        {
            // Keys are parameter names and values their text after the call; on failure it also
            // holds two fixed error entries.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            using (OracleConnection con = new OracleConnection(_OracleConnection))
            {
                // Create connection to Oracle DB  
                // Create a command object to Execute source code
                OracleCommand cmd = new OracleCommand();
                cmd.Connection = con;
                cmd.CommandText = ProcedureName;
                cmd.CommandType = CommandType.StoredProcedure;


                for (int i = 0; i < Parameters.Length; i++)
                {
                    // Input parameters only get a value; others get their direction, and
                    // InputOutput ones also get their value. Output and ReturnValue start with no
                    // value.
                    if (ParameterDirections[i] == ParameterDirection.Input)
                    {
                        cmd.Parameters.Add(Parameters[i].ToString(), DataTypes[i]).Value = Values[i].ToString();
                    }
                    else
                    {
                        cmd.Parameters.Add(Parameters[i].ToString(), DataTypes[i]).Direction = ParameterDirections[i];
                        if (ParameterDirections[i] == ParameterDirection.InputOutput)
                        {
                            cmd.Parameters[Parameters[i].ToString()].Value = Values[i].ToString();
                        }
                    }

                }

                try
                {
                    con.Open();

                    // Execute command, DataReader can also be used here
                    cmd.ExecuteNonQuery();

                    // Only Output and InputOutput parameters are collected, so a ReturnValue
                    // parameter never appears in the dictionary.
                    foreach (OracleParameter param in cmd.Parameters)
                    {
                        if (param.Direction == ParameterDirection.Output || param.Direction == ParameterDirection.InputOutput)
                        {
                            dictionary.Add(param.ParameterName.ToString(), param.Value.ToString());
                        }

                    }
                }
                catch (Exception ex)
                {
                    main.getSet_Error = ex.Message.ToString();
                    // Error entries use fixed keys, so they can sit beside outputs already added
                    // if the failure happens during collection.
                    dictionary.Add("Error Received", ex.Message.ToString());
                    dictionary.Add("Error Stack", ex.StackTrace.ToString());
                }
                finally
                {
                    con.Close();
                }
                return dictionary;
            }
        }

        //NOTE: OracleParameter added to Command's Parameters auto-assigns the direction as ParameterDirection.Input.

        public static DataTable readFrom_StoredProcedure(string _OracleConnection,
        string ProcedureName, string[] Parameters, string[] Values, OracleDbType[] DataTypes)
        {
            // Fills the table from the procedure's result; on failure the table is returned empty
            // or partly filled, with the message in main.getSet_Error.
            OracleDataAdapter da = new OracleDataAdapter();
            DataTable readTable = new DataTable();

            using (OracleConnection con = new OracleConnection(_OracleConnection))
            {
                OracleCommand cmd = new OracleCommand();
                cmd.Connection = con;
                cmd.CommandText = ProcedureName;
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < Parameters.Length; i++)
                { cmd.Parameters.Add(Parameters[i].ToString(), DataTypes[i]).Value = Values[i].ToString(); }

                try
                {
                    // The connection is opened before Fill, so Fill leaves it open and finally
                    // closes it.
                    con.Open();

                    da.SelectCommand = cmd;
                    da.Fill(readTable);
                }
                catch (Exception ex)
                {
                    main.getSet_Error = ex.Message.ToString();
                }
                finally
                {
                    con.Close();
                }
                return readTable;
            }
        }

        /// <summary>
        /// Calls a function and returns its result as text, read from a Varchar2 return parameter
        /// of up to 4000 characters.
        /// </summary>
        public static string readFrom_Function(string _OracleConnection,
        string ProcedureName, string[] Parameters, string[] Values, OracleDbType[] DataTypes)
        {
            string returnValue = "";

            using (OracleConnection con = new OracleConnection(_OracleConnection))
            {
                OracleCommand cmd = new OracleCommand();
                cmd.Connection = con;
                cmd.CommandText = ProcedureName;
                cmd.CommandType = CommandType.StoredProcedure;
                // Parameters bind by position, and a function's return value comes first.
                cmd.Parameters.Add("return_value", OracleDbType.Varchar2, 4000).Direction = ParameterDirection.ReturnValue;

                for (int i = 0; i < Parameters.Length; i++)
                { cmd.Parameters.Add(Parameters[i].ToString(), DataTypes[i]).Value = Values[i].ToString(); }

                try
                {
                    con.Open();

                    cmd.ExecuteNonQuery();

                    // Read by name, so the position rule above only matters when binding, not when
                    // reading.
                    returnValue = cmd.Parameters["return_value"].Value.ToString();

                }
                catch (Exception ex)
                {
                    main.getSet_Error = ex.Message.ToString();
                    // Returns the error text in place of the function result; finally still closes
                    // the connection.
                    return main.getSet_Error;
                }
                finally
                {
                    con.Close();
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Opens a connection from connection.CONNECTION_STRING, then builds main.sMessage as the
        /// state and connection string with no separator, such as "State: OpenConnectionString:
        /// ...", followed by every MYFIELD value.
        /// </summary>
        public static void ConnectAndQuery()
        {
            string connectionString = connection.CONNECTION_STRING;

            using (OracleConnection connection =
                     new OracleConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();

                main.sMessage = "State: " + connection.State;
                main.sMessage =
                main.sMessage + "ConnectionString: " + connection.ConnectionString;

                OracleCommand command = connection.CreateCommand();
                string sql = "SELECT * FROM MYTABLE";
                command.CommandText = sql;

                OracleDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // A NULL MYFIELD makes this cast throw, and nothing in this method catches it.
                    string myField = (string)reader["MYFIELD"];
                    main.sMessage += myField;
                }
            }
        }

        /// <summary>
        /// Returns the connection unopened; the caller opens, closes and disposes it.
        /// </summary>
        public static OracleConnection create_oracleConnection(string connectionstring)
        {
            OracleConnection cn = new OracleConnection(connectionstring);

            return cn;
        }

    }
}
