/*
 * Reads and replaces the internal domains as a single ToolDomain4InternalDomains object; Set also
 * returns such an object.
 */
using System.Threading;
using System.Threading.Tasks;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant
{
    public interface IInternalDomainsService
    {
        Task<ToolDomain4InternalDomains> Get(CancellationToken cancellationToken = default);
        Task<ToolDomain4InternalDomains> Set(ToolDomain4InternalDomains domain, CancellationToken cancellationToken = default);
    }
}
