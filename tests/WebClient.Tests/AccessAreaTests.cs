/*
 * Drives the web API in memory: a static HttpClient wraps an HttpServer built from WebApiConfig
 * and the application's Autofac container, and most tests send requests through Send after signing
 * in with Login or Token. CreateClient runs when Client is initialised and is the only place that
 * assigns Container. Resolve and TaskPurge therefore read Client before they use Container, and
 * the typed Token overload signs in first, which does the same. A session is a token that the
 * container's ISessionDataEncyptor produces. The typed Token overload decrypts a fresh session,
 * changes its token type and owner, and encrypts it again, so the server takes it as its own.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Autofac;
using Autofac.Integration.WebApi;
using MediatR;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Tasks.Commands;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// Sign-in, session, roles, rights, directory and tenant administration, signed in as the AD stand-in's user anna.
    /// </summary>
    public class AccessAreaTests
    {
        /// <summary>The web host's per-request items (HttpContext.Items), which this in-memory server has not: they hold the user while it signs in.</summary>
        private class RequestItems : ICurrentRequestCache
        {
            /// <summary>
            /// Keyed by cache name; each lifetime scope that resolves RequestItems gets its own
            /// instance, so each scope starts empty.
            /// </summary>
            private readonly Dictionary<string, object> _items = new Dictionary<string, object>();
            /// <summary>
            /// The result tells whether the name was stored, apart from the item: a value of
            /// another type gives true with item null, and a missing name gives false with null.
            /// </summary>
            public bool LoadCacheItem<T>(string name, out T item) where T : class { item = _items.TryGetValue(name, out object o) ? o as T : null; return _items.ContainsKey(name); }
            /// <summary>
            /// The indexer overwrites an earlier value under the same name instead of throwing as
            /// Add would.
            /// </summary>
            public void StoreCacheItem<T>(string name, T item) => _items[name] = item;
        }

        /// <summary>
        /// Stays null until Client's initializer has run CreateClient.
        /// </summary>
        internal static IContainer Container;
        private static readonly HttpClient Client = CreateClient();

        /// <summary>
        /// Order matters: the two discards make the other fixtures' setup run first, then routes
        /// are registered and the container is built.
        /// </summary>
        private static HttpClient CreateClient()
        {
            _ = WebClientTests.Client; // copies App_Data
            _ = MailServerStandIn.Running.Value; // installs the configuration
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // Web API gets a child scope of the built container, which adds RequestItems per
            // lifetime scope; Container keeps the root, so Resolve adds the same registration to
            // its own scope.
            config.DependencyResolver = new AutofacWebApiDependencyResolver((Container = WebApiApplication.BuildContainer())
                .BeginLifetimeScope(b => b.RegisterType<RequestItems>().As<ICurrentRequestCache>().InstancePerLifetimeScope()));
            // The HttpServer handles requests in process; the base address only turns the relative
            // paths given to Send into absolute URIs.
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        /// <summary>
        /// A null json sends no body, and the token goes into Authorization unvalidated, so raw
        /// session tokens and "Bearer ..." strings pass as given. The call blocks on Result and
        /// returns the response whatever its status; callers check the status through
        /// AreaTests.Body.
        /// </summary>
        internal static HttpResponseMessage Send(HttpMethod method, string path, string json = null, string token = null)
        {
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            if (token != null)
                request.Headers.TryAddWithoutValidation("Authorization", token);
            return Client.SendAsync(request).Result;
        }

        /// <summary>A service of the start's configuration as a call in a new session of anna resolves it.</summary>
        internal static T Resolve<T>()
        {
            // Reading Client runs the static initialization that sets Container.
            _ = Client;
            var scope = Container.BeginLifetimeScope(b => b.RegisterType<RequestItems>().As<ICurrentRequestCache>().InstancePerLifetimeScope());
            // A new session token is decrypted and handed to GetCurrentUser in this scope; the
            // returned user is discarded, and T is then resolved from the same scope.
            scope.Resolve<ICurrentUserService>().GetCurrentUser(scope.Resolve<ISessionDataEncyptor>().Decrypt(Token()));
            return scope.Resolve<T>();
        }

        /// <summary>
        /// Only the password varies. Because the expected status defaults to OK, a refused sign-in
        /// fails the caller unless it asks for Unauthorized, as the sign-in test does.
        /// </summary>
        internal static string Login(string password, HttpStatusCode status = HttpStatusCode.OK) =>
            AreaTests.Body(Send(HttpMethod.Post, "api/tellavel/auth.svc/login", "{\"username\":\"anna\",\"password\":\"" + password + "\"}"), status);

        /// <summary>The session token of a new sign-in of anna.</summary>
        internal static string Token() => Newtonsoft.Json.Linq.JObject.Parse(Login("Secure123!"))["token"].ToString();

        [Fact]
        public void SignIn_GivesTheUserForTheRightPasswordOnly()
        {
            Assert.Contains("Anna", Login("Secure123!"));
            Assert.Contains("could not be validated", Login("wrong", HttpStatusCode.Unauthorized));
        }

        [Fact]
        public void Session_IsKeptAliveUntilLogout()
        {
            // One token serves all three calls; after logout the same token gets 401 with "was not
            // found", so the session is looked up on each call.
            string token = Token();
            Assert.Equal("true", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/auth.svc/keepalive", token: token), HttpStatusCode.OK));
            Assert.Contains("User 'anna' has been logged out", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/auth.svc/logout", token: token), HttpStatusCode.OK));
            Assert.Contains("was not found", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/auth.svc/keepalive", token: token), HttpStatusCode.Unauthorized));
        }

        [Fact]
        public void Roles_CreateARoleAndListIt()
        {
            // The Guid keeps the roles of repeated runs apart, so the listing check finds this
            // run's role.
            string token = Token(), name = "Access area role " + Guid.NewGuid();
            Assert.Contains("\"DisplayName\":\"" + name + "\"", AreaTests.Body(Send(HttpMethod.Post, "api/gbs/role", "{\"DisplayName\":\"" + name + "\"}", token), HttpStatusCode.OK));
            Assert.Contains("\"DisplayName\":\"" + name + "\"", AreaTests.Body(Send(HttpMethod.Get, "api/gbs/role", token: token), HttpStatusCode.OK));
        }

        [Fact]
        public void AccessRights_GiveTheDefaultRightOfASchema() =>
            Assert.Contains("\"_SchemaName\":\"AR_WordList\"", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/accessright/default/WordList", token: Token()), HttpStatusCode.OK));

        [Fact]
        public void Permissions_OfAnotherUserComeFromTheRolesOfHisGroups() =>
            Assert.Contains("\"_SchemaName\":\"Perm_Role\"", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/permission/login?login=bert", token: Token()), HttpStatusCode.OK));

        [Fact]
        public void Directory_FindsUsersByPrefix() =>
            Assert.Contains("Anna Admin", AreaTests.Body(Send(HttpMethod.Post, "api/tellavel/directory/users", "{\"Prefix\":\"an\"}", Token()), HttpStatusCode.OK));

        /// <summary>anna's session as the start's own session encryptor writes it for another token type and owner (impersonation, master sign-in).</summary>
        internal static string Token(TokenType type, TokenType owner)
        {
            // The session is read and rewritten with the server's own encryptor, so the server
            // accepts the altered token; only Type and UserOwnerType change.
            var sessions = Container.Resolve<ISessionDataEncyptor>();
            SessionData session = sessions.Decrypt(Token());
            session.Type = type;
            session.UserOwnerType = owner;
            return sessions.Encrypt(session);
        }

        [Fact]
        public void TenantImpersonation_RefusesAnUnknownTenantAndAnUndoNotOwnedByAMaster()
        {
            // A Tenant token owned by a Master gets as far as the tenant lookup and receives 404;
            // a token owned by Single is refused at undo with 403.
            Assert.Contains("Tenant with ID 'no-such-tenant' was not found", AreaTests.Body(Send(HttpMethod.Post, "api/tellavel/tenant/impersonation/impersonate/no-such-tenant", "{}", Token(TokenType.Tenant, TokenType.Master)), HttpStatusCode.NotFound));
            Assert.Contains("OwnerType 'Single' (0) not allowed to undo", AreaTests.Body(Send(HttpMethod.Post, "api/tellavel/tenant/impersonation/undo", "{}", Token(TokenType.Tenant, TokenType.Single)), HttpStatusCode.Forbidden));
        }

        [Fact]
        public void TenantAdmin_RunsTheSupportCollectorAsATask()
        {
            // Without a master configuration here the collector fails; the task records how far it came.
            Send(HttpMethod.Post, "api/tellavel/tenantadmin/supportcollector/start", "{}", Token(TokenType.Master, TokenType.Master));
            // The start call's answer is not checked; the message in the task list shows that the
            // task was recorded.
            Assert.Contains("Start creating complete support collector archive", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/task", token: Token()), HttpStatusCode.OK));
        }

        [Fact]
        public void TenantTasks_CountTheTasksByState() =>
            Assert.Contains("\"RunningTasks\":", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/tenant/task/count?filter=all", token: Token(TokenType.Master, TokenType.Master)), HttpStatusCode.OK));

        [Fact]
        public void AdminTasks_ListTheTasksOfTheUser() =>
            Assert.Contains("\"TotalCount\":", AreaTests.Body(Send(HttpMethod.Get, "api/tellavel/task", token: Token()), HttpStatusCode.OK));

        [Fact]
        public void TaskPurge_RemovesTheDeletedTasksOnly()
        {
            string live = Guid.NewGuid().ToString("N"), deleted = Guid.NewGuid().ToString("N");
            // Two rows that differ only in Deleted, with fresh identifiers so that earlier rows
            // cannot match.
            MonitorAreaTests.Sql("INSERT INTO Task (Identifier, Deleted, Seen, State, Type, CreationDate, LastModDate) VALUES (?, 0, 0, 0, 0, NOW(), NOW()), (?, 1, 0, 0, 0, NOW(), NOW())", live, deleted);
            _ = Client;
            // The purge is sent through MediatR on the root container and awaited with Wait.
            Container.Resolve<IMediator>().Send(new PurgeTasksCommand()).Wait();
            // GROUP_CONCAT over the two identifiers equals the live one only if the deleted row is
            // gone and the live row kept; if both were removed the result would be null and the
            // assertion would fail.
            Assert.Equal(live, MonitorAreaTests.Sql("SELECT GROUP_CONCAT(Identifier) FROM Task WHERE Identifier IN (?, ?)", live, deleted));
        }
    }
}
