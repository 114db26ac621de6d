/*
 * Exercises licence, user whitelist and blacklist, and password manager routes against the
 * MailServerStandIn fixture, each request carrying the token of the user signed in through
 * AccessAreaTests. The constructor switches that container's remoting protocol to http, and Call
 * sends through the same signed-in session. Each test only builds paths and JSON bodies and checks
 * the returned text.
 */
using System;
using System.Net;
using System.Net.Http;
using Autofac;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Licences, user black and white lists and password managers, signed in as anna.
    /// </summary>
    public class LicenceAreaTests : IClassFixture<MailServerStandIn>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the protocol is set on the live options
        /// object again before every one of them.
        /// </summary>
        public LicenceAreaTests() =>
            // the sign-in host has its own container: the mail-server stand-in answers plain http
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";

        /// <summary>
        /// Body checks the response against status, which is OK unless a test asks for another, and
        /// then returns the text.
        /// </summary>
        private static string Call(HttpMethod method, string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) =>
            AreaTests.Body(AccessAreaTests.Send(method, path, json, AccessAreaTests.Token()), status);

        [Fact]
        public void Licences_TheMailServerWithoutALicenceIsRefused() =>
            Assert.Contains("No license available", Call(HttpMethod.Get, "api/tellavel/licenses", status: HttpStatusCode.NotFound));

        [Fact]
        public void Userlists_AnAddressAddedToTheWhitelistIsReadBack()
        {
            // A fresh address per run keeps the read-back from matching an entry that an earlier
            // run left.
            string address = Guid.NewGuid() + "@example.net";
            Assert.Equal("true", Call(HttpMethod.Post, "api/tellavel/userdata.svc/whitelist/add", "{\"Addresses\":[\"" + address + "\"]}"));
            Assert.Contains(address, Call(HttpMethod.Get, "api/tellavel/userdata.svc/whitelist"));
        }

        [Fact]
        public void UserlistsDelegated_AnAddressAddedToTheUsersBlacklistIsReadBack()
        {
            // The user's unique id is taken from the login answer and names whose blacklist the
            // delegated route changes.
            string address = Guid.NewGuid() + "@example.net", user = JObject.Parse(AccessAreaTests.Login("Secure123!"))["uniqueid"].ToString();
            Assert.Equal("true", Call(HttpMethod.Post, $"api/tellavel/userdata.svc/{user}/blacklist/add", "{\"Addresses\":[\"" + address + "\"]}"));
            Assert.Contains(address, Call(HttpMethod.Get, $"api/tellavel/userdata.svc/{user}/blacklist"));
        }

        [Fact]
        public void PasswordManagers_ACreatedManagerIsReadBack()
        {
            string name = "Licence area manager " + Guid.NewGuid();
            // The manager needs a notification template reference, so a template is created first
            // and its ID is put into PasswordNotificationTpl_Ref.
            string template = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/notificationtpl", "{\"DisplayName\":\"" + name + "\",\"NotificationType\":17}"))["ID"].ToString();
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/passwordmanager", "{\"DisplayName\":\"" + name + "\",\"Identifier\":\"" + name + "\",\"Path\":\"/tmp\","
                + "\"Complexity\":{\"PasswordLength\":8,\"UseLowerCase\":true},\"PasswordNotificationTpl_Ref\":{\"ObjectID\":" + template + "}}"))["ID"].ToString();
            Assert.Contains("\"DisplayName\":\"" + name + "\"", Call(HttpMethod.Get, "api/tellavel/passwordmanager/" + id));
        }
    }
}
