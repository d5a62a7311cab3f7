using System.Collections.Specialized;
using System.Data.SqlClient;

namespace MELROLIX.Core
{
	/// <summary>
	/// Most of these fields are static, so one copy is shared across the whole process. The
	/// encryption and XML helpers report failures by writing sError, and the reader writes its
	/// results to XMLString and sMessage.
	/// </summary>
	public class main
	{
        /// <summary>
        /// The shown code only ever sets sError and never clears it, so read it straight after the
        /// call you care about.
        /// </summary>
        public static string sError;
        public static string sMessage;
        public static SqlInfoMessageEventArgs sqlMessage;
        public static System.Collections.Specialized.StringCollection sLog;
        /// <summary>
        /// XMLString holds only the last value a reader call stored; each new read overwrites it.
        /// </summary>
        public static string XMLString;

        //private static variables for the class
        private static string s_message;
        /// <summary>
        /// These private statics sit behind the getSet_ properties and are kept apart from the
        /// public sError and sMessage.
        /// </summary>
        private static string s_error;
        private static string s_return;
        public static string location;
        public string sPath;
        public string sFile;
        public string sControlParm;
        //Compare Variables
        public static string m_serverName;
        public static string m_userName;
        public static string m_password;
        public static bool changeExists;

        public static string getSet_message
        {
            set { s_message = value; }
            get { return s_message; }
        }//getSet_message

        public static string getSet_Error
        {
            set { s_error = value; }
            get { return s_error; }
        }//getSet_Error

        public static string getSet_Return
        {
            set { s_return = value; }
            get { return s_return; }
        }//getSet_Return

        /// <summary>
        /// This property reads and writes the public field sPath, so setting either one changes the
        /// same value.
        /// </summary>
        public string getSet_Path
        {
            set { sPath = value; }
            get { return sPath; }
        }//getSet_Path

        /// <summary>
        /// Like getSet_Path, this property wraps the public field sControlParm directly.
        /// </summary>
        public string getSet_Control
        {
            set { sControlParm = value; }
            get { return sControlParm; }
        }//getSet_Control

        //private member variables
        string _username;
        string _password;
        string _securityGroup;
        string _uid;
        string _pid;
        string _secid;

        /// <summary>
        /// The Username property will determine the name of the user
        /// when requesting to identify a user on the domain or an LDAP
        /// system.
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }//end Username

        /// <summary>
        /// The Password property is the password the users enters that
        /// will validate the user along with the Username against the
        /// Active Directory.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }//end Password
        
        /// <summary>
        /// This Security Group property identifies the security groups
        /// that the user is associated with.
        /// <example>
        /// User has capability of making changes to the database from the front-end
        /// web service and also has Administrator group membership.
        /// <code>
        /// SecurityGroup = Administrators;Editors;
        /// </code>
        /// </example>
        /// </summary>
        public string SecurityGroup
        {
            // The value is stored exactly as given, for example "Administrators;Editors;". Nothing
            // here splits or checks the list.
            get { return _securityGroup; }
            set { _securityGroup = value; }
        }//end SecurityGroup
        
        /// <summary>
        /// The UserID property identifies the XML element from the
        /// web.config that identifies the username.  The XML element
        /// is:
        /// &lt;userid&gt;
        /// /&gt;
        /// </summary>
        public string UserID
        {
            get {return _uid;}
            set {_uid = value;}
        }//end UserID

        /// <summary>
        /// The PasswordID property identifies the XML element from the
        /// web.config that identifies the password.  The XML element
        /// is:
        /// &lt;passwordid&gt;
        /// /&gt;
        /// </summary>
        public string PasswordID
        {
            get {return _pid;}
            set {_pid = value;}
        }//end PasswordID

        /// <summary>
        /// The SecurityGroupID property identifies the XML element from the
        /// web.config that identifies the security groups associated with
        /// the username.  The XML element is:
        /// &lt;securitygroupsedit&gt;
        /// /&gt;
        /// </summary>
        public string SecurityGroupID
        {
            get {return _secid;}
            set {_secid = value;}
        }//end SecurityGroupID
	}
}
