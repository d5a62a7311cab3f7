/*
 * Tests the SQL Server helpers against a local server process. The process is started with
 * sql_instance.xml and records every statement it receives, together with its parameter values, in
 * its Output list. Catalog and definition queries are checked by what comes back. DDL and DML
 * helpers are checked by the recorded statement, through Sent, and by the status left in
 * main.sMessage or main.sError, which the constructor clears before each test. Silent points at a
 * port where the tests expect connecting to fail, to cover the error paths.
 */
using MELROLIX.Core;
using MELROLIX.Core.db.mssql;
using MELROLIX.Core.db.mssql.comparison;
using SQLRecorder.Tests;
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace MELROLIXCore.Tests
{
    /// <summary>The SQL Server helpers against the stand-in of stubs/SqlServer, with sql_instance.xml.</summary>
    public class SqlTests : IClassFixture<SqlTests.Server>
    {
        /// <summary>
        /// As a class fixture, one server instance is started once and serves every test in this
        /// class.
        /// </summary>
        public class Server : StandIn
        {
            /// <summary>
            /// Passes the port the connection strings use and the instance description copied next
            /// to the test binaries.
            /// </summary>
            public Server() : base(14332, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql_instance.xml")) { }
        }

        const string Connection = "Data Source=127.0.0.1,14332;Initial Catalog=SalesDB;User ID=sa;Password=stand-in";
        /// <summary>
        /// The one-second Connect Timeout keeps the expected failure quick.
        /// </summary>
        const string Silent = "Data Source=127.0.0.1,9;Initial Catalog=SalesDB;User ID=sa;Password=stand-in;Connect Timeout=1";
        readonly Server server;

        public SqlTests(Server server)
        {
            this.server = server;
            // The status fields are static and shared, so they are cleared before each test.
            main.sError = main.sMessage = null;
        }

        /// <summary>Asserts the stand-in printed this statement as one batch.</summary>
        void Sent(string statement)
        {
            // The stand-in's output reaches the tests a moment after its answer.
            string printed = "";
            // Polls up to 40 times, 50 ms apart, about two seconds in all. The check runs before
            // the first sleep, so output already present costs no wait. Carriage returns are
            // dropped on both sides before matching.
            for (int i = 0; i < 40 && !printed.Contains(statement.Replace("\r\n", "\n")); i++, System.Threading.Thread.Sleep(50))
                lock (server.Output) printed = string.Join("\n", server.Output).Replace("\r", "");
            Assert.Contains(statement.Replace("\r\n", "\n"), printed);
        }

        static string[] Column(DataTable table, int column)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void QueriesFillDataTablesAndAFailureGivesNull()
        {
            // Column 1 is the second column, which holds the name in the customer rows.
            Assert.Equal(new[] { "Contoso", "Fabrikam" }, Column(query.SQL_returnALLRows(Connection, "dbo.Customers"), 1));
            Assert.Equal(new[] { "Seattle", "Denver" }, Column(query.SQL_returnQueryColumns(Connection, "dbo.Customers", "Name, City"), 1));
            Assert.Equal(new[] { "Contoso", "Fabrikam" }, Column(query.SQL_returnQuery(Connection, "select * from dbo.Customers"), 1));

            // A connection failure gives null rather than an exception, with the reason in
            // main.sError.
            Assert.Null(query.SQL_returnQuery(Silent, "select * from dbo.Customers"));
            Assert.False(string.IsNullOrEmpty(main.sError));
        }

        [Fact]
        public void CatalogIsRead()
        {
            Assert.Equal(new[] { "CustomerID", "Name" }, Column(query.SQL_ShowColumns(Connection, "Customers"), 0));
            Assert.Equal(new[] { "master", "SalesDB" }, Column(query.SQL_ShowDatabases(Connection), 0));
            Assert.Equal(new[] { "Customers", "Orders" }, Column(query.SQL_ShowTables(Connection), 0));
            // The first object row is skipped; only the rows after it are pinned.
            Assert.Equal(new[] { "usp_GetOrders" }, Column(query.SQL_ShowObjects(Connection), 0).Skip(1));
            Assert.Equal(new[] { "NONCLUSTERED" }, Column(query.SQL_ShowIndex(Connection, "IX_Customers_Name"), 1));
            Assert.Equal(new[] { "PK_Customers", "IX_Customers_Name" }, Column(query.SQL_ShowAllIndexes(Connection), 0));
            Assert.Equal(new[] { "3", "4" }, Column(query.SQL_ShowDatabaseColumnCounts(Connection), 1));
            Assert.Equal(4, query.SQL_ShowTableColumnCounts(Connection, "Orders").Rows.Count);
            Assert.Equal(new[] { "Customers" }, Column(query.SQL_ReadDatabaseTableSchema(Connection), 1));
            Assert.Equal(new[] { "1252", "1252" }, Column(query.SQL_ReadCollations(Connection), 2));
            Assert.Equal("L:\\SQLLogs", query.SQL_ReadServerInfo(Connection).Rows[0]["LogPath"]);
            Assert.Equal(new[] { "Latin1_General_CI_AS", "SQL_Latin1_General_CP1_CI_AS" }, query.SQL_ListCollations(Connection));
            // Each description line is the collation name, four spaces, then its description.
            Assert.Equal("Latin1_General_CI_AS    Latin1-General, case-insensitive, accent-sensitive", query.SQL_ListCollations_Descriptions(Connection)[0]);
            // The message is the one left by the last helper called.
            Assert.Equal("Collations have been listed", main.sMessage);
        }

        [Fact]
        public void DefinitionsAreRead()
        {
            Assert.Equal("CREATE PROCEDURE usp_GetOrders AS SELECT * FROM dbo.Orders", query.SQL_ReadStoredProcedure(Connection, "usp_GetOrders").Rows[0]["Definition"]);
            Assert.StartsWith("CREATE TRIGGER trg_Orders_Audit", (string)query.SQL_ReadTrigger(Connection, "trg_Orders_Audit").Rows[0]["Definition"]);
            Assert.StartsWith("CREATE FUNCTION fn_OrderTotal", (string)query.SQL_ReadFunction(Connection, "fn_OrderTotal").Rows[0]["Definition"]);
            Assert.StartsWith("CREATE VIEW vw_OpenOrders", (string)query.SQL_ReadView(Connection, "vw_OpenOrders").Rows[0]["Definition"]);
            Assert.Equal("CREATE PROCEDURE usp_GetOrders AS SELECT * FROM dbo.Orders", query.SQL_ReadStoredProcedureAsText(Connection, "usp_GetOrders"));
            Assert.StartsWith("CREATE TRIGGER trg_Orders_Audit", query.SQL_ReadTriggerAsText(Connection, "trg_Orders_Audit"));
            Assert.StartsWith("CREATE FUNCTION fn_OrderTotal", query.SQL_ReadFunctionAsText(Connection, "fn_OrderTotal"));
            Assert.StartsWith("CREATE VIEW vw_OpenOrders", query.SQL_ReadViewAsText(Connection, "vw_OpenOrders"));
            // An object the server does not hold has no definition.
            Assert.Null(query.SQL_ReadViewAsText(Connection, "vw_Missing"));
        }

        [Fact]
        public void DefinitionStatementsReachTheServer()
        {
            // Runs one helper, waits for its statement in the server output and checks the status
            // message it left. Sent matches by containment, so a fragment such as DROP TABLE is
            // enough where the full text is long.
            void Check(Action call, string statement, string message)
            {
                call();
                Sent(statement);
                Assert.Equal(message, main.sMessage);
            }
            // A closing bracket inside the name is doubled inside the brackets, so Sales]DB
            // becomes [Sales]]DB] and cannot end the identifier early. The message names the
            // server taken from the connection string's Data Source.
            Check(() => query.SQL_CreateDatabase(Connection, "Sales]DB"), "CREATE DATABASE [Sales]]DB];", "Database Sales]DB has been created on 127.0.0.1,14332 server");
            Check(() => query.SQL_DropDatabase(Connection, "SalesDB"), "DROP DATABASE [SalesDB]", "Database SalesDB has been dropped on 127.0.0.1,14332 server");
            Check(() => query.SQL_CreateTable(Connection, "Orders", "OrderID int, Amount money"), "CREATE TABLE [Orders] (OrderID int, Amount money)", "Table Orders has been created on 127.0.0.1,14332 server");
            Check(() => query.SQL_DropTable(Connection, "Orders"), "DROP TABLE", "Table Orders has been dropped on 127.0.0.1,14332 server");
            // These three helpers put the table and column text into the statement and share one
            // status message.
            Check(() => query.SQL_InsertColumns(Connection, "Orders", "Note", "nvarchar(50)"), "Alter table Orders ADD Note nvarchar(50)", "Update Successful ");
            Check(() => query.SQL_AlterColumns(Connection, "Orders", "Note", "nvarchar(100)"), "Alter table Orders ALTER COLUMN Note nvarchar(100)", "Update Successful ");
            Check(() => query.SQL_RemoveColumns(Connection, "Orders", "Note"), "Alter table Orders DROP COLUMN  Note ", "Update Successful ");
            // Three CreateIndex overloads: one with a unique flag, one with an extra WITH option
            // string, and one with an included column placed before the flag.
            Check(() => query.SQL_CreateIndex(Connection, "Orders", "IX_Amount", "Amount", true), "CREATE UNIQUE INDEX IX_Amount ON Orders (Amount)", "Index(IX_Amount) created on Orders");
            Check(() => query.SQL_CreateIndex(Connection, "Orders", "IX_Date", "OrderDate", false, "FILLFACTOR = 80"), "CREATE INDEX IX_Date ON Orders (OrderDate) WITH (FILLFACTOR = 80)", "Index(IX_Date) created on Orders");
            Check(() => query.SQL_CreateIndex(Connection, "Orders", "IX_Cust", "CustomerID", "Amount", false), "CREATE INDEX IX_Cust ON Orders (CustomerID) INCLUDE (Amount)", "Index(IX_Cust) created on Orders");
            // The recorded text ends with the statement's parameter value, here the index name
            // passed as @IndexName.
            Check(() => query.SQL_DropIndex(Connection, "Orders", "IX_Amount"), "where name = @IndexName) DROP INDEX [IX_Amount] ON [Orders]  IX_Amount", "Index(IX_Amount) Dropped on Orders");
            Check(() => query.SQL_CreatePrimaryKey(Connection, "Orders", "PK_Orders", "OrderID"), "ALTER TABLE Orders ADD CONSTRAINT PK_Orders PRIMARY KEY (OrderID)", "Primary Key (PK_Orders) has been added to tableOrders");
            Check(() => query.SQL_CreateForeignKey(Connection, "Orders", "Customers", "FK_Orders_Customers", "CustomerID", "CustomerID"), "ALTER TABLE Orders ADD CONSTRAINT FK_Orders_Customers FOREIGN KEY (CustomerID) REFERENCES Customers (CustomerID)", "Foreign Key (FK_Orders_Customers) has been added to tableOrders");
            Check(() => query.SQL_DropConstraints(Connection, "Orders", "FK_Orders_Customers"), "ALTER TABLE Orders DROP CONSTRAINT FK_Orders_Customers", "Table constraint (FK_Orders_Customers) has been dropped on Orders");
            // The parameter list and the body are joined with AS and a line break; Sent normalizes
            // the break before matching.
            Check(() => query.SQL_CreateProcedure(Connection, "usp_Top", "@n int", "SELECT TOP (@n) * FROM Orders"), "CREATE PROCEDURE usp_Top @n int  AS \r\n SELECT TOP (@n) * FROM Orders", "Procedure usp_Top has been created");
            Check(() => query.SQL_AlterProcedure(Connection, "usp_Top", "@n int", "SELECT TOP (@n) OrderID FROM Orders"), "ALTER PROCEDURE usp_Top @n int  AS \r\n SELECT TOP (@n) OrderID FROM Orders", "Procedure usp_Top has been Altered");
            Check(() => query.SQL_DropProcedure(Connection, "usp_Top"), "where name = @Name) \r\n DROP PROCEDURE [usp_Top] usp_Top", "Procedure usp_Top has been Dropped");
            Check(() => query.SQL_CreateFunction(Connection, "fn_Double", "@x int", "int", "SET @x = @x * 2"), "CREATE Function fn_Double (@x int)\r\nRETURNS int", "Function fn_Double has been created");
            Check(() => query.SQL_AlterFunction(Connection, "fn_Double", "@x int", "int", "SET @x = @x + @x"), "ALTER Function fn_Double (@x int)", "Function fn_Double has been altered");
            Check(() => query.SQL_DropFunction(Connection, "fn_Double"), "fn_Double", "Function fn_Double has been Dropped");
            Check(() => query.SQL_CreateView(Connection, "vw_Big", "SELECT * FROM Orders WHERE Amount > 100"), "CREATE VIEW vw_Big \r\nAS \r\n SELECT * FROM Orders WHERE Amount > 100", "VIEW vw_Big has been created");
            Check(() => query.SQL_AlterView(Connection, "vw_Big", "SELECT * FROM Orders"), "ALTER VIEW vw_Big \r\nAS \r\n SELECT * FROM Orders", "VIEW vw_Big has been Altered");
            Check(() => query.SQL_DropView(Connection, "vw_Big"), "vw_Big", "VIEW vw_Big has been Dropped");
            Check(() => query.SQL_CreateDataType(Connection, "Phone", "varchar(20)"), "CREATE TYPE Phone FROM varchar(20)", "Data Type has been created");
            Check(() => query.SQL_DropDataType(Connection, "Phone"), "Phone", "Data Type has been dropped");

            // An empty database name sets this error text in main.sError.
            query.SQL_CreateDatabase(Connection, "");
            Assert.Equal("Cannot Connect to an Empty String name for a database", main.sError);
        }

        [Fact]
        public void RowsAreChangedAndStatementsExecuted()
        {
            // The comma-separated values become the parameters @p0 and @p1, and the server records
            // their values after the statement.
            query.SQL_InsertRows(Connection, "Customers", "CustomerID, Name", "9, Northwind");
            Sent("INSERT INTO Customers(CustomerID, Name)values(@p0,@p1) 9 Northwind");
            Assert.Equal("Insert Successful ", main.sMessage);
            // The arguments are column, key column, key value and new value. Both values travel as
            // parameters, so the apostrophe in the new value needs no escaping.
            query.SQL_UpdateRows(Connection, "Customers", "City", "CustomerID", "9", "Coeur d'Alene");
            Sent("UPDATE Customers set City = @NewValue where CustomerID = @OldValue Coeur d'Alene 9");
            // This overload takes a raw set clause and a where condition and puts them into the
            // statement as written.
            query.SQL_UpdateRows(Connection, "Customers", "set City = 'Austin'", "CustomerID = 9");
            Sent("UPDATE Customers set City = 'Austin' where CustomerID = 9");
            Assert.Equal("Update Successful ", main.sMessage);
            query.SQL_DeleteRows(Connection, "Customers", "CustomerID", "9");
            Sent("DELETE Customers where CustomerID=@Data  9");
            query.SQL_DeleteAllRows(Connection, "Staging");
            Sent("DELETE Staging");
            query.SQL_Execute(Connection, "EXEC dbo.Cleanup @days = 30");
            Sent("EXEC dbo.Cleanup @days = 30");

            // An unreachable server leaves an error instead of the insert message.
            query.SQL_InsertRows(Silent, "Customers", "CustomerID", "10");
            Assert.False(string.IsNullOrEmpty(main.sError));

            // A statement the server refuses is an error, not a success.
            main.sError = main.sMessage = null;
            // Setting key 9 to 7 breaks the primary key. The server's refusal text becomes
            // main.sError and main.sMessage stays null, which the reset above makes checkable.
            query.SQL_UpdateRows(Connection, "Customers", "CustomerID", "CustomerID", "9", "7");
            Assert.StartsWith("Violation of PRIMARY KEY constraint", main.sError);
            Assert.Null(main.sMessage);
            main.sError = null;
            // SQL_Execute reports the same refusal for a raw statement.
            query.SQL_Execute(Connection, "UPDATE Customers set CustomerID = 7 where CustomerID = 9");
            Assert.StartsWith("Violation of PRIMARY KEY constraint", main.sError);
        }

        [Fact]
        public void StoredProceduresGetTheirParameters()
        {
            // Parameter names and values are paired by index.
            query.Execute_StoredProcedure(Connection, "usp_AddOrder", new[] { "@CustomerID", "@Note" }, new[] { "7", "rush" });
            Sent("usp_AddOrder 7 rush");
            // With SqlDbType given, values are converted to those types, so the text true is
            // recorded as 1 once it is sent as Bit.
            query.Execute_StoredProcedure(Connection, "usp_AddPayment", new[] { "@OrderID", "@Paid" }, new[] { SqlDbType.Int, SqlDbType.Bit }, new[] { "1001", "true" });
            Sent("usp_AddPayment 1001 1");
            DataTable orders = query.ReadFrom_StoredProcedure(Connection, "usp_GetCustomerOrders", new[] { "@CustomerID" }, new[] { "7" });
            Assert.Equal(new[] { "1001", "1002" }, Column(orders, 0));
        }

        [Fact]
        public void ServerPropertiesAndClock()
        {
            Assert.Equal("Enterprise Edition (64-bit)", serverproperties.getEdition(Connection));
            Assert.Equal("13.0.2164.0", serverproperties.getProductVersion(Connection));
            // A property with no value comes back as an empty string rather than null; an
            // unreachable server gives null.
            Assert.Equal("", serverproperties.getFileStreamShareName(Connection));
            Assert.Null(serverproperties.getEdition(Silent));
            // Server time comes back as text in year-month-day hour:minute:second form.
            Assert.Equal("2026-12-13 10:15:00", time.getSQLDateTime(Connection));
        }

        [Fact]
        public void VersionNames()
        {
            // The lookup keys on the version text as written, with a two-digit minor part. The
            // same version with a one-digit minor is not recognised and gives a Cannot confirm
            // message.
            Assert.Equal("3182270 Cumulative update 2 (CU2) for SQL Server 2016", versions.getVersionName("13.00.2164.0"));
            Assert.StartsWith("Cannot confirm", versions.getVersionName("13.0.2164.0"));
        }

        [Fact]
        public void TablesAreComparedAndCountedWithSqlAuthentication()
        {
            TableRows rows = new TableRows();
            // Server, database, login and password are passed separately. The result has one row
            // per compared table, with the table's name in the first column.
            DataTable differences = rows.CompareTables("127.0.0.1,14332", "SalesDB", "sa", "stand-in", "dbo.Orders", "archive.Orders");
            Assert.Equal(new[] { "dbo.Orders", "archive.Orders" }, Column(differences, 0));
            // The row count comes back as text.
            Assert.Equal("42", rows.CountTableRows("127.0.0.1,14332", "SalesDB", "sa", "stand-in", "[dbo].Orders"));

            // The name is split on dots outside brackets. A bracketed part is kept as written, and
            // a bare part is wrapped in brackets with any ] doubled, so x]y becomes [x]]y].
            rows.CountTableRows("127.0.0.1,14332", "SalesDB", "sa", "stand-in", "sales.[Order]]s].x]y");
            Sent("SELECT COUNT(*) FROM [sales].[Order]]s].[x]]y]");
            // The Connect Timeout setting passed along with the password keeps the failing
            // connection quick, and the result is null.
            Assert.Null(rows.CountTableRows("127.0.0.1,9", "SalesDB", "sa", "stand-in;Connect Timeout=1", "dbo.Orders"));
            // TableRows keeps its error in its own sError field rather than in main.sError.
            Assert.False(string.IsNullOrEmpty(rows.sError));
            Assert.Equal("Orders", new UserTable("Orders", 261575970).Name);
        }
    }
}
