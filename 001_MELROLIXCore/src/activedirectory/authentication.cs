using System.DirectoryServices;
using System.Linq;

namespace MELROLIX.Core.activedirectory
{
    /// <summary>
    /// Checks credentials by binding to the directory with them.
    /// </summary>
    public class authentication
    {
        /// <summary>
        /// Attempts to authenticate address book using userName and password. This will fail 
        /// is the user's account is locked. 
        /// If this occurs check the log under "windows logs->security" for null entries or constant
        /// attempts from a null account name.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public static bool Authenticate(string userName, string password, string domain)
        {
            bool authenticated = false;
            try
            {
                // Creating the entry does not contact the server; the bind is deferred.
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + domain, userName, password))
                {
                    // Reading NativeObject forces the bind, so bad credentials throw here. The
                    // value itself is never used.
                    object nativeObject = entry.NativeObject;
                    authenticated = true;
                }
            }
            catch (DirectoryServicesCOMException)
            {
                //not authenticated; 
            }
            // Only DirectoryServicesCOMException counts as a failed login. Any other exception
            // reaches the caller.
            return authenticated;
        }

        /// <summary>
        /// Attempts to authenticate address book using userName and password. This will fail 
        /// is the user's account is locked. 
        /// If this occurs check the log under "windows logs->security" for null entries or constant
        /// attempts from a null account name.
        /// 
        /// This version uses the domain specified when the connectionInfo struct is initialized
        /// </summary>
        /// <param name="userName">User name as dn</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public static bool Authenticate(string userName, string password)
        {
            bool authenticated = false;
            try
            {
                // Reads the static connectioninfo.friendlydomainname, which must be set before
                // this is called.
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + connectioninfo.friendlydomainname, userName, password))
                {
                    object nativeObject = entry.NativeObject;
                    authenticated = true;
                }
            }
            catch (DirectoryServicesCOMException)
            {
                //not authenticated; 
            }
            return authenticated;
        }
    }
}
