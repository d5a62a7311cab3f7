/*
 * Checks the Active Directory helpers against a local LDAP server. It covers group lookups for a
 * user in several overload forms, the static aduser fields that SetUserGroups fills, nested group
 * expansion, and the builders that join CN, OU and DC parts into LDAP paths. Group lists come back
 * in no fixed order, so Sorted uppercases and orders them before each comparison.
 */
using MELROLIX.Core;
using MELROLIX.Core.activedirectory;
using MELROLIX.Core.security.ldap;
using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace MELROLIXCore.Tests
{
    /// <summary>
    /// Against the directory stand-in (stubs/Directory/slapd.sh) on 127.0.0.1:389, with RootDSE and
    /// the naming context mapped to 127.0.0.1 in the process's /etc/hosts (test.sh).
    /// </summary>
    public class DirectoryTests
    {
        /// <summary>
        /// Distinguished names of the groups the tests expect as direct memberships.
        /// </summary>
        const string Staff = "CN=Staff,OU=Groups,DC=melrolix,DC=test";
        const string Engineers = "CN=Engineers,OU=Groups,DC=melrolix,DC=test";

        static string[] Sorted(IEnumerable values)
        {
            // Uppercasing removes case differences in what the server returns, and null entries
            // are kept. The default string ordering puts null first, which is why some expected
            // arrays start with it.
            return values.Cast<object>().Select(v => v?.ToString().ToUpperInvariant()).OrderBy(v => v).ToArray();
        }

        [Fact]
        public void UserGroupsComeInEachForm()
        {
            // The one-argument form gives bare group names plus one null entry; passing true gives
            // full distinguished names instead.
            Assert.Equal(new[] { null, "ENGINEERS", "STAFF" }, Sorted(aduserdetail.GetUserGroups("alovelace")));
            Assert.Equal(new[] { null, Engineers.ToUpperInvariant(), Staff.ToUpperInvariant() }, Sorted(aduserdetail.GetUserGroups("alovelace", true)));

            ArrayList given = new ArrayList();
            // This overload accepts the display name, fills the list passed in and also returns
            // it, here without a null entry.
            ArrayList returned = aduserdetail.GetUserGroups("Ada Lovelace", false, given);
            Assert.Equal(new[] { "ENGINEERS", "STAFF" }, Sorted(returned));
            Assert.Equal(new[] { "ENGINEERS", "STAFF" }, Sorted(given));

            ArrayList filled = new ArrayList();
            // With the list placed before the flag, only the passed list is filled; this user
            // belongs to just one group.
            aduserdetail.GetUserGroups("aturing", filled, true);
            Assert.Equal(new[] { Staff.ToUpperInvariant() }, Sorted(filled));

            // SetUserGroups stores its results in static aduser fields, which hold them until the
            // next call.
            aduserdetail.SetUserGroups("alovelace");
            Assert.Equal("cn=Ada Lovelace", aduser.userobjectname, ignoreCase: true);
            Assert.Null(aduser.groups[0]);
            Assert.Equal(new[] { null, "ENGINEERS", "STAFF" }, Sorted(aduser.groupnames));
            Assert.Equal(new[] { Engineers.ToUpperInvariant(), Staff.ToUpperInvariant() }, Sorted(aduser.groupArray));
        }

        [Fact]
        public void UnknownUserHasNoGroups()
        {
            // An unknown user still yields one null entry, while the list overload given a null
            // list returns an empty list.
            Assert.Equal(new string[] { null }, aduserdetail.GetUserGroups("nobody"));
            Assert.Empty(aduserdetail.GetUserGroups("nobody", true, null));
        }

        [Fact]
        public void GroupsFollowNestedMembershipWhenRecursive()
        {
            string user = "LDAP://127.0.0.1/CN=Ada Lovelace,OU=Users,DC=melrolix,DC=test";
            // Without recursion only direct groups come back. With it, the groups those groups
            // belong to are added, two more here.
            Assert.Equal(new[] { Engineers.ToUpperInvariant(), Staff.ToUpperInvariant() }, Sorted(groups.Groups(user, false)));
            Assert.Equal(new[] { "CN=COMPANY,OU=GROUPS,DC=MELROLIX,DC=TEST", Engineers.ToUpperInvariant(), "CN=EVERYONE,OU=GROUPS,DC=MELROLIX,DC=TEST", Staff.ToUpperInvariant() },
                Sorted(groups.Groups(user, true)));
        }

        [Fact]
        public void LdapPathsJoinTheirParts()
        {
            // Each part gets its key prefix and the parts are joined by commas. The true flag adds
            // a trailing comma so the result can be prefixed to further parts.
            Assert.Equal("CN=a,CN=b", connections.setCNlist(new[] { "a", "b" }));
            Assert.Equal("CN=a,CN=b,", connections.setCNlist(new[] { "a", "b" }, true));
            Assert.Equal("OU=Users", connections.setOUlist(new[] { "Users" }));
            Assert.Equal("OU=a,OU=b,", connections.setOUlist(new[] { "a", "b" }, true));
            Assert.Equal("DC=melrolix,DC=test", connections.setDClist(new[] { "melrolix", "test" }));
            Assert.Equal("DC=melrolix,DC=test,", connections.setDClist(new[] { "melrolix", "test" }, true));
            Assert.Equal("", connections.setCNlist(new string[0]));

            // The arguments are passed in the order OU, CN, DC, but the path is built CN first,
            // then OU, then DC.
            Assert.Equal("LDAP://CN=Ada,OU=Users,DC=melrolix,DC=test",
                connections.setconnection(new[] { "Users" }, new[] { "Ada" }, new[] { "melrolix", "test" }));
            // friendlydomainname is static, so this value stays set for any later code in the
            // process. The parameterless form builds DC=<name>,DC=COM from it.
            connectioninfo.friendlydomainname = "corp";
            Assert.Equal("LDAP://DC=corp,DC=COM", connections.setconnection());
            // A null CN list and an empty DC list are skipped, and the OU part keeps its trailing
            // comma.
            Assert.Equal("LDAP://OU=Users,", connections.setconnection(new[] { "Users" }, null, new string[0]));
        }
    }
}
