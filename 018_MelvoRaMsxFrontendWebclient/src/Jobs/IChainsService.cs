using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;
using static TC.Poco.ChainBase;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    /// <summary>
    /// Chains service that provides CRUD operations with backend data
    /// </summary>
    public interface IChainsService
    {
        /// <summary>
        /// Gets all reference objects
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<ReferenceObject>> GetAllReferenceObjectsAsync(CancellationToken cancellationToken = default);
 
    }
}
