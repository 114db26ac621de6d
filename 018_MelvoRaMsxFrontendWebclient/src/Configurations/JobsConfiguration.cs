namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Jobs configuration
    /// </summary>
    public class JobsConfiguration
    {
        /// <summary>
        /// Gets or sets maximum of conditions depth nesting
        /// </summary>
        public int MaxConditionsNesting { get; set; }
    }
}
