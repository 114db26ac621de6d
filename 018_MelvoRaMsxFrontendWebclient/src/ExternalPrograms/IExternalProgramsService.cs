/*
 * Async CRUD for external programs, optionally narrowed by schema name. Templates and creation
 * take a SellenorRFLSchema object rather than a name. GetAvailableEnginesForJob lists programs for
 * a job schema name.
 */
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Gemini;
using System.Collections.Generic;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using Poco = TC.Poco.ExternalProgram;

  public interface IExternalProgramsService
  {
    Task<SellenorList<Poco>> GetAllAsync(string schemaName = null, CancellationToken cancellationToken = default);
    Task<SellenorList<Poco>> GetAvailableEnginesForJob(string jobSchemaname, CancellationToken cancellationToken = default);
    Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> GetTemplate(SellenorRFLSchema schema, CancellationToken cancellationToken = default);
    Task<Poco> CreateAsync(SellenorRFLSchema schema, Poco poco, CancellationToken cancellationToken = default);
    Task<Poco> UpdateAsync(long id, Poco poco, CancellationToken cancellationToken = default);
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Deleting many ids returns a DeleteMultipleResult; deleting one returns a bare Task.
    /// </summary>
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
  }
}
