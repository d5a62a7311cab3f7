/*
 * Wraps SQL Server access in static helpers that each build a T-SQL string, run it through
 * SqlClient and report back through the shared main.sError and main.sMessage fields. Read helpers
 * fill a DataTable or DataSet through a SqlDataAdapter built from the connection string; Fill
 * opens and closes that connection itself. The catalog readers query sys views, and the AsText
 * variants return the Definition column of the first matching row. Write helpers open a
 * SqlConnection, run one or two ExecuteNonQuery calls and, for most of them, set a success note in
 * main.sMessage. Every SQL_ method catches any exception, stores its message in main.sError and
 * returns null where it has a value to return. None of them clears main.sError on success, so a
 * caller must reset it before a call to read it as that call's outcome; the stored-procedure
 * executors at the end have no catch and let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace MELROLIX.Core.db.mssql
{
    /// <summary>
    /// Holds only static members and keeps no state of its own. Results leave through return values
    /// or through the main.sError and main.sMessage fields.
    /// </summary>
    public class query
    {
        /// <summary>
        /// Returns every row and column of one table; the table name goes through
        /// comparison.TableRows.QuoteName before it is placed after FROM. On any failure the
        /// message goes to main.sError and the caller gets null rather than an empty table, so a
        /// null check separates failure from a table with zero rows.
        /// </summary>
        public static DataTable SQL_returnALLRows(string sConnectionString,
            string DatabaseTable)
        {
            try
            {
                DataTable dt = new DataTable();
                String nsSql = "select * from " + comparison.TableRows.QuoteName(DatabaseTable);
                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Columns is placed between SELECT and FROM exactly as given, so it must already be valid
        /// select-list text, for example "Id, Name" or "COUNT(*)". Only the table name is passed
        /// through QuoteName. Null with main.sError set is returned when the server rejects the
        /// text.
        /// </summary>
        public static DataTable SQL_returnQueryColumns(string sConnectionString,
            string DatabaseTable, string Columns)
        {
            try
            {
                DataTable dt = new DataTable();
                String nsSql = "select " + Columns + " from " + comparison.TableRows.QuoteName(DatabaseTable);
                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Runs any query text as given and returns its rows. Fill into a single DataTable loads
        /// only the first result set, so a batch with several SELECTs yields just the first one's
        /// rows. A statement that returns no rows gives an empty table.
        /// </summary>
        public static DataTable SQL_returnQuery(string sConnectionString, string query)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter nsda = new SqlDataAdapter(query, sConnectionString);
                nsda.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Describes each column of one table in the dbo schema, one row per column in column_id
        /// order. Each row carries key flags, type names, length, precision, scale, nullability and
        /// XML-schema details. A table in any other schema, or an unknown name, gives an empty
        /// table rather than null.
        /// </summary>
        public static DataTable SQL_ShowColumns(string sConnectionString,
            string TableName)
        {
            try
            {
                DataTable dt = new DataTable();
                // Length divides max_length by two for nchar and nvarchar because the catalog
                // stores their size in bytes at two bytes per character: nvarchar(50) is stored as
                // 100 and reported as 50, while -1 for a MAX column stays -1. InPrimaryKey is 1
                // when the column is a key column of the primary-key index. IsForeignKey is 1 when
                // any foreign key uses the column as its referencing column. XmlDocumentConstraint
                // is 2 for XML columns typed as DOCUMENT and 1 otherwise.
                String nsSql = "SELECT    clmns.name AS [Name],   'Server[@Name=' + quotename(CAST(serverproperty(N'Servername') AS sysname),'''') + ']' + '/Database[@Name=' + quotename(db_name(),'''') + ']' + '/Table[@Name=' + quotename(tbl.name,'''') + ' and @Schema=' + quotename(SCHEMA_NAME(tbl.schema_id),'''') + ']' + '/Column[@Name=' + quotename(clmns.name,'''') + ']' AS [Urn],   CAST(ISNULL(cik.index_column_id, 0) AS bit) AS [InPrimaryKey],   CAST(ISNULL((select TOP 1 1 from sys.foreign_key_columns AS colfk where colfk.parent_column_id = clmns.column_id and colfk.parent_object_id = clmns.object_id), 0) AS bit) AS [IsForeignKey],   usrt.name AS [DataType],   ISNULL(baset.name, N'') AS [SystemType],   CAST(CASE WHEN baset.name IN (N'nchar', N'nvarchar') AND clmns.max_length <> -1 THEN clmns.max_length/2 ELSE clmns.max_length END AS int) AS [Length],   CAST(clmns.precision AS int) AS [NumericPrecision],   CAST(clmns.scale AS int) AS [NumericScale],   clmns.is_nullable AS [Nullable],   clmns.is_computed AS [Computed],   ISNULL(s2clmns.name, N'') AS [XmlSchemaNamespaceSchema],   ISNULL(xscclmns.name, N'') AS [XmlSchemaNamespace],   ISNULL( (case clmns.is_xml_document when 1 then 2 else 1 end), 0) AS [XmlDocumentConstraint]   FROM   sys.tables AS tbl   INNER JOIN sys.all_columns AS clmns ON clmns.object_id=tbl.object_id   LEFT OUTER JOIN sys.indexes AS ik ON ik.object_id = clmns.object_id and 1=ik.is_primary_key   LEFT OUTER JOIN sys.index_columns AS cik ON cik.index_id = ik.index_id and cik.column_id = clmns.column_id and cik.object_id = clmns.object_id and 0 = cik.is_included_column   LEFT OUTER JOIN sys.types AS usrt ON usrt.user_type_id = clmns.user_type_id   LEFT OUTER JOIN sys.types AS baset ON baset.user_type_id = clmns.system_type_id and baset.user_type_id = baset.system_type_id   LEFT OUTER JOIN sys.xml_schema_collections AS xscclmns ON xscclmns.xml_collection_id = clmns.xml_collection_id   LEFT OUTER JOIN sys.schemas AS s2clmns ON s2clmns.schema_id = xscclmns.schema_id   WHERE   (tbl.name=@TableName and SCHEMA_NAME(tbl.schema_id)=N'dbo')   ORDER BY   clmns.column_id ASC";
                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                // The name is sent as a parameter. A null Value would leave the parameter
                // unsupplied and the command would fail, so null becomes an empty string, which
                // simply matches no table.
                nsda.SelectCommand.Parameters.AddWithValue("@TableName", TableName ?? "");
                nsda.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Lists the name, id, creation date and collation of each database in sys.databases that
        /// the login can see.
        /// </summary>
        public static DataTable SQL_ShowDatabases(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT Name, Database_ID, Create_Date,Collation_Name FROM sys.databases";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns every column of sys.tables: only tables of the database the connection string
        /// opens, across all schemas.
        /// </summary>
        public static DataTable SQL_ShowTables(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT * FROM sys.TABLES ";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Counts columns per user table (object type 'U'). Rows are grouped by table name alone.
        /// Two tables with the same name in different schemas therefore come back as one row, with
        /// their column counts added together.
        /// </summary>
        public static DataTable SQL_ShowDatabaseColumnCounts(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT OBJ.NAME,COUNT(*) as [ColumnCounts] \r\nFROM SYS.COLUMNS COL,SYS.OBJECTS OBJ \r\nWHERE OBJ.OBJECT_iD = COL.OBJECT_ID \r\nAND TYPE = 'U'\r\nGROUP BY OBJ.NAME";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns one sys.columns row per column of the named table rather than a single count, so
        /// the count is the result's Rows.Count. OBJECT_ID accepts a one-part or schema-qualified
        /// name. It yields NULL for an unknown name, which gives zero rows.
        /// </summary>
        public static DataTable SQL_ShowTableColumnCounts(string sConnectionString, string Table)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT * FROM SYS.COLUMNS \r\nWHERE OBJECT_ID = OBJECT_ID(@Table)";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@Table", Table ?? "");
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns every row and column of sys.objects for the current database: tables, views,
        /// procedures, constraints and all other object kinds alike.
        /// </summary>
        public static DataTable SQL_ShowObjects(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT * FROM sys.objects ";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Matches on index name only. Index names are unique only within a table, so the same name
        /// on two tables gives two rows, and no match gives an empty table.
        /// </summary>
        public static DataTable SQL_ShowIndex(string sConnectionString, string sIndexName)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "Select * from sys.indexes where name = @IndexName";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@IndexName", sIndexName ?? "");
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns all of sys.indexes, including the index_id 0 rows that stand for heaps and have
        /// a NULL name.
        /// </summary>
        public static DataTable SQL_ShowAllIndexes(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "Select * from sys.indexes";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Looks up a procedure's source by name alone, in any schema. The type filter takes SQL
        /// procedures (P), replication-filter procedures (RF) and CLR procedures (PC). Definition
        /// holds the stored CREATE text from sys.sql_modules, falling back to
        /// sys.system_sql_modules for system objects. A CLR procedure has neither, so its
        /// Definition is NULL. The constant NULL [text] column makes Definition the second column,
        /// index 1, which the AsText variants read by position.
        /// </summary>
        public static DataTable SQL_ReadStoredProcedure(string sConnectionString, string sProcedureName)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'P' OR sp.type = N'RF' OR sp.type='PC')and(sp.name=@ProcedureName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@ProcedureName", sProcedureName ?? "");
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Same lookup as SQL_ReadStoredProcedure, restricted to SQL triggers (type TR). A trigger
        /// name present in several schemas returns several rows.
        /// </summary>
        public static DataTable SQL_ReadTrigger(string sConnectionString,string sTriggerName)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'TR')and(sp.name=@TriggerName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@TriggerName", sTriggerName ?? "");
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Same lookup, restricted to scalar (FN), multi-statement table-valued (TF) and inline
        /// table-valued (IF) SQL functions. CLR functions fall outside this filter and are not
        /// matched.
        /// </summary>
        public static DataTable SQL_ReadFunction(string sConnectionString,string sFunctionName)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'FN' OR sp.type = N'TF' OR sp.type = N'IF' )and(sp.name=@FunctionName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@FunctionName", sFunctionName ?? "");
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Same lookup, restricted to views (V). A view's Definition is its full CREATE VIEW text.
        /// </summary>
        public static DataTable SQL_ReadView(string sConnectionString,string sViewName)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'V')and(sp.name=@ViewName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@ViewName", sViewName ?? "");
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Lists user tables with schema, name, creation date and a Urn path, ordered by schema
        /// then name. A table counts as a system object, and is left out, when it ships with the
        /// server (is_ms_shipped) or carries the object-level extended property
        /// microsoft_database_tools_support. The WHERE clause repeats the IsSystemObject expression
        /// and keeps rows where it is 0, so that column is always 0 in the result.
        /// </summary>
        public static DataTable SQL_ReadDatabaseTableSchema(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT 'Server[@Name=' + quotename(CAST(serverproperty(N'Servername') AS sysname),'''') + ']' + '/Database[@Name=' + quotename(db_name(),'''') + ']' + \r\n'/Table[@Name=' + quotename(tbl.name,'''') + ' and @Schema=' + quotename(SCHEMA_NAME(tbl.schema_id),'''') + ']' AS [Urn],\r\ntbl.name AS [Name],\r\nSCHEMA_NAME(tbl.schema_id) AS [Schema],\r\nCAST(\r\n case \r\nwhen tbl.is_ms_shipped = 1 then 1\r\nwhen (\r\nselect \r\nmajor_id \r\nfrom \r\nsys.extended_properties \r\n        where \r\nmajor_id = tbl.object_id and \r\nminor_id = 0 and \r\nclass = 1 and \r\nname = N'microsoft_database_tools_support') \r\nis not null then 1\r\nelse 0\r\nend  \r\n AS bit) AS [IsSystemObject],\r\ntbl.create_date AS [CreateDate]\r\nFROM\r\nsys.tables AS tbl\r\nWHERE\r\n(CAST(\r\ncase \r\nwhen tbl.is_ms_shipped = 1 then 1\r\nwhen (\r\n select \r\n   major_id \r\n from \r\n     sys.extended_properties \r\n where \r\n    major_id = tbl.object_id and \r\n   minor_id = 0 and \r\n   class = 1 and \r\n   name = N'microsoft_database_tools_support') \r\nis not null then 1\r\n else 0\r\nend         \r\nAS bit)=0)\r\nORDER BY\r\n[Schema] ASC,[Name] ASC";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns every collation the server offers from sys.fn_helpcollations, with code page,
        /// locale id and comparison style from COLLATIONPROPERTY, ordered by name. The column order
        /// is Urn, Name, CodePage, LocaleID, ComparisonStyle, Description. The two list methods
        /// below run the same query and read Name at index 1 and Description at index 5.
        /// </summary>
        public static DataTable SQL_ReadCollations(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                String nsSql = "SELECT 'Server[@Name=' + quotename(CAST(serverproperty(N'Servername') AS sysname),'''') + ']' + '/Collation[@Name=' + quotename(cl.name,'''') + ']' AS \r\n[Urn],\r\ncl.name AS [Name],\r\nCAST(COLLATIONPROPERTY(name, 'CodePage') AS int) AS [CodePage],\r\nCAST(COLLATIONPROPERTY(name, 'LCID') AS int) AS [LocaleID],\r\nCAST(COLLATIONPROPERTY(name, 'ComparisonStyle') AS int) AS [ComparisonStyle],\r\ncl.description AS [Description]\r\nFROM\r\nsys.fn_helpcollations() cl\r\nORDER BY\r\n[Name] ASC";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns one row of instance facts: case sensitivity, full-text install state, master
        /// data, log and error-log directories, root directory, version, machine name, edition,
        /// product level, clustering, single-user mode, engine edition and server collation.
        /// </summary>
        public static DataTable SQL_ReadServerInfo(string sConnectionString)
        {
            try
            {
                DataTable dt_ret = new DataTable();
                // The batch reads the startup arguments stored in the registry as SqlArg0, SqlArg1
                // and so on through xp_instance_regread. @Param is seeded with a non-null value so
                // the loop runs at least once, and the loop stops at the first missing value. An
                // argument starting -d, -l or -e has its two-letter prefix removed and is cut at
                // the last backslash to keep the directory: "-dC:\Data\master.mdf" becomes
                // "C:\Data\master.mdf", the reversed text finds the backslash 11 from the end, and
                // the first 18 - 11 = 7 characters give "C:\Data". IsCaseSensitive compares 'a'
                // with 'A' under the current database's default collation.
                String nsSql = " \r\ndeclare @RegPathParams sysname\r\ndeclare @Arg sysname\r\ndeclare @Param sysname\r\ndeclare @MasterPath nvarchar(512)\r\ndeclare @LogPath nvarchar(512)\r\ndeclare @ErrorLogPath nvarchar(512)\r\ndeclare @n int\r\nselect @n=0\r\nselect @RegPathParams=N'Software\\Microsoft\\MSSQLServer\\MSSQLServer'+'\\Parameters'\r\nselect @Param='dummy'\r\nwhile(not @Param is null)\r\nbegin\r\n\tselect @Param=null\r\n\tselect @Arg='SqlArg'+convert(nvarchar,@n)\r\n\texec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', @RegPathParams, @Arg, @Param OUTPUT\r\n\tif(@Param like '-d%')\r\n\tbegin\r\n\t\tselect @Param=substring(@Param, 3, 255)\r\n\t\tselect @MasterPath=substring(@Param, 1, len(@Param) - charindex('\\', reverse(@Param)))\r\n\tend\r\n\telse if(@Param like '-l%')\r\n\tbegin\r\n\t\tselect @Param=substring(@Param, 3, 255)\r\n\t\tselect @LogPath=substring(@Param, 1, len(@Param) - charindex('\\', reverse(@Param)))\r\n\tend\r\n\telse if(@Param like '-e%')\r\n\tbegin\r\n\t\tselect @Param=substring(@Param, 3, 255)\r\n\t\tselect @ErrorLogPath=substring(@Param, 1, len(@Param) - charindex('\\', reverse(@Param)))\r\n\tend\r\n\t\r\n\tselect @n=@n+1\r\nend\r\ndeclare @SmoRoot nvarchar(512)\r\nexec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'SOFTWARE\\Microsoft\\MSSQLServer\\Setup', N'SQLPath', \r\n@SmoRoot OUTPUT\r\nSELECT\r\nCAST(case when 'a' <> 'A' then 1 else 0 end AS bit) AS [IsCaseSensitive],\r\nCAST(FULLTEXTSERVICEPROPERTY('IsFullTextInstalled') AS bit) AS [IsFullTextInstalled],\r\n@LogPath AS [MasterDBLogPath],\r\n@MasterPath AS [MasterDBPath],\r\n@ErrorLogPath AS [ErrorLogPath],\r\n@@MAX_PRECISION AS [MaxPrecision],\r\n@SmoRoot AS [RootDirectory],\r\nSERVERPROPERTY(N'ProductVersion') AS [VersionString],\r\nCAST(SERVERPROPERTY(N'MachineName') AS sysname) AS [NetName],\r\nCAST(SERVERPROPERTY(N'Edition') AS sysname) AS [Edition],\r\nCAST(SERVERPROPERTY(N'ProductLevel') AS sysname) AS [ProductLevel],\r\nCAST(SERVERPROPERTY('IsClustered') AS bit) AS [IsClustered],\r\nCAST(SERVERPROPERTY('IsSingleUser') AS bit) AS [IsSingleUser],\r\nCAST(SERVERPROPERTY('EngineEdition') AS int) AS [EngineEdition],\r\nconvert(sysname, serverproperty(N'collation')) AS [Collation]\r\n";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.Fill(dt_ret);
                return dt_ret;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns a procedure's source as a string, taken from column 1 (Definition) of the first
        /// matching row; when several schemas hold the name, the other rows are ignored. No match
        /// makes Rows[0] throw, and the catch turns that into null with the message in main.sError.
        /// A CLR procedure's NULL Definition comes back as an empty string, since DBNull converts
        /// to "" through ToString.
        /// </summary>
        public static string SQL_ReadStoredProcedureAsText(string sConnectionString, string sProcedureName)
        {
            try
            {
                string ret_Script = "";
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'P' OR sp.type = N'RF' OR sp.type='PC')and(sp.name=@ProcedureName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@ProcedureName", sProcedureName ?? "");
                DataSet ds = new DataSet("Script");
                nsda.Fill(ds);
                ret_Script = ds.Tables[0].Rows[0][1].ToString();
                return ret_Script;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Trigger counterpart of SQL_ReadStoredProcedureAsText, with the same first-row,
        /// null-on-no-match and empty-on-NULL behaviour.
        /// </summary>
        public static string SQL_ReadTriggerAsText(string sConnectionString,string sTriggerName)
        {
            try
            {
                string ret_Script = "";
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'TR' )and(sp.name=@TriggerName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@TriggerName", sTriggerName ?? "");
                DataSet ds = new DataSet("Script");
                nsda.Fill(ds);
                ret_Script = ds.Tables[0].Rows[0][1].ToString();
                return ret_Script;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Function counterpart of SQL_ReadStoredProcedureAsText, matching FN, TF and IF objects as
        /// SQL_ReadFunction does.
        /// </summary>
        public static string SQL_ReadFunctionAsText(string sConnectionString,string sFunctionName)
        {
            try
            {
                string ret_Script = "";
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'FN' OR sp.type = N'TF' OR sp.type = N'IF' )and(sp.name=@FunctionName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@FunctionName", sFunctionName ?? "");
                DataSet ds = new DataSet("Script");
                nsda.Fill(ds);
                ret_Script = ds.Tables[0].Rows[0][1].ToString();
                return ret_Script;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// View counterpart of SQL_ReadStoredProcedureAsText. The returned text is the whole CREATE
        /// VIEW statement as stored in the catalog.
        /// </summary>
        public static string SQL_ReadViewAsText(string sConnectionString,string sViewName)
        {
            try
            {
                string ret_Script = "";
                String nsSql = "SELECT\r\nNULL AS [text],\r\nISNULL(smsp.definition, ssmsp.definition) AS [Definition]\r\nFROM\r\nsys.all_objects AS sp\r\nLEFT OUTER JOIN sys.sql_modules AS smsp ON smsp.object_id = sp.object_id\r\nLEFT OUTER JOIN sys.system_sql_modules AS ssmsp ON ssmsp.object_id = sp.object_id\r\nWHERE\r\n(sp.type = N'V'  )and(sp.name=@ViewName )";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                nsda.SelectCommand.Parameters.AddWithValue("@ViewName", sViewName ?? "");
                DataSet ds = new DataSet("Script");
                nsda.Fill(ds);
                ret_Script = ds.Tables[0].Rows[0][1].ToString();
                return ret_Script;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Creates a database, with the name bracket-quoted by QuoteIdentifier so names with spaces
        /// or ] are accepted. An empty connection string or name sets main.sError and runs nothing;
        /// when both are empty, the database-name message is written second and is the one left. A
        /// null argument passes these checks and fails later inside the try, which also ends in
        /// main.sError.
        /// </summary>
        public static void SQL_CreateDatabase(string sConnectionString, string sDatabaseName)
        {
            try
            {
                if ((sConnectionString == "") || (sDatabaseName == ""))
                {
                    if (sConnectionString == "")
                    {
                        main.sError = "Cannot Connect to an Empty String";
                    }
                    if (sDatabaseName == "")
                    {
                        main.sError = "Cannot Connect to an Empty String name for a database";
                    }
                }
                else
                {
                    using (SqlConnection cn = new SqlConnection(sConnectionString))
                    {
                        // The statement carries no file or option clauses, so the server creates
                        // the database from the model database with default file locations.
                        SqlCommand cmd = new SqlCommand(
                           "CREATE DATABASE " + QuoteIdentifier(sDatabaseName) + ";",
                           cn);
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        // cn.DataSource is the server named in the connection string; it is used
                        // only in the success text.
                        main.sMessage = "Database " + sDatabaseName +
                            " has been created on " + cn.DataSource + " server";

                    }
                }
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return;
            }
        }
        /// <summary>
        /// Drops a database if it exists. The existence test gets the raw name as a parameter while
        /// the DROP uses the bracket-quoted form, so both refer to the same name. The drop fails
        /// while other sessions are using the database, and that error lands in main.sError.
        /// </summary>
        public static void SQL_DropDatabase(string sConnectionString, string sDatabaseName)
        {
            try
            {
                if ((sConnectionString == "") || (sDatabaseName == ""))
                {
                    if (sConnectionString == "")
                    {
                        main.sError = "Cannot Connect to an Empty String";
                    }
                    if (sDatabaseName == "")
                    {
                        main.sError = "Cannot Connect to an Empty String name for a database";
                    }
                }
                else
                {
                    using (SqlConnection cn = new SqlConnection(sConnectionString))
                    {
                        // The IF EXISTS and the DROP run as one batch. A missing database is
                        // therefore not an error, and the success message is still written
                        // although nothing was dropped.
                        SqlCommand cmd = new SqlCommand(
                           "IF EXISTS (SELECT name FROM sys.databases where name = @DatabaseName) DROP DATABASE " + QuoteIdentifier(sDatabaseName) + ";",
                                cn);
                        cmd.Parameters.AddWithValue("@DatabaseName", sDatabaseName ?? "");
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        main.sMessage = "Database " + sDatabaseName +
                            " has been dropped on " + cn.DataSource + " server";
                    }
                }
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return;
            }
        }
        /// <summary>
        /// Creates a table whose column list is sParameters, inserted between the parentheses as
        /// given, for example "Id int PRIMARY KEY, Name nvarchar(50)". The table name is
        /// bracket-quoted as a single identifier. A dotted name such as "sales.Orders" therefore
        /// becomes one name containing a dot in the default schema, not a schema-qualified name.
        /// </summary>
        public static void SQL_CreateTable(string sConnectionString, string TableName, string sParameters)
        {
            try
            {
                if ((sConnectionString == "") || (TableName == ""))
                {
                    if (sConnectionString == "")
                    {
                        main.sError = "Cannot Connect to an Empty String";
                    }
                    if (TableName == "")
                    {
                        main.sError = "Cannot Connect to an Empty String name for a database";
                    }
                }
                else
                {
                    using (SqlConnection cn = new SqlConnection(sConnectionString))
                    {
                        SqlCommand cmd = new SqlCommand(
                           "CREATE TABLE " + QuoteIdentifier(TableName) + " (" + sParameters + ")", cn);
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        main.sMessage = "Table " + TableName +
                            " has been created on " + cn.DataSource + " server";

                    }
                }
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return;
            }
        }
        /// <summary>
        /// Drops a table if an object of that name exists. The existence check reads sys.objects
        /// without a type filter, so a view or procedure with that name also passes it, and DROP
        /// TABLE then fails into main.sError. The success message is written whenever the batch
        /// runs without error, even if nothing was dropped.
        /// </summary>
        public static void SQL_DropTable(string sConnectionString,string sTable)
        {
            try
            {
                if ((sConnectionString == "") || (sTable == ""))
                {
                    if (sConnectionString == "")
                    {
                        main.sError = "Cannot Connect to an Empty String";
                    }
                    if (sTable == "")
                    {
                        main.sError = "Cannot Connect to an Empty String name for a database";
                    }
                }
                else
                {
                    using (SqlConnection cn = new SqlConnection(sConnectionString))
                    {
                        SqlCommand cmd = new SqlCommand(
                           "IF EXISTS (SELECT name FROM sys.objects where name = @TableName) DROP TABLE " + QuoteIdentifier(sTable) + ";",
                                cn);
                        cmd.Parameters.AddWithValue("@TableName", sTable ?? "");
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        main.sMessage = "Table " + sTable +
                            " has been dropped on " + cn.DataSource + " server";
                    }
                }
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return;
            }
        }
        public static void SQL_InsertRows(string sConnectionString, string sTable,string sColumnNames, string sData)
        {
            try
            {
                // sData holds the values in column order, separated by commas; each is sent as a
                // parameter, so a value itself cannot hold a comma.
                string[] values = (sData ?? "").Split(',');
                // Example: sData "5, abc" splits to "5" and " abc", giving "values(@p0,@p1)" with
                // trimmed values "5" and "abc". The number of names in sColumnNames must equal the
                // number of pieces or the server rejects the statement. An empty or null sData
                // still yields one piece: a single empty-string @p0.
                string m_insertRows = "INSERT INTO " + sTable + "(" + sColumnNames + ")values(" + string.Join(",", values.Select((v, i) => "@p" + i)) + ")";
                using (SqlConnection nsconn = new SqlConnection(sConnectionString))
                {
                    SqlCommand nscomm = new SqlCommand();
                    nscomm.CommandType = CommandType.Text;
                    nscomm.CommandText = m_insertRows;
                    // Every parameter is sent as a string and the server converts it to the
                    // column's type. So "5" into an int column works, while "x" makes the insert
                    // fail into main.sError.
                    for (int i = 0; i < values.Length; i++)
                        nscomm.Parameters.AddWithValue("@p" + i, values[i].Trim());
                    nscomm.Connection = nsconn;
                    nsconn.Open();
                    nscomm.ExecuteNonQuery();
                    main.sMessage = "Insert Successful ";
                    nsconn.Close();
                }
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Sets sUpdateColumn to NewValue on every row where QueryColumn equals OldValue. Both
        /// values are sent as string parameters, while the table and column names are placed as
        /// given. Zero matching rows is not an error and still reports success.
        /// </summary>
        public static void SQL_UpdateRows(string sConnectionString, string sTable,string sUpdateColumn, string QueryColumn, string OldValue, string NewValue)
        {
            try
            {
                string m_statement = "UPDATE " + sTable + " set " + sUpdateColumn + " = @NewValue where " + QueryColumn + " = @OldValue";
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                // Attaching nsconn_InfoMessage routes informational messages, such as PRINT
                // output, to that handler. With FireInfoMessageEventOnUserErrors false, server
                // errors still throw and reach the catch instead of arriving as info messages.
                nsconn.InfoMessage += new SqlInfoMessageEventHandler(nsconn_InfoMessage);
                nsconn.FireInfoMessageEventOnUserErrors = false;
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Parameters.AddWithValue("@NewValue", NewValue ?? "");
                nscomm.Parameters.AddWithValue("@OldValue", OldValue ?? "");
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Update Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Runs an UPDATE from caller-built clauses. SetStatements follows the table name directly
        /// and so must include the SET keyword, while sWhereQuery follows WHERE without it.
        /// Example: "SET Price = 10" and "Id = 3" give "UPDATE t SET Price = 10 where Id = 3". No
        /// part of this statement is parameterized.
        /// </summary>
        public static void SQL_UpdateRows(string sConnectionString, string sTable, string SetStatements, string sWhereQuery)
        {
            try
            {
                string m_statement = "UPDATE " + sTable + " " + SetStatements + " where " + sWhereQuery;
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                nsconn.InfoMessage += new SqlInfoMessageEventHandler(nsconn_InfoMessage);
                nsconn.FireInfoMessageEventOnUserErrors = false;
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Update Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Deletes every row whose sColumnNames column equals sData, which is sent as a string
        /// parameter. Only one comparison is built, so a single column name is expected. Zero
        /// matching rows still counts as success.
        /// </summary>
        public static void SQL_DeleteRows(string sConnectionString, string sTable, string sColumnNames,string sData)
        {
            try
            {
                string m_statement = "DELETE " + sTable + " where " + sColumnNames + "=@Data ";
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Parameters.AddWithValue("@Data", sData ?? "");
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Insert Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Removes all rows of sTable with a DELETE that has no WHERE clause. Each row is deleted
        /// as a logged operation, and any delete triggers on the table fire.
        /// </summary>
        public static void SQL_DeleteAllRows(string sConnectionString, string sTable)
        {
            try
            {
                string m_statement = "DELETE " + sTable;
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Insert Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }

        //ALTER

        //Add Columns
        public static void SQL_InsertColumns(string sConnectionString, string sTableName, string sColumnName, string sDataType)
        {
            // Adds one column, with sColumnName and sDataType placed after ADD as given, for
            // example "Notes" and "nvarchar(200) NULL". Adding a NOT NULL column without a DEFAULT
            // fails when the table already holds rows, and that error goes to main.sError.
            try
            {
                string m_statement = "Alter table " + sTableName + " ADD " + sColumnName + " " + sDataType;
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Update Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }

        //Remove Columns
        public static void SQL_RemoveColumns(string sConnectionString, string sTableName, string sColumnName)
        {
            // Drops one column by name. The server refuses while an index, constraint or
            // schema-bound view depends on the column, and the error ends in main.sError.
            try
            {
                string m_statement = "Alter table " + sTableName + " DROP COLUMN  " + sColumnName + " ";
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Update Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }

        //Alter Columns
        public static void SQL_AlterColumns(string sConnectionString, string sTableName, string sColumnName, string sDataType)
        {
            // Changes the type or nullability of an existing column. sDataType is the full new
            // definition, for example "varchar(100) NOT NULL", and existing data must convert to
            // it or the statement fails.
            try
            {
                string m_statement = "Alter table " + sTableName + " ALTER COLUMN " + sColumnName + " " + sDataType;
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = m_statement;
                nscomm.Connection = nsconn;
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                main.sMessage = "Update Successful ";
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }

        //Create Indexes
        public static void SQL_CreateIndex(string sConnectionString, string sTableName,
                                        string sIndexName, string sIndexColumnName, bool Unique)
        {
            // Creates a plain or UNIQUE index; without the CLUSTERED keyword the server makes it
            // nonclustered. sIndexColumnName is placed inside the parentheses as given, so it may
            // be a comma-separated key list such as "LastName, FirstName". A unique index fails to
            // build when existing rows already repeat a key.
            try
            {

                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;
                if (Unique)
                {
                    nscomm.CommandText = "CREATE UNIQUE INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";
                }
                else
                {
                    nscomm.CommandText = "CREATE INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";
                }

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") created on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }


        }
        /// <summary>
        /// Same as the five-argument overload with an added WITH clause. WithParams is the option
        /// list without parentheses, for example "FILLFACTOR = 80, PAD_INDEX = ON".
        /// </summary>
        public static void SQL_CreateIndex(string sConnectionString, string sTableName,
                                        string sIndexName, string sIndexColumnName, bool Unique,string WithParams)
        {
            try
            {

                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;
                if (Unique)
                {
                    nscomm.CommandText = "CREATE UNIQUE INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ") WITH (" + WithParams + ")";
                }
                else
                {
                    nscomm.CommandText = "CREATE INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ") WITH (" + WithParams + ")";
                }

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") created on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }


        }
        /// <summary>
        /// Adds INCLUDE (NonKeyColumns), so those columns are stored at the index leaf level
        /// without being part of the key. Here the string comes before the bool, and that order is
        /// what tells this overload apart from the first one.
        /// </summary>
        public static void SQL_CreateIndex(string sConnectionString, string sTableName,
                                string sIndexName, string sIndexColumnName, string NonKeyColumns, bool Unique)
        {
            try
            {

                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;
                if (Unique)
                {
                    nscomm.CommandText = "CREATE UNIQUE INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ") INCLUDE (" + NonKeyColumns + ")";
                }
                else
                {
                    nscomm.CommandText = "CREATE INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ") INCLUDE (" + NonKeyColumns + ")";
                }

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") created on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }


        }
        /// <summary>
        /// Creates the primary XML index on an xml column. The server requires the table to already
        /// have a clustered primary key.
        /// </summary>
        public static void SQL_CreatePrimaryXMLIndex(string sConnectionString, string sTableName,
                                string sIndexName, string sIndexColumnName)
        {
            try
            {

                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nscomm.CommandText = "CREATE PRIMARY XML INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";


                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") created on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }


        }
        /// <summary>
        /// Creates a secondary XML index of the PATH kind over an xml column. sPath is placed where
        /// T-SQL expects the name of that column's primary XML index, which must already exist.
        /// </summary>
        public static void SQL_CreateSecondaryXMLIndex(string sConnectionString, string sTableName,
                                string sIndexName, string sIndexColumnName, string sPath)
        {
            try
            {

                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nscomm.CommandText = "CREATE XML INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ") USING XML INDEX " + sPath + " FOR PATH";


                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") created on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }


        }
        /// <summary>
        /// Chooses among four statements from the two flags: Unique adds UNIQUE, and Clustered
        /// picks CLUSTERED or NONCLUSTERED. A table can hold only one clustered index, so a second
        /// clustered request fails into main.sError.
        /// </summary>
        public static void SQL_CreateClusteredIndex(string sConnectionString, string sTableName,
                                string sIndexName, string sIndexColumnName, bool Unique, bool Clustered)
        {
            try
            {

                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;
                if (Unique)
                {
                    if (Clustered)
                    {
                        nscomm.CommandText = "CREATE UNIQUE CLUSTERED INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";

                    }
                    else
                    {
                        nscomm.CommandText = "CREATE UNIQUE NONCLUSTERED INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";
                    }


                }
                else
                {
                    if (Clustered)
                    {
                        nscomm.CommandText = "CREATE  CLUSTERED INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";
                    }
                    else
                    {
                        nscomm.CommandText = "CREATE  NONCLUSTERED INDEX " + sIndexName + " ON " + sTableName + " (" + sIndexColumnName + ")";
                    }

                }

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") created on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Drops an index if an index with that name exists on any table in the database; both
        /// names pass through comparison.TableRows.QuoteName in the DROP. If the name exists only
        /// on another table, the check passes and DROP INDEX fails. Indexes that back a primary key
        /// or unique constraint cannot be removed this way and need SQL_DropConstraints.
        /// </summary>
        public static void SQL_DropIndex(string sConnectionString, string sTableName,
                                   string sIndexName)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nscomm.CommandText = "IF EXISTS (SELECT name FROM sys.indexes where name = @IndexName) DROP INDEX " + comparison.TableRows.QuoteName(sIndexName) + " ON " + comparison.TableRows.QuoteName(sTableName) + " ";
                nscomm.Parameters.AddWithValue("@IndexName", sIndexName ?? "");


                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();
                main.sMessage = "Index(" + sIndexName + ") Dropped on " + sTableName;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }

        }
        /// <summary>
        /// Adds a named primary-key constraint; sColumn may list several columns for a composite
        /// key. Each of those columns must be NOT NULL, and the table may have only one primary
        /// key.
        /// </summary>
        public static void SQL_CreatePrimaryKey(string sConnectionString, string sTableName,
                                 string sConstraintName, string sColumn)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "ALTER TABLE " + sTableName + " ADD CONSTRAINT " + sConstraintName + " PRIMARY KEY (" + sColumn + ")";
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Primary Key (" + sConstraintName + ") has been added to table" + sTableName;
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }

        }
        /// <summary>
        /// Adds the constraint to sPrimaryTableName, making its sPrimaryColumn reference
        /// sForeignColumn of sForeignTableName. The first table is thus the referencing one and the
        /// second the referenced one. The referenced column must carry a primary-key or unique
        /// constraint, and existing rows are checked against the new key.
        /// </summary>
        public static void SQL_CreateForeignKey(string sConnectionString, string sPrimaryTableName,
                                string sForeignTableName, string sConstraintName, string sPrimaryColumn, string sForeignColumn)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "ALTER TABLE " + sPrimaryTableName + " ADD CONSTRAINT " + sConstraintName + " FOREIGN KEY (" + sPrimaryColumn + ") REFERENCES " + sForeignTableName + " (" + sForeignColumn + ") ";
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Foreign Key (" + sConstraintName + ") has been added to table" + sPrimaryTableName;
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }

        }
        /// <summary>
        /// Drops any named constraint on the table, whatever its kind: primary key, foreign key,
        /// unique, check or default. Dropping a primary key that other tables reference fails until
        /// those foreign keys are dropped.
        /// </summary>
        public static void SQL_DropConstraints(string sConnectionString, string sTableName,
                                string sConstraintName)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "ALTER TABLE " + sTableName + " DROP CONSTRAINT " + sConstraintName;
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Table constraint (" + sConstraintName + ") has been dropped on " + sTableName;
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }


        //procedures
        public static void SQL_CreateProcedure(string sConnectionString,
                        string sProcedureName, string sParams, string sSPQuery)
        {
            // Replaces a procedure on one open connection: the first batch drops any object with
            // that name, the second creates the procedure. sParams is the parameter list, which
            // T-SQL accepts without parentheses, for example "@id int". sSPQuery is the body that
            // follows AS.
            try
            {
                using (SqlConnection nsconn = new SqlConnection(sConnectionString))
                {

                    SqlCommand nscomm = new SqlCommand();
                    nscomm.CommandType = CommandType.Text;
                    // The existence check matches any object type. A table named like the
                    // procedure makes DROP PROCEDURE fail, and the CREATE is then never reached.
                    nscomm.CommandText = "IF EXISTS(select name from sys.objects where name = @Name) \r\n DROP PROCEDURE " + comparison.TableRows.QuoteName(sProcedureName);
                    nscomm.Parameters.AddWithValue("@Name", sProcedureName ?? "");
                    nscomm.Connection = nsconn;

                    nsconn.Open();
                    nscomm.ExecuteNonQuery();

                    // CREATE PROCEDURE must be the first statement in its batch, which is why it
                    // runs as a second ExecuteNonQuery. The @Name value from the drop step is
                    // cleared before that second batch is sent.
                    nscomm.Parameters.Clear();
                    nscomm.CommandText = "CREATE PROCEDURE " + sProcedureName + " " + sParams + "  AS \r\n " + sSPQuery + "\r\n ";
                    nscomm.ExecuteNonQuery();
                    nsconn.Close();
                }

                main.sMessage = "Procedure " + sProcedureName + " has been created";
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }

        }
        /// <summary>
        /// Changes an existing procedure in place, which keeps its permissions. An unknown name
        /// fails with the server's error in main.sError.
        /// </summary>
        public static void SQL_AlterProcedure(string sConnectionString,
                        string sProcedureName, string sParams, string sSPQuery)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nsconn.Open();

                nscomm.CommandText = "ALTER PROCEDURE " + sProcedureName + " " + sParams + "  AS \r\n " + sSPQuery + "\r\n ";
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Procedure " + sProcedureName + " has been Altered";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Drops a procedure when any object of that name exists, using the same any-type existence
        /// check as SQL_CreateProcedure.
        /// </summary>
        public static void SQL_DropProcedure(string sConnectionString, string sProcedureName)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "IF EXISTS(select name from sys.objects where name = @Name) \r\n DROP PROCEDURE " + comparison.TableRows.QuoteName(sProcedureName);
                nscomm.Parameters.AddWithValue("@Name", sProcedureName ?? "");
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Procedure " + sProcedureName + " has been Dropped";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }

        //functions
        public static void SQL_CreateFunction(string sConnectionString,
                        string sFunctionName,string sParams,string sFunctionReturn,string sFQuery)
        {
            // Replaces a function the way SQL_CreateProcedure replaces a procedure: drop by name,
            // then create in a separate batch. The template puts sFQuery between BEGIN and a
            // closing bare RETURN. That shape fits a multi-statement table-valued function whose
            // sFunctionReturn names a table variable, for example "@t TABLE (id int)", with
            // sFQuery filling @t.
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "IF EXISTS(select name from sys.objects where name = @Name) \r\n DROP FUNCTION " + comparison.TableRows.QuoteName(sFunctionName);
                nscomm.Parameters.AddWithValue("@Name", sFunctionName ?? "");
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();

                nscomm.Parameters.Clear();
                nscomm.CommandText = "CREATE Function " + sFunctionName + " (" + sParams+")\r\nRETURNS "+sFunctionReturn+" \r\nAS \r\nBEGIN\r\n "+sFQuery+"\r\nRETURN;\r\nEND; ";
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Function " + sFunctionName + " has been created";
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }

         }
        /// <summary>
        /// Alters a function using the same RETURNS/BEGIN/RETURN template as SQL_CreateFunction, so
        /// the same shapes of sFunctionReturn and sFQuery apply. The server does not let ALTER
        /// switch a function between scalar and table-valued forms.
        /// </summary>
        public static void SQL_AlterFunction(string sConnectionString,
                        string sFunctionName, string sParams, string sFunctionReturn, string sFQuery)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nsconn.Open();

                nscomm.CommandText = "ALTER Function " + sFunctionName + " (" + sParams + ")\r\nRETURNS " + sFunctionReturn + " \r\nAS \r\nBEGIN\r\n " + sFQuery + "\r\nRETURN;\r\nEND; ";
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Function " + sFunctionName + " has been altered";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Drops a function when any object of that name exists. A non-function with that name
        /// makes the DROP fail into main.sError.
        /// </summary>
        public static void SQL_DropFunction(string sConnectionString, string sFunctionName)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "IF EXISTS(select name from sys.objects where name = @Name) \r\n DROP FUNCTION " + comparison.TableRows.QuoteName(sFunctionName);
                nscomm.Parameters.AddWithValue("@Name", sFunctionName ?? "");
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Function " + sFunctionName + " has been Dropped";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }

        //Views
        public static void SQL_CreateView(string sConnectionString,string sViewName, string sViewQuery)
        {
            // Replaces a view in two batches on one connection: drop by name if present, then
            // CREATE VIEW, which must begin its own batch. sViewQuery is the SELECT that follows
            // AS.
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "IF EXISTS(select name from sys.objects where name = @Name) \r\n DROP VIEW " + comparison.TableRows.QuoteName(sViewName);
                nscomm.Parameters.AddWithValue("@Name", sViewName ?? "");
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();

                nscomm.Parameters.Clear();
                nscomm.CommandText = "CREATE VIEW " + sViewName + " \r\nAS \r\n " + sViewQuery;
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "VIEW " + sViewName + " has been created";
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Redefines an existing view from a new SELECT while keeping its permissions.
        /// </summary>
        public static void SQL_AlterView(string sConnectionString, string sViewName, string sViewQuery)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nsconn.Open();

                nscomm.CommandText = "ALTER VIEW " + sViewName + " \r\nAS \r\n " + sViewQuery;
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "VIEW " + sViewName + " has been Altered";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Drops a view when any object of that name exists in sys.objects.
        /// </summary>
        public static void SQL_DropView(string sConnectionString, string sViewName)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.CommandText = "IF EXISTS(select name from sys.objects where name = @Name) \r\n DROP VIEW " + comparison.TableRows.QuoteName(sViewName);
                nscomm.Parameters.AddWithValue("@Name", sViewName ?? "");
                nscomm.Connection = nsconn;

                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "VIEW " + sViewName + " has been Dropped";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }

        //DataType
        public static void SQL_CreateDataType(string sConnectionString,
                        string sDataTypeName, string sFromVariable)
        {
            // Replaces an alias type: it drops the sys.types entry of that name if present, then
            // creates the type again. The drop fails while any column or parameter still uses the
            // type, and the CREATE then never runs.
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;


                nscomm.CommandText = "IF EXISTS(select name from sys.types where name = @Name) \r\n DROP TYPE " + comparison.TableRows.QuoteName(sDataTypeName);
                nscomm.Parameters.AddWithValue("@Name", sDataTypeName ?? "");
                nsconn.Open();
                nscomm.ExecuteNonQuery();

                nscomm.Parameters.Clear();
                // CREATE TYPE with FROM is the alias-type form. sFromVariable carries the base
                // type and optional nullability, for example "nvarchar(20) NOT NULL".
                nscomm.CommandText = "CREATE TYPE " + sDataTypeName + " FROM " + sFromVariable;
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Data Type has been created";
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
        /// <summary>
        /// Drops a user type by name if sys.types lists it. The drop fails while anything still
        /// uses the type.
        /// </summary>
        public static void SQL_DropDataType(string sConnectionString, string sDataTypeName)
        {
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);

                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nscomm.CommandText = "IF EXISTS(select name from sys.types where name = @Name) \r\n DROP TYPE " + comparison.TableRows.QuoteName(sDataTypeName);
                nscomm.Parameters.AddWithValue("@Name", sDataTypeName ?? "");
                nsconn.Open();
                nscomm.ExecuteNonQuery();
                nsconn.Close();

                main.sMessage = "Data Type has been dropped";
            }
            catch (Exception e)
            {

                main.sError = e.Message.ToString();
            }
        }

        //execute
        public static void SQL_Execute(string sConnectionString, 
            string Query)
        {
            // Runs any batch without reading results. Unlike most write helpers, it writes nothing
            // to main.sMessage on success, so only main.sError shows an outcome. The InfoMessage
            // hookup sends PRINT output and other informational messages to nsconn_InfoMessage.
            try
            {
                SqlConnection nsconn = new SqlConnection(sConnectionString);
                nsconn.InfoMessage += new SqlInfoMessageEventHandler(nsconn_InfoMessage);
                nsconn.FireInfoMessageEventOnUserErrors = false;
                SqlCommand nscomm = new SqlCommand();
                nscomm.CommandType = CommandType.Text;
                nscomm.Connection = nsconn;

                nsconn.Open();

                nscomm.CommandText = Query;
                nscomm.ExecuteNonQuery();
                nsconn.Close();
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }

        //miscellaneous
        public static List<string> SQL_ListCollations(string sConnectionString)
        {
            // Returns the name of every collation, in name order, using the same query as
            // SQL_ReadCollations and reading column 1 (Name) of each row. On failure it returns
            // null.
            try
            {
                List<string> list = new List<string>();
                String nsSql = "SELECT 'Server[@Name=' + quotename(CAST(serverproperty(N'Servername') AS sysname),'''') + ']' + '/Collation[@Name=' + quotename(cl.name,'''') + ']' AS \r\n[Urn],\r\ncl.name AS [Name],\r\nCAST(COLLATIONPROPERTY(name, 'CodePage') AS int) AS [CodePage],\r\nCAST(COLLATIONPROPERTY(name, 'LCID') AS int) AS [LocaleID],\r\nCAST(COLLATIONPROPERTY(name, 'ComparisonStyle') AS int) AS [ComparisonStyle],\r\ncl.description AS [Description]\r\nFROM\r\nsys.fn_helpcollations() cl\r\nORDER BY\r\n[Name] ASC";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                DataSet ds = new DataSet("Collations");
                nsda.Fill(ds);

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    list.Add(ds.Tables[0].Rows[i][1].ToString());

                }
                main.sMessage = "Collations have been listed";
                return list;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Builds one string per collation: its name, four spaces, then its description from column
        /// 5.
        /// </summary>
        public static List<string> SQL_ListCollations_Descriptions(string sConnectionString)
        {
            try
            {
                List<string> list = new List<string>();
                String nsSql = "SELECT 'Server[@Name=' + quotename(CAST(serverproperty(N'Servername') AS sysname),'''') + ']' + '/Collation[@Name=' + quotename(cl.name,'''') + ']' AS \r\n[Urn],\r\ncl.name AS [Name],\r\nCAST(COLLATIONPROPERTY(name, 'CodePage') AS int) AS [CodePage],\r\nCAST(COLLATIONPROPERTY(name, 'LCID') AS int) AS [LocaleID],\r\nCAST(COLLATIONPROPERTY(name, 'ComparisonStyle') AS int) AS [ComparisonStyle],\r\ncl.description AS [Description]\r\nFROM\r\nsys.fn_helpcollations() cl\r\nORDER BY\r\n[Name] ASC";

                SqlDataAdapter nsda = new SqlDataAdapter(nsSql, sConnectionString);
                DataSet ds = new DataSet("Collations");
                nsda.Fill(ds);

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    list.Add(ds.Tables[0].Rows[i][1].ToString() + "    "+ds.Tables[0].Rows[i][5].ToString());

                }
                main.sMessage = "Collations have been listed";
                return list;
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
                return null;
            }
        }

        //execute procedure
        #region Execute Procedure No Return

        public static void Execute_StoredProcedure(string m_connString, 
            string m_procedureName, string[] m_parameters, string[] m_values)
        {
            
            //add connections        
            using (SqlConnection nsconn = new SqlConnection(m_connString))
            {

                //add command
                SqlCommand nscomm = new SqlCommand();
                // Runs a stored procedure by name, pairing m_parameters[i] with m_values[i]. Each
                // value goes in as a string, and the server converts it to the declared parameter
                // type. There is no catch here, so server errors and an m_values array shorter
                // than m_parameters throw to the caller; the using block closes the connection
                // either way.
                nscomm.CommandType = CommandType.StoredProcedure;
                nscomm.CommandText = m_procedureName;

                //assigning parameters and material values from parameters
                for (int i = 0; i < m_parameters.Length; i++)
                {
                    // A null element in either array throws from ToString before the procedure
                    // runs.
                    nscomm.Parameters.Add(new SqlParameter
                        (m_parameters[i].ToString(), m_values[i].ToString()));
                }

                //assign command
                nscomm.Connection = nsconn;
                nsconn.Open();
                // The handler is attached after Open but before execution, so informational output
                // from the procedure still reaches nsconn_InfoMessage.
                nsconn.InfoMessage += new SqlInfoMessageEventHandler(nsconn_InfoMessage);
                nscomm.ExecuteNonQuery();
                nsconn.Close();
            }
        }
        /// <summary>
        /// Receives informational messages from the connections that subscribe it. The text is
        /// copied into a local and not used further.
        /// </summary>
        public static void nsconn_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            String mess = e.Message.ToString();
        }
        /// <summary>
        /// Bracket-quotes one identifier and doubles each ] inside it, so "a]b" becomes "[a]]b]"
        /// and the server reads it back as a]b; null becomes "[]". Dots are not treated as
        /// separators, so the result is always a single one-part name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
        #endregion

        #region Execute Procedure Types Without Value Holder
        /// <summary>
        /// Typed variant: each parameter gets its SqlDbType from m_dataTypes[i] and its value as a
        /// string, which SqlClient converts to that type when the command runs. So "42" with
        /// SqlDbType.Int is sent as the number 42, while "x" throws. All three arrays are read by
        /// position up to m_parameters.Length, and no exception is caught.
        /// </summary>
        public static void Execute_StoredProcedure(string m_connString, 
            string m_procedureName, string[] m_parameters, SqlDbType[] m_dataTypes, 
            string[] m_values)
        {
            //add connections        
            SqlConnection nsconn = new SqlConnection(m_connString);

            //add command
            SqlCommand nscomm = new SqlCommand();
            nscomm.CommandType = CommandType.StoredProcedure;
            nscomm.CommandText = m_procedureName;

            //assigning parameters and material values from parameters
            for (int i = 0; i < m_parameters.Length; i++)
            {
                nscomm.Parameters.Add(m_parameters[i].ToString(), m_dataTypes[i]).Value = m_values[i].ToString();

            }

            //assign command
            nscomm.Connection = nsconn;
            nsconn.Open();
            nscomm.ExecuteNonQuery();
            nsconn.Close();
        }

        #endregion

        #region Execute Procedure Return Data as Datatable

        /// <summary>
        /// Runs a stored procedure with string parameters and returns its first result set. The
        /// adapter takes the command along with its closed connection, so Fill opens that
        /// connection and closes it afterwards. Exceptions are not caught, and a procedure that
        /// returns no rows gives an empty table.
        /// </summary>
        public static DataTable ReadFrom_StoredProcedure(string m_connString, 
            string m_procedureName, string[] m_parameters, string[] m_values)
        {

            //add connections        
            SqlConnection nsconn = new SqlConnection(m_connString);

            //add command
            SqlCommand nscomm = new SqlCommand();
            nscomm.CommandType = CommandType.StoredProcedure;
            nscomm.CommandText = m_procedureName;


            //assign command
            nscomm.Connection = nsconn;

            //assigning parameters and material values from parameters
            for (int i = 0; i < m_parameters.Length; i++)
            {
                nscomm.Parameters.Add(new SqlParameter
                    (m_parameters[i].ToString(), m_values[i].ToString()));
            }

            //store data to datatable
            DataTable dTable = new System.Data.DataTable();
            SqlDataAdapter dAdaptr = new SqlDataAdapter(nscomm);
            dAdaptr.Fill(dTable);
            return dTable;
        }


        #endregion

    }//end of class
}//end of namespace
