using System.IO;
using System.Linq;
using Xunit;
using LDIF = MelvoRa.Msx.Directory.LDIF;

namespace MelvoRa.Msx.Directory.Tests
{
    public class LdifDirectoryTests
    {
        [Fact]
        public void GroupMembersIncludeNestedGroupsAndMemberOfLines()
        {
            // directory.ldif ships beside this file; the test runs from bin/Debug/net48.
            var file = Path.Combine(Path.GetDirectoryName(typeof(LdifDirectoryTests).Assembly.Location), "../../../directory.ldif");
            var dir = LDIF.Directory.GetInstance(new LDIF.Configuration { Filename = file });
            var members = dir.GetUsersInGroupByIdentifier("CN=Staff,DC=t", false, false, null).Result;
            Assert.Equal(new[] { "Ann", "Bob" }, members.Select(u => u.DisplayName));
        }
    }
}
