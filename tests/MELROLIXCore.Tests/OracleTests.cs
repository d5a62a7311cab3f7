/*
 * Runs the Oracle query helpers against a local database loaded with a small ITEMS table, a log
 * table, procedures and a function. It covers connection strings, queries into DataTables and
 * DataSets, single values, error handling, and stored procedure and function calls. Every data
 * helper takes the connection string Db, built once from user, password, host, port and SID.
 */
using MELROLIX.Core;
using MELROLIX.Core.db.oracle;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace MELROLIXCore.Tests
{
    /// <summary>
    /// Against the database behind the Oracle client replacement (stubs/Oracle/mariadb.sh, started by
    /// test.sh) on 127.0.0.1:3306, with stubs/Oracle/schema.sql loaded.
    /// </summary>
    public class OracleTests
    {
        /// <summary>
        /// Built once for the class; its exact text is pinned in the first test.
        /// </summary>
        static readonly string Db = connection.Oracle_Connection_String("recorder", "recorder", "127.0.0.1", "3306", "ORCL");

        static string[] Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }

        [Fact]
        public void ConnectionStringsOpenAConnection()
        {
            Assert.Equal("User Id=recorder;Password=recorder;Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT=3306))(CONNECT_DATA=(SID=ORCL)));", Db);
            string byService = connection.Oracle_ServiceName_ConnectionString("127.0.0.1", "3306", "recorder", "recorder", "ORCL");
            // The service-name form puts SERVICE_NAME in the connect descriptor, where Db uses
            // SID.
            Assert.Contains("(SERVICE_NAME = ORCL)", byService);
            // The bool overload returns a fixed string: true gives connection.CONNECTION_STRING,
            // and false gives one with its own Data Source.
            Assert.Equal(connection.CONNECTION_STRING, connection.Oracle_ServiceName_ConnectionString(true));
            Assert.StartsWith("Data Source=myserver.server.com;", connection.Oracle_ServiceName_ConnectionString(false));

            // The helper returns a connection that the test opens itself, and using closes it
            // afterwards.
            using (OracleConnection open = query.create_oracleConnection(byService))
            {
                open.Open();
                Assert.Equal(ConnectionState.Open, open.State);
            }
        }

        [Fact]
        public void QueriesFillTablesAndSets()
        {
            Assert.Equal(new[] { "Bolt", "Nut", "Washer" }, Column(query.oracle_returnQuery(Db, "SELECT NAME FROM ITEMS ORDER BY ID"), "NAME"));
            Assert.Equal(3, query.oracle_returnAllRows(Db, "ITEMS").Rows.Count);
            DataTable columns = query.Oracle_returnQueryColumns(Db, "ITEMS", "ID, QTY");
            // Column names are uppercased before comparing, so the check does not depend on the
            // case the provider returns.
            Assert.Equal(new[] { "ID", "QTY" }, columns.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToUpperInvariant()));

            // The two-argument create_sql_script yields SELECT columns FROM table, so a WHERE and
            // ORDER BY can ride along in the table argument. NVL turns the missing quantity of the
            // third item into 0.
            DataSet set = query.oracle_returnQuery_Dataset(Db, "Stock", query.create_sql_script("NAME, NVL(QTY, 0) AS QTY", "ITEMS WHERE ID > 1 ORDER BY ID"));
            Assert.Equal(new[] { "25", "0" }, Column(set.Tables["Stock"], "QTY"));
            // The single-argument form takes a whole statement. querySingleRowColumn gives the
            // first column of the first row, or null when no row matches.
            Assert.Equal("Bolt", query.querySingleRowColumn(Db, "Stock", query.create_sql_script("SELECT NAME FROM ITEMS WHERE ID = 1")));
            Assert.Null(query.querySingleRowColumn(Db, "Stock", "SELECT NAME FROM ITEMS WHERE ID = 99"));
            Assert.Equal("SELECT ID FROM ITEMS", query.create_sql_script("ID", "ITEMS"));
        }

        [Fact]
        public void BadQueriesGiveWhatEachMethodGivesOnOracleException()
        {
            main.sError = null;
            // The first four helpers give null on a bad query and leave the message in
            // main.sError.
            Assert.Null(query.oracle_returnQuery(Db, "SELECT NAME FROM NO_SUCH_TABLE"));
            Assert.Null(query.oracle_returnAllRows(Db, "NO_SUCH_TABLE"));
            Assert.Null(query.oracle_returnQuery_Dataset(Db, "Stock", "SELEC NAME FROM ITEMS"));
            Assert.Null(query.Oracle_returnQueryColumns(Db, "ITEMS", "NO_SUCH_COLUMN"));
            Assert.Contains("NO_SUCH_COLUMN", main.sError);
            // querySingleRowColumn instead returns the error message as its result, so a caller
            // cannot detect a failure with a null check.
            Assert.Contains("NO_SUCH_TABLE", query.querySingleRowColumn(Db, "Stock", "SELECT NAME FROM NO_SUCH_TABLE"));
        }

        [Fact]
        public void StoredProceduresTakeInputsAndReturnOutputs()
        {
            // Emptying the log first lets Single below find exactly one row; a leftover row would
            // make it throw.
            query.execute_storedProcedure(Db, "CLEAR_LOG");
            // Names, values and types are parallel arrays matched by index. Values are text, so 5
            // is passed as a string for the Int32 parameter.
            query.execute_storedProcedure(Db, "LOG_ITEM", new[] { "P_NAME", "P_QTY" }, new[] { "Bolt", "5" },
                new[] { OracleDbType.Varchar2, OracleDbType.Int32 });
            DataTable log = query.oracle_returnAllRows(Db, "ITEM_LOG");
            Assert.Equal("Bolt 5", log.Rows.Cast<DataRow>().Single()["NAME"] + " " + log.Rows[0]["QTY"]);

            // Outputs come back keyed by parameter name for the Output and InputOutput entries.
            // The empty string only fills the Output slot.
            Dictionary<string, string> outputs = query.execute_storedProcedure(Db, "ITEM_STOCK",
                new[] { "P_NAME", "P_QTY", "P_NOTE" }, new[] { "Nut", "", "crate" },
                new[] { OracleDbType.Varchar2, OracleDbType.Int32, OracleDbType.Varchar2 },
                new[] { ParameterDirection.Input, ParameterDirection.Output, ParameterDirection.InputOutput });
            Assert.Equal("25", outputs["P_QTY"]);
            Assert.Equal("crate Nut", outputs["P_NOTE"]);

            // ITEMS_FROM returns a result set that is read into a DataTable; with P_MIN 2 the
            // first item is left out.
            DataTable rows = query.readFrom_StoredProcedure(Db, "ITEMS_FROM", new[] { "P_MIN" }, new[] { "2" }, new[] { OracleDbType.Int32 });
            Assert.Equal(new[] { "Nut", "Washer" }, Column(rows, "NAME"));
        }

        [Fact]
        public void FunctionsReturnTheirValue()
        {
            // The function's return value comes back as text.
            Assert.Equal("Nut x25", query.readFrom_Function(Db, "ITEM_LABEL", new[] { "P_ID" }, new[] { "2" }, new[] { OracleDbType.Int32 }));
        }
    }
}
