/*
 * Extension methods that turn a TNT.DatabaseConnection into settings that can be used.
 * GetResolvedConnection fills placeholders and adapts the string for the database type.
 * SetUseSQLClient and UseSQLClient store and read a per-connection flag as a tag.
 * GetConnectionStringForEmh rewrites MsSqlServerOle connection strings when that flag is set. The
 * flag read by UseSQLClient drives both of the other methods.
 */
using System;
using System.Data.Common;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Tenant;
using MelvoRa.Cymerel.Resolver;

namespace TNT
{
public static class DatabaseConnectionExtensions
{
    public const string Provider_MSSQLOLEDB = "MSOLEDBSQL19";

    /// <summary>
    /// Key and value pairs that GetConnectionStringForEmh writes into the rewritten connection
    /// string.
    /// </summary>
    private const string UseEncryption = "Use Encryption for Data";
    private const string UseEncryptionValue = "Optional";

    private const string DataTypeCompatibility = "DataTypeCompatibility";
    private const string DataTypeCompatibilityValue = "80";

    private const string Provider_Part = "Provider";

    /// <returns>DatabaseConnection to actually be used</returns>
    public static MelvoRa.Gemini.Tenant.DatabaseConnection GetResolvedConnection( this TNT.DatabaseConnection connection )
    {
        var connectionString = connection.ConnectionString;
        // The dictionary compares keys ignoring case, and its values come straight from the
        // connection's own fields.
        var pairs = new System.Collections.Generic.Dictionary<string, string>( StringComparer.OrdinalIgnoreCase )
        {
            { "ADOServer", connection.Server },
            { "ADODatabase", connection.Database },
            { "ADOUser", connection.User },
            { "ADOPwd", connection.Password }
        };
        // Substitutes the server, database, user and password values into the stored connection
        // string.
        var resolvedConnectionString = TextResolver.Resolve( connectionString, pairs );
        var useSQLClient = connection.UseSQLClient();

        // DBType is cast to Root.DatabaseType and also passed to AdaptForDatabaseType, together
        // with the SQL client flag.
        return new MelvoRa.Gemini.Tenant.DatabaseConnection
        {
            UseSqlClient     = useSQLClient,
            ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType( resolvedConnectionString, connection.DBType, useSQLClient ),
            Type             = ( Root.DatabaseType ) connection.DBType
        };
    }

    private const string TagUseSqlClient = "DB: UseSQLClient";

    public static void SetUseSQLClient( this TNT.DatabaseConnection connection, bool use = true )
    {
        connection.SetTag( TagUseSqlClient, use );
    }

    public static bool UseSQLClient( this TNT.DatabaseConnection connection )
    {
        // A missing tag reads as false. HasTag is checked first, so GetTag is never called for an
        // absent tag.
        return connection.HasTag( TagUseSqlClient ) && ( bool ) connection.GetTag( TagUseSqlClient );
    }

    public static string GetConnectionStringForEmh( this TNT.DatabaseConnection connection )
    {
        // Only an MsSqlServerOle connection flagged for the SQL client is rewritten; every other
        // connection string is returned unchanged.
        if( ( connection.DBType != (long)Root.DatabaseType.MsSqlServerOle ) || !connection.UseSQLClient() )
        {
            return connection.ConnectionString;
        }

        // The builder parses the existing string, then replaces or adds Provider, the encryption
        // key and DataTypeCompatibility. Its keys are case-insensitive, so an existing provider
        // entry of any casing is overwritten.
        var builder = new DbConnectionStringBuilder
                          {
                              ConnectionString     = connection.ConnectionString,
                              [Provider_Part]      = Provider_MSSQLOLEDB,
                              [UseEncryption]      = UseEncryptionValue,
                              [DataTypeCompatibility] = DataTypeCompatibilityValue
                          };

        // The builder reserialises the string, so key order and quoting may differ from the input.
        return builder.ConnectionString;
    }
}
}
