using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Connection settings for each database the console uses.
    /// </summary>
    public class DatabaseConfiguration
    {
        /// <summary>
        ///     User database
        /// </summary>
        public DatabaseConnection DatabaseConnectionStringUser { get; set; }

        /// <summary>
        ///     Admin database
        /// </summary>
        public DatabaseConnection DatabaseConnectionStringAdmin { get; set; }

        /// <summary>
        ///     Reviewer database
        /// </summary>
        public DatabaseConnection DatabaseConnectionStringReviewer { get; set; }

        /// <summary>
        ///     Statistics database
        /// </summary>
        public DatabaseConnection DatabaseConnectionStringStatistics { get; set; }

        /// <summary>
        ///     WebClient database
        /// </summary>
        public DatabaseConnection DatabaseConnectionStringWebClientDB { get; set; }

        /// <summary>
        ///     WebClient database raw struct TNT.DatabaseConnection
        /// </summary>
        public TNT.DatabaseConnection DatabaseConnectionWebClientRaw { get; set; }

        /// <summary>
        ///     Central configuration database (MasterConfig)
        /// </summary>
        public DatabaseConnection DatabaseConnectionStringConfig { get; set; }
    }
}
