using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using Autofac;
using Autofac.Integration.WebApi;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using Newtonsoft.Json.Linq;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// The web client in multi-tenant mode (this project's WebClient.config.xml), signed in as the AD stand-in's user anna@example.org:
    /// tenant provisioning from the tenant template (App_Data/tenantconfig.xml), the tenant's configuration and its licence.
    /// </summary>
    public class MultiTenantAreaTests
    {
        /// <summary>The web host's per-request items (HttpContext.Items), which this in-memory server has not: they hold the user while it signs in.</summary>
        private class RequestItems : ICurrentRequestCache
        {
            private readonly Dictionary<string, object> _items = new Dictionary<string, object>();
            public bool LoadCacheItem<T>(string name, out T item) where T : class { item = _items.TryGetValue(name, out object o) ? o as T : null; return _items.ContainsKey(name); }
            public void StoreCacheItem<T>(string name, T item) => _items[name] = item;
        }

        private static IContainer Container;
        private static readonly HttpClient Client = CreateClient();

        private static HttpClient CreateClient()
        {
            _ = WebClientTests.Client; // copies App_Data with this project's settings
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            foreach (var filter in config.Filters.Where(f => f.Instance is Filters.WCActionTimerAttribute).ToList())
                config.Filters.Remove(filter.Instance);
            config.DependencyResolver = new AutofacWebApiDependencyResolver((Container = WebApiApplication.BuildContainer())
                .BeginLifetimeScope(b => b.RegisterType<RequestItems>().As<ICurrentRequestCache>().InstancePerLifetimeScope()));
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        private static string Call(HttpMethod method, string path, string token, string json = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.TryAddWithoutValidation("Authorization", token);
            HttpResponseMessage response = Client.SendAsync(request).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == status, (int)response.StatusCode + " " + body);
            return body;
        }

        /// <summary>anna's master session, or the session of the given tenant she works in.</summary>
        private static string Token(string tenant = null)
        {
            var login = new HttpRequestMessage(HttpMethod.Post, "api/tellavel/auth.svc/login") { Content = new StringContent("{\"username\":\"anna@example.org\",\"password\":\"Secure123!\"}", Encoding.UTF8, "application/json") };
            HttpResponseMessage response = Client.SendAsync(login).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, (int)response.StatusCode + " " + body);
            var sessions = Container.Resolve<ISessionDataEncyptor>();
            SessionData session = sessions.Decrypt(JObject.Parse(body)["token"].ToString());
            if (tenant != null)
            {
                session.Type = TokenType.Tenant;
                session.TenantId = tenant;
            }
            return sessions.Encrypt(session);
        }

        /// <summary>A new tenant on the database backend and the AD stand-in, provisioned from the tenant template; the tenant as provisioning answers it.</summary>
        private static JObject ProvisionedTenant(string name)
        {
            string master = Token();
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"" + name + "\",\"Database\":{\"DisplayName\":\"" + name + "\","
                + "\"Server\":\"127.0.0.1\",\"Database\":\"backend\",\"User\":\"root\",\"Password\":\"\",\"DBType\":2,"
                + "\"ConnectionString\":\"Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=\"},"
                + "\"DirectoryAD\":{\"DisplayName\":\"" + name + "\",\"ADServer\":\"127.0.0.1\"}}"))["ID"].ToString();
            return JObject.Parse(Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + id + "/provision", master, "{}"));
        }

        private static readonly Lazy<JObject> Tenant = new Lazy<JObject>(() => ProvisionedTenant("Multi-tenant area " + Guid.NewGuid()));

        [Fact]
        public void Tenants_AreProvisionedFromTheTenantTemplate() =>
            Assert.Equal((long)TNT.Root.TenantState.Provisioned, (long)Tenant.Value["State"]);

        [Fact]
        public void TenantConfig_DownloadsTheProvisionedConfigurationInATenantSession() =>
            Assert.Contains(Tenant.Value["Identifier"].ToString(), Call(HttpMethod.Get, "api/tellavel/config", Token(Tenant.Value["Identifier"].ToString())));

        [Fact]
        public void Licenses_RefuseATenantWithoutLicence() =>
            Assert.Contains("License of tenant '" + Tenant.Value["DisplayName"] + "' was not found.",
                Call(HttpMethod.Get, "api/tellavel/licenses", Token(Tenant.Value["Identifier"].ToString()), status: HttpStatusCode.NotFound));

        [Fact]
        public void JobTemplates_AnswerTheTemplateOfTheJobSchemaFromTheTenantConfiguration() =>
            Assert.Equal("JobWDMailSize", JObject.Parse(Call(HttpMethod.Get, "api/tellavel/job/template/JobWDMailSize", Token(Tenant.Value["Identifier"].ToString())))["_SchemaName"].ToString());

        [Fact]
        public void TrailerPolicies_AnswerTheTrailerTemplateFromTheTenantConfiguration() =>
            Assert.Equal("JobTrailer", JObject.Parse(Call(HttpMethod.Get, "api/tellavel/trailer/policy/template", Token(Tenant.Value["Identifier"].ToString())))["_SchemaName"].ToString());
    }
}
