/*
 * Reads and replaces the global administrators of a domain as a single ToolDomain4Admins object;
 * Set also returns a ToolDomain4Admins.
 */
using System.Threading;
using System.Threading.Tasks;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant
{
    public interface IGlobalAdminsService
    {
        Task<ToolDomain4Admins> Get(CancellationToken cancellationToken = default);
        Task<ToolDomain4Admins> Set(ToolDomain4Admins domain, CancellationToken cancellationToken = default);
    }
}
