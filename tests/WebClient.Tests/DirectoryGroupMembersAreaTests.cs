using System.Net;
using System.Net.Http;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>The members of a directory group, signed in as anna (see AccessAreaTests): ExchangeGroup1 of the AD stand-in holds anna, bert and the contact Carla.</summary>
    public class DirectoryGroupMembersAreaTests : IClassFixture<MailServerStandIn>
    {
        private static string Members(bool includeContacts, bool mailEnabledOnly) => AreaTests.Body(AccessAreaTests.Send(HttpMethod.Post, "api/tellavel/directory/users_by_group",
            "{\"Identifier\":\"S-1-5-21-1004336348-1177238915-682003330-1201\",\"IncludeContacts\":" + (includeContacts ? "true" : "false")
            + ",\"MailEnabledOnly\":" + (mailEnabledOnly ? "true" : "false") + "}", AccessAreaTests.Token()), HttpStatusCode.OK);

        [Fact]
        public void GroupMembers_IncludeTheContactsOnlyWhenAskedFor()
        {
            Assert.Contains("Carla Contact", Members(includeContacts: true, mailEnabledOnly: false));
            string users = Members(includeContacts: false, mailEnabledOnly: true);
            Assert.Contains("Bert Berger", users);
            Assert.DoesNotContain("Carla Contact", users);
        }
    }
}
