/*
 * Collects support data asynchronously; the Report argument is optional and null by default.
 */
using System.Threading.Tasks;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public interface ISupportCollectorService
    {
        Task CollectCompleteAsync(Report report = null);
    }
}
