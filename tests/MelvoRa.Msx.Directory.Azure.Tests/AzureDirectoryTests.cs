/*
 * Checks group membership lookups of the Azure directory. One test registers an app, users and
 * groups on a local server object reached through the global web proxy; the other reads users and
 * groups from an LDIF file named in the settings. Settings supplies fixed tenant, client and
 * filter values, with the LDIF file name and its identifier field settable per test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AzureDirectory;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Directory.Azure;
using Xunit;

// The Azure directory signs in and asks Graph through the stand-in (stubs/AzureDirectory): the proxy settings point at 127.0.0.1.
public class AzureDirectoryTests
{
    [Fact]
    public async Task GroupMembersIncludeNestedGroups()
    {
        using (var server = new AzureDirectoryServer())
        {
            server.Attach();
            server.AddApp("app-id", "app-secret");
            server.AddUser("u1", "anna@example.org", "Anna", "anna@example.org");
            server.AddUser("u2", "carl@example.org", "Carl", "carl@example.org");
            server.AddUser("u3", "eve@example.org", "Eve", "eve@example.org");
            // g2 holds u2 and is itself a member of g1, so asking for g1 must also return u2
            // through the nested group.
            server.AddGroup("g2", "Team", null, "u2");
            server.AddGroup("g1", "Staff", "staff@example.org", "u1", "g2");
            // The proxy is global, so the directory's requests go to the local server.
            GlobalConfig.WebProxy = new WebProxy(server.ProxyAddress);

            var directory = new MefDirectory().Init2(new Settings());
            // The expected result is u1 and u2 but not u3, which belongs to no group.
            var users = await directory.GetUsersInGroupByIdentifier("g1", false, false, null);

            Assert.Equal(new[] { "Anna", "Carl" }, users.Select(u => u.DisplayName).OrderBy(n => n));
        }
    }

    // With an LDIF file for the search: a group's members by the identifier GetGroups gives (the LDIF field the settings name).
    [Fact]
    public async Task LdifGroupMembersByTheGroupsIdentifier()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "dn: CN=Staff,DC=t\nobjectClass: group\ncn: Staff\nobjectGUID: g1\nmember: CN=Ann,DC=t\n\n"
            + "dn: CN=Ann,DC=t\nobjectClass: user\ndisplayName: Ann\nobjectGUID: u1\n");
        var directory = new MefDirectory().Init2(new Settings { LDIFFilename = file, AzureIdentifierLDIFField = "objectGUID" });

        // The identifier comes from the group search rather than being typed in, so it is whatever
        // the objectGUID field holds.
        string identifier = directory.GetGroups("Staff", false, null).Single().DirectoryIdentifier;
        var users = await directory.GetUsersInGroupByIdentifier(identifier, false, false, null);

        Assert.Equal(new[] { "Ann" }, users.Select(u => u.DisplayName));
    }

    private class Settings : IDirectoryInitParametersAzure
    {
        public string AzureTenantId => "tenant-1";
        public string ClientId => "app-id";
        public string ClientSecretKey => "app-secret";
        public int ClientTimeout => 30;
        public bool RequestConsent => false;
        public string PSClientId => null;
        public string LDIFFilename { get; set; }
        public string AzureIdentifierLDIFField { get; set; }
        public int AzureGroupSearchDepth => 0;
        public string AzureFilterUsers => null;
        public string AzureFilterContacts => null;
        public string AzureFilterGroups => null;
        public IEnumerable<string> SearchPath => new string[0];
        public string DirectoryType => "azure";
    }
}
