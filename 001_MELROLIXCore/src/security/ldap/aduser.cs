/*
 * Holds a directory user's name, contact, login, organization and membership details in static
 * fields. All aduser values share one process-wide copy, so a new assignment replaces the value
 * for every reader. Most values are strings, including whencreated.
 */
using System.Collections;
using System.DirectoryServices;

namespace MELROLIX.Core.security.ldap
{
    public struct aduser
    {
        public static string firstname;

        public static string middlename;

        public static string lastname;

        public static string displayname;

        public static string homephone;

        public static string mobilephone;

        /// <summary>
        /// thumbnail and photo hold raw image bytes, separately from photoURL.
        /// </summary>
        public static byte[] thumbnail;

        public static byte[] photo;

        public static string photoURL;

        public static string loginname;

        public static string username;

        public static string fullloginname;

        public static string userprincipalname;

        public static string domain;

        public static int logoncount;

        public static string whencreated;

        public static string userobjectname;

        public static string streetaddress;

        public static string city;

        public static string state;

        public static string postalcode;

        public static string country;

        public static string homepage;

        /// <summary>
        /// The @ prefix makes no difference here; the field name is extension.
        /// </summary>
        public static string @extension;

        public static string fax;

        public static string emailaddress;

        public static string title;

        public static string company;

        public static string manager;

        public static string managername;

        public static string department;

        public static string jobcode;

        public static string employeeid;

        public static string badgenumber;

        public static string scriptpath;

        public static string distinguishedname;

        /// <summary>
        /// memberof, groups and groupnames are separate arrays, and nothing here keeps them in
        /// step.
        /// </summary>
        public static string[] memberof;

        public static string[] groups;

        public static string[] groupnames;

        /// <summary>
        /// ArrayList is the type that groups.Groups returns, so its result fits here without
        /// conversion.
        /// </summary>
        public static ArrayList groupArray;

        public static string primarygroupid;

        public static string adspath;

        public static string objectcategory;
    }
}
