/*
 * Checks further endpoints through AccessAreaTests' in-memory server, with one sign-in shared by
 * every test in the class. Call sends through AccessAreaTests.Send and hands the response to
 * AreaTests.Body with the expected status. Tests make their own objects under GUID names so that
 * runs do not clash.
 */
using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Deleting many, notification templates, default permissions, the status of the logic's own exceptions and directory
    /// searches, signed in as anna (see AccessAreaTests); the configuration data is in MariaDB.
    /// </summary>
    public class Access2AreaTests : IClassFixture<MailServerStandIn>
    {
        /// <summary>
        /// Signed in once, when the class is first used; every request here carries this token.
        /// </summary>
        private static readonly string Token = AccessAreaTests.Token();

        private static string Call(HttpMethod method, string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) =>
            AreaTests.Body(AccessAreaTests.Send(method, path, json, Token), status);

        private static string CreateWordList() =>
            JObject.Parse(Call(HttpMethod.Post, "api/tellavel/wordlist", "{\"DisplayName\":\"access2 words " + Guid.NewGuid() + "\"}"))["ID"].ToString();

        [Fact]
        public void WordLists_DeletingManyAnswersTheDeletedIds()
        {
            string first = CreateWordList(), second = CreateWordList();
            // The ids go as a JSON array in the body of the DELETE, and successIds must list them
            // in the order sent.
            var deleted = JObject.Parse(Call(HttpMethod.Delete, "api/tellavel/wordlist", "[" + first + "," + second + "]"));
            Assert.Equal(new[] { first, second }, deleted["successIds"].ToObject<string[]>());
        }

        [Fact]
        public void NotificationTemplates_ACreatedTemplateIsListedReadAndDeleted()
        {
            string name = "access2 template " + Guid.NewGuid();
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/notificationtpl", "{\"DisplayName\":\"" + name + "\",\"NotificationType\":17}"))["ID"].ToString();
            Assert.Contains("\"DisplayName\":\"" + name + "\"", Call(HttpMethod.Get, "api/tellavel/notificationtpl"));
            Assert.Contains("\"DisplayName\":\"" + name + "\"", Call(HttpMethod.Get, "api/tellavel/notificationtpl/" + id));
            // Deleting answers NoContent with no body to check, so the status is read from the
            // response directly.
            Assert.Equal(HttpStatusCode.NoContent, AccessAreaTests.Send(HttpMethod.Delete, "api/tellavel/notificationtpl/" + id, token: Token).StatusCode);
        }

        [Fact]
        public void Permissions_TheDefaultsAndThoseOfAUserWithoutARoleAreEmptyPermissions()
        {
            Assert.Contains("\"_SchemaName\":\"Perm_WordList\"", Call(HttpMethod.Get, "api/tellavel/permission/default"));
            // A user without a role still gets the permission schemas, with their defaults.
            Assert.Contains("\"_SchemaName\":\"Perm_WordList\"", Call(HttpMethod.Get, "api/tellavel/permission/login?login=dora"));
        }

        [Fact]
        public void Exceptions_AnswerTheStatusTheyCarry()
        {
            // An update without a last modification date answers 400, carrying the message of the
            // logic's exception.
            Assert.Contains("if last modification date is not given", Call(HttpMethod.Put, "api/tellavel/wordlist/" + CreateWordList(), "{\"DisplayName\":\"x\"}", HttpStatusCode.BadRequest));
            // Two permissions of the same schema in one role answer 400 as well.
            Assert.Contains("Found multiple permission objects", Call(HttpMethod.Post, "api/gbs/role", "{\"DisplayName\":\"access2 role " + Guid.NewGuid() + "\","
                + "\"Permissions\":[{\"_SchemaName\":\"Perm_WordList\"},{\"_SchemaName\":\"Perm_WordList\"}]}", HttpStatusCode.BadRequest));
        }

        [Fact]
        public void Directory_SearchedUsersCarryTelephoneMobileAndTitle()
        {
            string body = Call(HttpMethod.Post, "api/tellavel/directory/users", "{\"Prefix\":\"an\"}");
            Assert.Contains("\"Telephone\":\"+49 30 1234567\"", body);
            Assert.Contains("\"MobilePhone\":\"+49 170 1234567\"", body);
            Assert.Contains("\"Title\":\"Administrator\"", body);
        }
    }
}
