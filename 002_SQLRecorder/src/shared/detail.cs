using System;
using System.Data;

namespace SQLRecorder.shared
{
    /// <summary>
    /// The values of the current run, shared by Form1 and the writers in docs and recorder.
    /// </summary>
    public class detail
    {
        public static string servername;
        public static string company;
        public static string filename;
        public static string FilePath;
        public static string ConnectionString;
        public static bool ForceDisplay;

        /// <summary>
        /// True when Force Display is on, else when the COUNT query given returns more than 0 on
        /// the current connection.
        /// </summary>
        public static bool DisplaySection(string sql)
        {
            if (ForceDisplay)
                return true;

            DataTable dt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(ConnectionString, sql);
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }
    }
}
