using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    /// <summary>
    /// Service that provides access to jobs for statistics purposes
    /// </summary>
    public interface IJobsStatisticsService
    {
        /// <summary>
        /// Gets all jobs for statistics, minimum references are resolved
        /// </summary>
        /// <returns>Jobs result with minimum value set</returns>
        Task<SellenorList<JobBase>> GetAllJobsForStatisticsAsync();
    }
}
