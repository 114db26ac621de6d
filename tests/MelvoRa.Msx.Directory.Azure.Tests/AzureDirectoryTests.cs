using System.Collections.Generic;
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
            server.AddGroup("g2", "Team", null, "u2");
            server.AddGroup("g1", "Staff", "staff@example.org", "u1", "g2");
            GlobalConfig.WebProxy = new WebProxy(server.ProxyAddress);

            var directory = new MefDirectory().Init2(new Settings());
            var users = await directory.GetUsersInGroupByIdentifier("g1", false, false, null);

            Assert.Equal(new[] { "Anna", "Carl" }, users.Select(u => u.DisplayName).OrderBy(n => n));
        }
    }

    private class Settings : IDirectoryInitParametersAzure
    {
        public string AzureTenantId => "tenant-1";
        public string ClientId => "app-id";
        public string ClientSecretKey => "app-secret";
        public int ClientTimeout => 30;
        public bool RequestConsent => false;
        public string PSClientId => null;
        public string LDIFFilename => null;
        public string AzureIdentifierLDIFField => null;
        public int AzureGroupSearchDepth => 0;
        public string AzureFilterUsers => null;
        public string AzureFilterContacts => null;
        public string AzureFilterGroups => null;
        public IEnumerable<string> SearchPath => new string[0];
        public string DirectoryType => "azure";
    }
}
