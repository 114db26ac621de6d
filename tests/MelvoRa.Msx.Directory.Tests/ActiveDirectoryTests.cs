/*
 * Checks the Active Directory implementation against a local LDAP server fed from an LDIF file:
 * nested group membership, group names with parentheses, and an unreachable server. The Directory
 * helper points an environment variable at that file and builds the directory for a single server;
 * Settings leaves credentials, filters and roots null and allows a group search depth of 10.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace MelvoRa.Msx.Directory.Tests
{
    // The AD directory searches the Active Directory stand-in (stubs/ActiveDirectory) on 127.0.0.1, which serves activedirectory.ldf.
    public class ActiveDirectoryTests
    {
        internal static IAccessDirectory Directory(string server)
        {
            // The path climbs three folders up from the assembly directory to reach the .ldf file;
            // the variable is process-wide, so it stays set after the test.
            Environment.SetEnvironmentVariable("ACTIVE_DIRECTORY_LDIF", Path.Combine(Path.GetDirectoryName(typeof(ActiveDirectoryTests).Assembly.Location), "../../../activedirectory.ldf"));
            // The object Init returns is cast to IAccessDirectory, and the cast throws if it does
            // not implement that interface.
            return (IAccessDirectory)new AD.MefDirectory().Init(new Settings { ADServers = new List<string> { server } });
        }

        [Fact]
        public void GroupMembersIncludeNestedGroups()
        {
            // Result blocks until the lookup finishes; the two expected names come from the group
            // and the group nested in it.
            var members = Directory("127.0.0.1").GetUsersInGroupByIdentifier("S-1-5-21-1-2-3-1201", false, false, null).Result;
            Assert.Equal(new[] { "Ann", "Bob" }, members.Select(u => u.DisplayName).OrderBy(n => n));
        }

        // The nested group's DN holds parentheses, which the member search must escape.
        [Fact]
        public void GroupMembersIncludeNestedGroupsWithParenthesesInTheirNames()
        {
            var members = Directory("127.0.0.1").GetUsersInGroupByIdentifier("S-1-5-21-1-2-3-1203", false, false, null).Result;
            Assert.Equal(new[] { "Eve" }, members.Select(u => u.DisplayName));
        }

        [Fact]
        public void AnUnreachableServerFindsNobody() => Assert.Null(Directory("dc.elsewhere.example").GetUserByLogin("ann"));

        private class Settings : IDirectoryInitParametersAD
        {
            public List<string> ADServers { get; set; }
            public string ADUser => null;
            public string ADPassword => null;
            public string ADFilterUser => null;
            public string ADFilterGroup => null;
            public string ADRootUser => null;
            public string ADRootGroup => null;
            public int ADGroupSearchDepth => 10;
            public bool LdapOverSsl => false;
            public bool UseADAccountForest => false;
            public List<string> ADAccountForestServers => null;
            public string ADAccountForestUser => null;
            public string ADAccountForestPassword => null;
            public string ADAccountForestFilterUser => null;
            public string ADAccountForestFilterGroup => null;
            public string ADAccountForestRootUser => null;
            public string ADAccountForestRootGroup => null;
            public int ADAccountForestGroupSearchDepth => 0;
            public IEnumerable<string> SearchPath => new string[0];
            public string DirectoryType => "ad";
        }
    }
}
