using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    /// <summary>
    /// Database for management per user license
    /// </summary>
    public interface IUserLicenseDatabase
    {
        /// <summary>
        /// Opens ld-Database
        /// </summary>
        /// <param name="dbConfig">Settings for opening database</param>
        SellenorDBDatabaseDB OpenDatabase(IDatabaseConfiguration dbConfig);
        /// <summary>
        /// Opens ld-Database, external database configuration setting
        /// </summary>
        /// <param name="dbConfig">Settings for opening database</param>
        /// <param name="databaseConfiguration">Database configuration for use outside of this database instance</param>
        SellenorDBDatabaseDB OpenDatabase(IDatabaseConfiguration dbConfig, out SellenorDBDatabaseDBConfig databaseConfiguration);
    }
}
