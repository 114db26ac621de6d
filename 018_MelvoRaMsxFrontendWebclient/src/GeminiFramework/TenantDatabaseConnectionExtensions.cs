using MelvoRa.Gemini.ToolConfiguration;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.GeminiFramework {
    /// <summary>
    /// Extension methods for the objects <see cref="MelvoRa.Gemini.Tenant.DatabaseConnection"/> and <see cref="MelvoRa.Gemini.ToolConfiguration.DatabaseConnection"/>.
    /// </summary>
    public static class TenantDatabaseConnectionExtensions {
        /// <summary>
        /// Converts the given <see cref="MelvoRa.Gemini.Tenant.DatabaseConnection"/> to a <see cref="MelvoRa.Gemini.ToolConfiguration.DatabaseConnection"/>.
        /// </summary>
        /// <param name="databaseConnection">The <see cref="MelvoRa.Gemini.Tenant.DatabaseConnection" /> which shall be converted.</param>
        /// <returns>The converted <see cref="MelvoRa.Gemini.ToolConfiguration.DatabaseConnection" />.</returns>
        public static DatabaseConnection ToToolConfigurationDatabaseConnection(this MelvoRa.Gemini.Tenant.DatabaseConnection databaseConnection) {
            // The type value is cast between the two enum types, so this relies on both enums
            // having the same underlying values.
            return new DatabaseConnection {
                UseSqlClient = databaseConnection.UseSqlClient,
                ConnectionString = databaseConnection.ConnectionString,
                Type = (Root.DatabaseType)databaseConnection.Type,
            };
        }
    }
}
