/*
 * Builds LDAP paths from arrays of common names, organizational units and domain components. Each
 * list builder puts a namingconstants prefix before every element and joins the elements with
 * commas. The one-argument form and the false form leave no comma after the last element, while
 * the true form ends every element with one. setconnection starts from namingconstants.ldap and
 * appends CN, then OU, then DC parts. When no DC array is given it falls back to
 * connectioninfo.friendlydomainname, so that static field must be set first.
 */
using MELROLIX.Core.security.ldap;
using System.DirectoryServices;

namespace MELROLIX.Core.activedirectory
{
    public class connections
    {
        /// <summary>
        /// Counts len down from the array length so only the last element, where len is 1, skips
        /// the comma. With P as the commonname prefix, {"a","b"} gives "Pa,Pb". An empty array
        /// returns an empty string, and a null array throws NullReferenceException at cns.Length.
        /// </summary>
        public static string setCNlist(string[] cns)
        {
            string retStr = "";
            int len = cns.Length;
            foreach (string ou in cns)
            {
                if (!(len > 1))
                {
                    retStr += namingconstants.commonname + ou;

                }
                else
                {
                    retStr += namingconstants.commonname + ou + ",";
                }
                len -= 1;
            }

            return retStr;
        }

        /// <summary>
        /// False behaves like setCNlist(cns); true turns {"a","b"} into "Pa,Pb," so further parts
        /// can follow directly.
        /// </summary>
        public static string setCNlist(string[] cns, bool forconnectionstring)
        {
            string retStr = "";
            if (!forconnectionstring)
            {
                int len = cns.Length;
                foreach (string ou in cns)
                {
                    if (!(len > 1))
                    {
                        retStr += namingconstants.commonname + ou;

                    }
                    else
                    {
                        retStr += namingconstants.commonname + ou + ",";
                    }
                    len -= 1;
                }

                return retStr;
            }
            else
            {
                foreach (string ou in cns)
                {
                    retStr += namingconstants.commonname + ou + ",";
                }
                return retStr;
            }
        }

        /// <summary>
        /// Same countdown as setCNlist with the organizationalunit prefix: {"x","y"} gives "Px,Py".
        /// </summary>
        public static string setOUlist(string[] ous)
        {
            string retStr = "";
            int len = ous.Length;
            foreach (string ou in ous)
            {
                if (!(len > 1))
                {
                    retStr += namingconstants.organizationalunit + ou;

                }
                else
                {
                    retStr += namingconstants.organizationalunit + ou + ",";
                }
                len -= 1;
            }

            return retStr;
        }

        /// <summary>
        /// True puts a comma after every OU; false puts one after all but the last.
        /// </summary>
        public static string setOUlist(string[] ous, bool forconnectionstring)
        {
            string retStr = "";
            if (!forconnectionstring)
            {
                int len = ous.Length;
                foreach (string ou in ous)
                {
                    if (!(len > 1))
                    {
                        retStr += namingconstants.organizationalunit + ou;

                    }
                    else
                    {
                        retStr += namingconstants.organizationalunit + ou + ",";
                    }
                    len -= 1;
                }

                return retStr;
            }
            else
            {
                foreach (string ou in ous)
                {
                    retStr += namingconstants.organizationalunit + ou + ",";
                }
                return retStr;
            }
        }

        /// <summary>
        /// Same countdown with the domaincomponent prefix: {"corp","com"} gives "Pcorp,Pcom".
        /// </summary>
        public static string setDClist(string[] dcs)
        {
            string retStr = "";
            int len = dcs.Length;
            foreach (string dc in dcs)
            {
                if (!(len > 1))
                {
                    retStr += namingconstants.domaincomponent + dc;

                }
                else
                {
                    retStr += namingconstants.domaincomponent + dc + ",";
                }
                len -= 1;
            }

            return retStr;
        }

        /// <summary>
        /// True ends each DC with a comma; false omits the comma after the last DC, as
        /// setDClist(dcs) does.
        /// </summary>
        public static string setDClist(string[] dcs, bool forconnectionstring)
        {
            string retStr = "";
            if (!forconnectionstring)
            {
                int len = dcs.Length;
                foreach (string dc in dcs)
                {
                    if (!(len > 1))
                    {
                        retStr += namingconstants.domaincomponent + dc;

                    }
                    else
                    {
                        retStr += namingconstants.domaincomponent + dc + ",";
                    }
                    len -= 1;
                }

                return retStr;
            }
            else
            {
                foreach (string dc in dcs)
                {
                    retStr += namingconstants.domaincomponent + dc + ",";
                }

                return retStr;
            }
        }

        /// <summary>
        /// Order is CNs, then OUs, then DCs, most specific first as in a distinguished name. The CN
        /// and OU lists keep their trailing comma because DC parts follow them. DCs are joined
        /// without a trailing comma, so the path ends cleanly.
        /// </summary>
        public static string setconnection(string[] ous = null, string[] cns=null, string[] dcs=null)
        {
            // With L, P, Q and R as the ldap, cn, ou and dc prefixes, cns {"a"}, ous {"b"} and dcs
            // {"c","d"} give "LPa,Qb,Rc,Rd".
            string retStr =  namingconstants.ldap;
            // Null and empty CN or OU arrays add nothing.
            if(cns!=null)
            {
                if (cns.Length > 0)
                {
                    retStr += setCNlist(cns, true);
                }
            }
            if(ous!=null)
            {
                if(ous.Length>0)
                {
                     retStr += setOUlist(ous, true);
                }
            }
            // Only a null dcs takes the default below; an empty array adds no DC part.
            if (dcs != null)
            {
                if (dcs.Length > 0)
                {
                    retStr += setDClist(dcs, false);
                }
            }
            else
            {
                // The default tail is the DC prefix plus friendlydomainname, then
                // namingconstants.com, read from static state when the method is called.
                retStr += namingconstants.domaincomponent + connectioninfo.friendlydomainname;
                retStr += "," + namingconstants.com;
            }
            return retStr;
        }
    }
}
