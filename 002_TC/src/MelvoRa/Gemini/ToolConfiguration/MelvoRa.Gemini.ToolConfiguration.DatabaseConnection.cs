/*
 * Holds the result of resolving a database connection: the connection string, the database type,
 * whether to use the SQL client, and a reason that marks it invalid when set.
 */
using System;
using System.Diagnostics;

using TC;

namespace MelvoRa.Gemini.ToolConfiguration
{
    #region // AFromB

    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    ///   Details about a database
    /// </summary>

    [DebuggerDisplay("Database TC: {Type}")]
    public class DatabaseConnection
    {
        /// <summary>
        /// Any non-empty Reason makes the connection invalid.
        /// </summary>
        public bool Valid {get { return String.IsNullOrEmpty(Reason); }}

        public bool            UseSqlClient     { get; set; }
        public string          ConnectionString { get; set; }
        public Root.DatabaseType Type { get; set; } 
        public string          Reason           { get; private set; }

        /// <summary>
        /// Builds an invalid connection with an empty connection string and MsSqlServerOle as type;
        /// a null or empty reason would still read as valid.
        /// </summary>
        public static DatabaseConnection GetInvalid(string reason)
        {
            return new DatabaseConnection
                   {
                       Reason           = reason,
                       ConnectionString = String.Empty,
                       Type             = Root.DatabaseType.MsSqlServerOle
                   }; 
        }
    }

    #endregion
}
