/*
 * Writes a small LDIF file once and reads it through the LDIF directory singleton. The tests check
 * a base64-encoded display name, a value folded over two lines, and group membership taken from a
 * group's member line. Both tests share the single lazily loaded directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using LDIF = MelvoRa.Msx.Directory.LDIF;

namespace TC.Tests
{
    [Collection("Gemini schemas")]
    public class LdifParserTests
    {
        private const string Ann = "CN=Ann,DC=t";

        // The LDIF directory is a process-wide singleton, so every test reads the same file.
        private static readonly Lazy<LDIF.Directory> Dir = new Lazy<LDIF.Directory>(() =>
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file,
                "dn: " + Ann + "\nobjectClass: user\n" +
                "displayName:: " + Convert.ToBase64String(Encoding.UTF8.GetBytes("Änn")) + "\n" +
                "mail: ann@t.test\nproxyAddresses: smtp:an\n n2@t.test\n\n" +
                "dn: CN=Team,DC=t\nobjectClass: group\nmember: " + Ann + "\n");
            return LDIF.Directory.GetInstance(new LDIF.Configuration { Filename = file });
        });

        [Fact]
        public void ReadsBase64ValuesAndFoldedProxyAddresses()
        {
            var user = Dir.Value.GetDirectoryUserByIdentifier(Ann, null);
            Assert.Equal("Änn", user.DisplayName);
            // The mail value comes first, followed by the proxy address without its "smtp:"
            // prefix.
            Assert.Equal(new[] { "ann@t.test", "ann2@t.test" }, Dir.Value.GetEmailAddressesByUserIdentifier(Ann, null));
        }

        [Fact]
        public void MemberLinesMakeGroupMembership()
        {
            Assert.Equal("Team", Dir.Value.GetGroupsByUserIdentifier(Ann, null).Single().DisplayName);
        }
    }
}
