/*
 * Describes a directory group in static fields, so every adgroup value reads and writes one shared
 * set, including members, distinguishedname and DefaultContext.
 */
namespace MELROLIX.Core.security.ldap
{
    public struct adgroup
    {
        public static string name;
        public static string displayname;
        public static string groupid;
        public static string[] members;
        public static int membercount;
        public static string objectclass;
        public static string objectcategory;
        public static string objectGUID;
        public static string distinguishedname;
        public static string whencreated;
        public static string whenchanged;
        public static string[] DefaultContext;
    }
}
