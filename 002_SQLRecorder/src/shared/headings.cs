/*
 * Holds the fixed English text for documentation output: short titles and section headings, plus
 * longer *detail paragraphs describing SQL Server features. Two strings contain brace placeholders
 * that nothing here fills in. Every field is public static and not readonly, so any code can
 * reassign it for the rest of the process.
 */
using System;
using System.Linq;
using System.IO;
using System.Security;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace SQLRecorder.shared
{
    public class headings
    {
        /// <summary>
        /// {SERVERNAME} is literal text and stays in the string until a caller replaces it.
        /// </summary>
        public static string Title = "SQL Server Documentation For {SERVERNAME}";
        public static string disclaimer = "Disclaimer";
        /// <summary>
        /// Built by concatenating two literals. The embedded \r\n starts a new line after the usage
        /// notice, and the tabs indent the trademark sentence. {COMPANY} is another literal
        /// placeholder that stays until a caller replaces it.
        /// </summary>
        public static string disclaimerDetail = "This is Documentation for {COMPANY} internal use only. This document is for authorized use by the intended recipient(s) only. It may contain proprietary material, confidential information and, or be subject to legal privilege. It should not be copied, disclosed to, retained or used by, any other party Any Unauthorized use is prohibited.\r\n" +
                                                "\tMicrosoft, Windows and Active Directory are either registered trademarks or trademarks of Microsoft" + "\tCorporation in the United States and/or other countries.";

        /// <summary>
        /// Short heading strings come first, with the longer explanatory paragraphs below them.
        /// </summary>
        public static string serverinfo = "Server Information";
        public static string serverprops = "Server Properties";
        public static string serveroptions = "Server Options";

        public static string serversetting = "Server Settings";
        public static string serversettingAdv = "Advanced Server Settings";
        /// <summary>
        /// The *detail strings are whole paragraphs with no line breaks, so they come out as one
        /// paragraph wherever they are written.
        /// </summary>
        public static string dbmaildetail = "Database Mail (DBMail) is a Microsoft SQL Server feature that allows users to send emails from the SQL Server Database Engine or Azure SQL Managed Instance. DBMail uses an external SMTP server to send emails to users, and the messages can include query results and files from a network resource.";
        public static string linkedserverdetail = "Linked servers are a feature in SQL Server that allows users to access data from remote sources and execute commands on remote databases.";

        public static string sqlservicesdetail = "SQL services are programs that run in the background to perform tasks without user interaction. The SQL Server Database Engine is the core component of SQL Server and controls data access, storage, processing, and security.";
        public static string sqlagentdetail = "SQL Server Agent uses SQL Server to store job information. Jobs contain one or more job steps. Each step contains its own task, for example, backing up a database. SQL Server Agent can run a job on a schedule, in response to a specific event, or on demand.";
        public static string sqlconfigdetail = "SQL configuration is the process of managing the services, network protocols, and connectivity options for SQL Server. SQL configuration can be done using the SQL Server Configuration Manager, a Microsoft Management Console (MMC) snap-in. The tool provides a graphical interface that makes it easier to manage SQL Server than using command-line operations or manual registry edits.";
        public static string sqlrolesdetail = "SQL Server provides server-level roles to help you manage the permissions on a server. These roles are security principals that group other principals. Server-level roles are server-wide in their permissions scope. (Roles are like groups in the Windows operating system.)";

    }
}
