/*
 * Finds Active Directory users by ambiguous name resolution under the domain's default naming
 * context and collects the groups in each match's memberOf attribute. Groups are kept either as
 * full distinguished names or as the first name part without its three-character prefix. Every
 * method repeats the same RootDSE lookup and search; they differ only in where results go: static
 * aduser fields, a returned string array, a returned ArrayList, or a caller's list. Failures are
 * caught and recorded in the static errors.message and errors.exceptions fields, so calls running
 * at the same time overwrite each other's aduser and errors state.
 */
using System;
using System.Collections;
namespace MELROLIX.Core.security.ldap
{
	/// <summary>
	/// Summary description for ADuserdetail.
	/// </summary>
	public class aduserdetail
	{
		private static string EscapeLdapFilterValue(string value)
		{
			if (value == null)
			{
				return value;
			}
			// Null passes through unchanged. Backslash is escaped first; if it were escaped later,
			// the backslashes added for the other characters would be escaped again, so "*" would
			// end as "\5c2a" instead of "\2a".
			return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
		}

		public static void SetUserGroups(string username)
		{
			try
			{
				System.DirectoryServices.DirectoryEntry myRootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://RootDSE");
                // Reading defaultNamingContext from RootDSE, e.g. "DC=corp,DC=local", lets the
                // search run in whichever domain the process binds to without naming it.
                string defaultNamingContext = myRootDSE.Properties["defaultNamingContext"].Value as string;// Fully qualify the ADsPath for the Domain name.
                System.DirectoryServices.DirectoryEntry myDE = new System.DirectoryServices.DirectoryEntry("LDAP://" + defaultNamingContext);
				System.DirectoryServices.DirectorySearcher mySC = new System.DirectoryServices.DirectorySearcher(myDE);
				// anr matches a value against several name attributes at once, so one username can
				// return more than one user, and the loop handles each match.
				mySC.Filter = ("(&(objectClass=user)(anr=" + EscapeLdapFilterValue(username) + "))");
                foreach (System.DirectoryServices.SearchResult mySR in mySC.FindAll())
                {
                    //Initialize
                    aduser.groupArray = new ArrayList();
                    // The aduser fields are reset for every match, so after several matches only
                    // the last user's groups remain. The arrays start with one slot: index 0 stays
                    // null and groups start at 1, so two groups give a length of 3.
                    aduser.groups = new string[1];
                    aduser.groupnames = new string[1];
                    // Name is the entry's relative name, such as "CN=Jane Doe".
                    aduser.userobjectname = mySR.GetDirectoryEntry().Name;
                    //main
                    foreach (string propName in mySR.Properties.PropertyNames)
                    {
                        // Property names in a search result are lower case, hence the comparison
                        // with "memberof".
                        if (propName == "memberof")
                        {
                            foreach (object member in mySR.Properties[propName])
                            {
                                aduser.groupArray.Add(member.ToString());
                                // Each resize copies the array to add one slot at the end for the
                                // new group.
                                Array.Resize(ref aduser.groups, aduser.groups.Length + 1);
                                aduser.groups[aduser.groups.Length - 1] = member.ToString();
                                string[] memberArr = member.ToString().Split(new char[] { ',' });
                                Array.Resize(ref aduser.groupnames, aduser.groupnames.Length + 1);
                                // E.g. "CN=Admins,OU=Groups,DC=corp,DC=local" gives "Admins".
                                aduser.groupnames[aduser.groupnames.Length - 1] = memberArr[0].Remove(0, 3);
                            }
                        }
                    }
                }
			}
			catch(Exception ex)
			{
				// Nothing is returned, so these fields are the only sign of failure; aduser keeps
				// whatever was set before the exception.
				errors.message = ex.Message.ToString();
				errors.exceptions = ex.InnerException != null ? ex.InnerException.ToString() : string.Empty;
			}
		}

		public static string[] GetUserGroups(string username)
		{
			try
			{
				// Starts with a null at index 0, so with no match the result is a single null, and
				// with two groups it is {null, g1, g2}.
				string[] resultArray = new string[1];

				System.DirectoryServices.DirectoryEntry myRootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://RootDSE");
                string defaultNamingContext = myRootDSE.Properties["defaultNamingContext"].Value as string;// Fully qualify the ADsPath for the Domain name.
                System.DirectoryServices.DirectoryEntry myDE = new System.DirectoryServices.DirectoryEntry("LDAP://" + defaultNamingContext);
				System.DirectoryServices.DirectorySearcher mySC = new System.DirectoryServices.DirectorySearcher(myDE);
				mySC.Filter = ("(&(objectClass=user)(anr=" + EscapeLdapFilterValue(username) + "))");
                foreach (System.DirectoryServices.SearchResult mySR in mySC.FindAll())
                {
                    foreach (string propName in mySR.Properties.PropertyNames)
                    {
                        if (propName == "memberof")
                        {
                            foreach (object member in mySR.Properties[propName])
                            {
                                string[] memberArr = member.ToString().Split(new char[] { ',' });
                                Array.Resize(ref resultArray, resultArray.Length + 1);
                                resultArray[resultArray.Length - 1] = memberArr[0].Remove(0, 3);
                            }
                        }
                    }
                }
                return resultArray;
            }
			catch(Exception ex)
			{
				// On failure index 0 holds the error message instead of null, which is how a
				// caller can tell this case from success.
				string[] resultArray = new string[1];
								
				errors.message = ex.Message.ToString();
				errors.exceptions = ex.InnerException != null ? ex.InnerException.ToString() : string.Empty;
				resultArray[0] = errors.message;

				return resultArray;
			}
		}

		/// <summary>
		/// Runs the same search; fullobject true keeps each whole distinguished name, false keeps
		/// only the first name value, and the result again starts with a null slot.
		/// </summary>
		public static string[] GetUserGroups(string username, bool fullobject)
		{
			try
			{
                string[] resultArray = new string[1];

				System.DirectoryServices.DirectoryEntry myRootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://RootDSE");
                string defaultNamingContext = myRootDSE.Properties["defaultNamingContext"].Value as string;// Fully qualify the ADsPath for the Domain name.
                System.DirectoryServices.DirectoryEntry myDE = new System.DirectoryServices.DirectoryEntry("LDAP://" + defaultNamingContext);
				System.DirectoryServices.DirectorySearcher mySC = new System.DirectoryServices.DirectorySearcher(myDE);
				mySC.Filter = ("(&(objectClass=user)(anr=" + EscapeLdapFilterValue(username) + "))");
                foreach (System.DirectoryServices.SearchResult mySR in mySC.FindAll())
                {
                    foreach (string propName in mySR.Properties.PropertyNames)
                    {
                        if (propName == "memberof")
                        {
                            foreach (object member in mySR.Properties[propName])
                            {
                                if (fullobject == true)
                                {
                                    Array.Resize(ref resultArray, resultArray.Length + 1);
                                    resultArray[resultArray.Length - 1] = member.ToString();
                                }
                                else
                                {
                                    string[] memberArr = member.ToString().Split(new char[] { ',' });
                                    Array.Resize(ref resultArray, resultArray.Length + 1);
                                    resultArray[resultArray.Length - 1] = memberArr[0].Remove(0, 3);
                                }
                            }
                        }
                    }
                }
                return resultArray;
            }
			catch(Exception ex)
			{
				string[] resultArray = new string[1];

				errors.message = ex.Message.ToString();
				errors.exceptions = ex.InnerException != null ? ex.InnerException.ToString() : string.Empty;
				resultArray[0] = errors.message;

				return resultArray;
			}
		}

		/// <summary>
		/// A call with two arguments binds to the string-array overload, because C# prefers the
		/// candidate that needs no default argument. To reach this one, the third argument must be
		/// given, even as null.
		/// </summary>
		public static ArrayList GetUserGroups(string username, bool fullobject, ArrayList arr = null)
		{
            // Unlike the array overloads, there is no leading null: entries start at index 0, and
            // an empty list means no groups were found.
            ArrayList resultArray = new ArrayList();
			try
			{
				System.DirectoryServices.DirectoryEntry myRootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://RootDSE");
                string defaultNamingContext = myRootDSE.Properties["defaultNamingContext"].Value as string;// Fully qualify the ADsPath for the Domain name.
                System.DirectoryServices.DirectoryEntry myDE = new System.DirectoryServices.DirectoryEntry("LDAP://" + defaultNamingContext);
				System.DirectoryServices.DirectorySearcher mySC = new System.DirectoryServices.DirectorySearcher(myDE);
				mySC.Filter = ("(&(objectClass=user)(anr=" + EscapeLdapFilterValue(username) + "))");
				foreach(System.DirectoryServices.SearchResult mySR in mySC.FindAll())
				{
                    //Initialize
                    aduser.groupArray = new ArrayList();
                    // When a user matches, the aduser fields are reset as in SetUserGroups, but
                    // only userobjectname is filled, so groupArray, groups and groupnames keep
                    // their reset values.
                    aduser.groups = new string[1];
                    aduser.groupnames = new string[1];
                    aduser.userobjectname = mySR.GetDirectoryEntry().Name;
					//main
					foreach (string propName in mySR.Properties.PropertyNames)
					{
						if(propName == "memberof")
						{
							foreach(object member in mySR.Properties[propName])
							{
								if(fullobject == true)
								{
									resultArray.Add(member.ToString());
									if(arr != null)
									{
										// Each entry also goes to arr when it is given, in the
										// same order as in the returned list.
										arr.Add(member.ToString());
									}
								}
								else
								{
									string[] memberArr = member.ToString().Split(new char[]{','});
									resultArray.Add(memberArr[0].Remove(0,3));
									if(arr != null)
									{
										arr.Add(memberArr[0].Remove(0,3));
									}
								}
							}
						}
					}
				}
                return resultArray;
			}
			catch(Exception ex)
			{
				errors.message = ex.Message.ToString();
				errors.exceptions = ex.InnerException != null ? ex.InnerException.ToString() : string.Empty;
				// The message is appended after any groups already gathered, so a failure partway
				// through returns names followed by the error text.
				resultArray.Add(errors.message.ToString());
				if(arr != null)
				{
					arr = resultArray;
				}
				return resultArray;
			}
		}

		/// <summary>
		/// Results reach the caller only through arr, which is appended to and not cleared, so
		/// entries already in it stay in front.
		/// </summary>
		public static void GetUserGroups(
			string username, 
			ArrayList arr, 
			bool fullobject = false)
		{
            ArrayList resultArray = new ArrayList();
			try
			{
				System.DirectoryServices.DirectoryEntry myRootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://RootDSE");
                string defaultNamingContext = myRootDSE.Properties["defaultNamingContext"].Value as string;// Fully qualify the ADsPath for the Domain name.
                System.DirectoryServices.DirectoryEntry myDE = new System.DirectoryServices.DirectoryEntry("LDAP://" + defaultNamingContext);
				System.DirectoryServices.DirectorySearcher mySC = new System.DirectoryServices.DirectorySearcher(myDE);
				mySC.Filter = ("(&(objectClass=user)(anr=" + EscapeLdapFilterValue(username) + "))");
                foreach(System.DirectoryServices.SearchResult mySR in mySC.FindAll())
				{
                    //Initialize
                    aduser.groupArray = new ArrayList();
                    aduser.groups = new string[1];
                    aduser.groupnames = new string[1];
                    aduser.userobjectname = mySR.GetDirectoryEntry().Name;
					//main
					foreach(string propName in mySR.Properties.PropertyNames)
					{
						if(propName == "memberof")
						{
							foreach(object member in mySR.Properties[propName])
							{
								if(fullobject == true)
								{
									resultArray.Add(member.ToString());
									if(arr != null)
									{
										arr.Add(member.ToString());
									}
								}
								else
								{
									string[] memberArr = member.ToString().Split(new char[]{','});
									resultArray.Add(memberArr[0].Remove(0,3));
									if(arr != null)
									{
										arr.Add(memberArr[0].Remove(0,3));
									}
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				errors.message = ex.Message.ToString();
				errors.exceptions = ex.InnerException != null ? ex.InnerException.ToString() : string.Empty;
				if(arr != null)
				{
					// On failure the message is appended to arr after any groups added before the
					// exception.
					arr.Add(errors.message.ToString());
				}
			}
		}
	}
}
