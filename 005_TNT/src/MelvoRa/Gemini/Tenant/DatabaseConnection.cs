using System.Diagnostics;
using TNT;

namespace MelvoRa.Gemini.Tenant
{
    /// <summary>
    ///   This class stores a connection string together with a TNT.Root.DatabaseType value.
    /// </summary>
    [DebuggerDisplay("Database TNT: {Type}")]
    public class DatabaseConnection
    {
        /// True, if this connection is valid, false otherwise
        public bool Valid
        {
            // A connection is valid exactly when no reason is recorded; null and empty both count
            // as valid.
            get { return string.IsNullOrEmpty(Reason); }
        }
        /// The respective OleDB connection string to access a certain Database
        public string ConnectionString { get; set; }

        /// The type of the database the connection string applies to
        public Root.DatabaseType Type { get; set; }

        /// The reason why this is not a valid connection
        public string Reason { get; private set; }

        /// True, if the connection is to be used with SqlClient
        public bool UseSqlClient { get; set; }

        /// <summary>
        /// An invalid connection has an empty connection string and the MsSqlServerOle type, so
        /// neither is null.
        /// </summary>
        public static DatabaseConnection GetInvalid(string reason)
        {
            return new DatabaseConnection
            {
                Reason = reason,
                ConnectionString = string.Empty,
                Type = Root.DatabaseType.MsSqlServerOle
            };
        }
    }
}
