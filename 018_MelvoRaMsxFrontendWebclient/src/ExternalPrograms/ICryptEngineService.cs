/*
 * Async, cancellable CRUD for EPCrypt engines, plus three template getters. Creation takes a
 * schema name and the separate EPCrypt4Create type, but returns the full EPCrypt.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using Poco = TC.Poco.EPCrypt;
  using Create = TC.Poco.EPCrypt4Create;

  public interface ICryptEngineService
  {
    Task<SellenorList<Poco>> GetAllAsync(CancellationToken cancellationToken = default);
    Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> CreateAsync(string schemaname, Create poco, CancellationToken cancellationToken = default);
    Task<Poco> UpdateAsync(long id, Poco poco, CancellationToken cancellationToken = default);
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
    /// <summary>
    /// The template getters take a cancellation token with no default, so callers must pass one,
    /// even CancellationToken.None.
    /// </summary>
    Task<TC.Poco.EPCrypt> GetSmimeEngineTemplateAsync(CancellationToken cancellationToken);
    Task<TC.Poco.EPCrypt> GetPgpEngineTemplateAsync(CancellationToken cancellationToken);
    Task<TC.Poco.EPCrypt> GetSynchronizedPgpEngineTemplateAsync(CancellationToken cancellationToken);
  }
}
