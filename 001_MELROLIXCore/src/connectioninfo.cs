/*
 * Connection settings. uname and datasource belong to each instance, while the other fields are
 * static and shared, such as friendlydomainname.
 */
namespace MELROLIX.Core
{
    public struct connectioninfo
    {
        public string uname;

        public string datasource;

        public static string servername;

        public static string server_address;

        public static string username;

        public static string password;

        public static string url;

        public static string ldapdomainname;

        public static string friendlydomainname;
    }
}
