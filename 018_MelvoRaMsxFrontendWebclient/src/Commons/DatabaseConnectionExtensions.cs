/*
 * Converts a tenant database connection into the tool-configuration connection type. It first
 * switches the connection to the SQL client and fails on a resolved connection whose connection
 * string is blank.
 */
using MelvoRa.Gemini.Tenant.Extensions;
using MelvoRa.Gemini.ToolConfiguration;
using TNT;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class DatabaseConnectionExtensions
    {
        private const string Domain = "Database Configuration";

        public static MelvoRa.Gemini.ToolConfiguration.DatabaseConnection GetDatabaseConnection(this TNT.DatabaseConnection db)
        {
            // Always use the SQL Client
            db.SetUseSQLClient(true);
            // The blank check runs on the resolved connection, not on db as passed in.
            var dbResolved = db.GetResolvedConnection();
            // The error uses the "Database Configuration" domain and quotes the connection's
            // display name.
            if (string.IsNullOrWhiteSpace(dbResolved.ConnectionString))
                throw new ExceptionServerError(Domain, $"Invalid connection string in DBConnection '{db.DisplayName}'");

            return dbResolved.ToToolConfigurationDatabaseConnection();
        }
    }
}
