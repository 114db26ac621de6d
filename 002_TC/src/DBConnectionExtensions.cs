namespace TC
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    using MelvoRa.Cymerel.Resolver;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.ToolConfiguration;

    /// <summary>
    /// Provides extensions for resolving a database connection.
    /// </summary>
    public static class DBConnectionExtensions
    {
        /// <summary>
        /// This tag lives only on the in-memory connection object, so it is false unless
        /// SetUseSQLClient has been called in this session.
        /// </summary>
        private const string TagUseSqlClient = "DB: UseSQLClient";

        /// <summary>
        /// Gets the resolved database connection object, or null if the connection is not valid.
        /// </summary>
        /// <param name="connection">The connection to resolve.</param>
        /// <param name="servername">The related servername.</param>
        /// <param name="serverFqdn">The sername including domain name.</param>
        /// <returns>The resolved database connection (see <see cref="MelvoRa.Gemini.ToolConfiguration.DatabaseConnection"/>.</returns>
        public static DatabaseConnection GetResolvedConnection(this DBConnection connection, string servername, string serverFqdn = null)
        {
            var c = connection.ADOString;
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // With UseDynamicServer set, the caller's server name replaces the stored server in
            // the ADO string.
            if (!connection.UseDynamicServer)
            {
                values["ADOServer"] = connection.Server;
            }
            else
            {
                values["ADOServer"] = servername;
            }

            values["ADODatabase"] = connection.Database;
            values["ADOUser"] = connection.User;
            values["ADOPwd"] = connection.Password;
            values["Server"] = servername;
            // When no FQDN is given, the plain server name is used for it.
            values["ServerFQDN"] = serverFqdn ?? servername;
            var resolved = TextResolver.Resolve(c, values);

            // The SqlClient choice is read once, so the adapted string and the UseSqlClient flag
            // always agree.
            var useSqlClient = connection.UseSQLClient();
            return new DatabaseConnection
                       {
                           UseSqlClient = useSqlClient,
                           ConnectionString = AdaptForDatabaseType(resolved, connection.DBType, useSqlClient),
                           Type = (Root.DatabaseType)connection.DBType,
                       };
        }

        private static string AdaptForDatabaseType(string conn, long dbType, bool useSqlclient)
        {
            // An unknown database type returns the resolved string unchanged instead of failing
            // the cast-based switch.
            if (!Root.ValidateDatabaseType(dbType))
            {
                return conn;
            }

            return AdaptForDatabaseType(conn, (Root.DatabaseType)dbType, useSqlclient);
        }

        private static string AdaptForDatabaseType(string resolved, Root.DatabaseType dbType, bool useSqlclient)
        {
            // The builder's true argument selects ODBC-style parsing of the resolved string.
            var connBuilder = new DbConnectionStringBuilder(true) { ConnectionString = resolved };

            switch (dbType)
            {
                case Root.DatabaseType.MsSqlServerOle:
                    // SqlClient rejects the Provider and Driver keywords, so both are stripped.
                    if (useSqlclient)
                    {
                        connBuilder.Remove("Provider");
                        connBuilder.Remove("Driver");
                    }
                    else if (connBuilder.ContainsKey("Provider") && !string.Equals((string)connBuilder["Provider"], "MSOLEDBSQL", StringComparison.InvariantCultureIgnoreCase))
                    {
                        connBuilder.Add("Provider", "SQLOLEDB");
                    }

                    resolved = connBuilder.ConnectionString;
                    break;
                case Root.DatabaseType.PostgreSql:
                    // The PostgreSQL string has its Provider key removed.
                    connBuilder.Remove("Provider");
                    resolved = connBuilder.ConnectionString;
                    break;
            }

            return resolved;
        }

        /// <summary>
        /// This sets the tag for the connection, specifying whether to use the .NET internal provider for a connection string.
        /// It's not stored in the database though - so changes made in the UI will be lost.
        /// </summary>
        /// <param name="connection">The connection whose tag should be changed.</param>
        /// <param name="use">Whether to use the .NET internal Sql server provider.</param>
        public static void SetUseSQLClient(this DBConnection connection, bool use = true)
        {
            connection.SetTag(TagUseSqlClient, use);
        }

        /// <summary>
        /// A connection without the tag counts as false. The stored tag value must be a bool, or
        /// the cast throws.
        /// </summary>
        private static bool UseSQLClient(this DBConnection connection)
        {
            return connection.HasTag(TagUseSqlClient) && (bool)connection.GetTag(TagUseSqlClient);
        }
    }
}
