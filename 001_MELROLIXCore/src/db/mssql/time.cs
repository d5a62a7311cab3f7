/*
 * Reads the database server's current local date and time through GETDATE() and returns it as
 * text. On failure it returns null and stores the exception message in main.sError.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MELROLIX.Core.db.mssql
{
    public class time
    {
        public static string getSQLDateTime(string connectionstring)
        {
            try
            {

                string sql = "begin try\r\n" +
                                                "select getdate() as date\r\n" +
                                                "end try\r\n" +
                                                "begin catch\r\n" +
                                                "select NULL as date\r\n" +
                                                "end catch";

                SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionstring);
                DataSet ds = new DataSet("Script");
                adapter.Fill(ds);
                // The cell is looked up by name, so both batch branches must alias it date.
                // ToString formats the datetime in the client's current culture.
                return ds.Tables[0].Rows[0]["date"].ToString();
            }
            catch (System.Exception exc2)
            {
                main.sError = exc2.Message.ToString();
                return null;
            }
        }
    }
}
