/*
 * Static string prefixes for building directory paths: the LDAP and WinNT provider schemes, the
 * DC, CN, OU and DN component prefixes, and the DC=COM and DC=NET suffixes.
 */
namespace MELROLIX.Core
{
    public class namingconstants
    {
        public namingconstants()
        { }
        //Directory constants
        public static string ldap = "LDAP://";
        public static string local = "WinNT://";
        public static string domaincomponent = "DC=";
        public static string commonname = "CN=";
        public static string organizationalunit = "OU=";
        public static string distinguishedname = "DN=";
        //Com suffix naming constant
        public static string com = "DC=COM";
        //Net suffix naming constant
        public static string net = "DC=NET";
    }
}
