using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using LDIF = MelvoRa.Msx.Directory.LDIF;

namespace MelvoRa.Msx.Directory.Tests
{
    public class LdifDirectoryTests
    {
        // directory.ldif ships beside this file (the test runs from bin/Debug/net48), with a local account of this machine added;
        // the LDIF directory is one instance per process, so every test reads this file.
        private static readonly string File = CreateFile();

        private static string CreateFile()
        {
            var file = Path.GetTempFileName();
            System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(LdifDirectoryTests).Assembly.Location), "../../../directory.ldif"))
                + $"\ndn: CN=ann,CN={System.Environment.MachineName}\nobjectClass: user\ncn: Ann Local\n");
            return file;
        }

        [Fact]
        public void GroupMembersIncludeNestedGroupsAndMemberOfLines()
        {
            var dir = LDIF.Directory.GetInstance(new LDIF.Configuration { Filename = File });
            var members = dir.GetUsersInGroupByIdentifier("CN=Staff,DC=t", false, false, null).Result;
            Assert.Equal(new[] { "Ann", "Bob" }, members.Select(u => u.DisplayName));
        }

        // The LDIF directory signs in local machine accounts (the stand-in's entries without a domain) and maps them to its "CN=<account>,CN=<machine>" entry.
        [Fact]
        public void LdifDirectorySignsInALocalAccount()
        {
            ActiveDirectoryTests.Directory("127.0.0.1"); // the AD stand-in, whose entries without a domain are the local accounts
            var login = (ILoginDirectory)new Quamevik.Directory.LDIF.MefDirectory().Init(new LdifSettings { Filename = File });
            Assert.Equal("Ann Local", login.ValidateUser("ann", "Pa55!", out string reason)?.DisplayName);
            Assert.Null(login.ValidateUser("ann", "wrong", out reason));
            Assert.Equal("Could not validate credentials.", reason);
        }

        private class LdifSettings : IDirectoryInitParametersLDIF
        {
            public string Filename { get; set; }
            public IEnumerable<string> SearchPath => new string[0];
            public string DirectoryType => "ldif";
        }
    }
}
