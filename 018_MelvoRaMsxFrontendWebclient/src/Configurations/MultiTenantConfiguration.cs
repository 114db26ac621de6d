/*
 * Groups the multi-tenant settings: template locations, an external web client URL, two
 * domain-sharing switches and a cap on configuration backups.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class MultiTenantConfiguration
    {
        public TemplateLocationConfiguration TemplateLocationConfiguration { get; set; }
        public string ExternalWebClientUrl { get; set; }
        public bool AllowSameLoginDomain { get; set; }
        public bool AllowSameAssignedDomain { get; set; }
        public int MaxConfigBackups { get; set; }
    }
}
