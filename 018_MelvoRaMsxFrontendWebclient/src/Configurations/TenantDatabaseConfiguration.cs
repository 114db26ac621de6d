/*
 * Holds one database connection for each purpose of a tenant: user, admin, reviewer, statistics,
 * config, user list, clerk and licensing. MultiTenantDatabaseConfigurationCache stores instances
 * of it per tenant id.
 */
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class TenantDatabaseConfiguration
    {
        public DatabaseConnection DatabaseConnectionStringUser { get; set; }
        public DatabaseConnection DatabaseConnectionStringAdmin { get; set; }
        public DatabaseConnection DatabaseConnectionStringReviewer { get; set; }
        public DatabaseConnection DatabaseConnectionStringStatistics { get; set; }
        public DatabaseConnection DatabaseConnectionStringConfig { get; set; }
        public DatabaseConnection DatabaseConnectionStringUserlist { get; set; }
        public DatabaseConnection DatabaseConnectionStringClerk { get; set; }
        public DatabaseConnection DatabaseConnectionStringLicensing { get; set; }
    }
}
