/*
 * These tests build authentication, authorization, licensing and remoting services from fake
 * dependencies and check how sign-in, roles and licences are decided. Fake<T> uses a RealProxy to
 * answer calls by method name. Unnamed calls get default values, and argument arrays are passed
 * back, so an answer can also set out parameters. Options wraps a value as an IOptionsMonitor
 * through the same Fake. Each test assembles its own service from these pieces and calls one
 * method on it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using ObjAccess;
using Xunit;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;

namespace MelvoRa.Msx.Frontend.Webclient.Tests
{
    /// <summary>
    /// xUnit runs tests in the same named collection one after another, never in parallel with each
    /// other.
    /// </summary>
    [Collection("Gemini schemas")]
    public class AuthenticationTests
    {
        /// <summary>Interface stand-in: named members answer through the given function, all others with defaults.</summary>
        private sealed class Fake<T> : RealProxy
        {
            /// <summary>
            /// Answers are keyed by method name alone, so all overloads of a name share one answer.
            /// </summary>
            private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();
            public Fake() : base(typeof(T)) { }
            /// <summary>
            /// A later On with the same name replaces the earlier answer. Returning this lets calls
            /// be chained.
            /// </summary>
            public Fake<T> On(string method, Func<object[], object> answer) { _answers[method] = answer; return this; }
            public T Object => (T)GetTransparentProxy();

            /// <summary>
            /// Every call on the proxy comes through here. A named answer receives the argument
            /// array, and otherwise a value type gets its zero value while void and reference types
            /// get null.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                var args = call.Args;
                var ret = _answers.TryGetValue(call.MethodName, out var answer) ? answer(args)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // The argument array goes back as the out arguments. An answer that writes into it
                // sets the caller's out or ref parameters.
                return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// A property appears to the proxy as its getter, get_CurrentValue. Get and OnChange fall
        /// back to null.
        /// </summary>
        private static IOptionsMonitor<T> Options<T>(T value) => new Fake<IOptionsMonitor<T>>().On("get_CurrentValue", a => value).Object;

        private static AuthorizationService PasswordSignIn()
        {
            // The answer returns a user only for the password "secret". Otherwise it writes the
            // reason into a[2], which reaches the caller as ValidateUser's out parameter.
            var directory = new Fake<ILoginDirectory>().On("ValidateUser", a =>
            {
                if ((string)a[1] == "secret") return new Msx.Directory.User("alice", "id-alice");
                a[2] = "wrong password";
                return null;
            }).Object;
            var directories = new DirectoryConfiguration { DirectoryType = "LDIF", ActiveDirectoryConfiguration = new ActiveDirectoryConfiguration(), EntraIdConfiguration = new MicrosoftEntraIdConfiguration() };
            // CheckAndRegisterUser hands back its first argument unchanged, and the login
            // directory factory always returns the fake directory above.
            return new AuthorizationService(NullLogger<AuthorizationService>.Instance, new Fake<ITenantService>().Object,
                Options(new WebClientConfiguration()), new Fake<IChangeLogService>().Object,
                new Fake<IUserManager>().On("CheckAndRegisterUser", a => a[0]).Object, null,
                new SingleTenantDirectoryInitParametersFactory(Options(directories)), new Fake<IDirectoryServicesManager>().Object,
                new Fake<ILoginDirectoryFactory>().On("GetLoginDirectory", a => directory).Object, new Fake<IAccessDirectoryFactory>().Object);
        }

        [Fact]
        public async Task PasswordSignInAcceptsTheRightPassword()
        {
            // The UniqueId comes from the user the fake directory built.
            Assert.Equal("id-alice", (await PasswordSignIn().Login("alice", "secret")).UniqueId);
        }

        [Fact]
        public async Task PasswordSignInRefusesAWrongPassword()
        {
            var e = await Assert.ThrowsAsync<ExceptionUnauthorized>(() => PasswordSignIn().Login("alice", "guess"));
            // The out reason written by the fake directory ends up in the exception's Description.
            Assert.Contains("wrong password", e.Description);
        }

        private static User TokenSignIn(string token, out string reason)
        {
            // LastSeen is now and the expiration time is 30 minutes, so the known session is still
            // fresh when it is looked up.
            var known = new User((ISessionDataEncyptor)null) { AuthKey = "token-1", LastSeen = DateTime.Now };
            // The fake persistence finds a user only under the known AuthKey and returns null for
            // every other key.
            var sessions = new Fake<IUserPersistance>().On("GetUser", a => (string)a[0] == known.AuthKey ? known : null).Object;
            return new RegisterByClient(sessions, Options(new WebClientConfiguration { ExpirationTime = TimeSpan.FromMinutes(30) })).GetUser(token, out reason);
        }

        [Fact]
        public void TokenSignInAcceptsAKnownToken()
        {
            Assert.Equal("token-1", TokenSignIn("token-1", out _).AuthKey);
        }

        [Fact]
        public void TokenSignInRefusesAnUnknownToken()
        {
            Assert.Null(TokenSignIn("token-2", out var reason));
            // An unknown key is refused with a reason containing "not found".
            Assert.Contains("not found", reason);
        }

        [Fact]
        public void SignInNeedsARole()
        {
            // The fake returns an empty role list, so the user has no role that could grant
            // access.
            var none = new Fake<IRolesManagerInternal>().On("GetForUser", a => new List<Role>()).Object;
            Assert.False(new RoleDefinitionSecurityContext(none).AllowAccess(new User((ISessionDataEncyptor)null)));
        }

        [Fact]
        public void AccessDeniedByOneRoleOutranksAnotherRolesAllow()
        {
            // Two roles go into a memory context. Each has a Perm_UserLists permission whose View
            // is Allowed for the first role and Denied for the second.
            var ctx = Gemini.ObjectAccess.Services.CreateMemoryContext();
            var roles = new List<Role>();
            foreach (var access in new[] { Root.Access.Allowed, Root.Access.Denied })
            {
                var role = Gemini.ObjectAccess.Services.CreateEntity<Role>(ctx);
                role.DisplayName = access.ToString();
                ctx.UpdateEntity(role);
                var permission = Gemini.ObjectAccess.Services.CreateEntity<Perm_UserLists>(ctx);
                permission.Role = role;
                permission.View = (long)access;
                ctx.UpdateEntity(permission);
                roles.Add(role);
            }

            // The tenant filter is a Fake with no answers, so every one of its calls returns a
            // default.
            var filters = new Fake<ITenantPermissionFilterFactory>().On("CreateForUser", a => new Fake<ITenantPermissionFilter>().Object).Object;
            var service = new AccessService(NullLogger<AccessService>.Instance, new Fake<IPermissionsService>().Object,
                new Fake<IRolesManagerInternal>().On("GetForUser", a => roles).Object, filters, new Fake<ICurrentRequestCache>().Object);
            var user = new User((ISessionDataEncyptor)null) { Email = "alice@example.org" };

            // Allowed is listed first, yet Denied wins, and byRole names the deciding role by its
            // DisplayName.
            Assert.Equal(Root.Access.Denied, service.GetAccessByPermissionSchema(user, Perm_UserLists.ClassSchema, PermissionViewable.MemberSchema.View, out var byRole));
            Assert.Equal("Denied", byRole);
        }

        [Fact]
        public async Task LicenceIsRefusedWhenTheServerHoldsNone()
        {
            var db = SellenorDBDatabaseMemory.Create();
            DBSchema.Root.RegisterSchema(db.SchemaSet);
            var ctx = db.CreateContext();
            var data = ctx.CreateInstance<DBSchema.LicenseData>();
            // The stored main licence is an empty byte array. The XML of this context is what the
            // fake client returns for GetLicense.
            data.MainLicense = new byte[0];
            ctx.UpdateEntity(data);
            var xml = SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options());
            var client = new Fake<Client>().On("GetLicense", a => xml).Object;
            var service = new SingleTenantLicenseService(NullLogger<SingleTenantLicenseService>.Instance, Options(new RemotingConfiguration { BridgeHead = "127.0.0.1" }),
                new Fake<IRemotingClientFactory>().On("CreateRemotingClient", a => client).Object);

            // The service is expected to report the empty licence as ExceptionNotFound.
            await Assert.ThrowsAsync<ExceptionNotFound>(() => service.GetLicenseAsync(null));
        }

        [Fact]
        public void RemotingCountOfAClassWithoutDerivedOnesMatchesItsLoad()
        {
            var memory = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(memory.SchemaSet);
            var ctx = memory.CreateContext();
            // One AddressListNamed and one AddressListGlobal are saved, so the data holds a second
            // class besides the one counted.
            ctx.UpdateEntity(ctx.CreateInstance<TC.AddressListNamed>());
            ctx.UpdateEntity(ctx.CreateInstance<TC.AddressListGlobal>());
            var xml = SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options());
            // The fake answers every schema query with this same XML, whatever schema is asked
            // for.
            var client = new Fake<Client>().On("ConfigEntitiesGetBySchema", a => xml).Object;
            var db = new SellenorDBDatabaseRemoting(new EntityProcessorRemotingConfig(NullLogger<EntityProcessorRemotingConfig>.Instance, client, "secret"));
            TC.Root.RegisterSchema(db.SchemaSet);
            // The schema is registered before Open, as in the memory database above.
            db.Open();

            // Count and a full load of the same schema must report the same number from that
            // shared XML.
            Assert.Equal(db.CreateContext().LoadEntitiesBySchema(TC.AddressListNamed.ClassSchema, null, false).Count, db.Count(TC.AddressListNamed.ClassSchema, null, false));
        }

        [Fact]
        public void CachedRemotingClientKeepsEachUsersCredentials()
        {
            // The fake provider indexes this dictionary, so asking for any unlisted service type
            // throws KeyNotFoundException.
            var services = new Dictionary<Type, object>
            {
                [typeof(ICurrentUserService)] = new Fake<ICurrentUserService>().Object,
                [typeof(ICurrentUserAllAccessPasswordService)] = new Fake<ICurrentUserAllAccessPasswordService>().Object,
                [typeof(Data.ITransactionFactory)] = new Fake<Data.ITransactionFactory>().Object,
                [typeof(IRemotingClientCache)] = new BasicRemotingClientCache(),
            };
            var config = new WebClientConfiguration { RemotingConfiguration = new RemotingConfiguration { UseRemotingPerformanceOptimization = true, Protocol = "http" } };
            var factory = new RemotingClientFactory(NullLogger<RemotingClientFactory>.Instance, Options(config),
                new Fake<IServiceProvider>().On("GetService", a => services[(Type)a[0]]).Object);
            // A fresh random server name keeps this test's clients apart from any other entry in
            // the client cache.
            string server = Guid.NewGuid().ToString();

            factory.CreateRemotingClient(server, "alice");
            // The second client for the same server, created with the performance optimization on,
            // must carry the second user's credentials rather than the first client's.
            Assert.Equal("bob", factory.CreateRemotingClient(server, "bob").Credentials.UserName);
        }
    }
}
