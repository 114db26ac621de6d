/*
 * Async, cancellable CRUD for database connection POCOs, plus two connection templates and a
 * connection test. Deleting many ids returns a DeleteMultipleResult; deleting one returns a bare
 * Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.DatabaseConnections
{
  using Poco = TC.Poco.DBConnection;

  public interface IDatabaseConnectionsService
  {
    Task<SellenorList<Poco>> GetAllAsync(CancellationToken cancellationToken = default);
    Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> CreateAsync(Poco poco, CancellationToken cancellationToken = default);
    Task<Poco> UpdateAsync(long id, Poco poco, CancellationToken cancellationToken = default);
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> GetDatabaseConnectionTemplateMsSqlOleAsync(CancellationToken cancellationToken = default);
    Task<Poco> GetDatabaseConnectionTemplatePostgreSqlAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a whole POCO rather than an id, and returns only a Task with no result value.
    /// </summary>
    Task TestDatabaseConnectionAsync(Poco poco, CancellationToken cancellationToken = default);
  }
}
