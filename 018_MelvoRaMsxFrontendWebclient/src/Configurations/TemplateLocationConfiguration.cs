/*
 * Holds the template locations for the tenant, master and server configurations and the tool
 * server, nested in MultiTenantConfiguration.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class TemplateLocationConfiguration
    {
        public string TenantConfig { get; set; }
        public string MasterConfig { get; set; }
        public string ServerConfig { get; set; }
        public string ToolServer { get; set; }
    }
}
