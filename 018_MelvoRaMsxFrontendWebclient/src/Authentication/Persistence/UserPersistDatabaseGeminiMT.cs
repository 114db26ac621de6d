/*
 * Splits user persistence between two databases for multi-tenant use. Login records always go to
 * the web client database named in WebClientConfiguration. Per-user data goes to that same
 * database for master-owned users, and otherwise to the connection from the lazily built database
 * configuration. Each call creates a fresh UserPersistDatabaseGemini for the chosen connection,
 * with the configured expiration time, and delegates to it.
 */
using System;
using System.Diagnostics;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using static ObjAccess.Root;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence
{
    /// <summary>
    /// User persistance layer using a Gemini database.
    /// </summary>
    [DebuggerDisplay("Gemini database persistance using database '{_displayName}'")]
    public class UserPersistDatabaseGeminiMT : IUserPersistance
    {
        private readonly ILogger _logger;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _displayName;

        /// <summary>
        /// Read through Value only when a non-master user's data database is needed, so building it
        /// waits until then.
        /// </summary>
        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;

        private readonly WebClientConfiguration _configurationWebClient;

        private readonly ISessionDataEncyptor _sessionDataEncyptor;

        /// <summary>
        /// Creates a new persistance using a database.
        /// </summary>
        /// <param name="logger">..</param>
        /// <param name="sessionDataEncyptor">..</param>
        /// <param name="name">Display purpose name.</param>
        /// <param name="databaseConfiguration">Database configuration.</param>
        /// <param name="configurationWebClient">Configuration of web client.</param>
        public UserPersistDatabaseGeminiMT(ILogger logger, ISessionDataEncyptor sessionDataEncyptor, string name, Lazy<IDatabaseConfiguration> databaseConfiguration, WebClientConfiguration configurationWebClient)
        {
            _logger = logger;
            _displayName = name;
            _databaseConfiguration = databaseConfiguration;
            _configurationWebClient = configurationWebClient;
            _sessionDataEncyptor = sessionDataEncyptor;
        }

        /// <summary>
        /// Chooses where per-user data lives: the web client database when the user's OwnerType is
        /// Master, otherwise the configured connection.
        /// </summary>
        private UserPersistDatabaseGemini GrantDatabase(User user)
        {
            if (user.OwnerType == TokenType.Master)
            {
                return GetMasterDatabase();
            }

            var connection = _databaseConfiguration.Value.GetDatabaseConnectionStringConfig();

            return new UserPersistDatabaseGemini(_logger, _sessionDataEncyptor, _displayName, connection, _configurationWebClient.ExpirationTime);
        }

        private UserPersistDatabaseGemini GetMasterDatabase()
        {
            // The web client database, which holds all login rows whatever the tenant.
            var connection = _configurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            return new UserPersistDatabaseGemini(_logger, _sessionDataEncyptor, _displayName, connection, _configurationWebClient.ExpirationTime);
        }

        /// <inheritdoc/>
        public bool RegisterUser(User user) => GetMasterDatabase().RegisterUser(user);

        /// <inheritdoc/>
        public bool ContainsKey(string key) => GetMasterDatabase().ContainsKey(key);

        /// <inheritdoc/>
        public User GetUser(string key) => GetMasterDatabase().GetUser(key);

        /// <inheritdoc/>
        public void UpdateExistingUser(User user) => GetMasterDatabase().UpdateExistingUser(user);

        /// <inheritdoc/>
        public bool UnregisterUser(User user) => GetMasterDatabase().UnregisterUser(user);

        /// <inheritdoc/>
        public int Count => GetMasterDatabase().Count;

        /// <inheritdoc/>
        public string GetUserSpecificData(User user)
        {
            // Reads the user's own database first. A null or empty result falls back to the web
            // client database, so data stored there stays readable until new data is saved to the
            // user's database.
            var specificData = GrantDatabase(user).GetUserSpecificData(user);

            if (!string.IsNullOrEmpty(specificData))
            {
                return specificData;
            }

            return GetMasterDatabase().GetUserSpecificData(user);
        }

        /// <inheritdoc/>
        public void SaveUserSpecificData(User user, string data) => GrantDatabase(user).SaveUserSpecificData(user, data);
    }
}
