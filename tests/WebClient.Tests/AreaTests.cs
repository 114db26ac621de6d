/*
 * Each test calls one controller area and checks a fragment of the answer. Send routes a request
 * without a token through WebClientTests.Client, and one with a token through an in-memory Web API
 * server. That server is built from WebApiApplication.BuildContainer and WebApiConfig.Register,
 * with SessionUser in place of the current-user service. SignedIn encrypts a SessionData with that
 * container's encryptor to make its token. Body asserts the status and returns the text. Container
 * is null until SignedInClient has been initialized.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Linq;
using System.Web.Http;
using Autofac;
using Autofac.Integration.WebApi;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using TokenType = ObjAccess.Root.TokenType;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// One call per controller area through the start's configuration (see WebClientTests).
    /// </summary>
    public class AreaTests
    {
        /// <summary>The session store stands aside: the user is the token's session, of the type and tenant the test names.</summary>
        private class SessionUser : ICurrentUserService
        {
            /// <summary>
            /// Null until GetCurrentUser(SessionData) has run; HasCurrentUser reports exactly this.
            /// </summary>
            private User _user;
            /// <summary>
            /// Throws NotSupportedException instead of returning null when no session has been
            /// given yet.
            /// </summary>
            public User GetCurrentUser() => _user ?? throw new NotSupportedException();
            /// <summary>
            /// Takes the token type and tenant from the session, so the test's SessionData decides
            /// whom the controller sees; the user name is fixed and the encryptor is null.
            /// </summary>
            public User GetCurrentUser(SessionData session) => _user =
                new User((ISessionDataEncyptor)null) { TokenType = session.Type, TenantId = session.TenantId, SessionData = session, Username = "admin@example.local" };
            public bool HasCurrentUser() => _user != null;
        }

        /// <summary>
        /// Static initialization runs CreateSignedInClient once, and that also assigns Container.
        /// </summary>
        private static readonly HttpClient SignedInClient = CreateSignedInClient();
        internal static IContainer Container;

        private static HttpClient CreateSignedInClient()
        {
            _ = WebClientTests.Client; // copies App_Data
            _ = MailServerStandIn.Running.Value; // installs the configuration
            // Built only after the two steps above have run.
            Container = WebApiApplication.BuildContainer();
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // Registering SessionUser in this scope replaces the container's ICurrentUserService
            // for requests through this resolver, so the session store is not consulted.
            config.DependencyResolver = new AutofacWebApiDependencyResolver(Container.BeginLifetimeScope(b => b.RegisterType<SessionUser>().As<ICurrentUserService>().InstancePerLifetimeScope()));
            // HttpServer as the handler sends requests in memory through the Web API pipeline; the
            // base address only makes relative paths absolute.
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        internal static HttpResponseMessage Send(HttpMethod method, string path, string json = null, string token = null)
        {
            // A null json sends no content at all, as for GET.
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            if (token != null)
                request.Headers.TryAddWithoutValidation("Authorization", token);
            // Blocks on the task; a request without a token never reaches the in-memory server.
            return (token == null ? WebClientTests.Client : SignedInClient).SendAsync(request).Result;
        }

        /// <summary>The body of a call under a token of the given type and tenant, which must answer the given status.</summary>
        internal static string SignedIn(string path, string json = null, TokenType type = TokenType.Tenant, HttpStatusCode status = HttpStatusCode.OK, string tenant = null)
        {
            // Touches SignedInClient to force its initializer, so Container is set before the
            // resolve below.
            _ = SignedInClient;
            // The same container's encryptor makes the token, so the server can decrypt it into
            // the session; a null tenant stays null in the session.
            string token = Container.Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = type, TenantId = tenant });
            // The method follows json: null gives GET, anything else POST.
            return Body(Send(json == null ? HttpMethod.Get : HttpMethod.Post, path, json, token), status);
        }

        internal static string Body(HttpResponseMessage response, HttpStatusCode status)
        {
            string body = response.Content.ReadAsStringAsync().Result;
            // On a mismatch the message carries the numeric status and the body.
            Assert.True(response.StatusCode == status, (int)response.StatusCode + " " + body);
            return body;
        }

        [Fact]
        public void Status_TellsTheVersionOfTheWebClient()
        {
            string body = Body(Send(HttpMethod.Get, "api/tellavel/status.svc/version"), HttpStatusCode.OK);
            Assert.Contains("\"WebClient\":{\"Version\":\"25.0\",\"Major\":\"25\",\"Minor\":\"0\"}", body);
        }

        [Fact]
        public void Session_KeepAliveWithoutASessionAnswersFalse()
        {
            Assert.Equal("false", Body(Send(HttpMethod.Get, "api/tellavel/auth.svc/keepalive"), HttpStatusCode.OK));
        }

        [Fact]
        public void Tenants_LookUpTheTenantOfTheToken() => Assert.Contains("Tenant for identifier 't7' was not found",
            SignedIn("api/tellavel/tenant/tenant/my", status: HttpStatusCode.NotFound, tenant: "t7"));

        [Fact]
        public void General_ListsTheTimeZonesOfThisMachine() => Assert.Contains("\"Id\":\"Europe/Berlin\"", SignedIn("api/tellavel/general/timezones"));

        [Fact]
        public void Servers_ListTheConfiguredServers() => Assert.Contains("\"_SchemaName\":\"Server\"", SignedIn("api/tellavel/tenant/server", type: TokenType.Master));

        [Fact]
        public void Clerk_GivesTheOneTimeAbsenceTemplate() => Assert.Contains("Template_AbsenceOneTime", SignedIn("api/tellavel/clerk/policy/absence/template/onetime"));

        [Fact]
        public void ClerkBasic_FindsNoActiveJournalJob() => Assert.Contains("No ACTIVE Clerk journal job was found", SignedIn("api/tellavel/clerk/basic", type: TokenType.Single));

        [Fact]
        public void Trailer_GivesAPositionPatternTemplate() => Assert.Contains("\"_SchemaName\":\"TrailerPositionPattern\"", SignedIn("api/tellavel/trailer/positionpattern/template"));

        [Fact]
        public void Quarantines_NameTheWhitelistSummaryColumns() => Assert.Contains("HTTP_RemoveFromWhitelistLink", SignedIn("api/tellavel/quarantine/template/summary/whitelist/columns"));

        /// <summary>
        /// Uses a Server token and expects 400 with the refusal text in the body.
        /// </summary>
        [Fact]
        public void Statistics_RefuseALineChartOfTopNCounts() => Assert.Contains("Line chart is not supported", SignedIn("api/tellavel/reporting.svc/stats/csv2xls", "{\"CSVContent\":\"a;b\\n1;2\",\"XLSOptions\":{}}", TokenType.Server, HttpStatusCode.BadRequest));

        [Fact]
        public void Licences_NameTheUserLicenceStrings() => Assert.Contains("\"LicenseName\":\"TRSTD\"", SignedIn("api/tellavel/userlicense/strings"));

        [Fact]
        public void PasswordManagers_GiveATemplate() => Assert.Contains("\"PostProcessPwdReq\":false", SignedIn("api/tellavel/passwordmanager/template"));
    }
}
