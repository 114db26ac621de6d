using System.Data.Common;

namespace MelvoRa.Gemini.Tenant
{
    /// <summary>
    ///   Simple API for global queries on the tenant database.
    /// </summary>
    public static class Services
    {
        
        /// Takkes the given connection string and adapt it as needed for the given type and sqlclient need.
        public static string AdaptForDatabaseType(string conn, long dbType, bool useSqlclient)
        {
            // An unknown type returns the string unchanged.
            if(!TNT.Root.ValidateDatabaseType(dbType))
            {
                return conn;
            }
            return AdaptForDatabaseType(conn, (TNT.Root.DatabaseType)dbType, useSqlclient);
        }
        
        /// Takkes the given connection string and adapt it as needed for the given type and sqlclient need.
        private static string AdaptForDatabaseType(string conn, TNT.Root.DatabaseType dbType, bool useSqlclient)
        {
            // Passing true to DbConnectionStringBuilder selects ODBC-style parsing of the
            // connection string.
            var connString = new DbConnectionStringBuilder(true)
            {
                ConnectionString = conn
            };
            
            switch (dbType)
            {
                case TNT.Root.DatabaseType.MsSqlServerOle:
                    
                    if (useSqlclient) //make certain MsSql conn is not using oldLedb when "useSqlclient" is active
                    {
                        // SqlClient does not accept Provider or Driver keys.
                        connString.Remove("Provider");
                        connString.Remove("Driver");
                        
                    }
                    else if(connString.ContainsKey("Provider") && !string.Equals((string)connString["Provider"], "MSOLEDBSQL", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        // A Provider other than MSOLEDBSQL is overwritten with SQLOLEDB; a string
                        // without Provider keeps none.
                        connString.Add("Provider", "SQLOLEDB");
                    }
                    
                    // Rebuilding the string normalizes it even when no key changed.
                    conn = connString.ConnectionString;
                    break;
                
                case TNT.Root.DatabaseType.PostgreSql:
                    // The PostgreSQL connection string keeps no Provider key.
                    connString.Remove("Provider");
                    
                    conn = connString.ConnectionString;
                    break;
            }

            // For other types the original string is returned untouched.
            return conn;
        }
    }
}
