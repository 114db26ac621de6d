/*
 * Async CRUD for antivirus engine POCOs. Creation takes a schema name and the EPAntivirus4Create
 * type, and returns the full EPAntivirus. Bulk delete returns a DeleteMultipleResult, while single
 * delete returns a bare Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using Poco = TC.Poco.EPAntivirus;
  using Create = TC.Poco.EPAntivirus4Create;

  public interface IVirusScannerServices
  {
    Task<SellenorList<Poco>> GetAllAsync(CancellationToken cancellationToken = default);
    Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> CreateAsync(string schemaname, Create epAntivirus, CancellationToken cancellationToken = default);
    Task<Poco> UpdateAsync(long id, Poco epAntivirus, CancellationToken cancellationToken = default);
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
  }
}
