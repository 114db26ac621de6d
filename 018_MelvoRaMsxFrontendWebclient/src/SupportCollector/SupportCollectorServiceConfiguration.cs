/*
 * Holds the output directory setting that SupportCollectorService writes its archives into.
 */
namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class SupportCollectorServiceConfiguration
    {
        public string BaseOutputPath { get; set; }
    }
}
