/*
 * Returns what attributes.AttributeValuesMultiString gives for the user's memberOf attribute,
 * handing it a new empty list and the recursive flag.
 */
using MELROLIX.Core.security.ldap;
using System.Collections;
using System.DirectoryServices;

namespace MELROLIX.Core.activedirectory
{
    public class groups
    {
        public static ArrayList Groups(string userDn, bool recursive)
        {
            ArrayList groups = new ArrayList();
            return attributes.AttributeValuesMultiString("memberOf", userDn, groups, recursive);
        }
    }
}
