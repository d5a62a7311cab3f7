using System.Collections;
using System.DirectoryServices;

namespace MELROLIX.Core.security.ldap
{
    /// <summary>
    /// Reads attribute values of directory objects.
    /// </summary>
    public class attributes
    {
        /// <summary>
        /// Adds each value of attributeName on objectDn to valuesCollection, skipping values already
        /// in it, and returns that list. objectDn is a distinguished name or a full path
        /// (LDAP://server/DN); with recursive, each added value is read as the name of an object on
        /// the same server and its values are added the same way.
        /// </summary>
        public static ArrayList AttributeValuesMultiString(string attributeName, string objectDn, ArrayList valuesCollection, bool recursive)
        {
            string path = objectDn.StartsWith(namingconstants.ldap, System.StringComparison.OrdinalIgnoreCase) ? objectDn : namingconstants.ldap + objectDn;
            int serverEnd = path.IndexOf('/', namingconstants.ldap.Length);
            string server = serverEnd < 0 ? namingconstants.ldap : path.Substring(0, serverEnd + 1);
            using (DirectoryEntry entry = new DirectoryEntry(path))
            {
                foreach (object value in entry.Properties[attributeName])
                {
                    if (!valuesCollection.Contains(value.ToString()))
                    {
                        valuesCollection.Add(value.ToString());
                        if (recursive)
                        {
                            AttributeValuesMultiString(attributeName, server + value.ToString(), valuesCollection, true);
                        }
                    }
                }
            }
            return valuesCollection;
        }
    }
}
