using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Autofac;
using Autofac.Integration.WebApi;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// The token filters, through the start's routes and container; the session store is replaced by
    /// a current-user service that takes the user from the token's session.
    /// </summary>
    public class AuthFilterTests
    {
        private class SessionUser : ICurrentUserService
        {
            public User GetCurrentUser() => throw new NotSupportedException();
            public User GetCurrentUser(SessionData session) => new User((ISessionDataEncyptor)null) { TokenType = session.Type, SessionData = session };
            public bool HasCurrentUser() => false;
        }

        private static readonly IContainer Container = CreateContainer();

        private static IContainer CreateContainer()
        {
            _ = WebClientTests.Client; // copies App_Data
            return WebApiApplication.BuildContainer();
        }

        private static HttpResponseMessage Get(string path, TokenType? type)
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            foreach (var filter in config.Filters.Where(f => f.Instance is Filters.WCActionTimerAttribute).ToList())
                config.Filters.Remove(filter.Instance);
            config.DependencyResolver = new AutofacWebApiDependencyResolver(Container.BeginLifetimeScope(b => b.RegisterType<SessionUser>().As<ICurrentUserService>()));
            var client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            if (type != null)
                request.Headers.TryAddWithoutValidation("Authorization", Container.Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = type.Value }));
            return client.SendAsync(request).Result;
        }

        [Fact]
        public void TokenFilter_RefusesARequestWithoutToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, Get("api/tellavel/userlicense/strings", null).StatusCode);
        }

        [Fact]
        public void TokenTypeFilter_RefusesAnotherTokenType()
        {
            var response = Get("api/tellavel/userlicense/strings", TokenType.Master);
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            Assert.Contains("Expected token type(s): Tenant", response.Content.ReadAsStringAsync().Result);
        }
    }
}
