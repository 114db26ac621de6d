namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Limits for clerk absences.
    /// </summary>
    public class ClerkConfiguration
    {
        /// <summary>
        ///     Maximal aborted number per user (-1 unlimited - not set at all)
        /// </summary>
        public long MaxAbsencesPerUser { get; set; }
    }
}
