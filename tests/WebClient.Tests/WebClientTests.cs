using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Autofac.Integration.WebApi;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The web client as the start configures it (routes, filters, container), served in memory.
    /// </summary>
    public class WebClientTests
    {
        internal static readonly HttpClient Client = CreateClient();

        private static HttpClient CreateClient()
        {
            // the shipped data folder next to WebClient.dll, where the start looks for it outside a web host
            string bin = Path.GetDirectoryName(typeof(WebApiApplication).Assembly.Location);
            string source = Path.Combine(bin, "..", "..", "..", "..", "..", "017_WebClient", "App_Data");
            Directory.CreateDirectory(Path.Combine(bin, "App_Data"));
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(bin, "App_Data", Path.GetFileName(file)), true);

            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // the action timer keeps its stopwatch in the request items of the web host, which this server has not
            foreach (var filter in config.Filters.Where(f => f.Instance is Filters.WCActionTimerAttribute).ToList())
                config.Filters.Remove(filter.Instance);
            config.DependencyResolver = new AutofacWebApiDependencyResolver(WebApiApplication.BuildContainer());
            config.EnsureInitialized();
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        private static HttpResponseMessage Get(string path) => Client.GetAsync(path).Result;

        [Fact]
        public void Licences_RefuseACallerWhoIsNotSignedIn()
        {
            var response = Get("api/tellavel/licenses");
            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Contains("not logged in", response.Content.ReadAsStringAsync().Result);
        }
    }
}
