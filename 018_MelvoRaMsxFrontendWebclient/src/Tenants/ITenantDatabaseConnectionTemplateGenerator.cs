/*
 * Generates a DatabaseConnection template for a given database type.
 */
using TNT.Poco;
using static TNT.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public interface ITenantDatabaseConnectionTemplateGenerator
{
    DatabaseConnection Generate(DatabaseType databaseType);
}
