/*
 * Compares or counts rows in SQL Server tables using a connection string built from the server,
 * database, user and password. CompareTables returns rows that appear in one table but not the
 * other, each row tagged with the name of the table it came from. CountTableRows returns COUNT(*)
 * as a string. Both store any exception message in sError and return null. QuoteName brackets the
 * table names, and EscapeLiteral doubles single quotes in the label literals.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MELROLIX.Core.db.mssql.comparison
{
    public class TableRows
    {
        public string sError;
        public DataTable CompareTables(string server, string db, string user, string pass, string table1, string table2)
        {
            string sConnection = string.Format("Data Source={0};Initial Catalog={1};UId={2};Pwd={3};", server, db, user, pass);

            string qTable1 = QuoteName(table1);
            string qTable2 = QuoteName(table2);
            // EXCEPT runs both ways and the results are joined with UNION ALL. A row only in
            // table1 is labelled table1. Both tables need the same number of columns with
            // compatible types, or the query fails.
            string sSQL = "SELECT '"+ EscapeLiteral(table1)+"' as [TableName], * FROM (SELECT * FROM "+qTable1+" EXCEPT SELECT * FROM "+qTable2+") x " +
            "UNION ALL " +
            "SELECT '"+EscapeLiteral(table2)+"' as [TableName], * FROM (SELECT * FROM "+qTable2+" EXCEPT SELECT * FROM "+qTable1+") x";
            try
            {
                DataTable dt = new DataTable();
                var con = new SqlConnection(sConnection);
                var da = new SqlDataAdapter(sSQL, con);
                // Fill opens the closed connection itself and closes it again afterwards.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                sError = ex.Message.ToString();

                return null;
            }
        }

        public string CountTableRows(string server, string db, string user, string pass, string table)
        {
            string sConnection = string.Format("Data Source={0};Initial Catalog={1};UId={2};Pwd={3};", server, db, user, pass);

            string sSQL = "SELECT COUNT(*) FROM "+ QuoteName(table);
            try
            {
                var con = new SqlConnection(sConnection);
                var da = new SqlDataAdapter(sSQL, con);
                DataSet ds = new DataSet("SQL");
                da.Fill(ds);
                // COUNT(*) returns a single row and column, so its first cell holds the count.
                string count = ds.Tables[0].Rows[0][0].ToString();
                return count;
            }
            catch (Exception ex)
            {
                sError = ex.Message.ToString();

                return null;
            }
        }

        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        internal static string QuoteName(string name)
        {
            if (name == null) return null;
            // Each dot-separated part is unbracketed, then rebracketed with "]" doubled.
            // "dbo.my]tbl" becomes "[dbo].[my]]tbl]", "[dbo].[x]" stays the same, and an empty
            // part stays empty, so "db..t" becomes "[db]..[t]".
            return string.Join(".", name.Split('.').Select(part =>
            {
                part = part.Trim();
                if (part.Length > 1 && part[0] == '[' && part[part.Length - 1] == ']')
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                return part.Length == 0 ? part : "[" + part.Replace("]", "]]") + "]";
            }));
        }
    }
}
