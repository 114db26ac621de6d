using System.Net;
using System.Net.Http;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The quarantine areas through the start's configuration, signed in as anna.
    /// </summary>
    public class QuarantineAreaTests
    {
        /// <summary>The body of a call under anna's signed-in session (AccessAreaTests), anna's own token.</summary>
        private static string Call(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) => AreaTests.Body(AccessAreaTests.Send(
            json == null ? HttpMethod.Get : HttpMethod.Post, path, json, AccessAreaTests.Token()), status);

        [Fact]
        public void QuarantineMonitor_ListsTheAvailableQuarantines() => Assert.Equal("[]", Call("api/tellavel/monitor/quarantines/available"));

        [Fact]
        public void TenantQuarantine_ListsTheAvailableQuarantines() => Assert.Equal("[]", Call("api/tellavel/admindata.svc/quarantine/available"));

        [Fact]
        public void DelegatedQuarantine_ListsTheDelegations() => Assert.Contains("\"_SchemaName\":\"DirectoryUser4UserDelegation\"", Call("api/tellavel/userdata.svc/delegated/users"));
    }
}
