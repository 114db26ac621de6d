using Xunit;

// Two Azure stand-ins at once (the web back end's and an admin tool's): one that stops leaves the other's certificate trusted.
public class TwoAzureStandInsTests
{
    [Fact]
    public void GetAzureTokenSignsInAfterAnotherStandInHasStopped()
    {
        using (var server = new AzureDirectory.AzureDirectoryServer())
        {
            server.Attach();
            server.AddApp("app-id", "app-secret");
            using (var other = new AzureDirectory.AzureDirectoryServer())
            {
                other.Attach();
            }
            var r = AdminConsoleTests.RunWithEnvironment("https_proxy", server.ProxyAddress, "-tool=GetAzureToken", "-ClientId=app-id", "-ClientSecret=app-secret",
                "-Authority=https://login.microsoftonline.com/tenant-1", "-Resource=https://graph.microsoft.com");
            Assert.True(r.Code == 0, r.Out);
        }
    }
}
