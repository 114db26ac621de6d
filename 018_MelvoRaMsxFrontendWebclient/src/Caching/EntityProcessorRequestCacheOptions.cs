namespace MelvoRa.Msx.Frontend.Webclient.Caching
{
    public class EntityProcessorRequestCacheOptions
    {
        /// <summary>
        /// The options object is stored under this fixed key; config entries use the separate
        /// "CACHE_CONFIG_" prefix.
        /// </summary>
        public static string OptionsCacheKey { get; } = "CACHE_CONFIG_LOAD";

        /// <summary>
        /// Gets or sets a value indicating whether the loaded configuration should be cached.
        /// </summary>
        public bool UseLoadCache { get; set; }

        /// <summary>
        /// The identifier is appended as given, so "x" gives "CACHE_CONFIG_x".
        /// </summary>
        public static string CreateConfigCacheKey(string identifier)
        {
            return "CACHE_CONFIG_" + identifier;
        }
    }
}
