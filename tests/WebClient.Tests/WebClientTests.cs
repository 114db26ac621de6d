using System;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;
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
            // a test project's own settings next to its assembly (WebClient.MultiTenant.Tests: multi-tenant mode) take the place of the shipped ones
            if (File.Exists(Path.Combine(bin, "WebClient.config.xml")))
                File.Copy(Path.Combine(bin, "WebClient.config.xml"), Path.Combine(bin, "App_Data", "WebClient.config.xml"), true);
            // the master-config template (setting MultiTenant/MasterConfigTemplateLocation): 009's reference configuration, as build.sh lays it out
            File.Copy(Path.Combine(source, "..", "..", "009_MelvoRaMsxConfigUpdate", "Data", "refconfigen.xml"), Path.Combine(bin, "App_Data", "refconfigen.xml"), true);
            // The directory is loaded by MEF from <folder of WebClient.dll>/bin as MelvoRa.Msx.Directory.AD.dll (TC.dll holds part 011).
            Directory.CreateDirectory(Path.Combine(bin, "bin"));
            File.Copy(Path.Combine(bin, "TC.dll"), Path.Combine(bin, "bin", "MelvoRa.Msx.Directory.AD.dll"), true);
            SiteSettings.Use(Path.Combine(source, "..", "Web.config"));

            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.DependencyResolver = new AutofacWebApiDependencyResolver(WebApiApplication.BuildContainer());
            config.EnsureInitialized();
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        /// <summary>The appSettings of the site's Web.config, which the runner's process (no app domain of its own) does not read.</summary>
        private class SiteSettings : IInternalConfigSystem
        {
            private IInternalConfigSystem _runner;
            private System.Configuration.Configuration _site;
            public object GetSection(string key) => key == "appSettings" ? _site.AppSettings : _runner.GetSection(key);
            public void RefreshConfig(string sectionName) => _runner.RefreshConfig(sectionName);
            public bool SupportsUserConfig => _runner.SupportsUserConfig;

            internal static void Use(string webConfig)
            {
                _ = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath; // System.Web installs its own configuration system first
                var settings = new SiteSettings { _site = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = webConfig }, ConfigurationUserLevel.None) };
                settings._runner = (IInternalConfigSystem)typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { settings });
            }
        }
    }
}
