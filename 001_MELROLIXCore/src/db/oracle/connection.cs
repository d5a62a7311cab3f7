/*
 * Builds Oracle connection strings as plain text: one from host, port and SID, one from host, port
 * and service name, and two that return fixed strings held in the class. Nothing here connects or
 * checks a value. Each argument is placed in the string exactly as given.
 */
using System;

namespace MELROLIX.Core.db.oracle
{
	/// <summary>
	/// Summary description for oracleconnection.
	/// </summary>
	public class connection
	{
		public static string Oracle_Connection_String(string user, string password, string Host, string Port, string SID)
		{
			string conString;
			conString = "User Id="+user+";Password="+password+";Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST="+Host+")(PORT="+Port+"))(CONNECT_DATA=(SID="+SID+")));";
			return conString;
		}
		/// <summary>
		/// Public and not readonly, so any value assigned to it elsewhere is what the prebuilt
		/// overload returns from then on.
		/// </summary>
		public static string CONNECTION_STRING = "User Id=SYSTEM;Password=Password;Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=servername.example)(PORT=1521))(CONNECT_DATA=(SERVER = DEDICATED) (SERVICE_NAME = servicename)));";
		public static string Oracle_ServiceName_ConnectionString()
		{
			string connectionString = "Data Source=myserver.server.com;Persist Security Info=True;User ID=myUserID;Password=myPassword;Unicode=True";
			return connectionString;
		}
		public static string Oracle_ServiceName_ConnectionString(bool prebuilt)
		{
			// True gives CONNECTION_STRING and false gives the fixed string of the parameterless
			// overload, so the bool only picks between two stored strings.
			if(prebuilt == true)
			{
				return CONNECTION_STRING;
			}
			return Oracle_ServiceName_ConnectionString();
		}
		public static string Oracle_ServiceName_ConnectionString(
			string m_server, 
			string m_port, 
			string m_user, 
			string m_password, 
			string m_serviceName)
		{
			// Placeholders are replaced in turn, each with its key in front, so a value that
			// contains a later placeholder word, such as a user containing "PASSWORD", is kept.
			string connectionString
				= "User Id=USERID;Password=PASSWORD;Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=FQDNSERVERNAME)(PORT=PORTNUMBER))(CONNECT_DATA=(SERVER = DEDICATED) (SERVICE_NAME = SSSERVICENAME)));";
			connectionString = connectionString.Replace("User Id=USERID;", "User Id=" + m_user + ";");
			connectionString = connectionString.Replace(";Password=PASSWORD;", ";Password=" + m_password + ";");
			// E.g. server "db1" and port "1521" give "(HOST=db1)(PORT=1521)".
			connectionString = connectionString.Replace("(HOST=FQDNSERVERNAME)", "(HOST=" + m_server + ")");
			connectionString = connectionString.Replace("(PORT=PORTNUMBER)", "(PORT=" + m_port + ")");
			connectionString = connectionString.Replace("(SERVICE_NAME = SSSERVICENAME)", "(SERVICE_NAME = " + m_serviceName + ")");
			return connectionString;
		}
	}
}
