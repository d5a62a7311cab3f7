/*
 * Queries Active Directory in three ways: it lists the members of a group under OU=Groups in the
 * default domain, lists a user's groups by account name, and checks a user name and password
 * against a domain.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
namespace MELROLIX.Core.security.ldap
{
	/// <summary>
	/// Summary description for ADgroupdetail.
	/// </summary>
	public class adgroupdetail
	{
		

		public static ArrayList GetUsersByGroup(string GroupName)
		{
			string strDistName = "";
			foreach (string strDC in adgroup.DefaultContext)
			{
				strDistName += ",DC=" + strDC;
			}
			ArrayList userlist = new ArrayList();

			using (DirectoryEntry entry = new DirectoryEntry("LDAP://CN=" + GroupName + ",OU=Groups" + strDistName))
			{
				foreach (string member in entry.Properties["member"])
				{
					string[] parts = member.Split(new Char[] { ',' });
					// Each member is a distinguished name; its first part, such as "CN=Jane Doe",
					// loses its first three characters to give "Jane Doe".
					userlist.Add(parts[0].Remove(0,3));
				}
			}
			return userlist;
		}

		public static string[] GetGroups(string username, string domain)
		{ 
			// Stays null when the user is not found, so callers must check for null rather than an
			// empty array.
			string[] groups = null; 
			using (var pc = new PrincipalContext(ContextType.Domain, domain)) 
			{ 
				using (var up = UserPrincipal.FindByIdentity(pc, username)) 
				{ 
					if(up != null)
					{ 
						groups = up.GetGroups() 
							.Select(x => x.SamAccountName) 
							.ToArray(); 
					} 
				} 
			} 

			return groups; 
		}

		/// <summary>
		/// Checks the credentials against the given domain. An empty password is refused, since a
		/// bind with it would be anonymous and succeed.
		/// </summary>
		public static bool LDAPVerification(string uname, string passwd, string domain)
		{
			bool authenticated = false;

			if (string.IsNullOrEmpty(passwd))
			{
				return false;
			}

			using (var pc = new PrincipalContext(ContextType.Domain, domain))
			{
				authenticated = pc.ValidateCredentials(uname, passwd);
			}

			if (authenticated)
			{
				return true;
			}

			return false;
		}
	}
}
