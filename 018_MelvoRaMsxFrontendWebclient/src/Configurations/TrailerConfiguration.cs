namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Trailer configuration
    /// </summary>
    public class TrailerConfiguration
    {
        /// <summary>
        /// Gets or sets a value indicating whether GUI allows to use/apply trailer on template which is used
        /// </summary>
        public bool DisallowChangeOnUse { get; set; }
    }
}
