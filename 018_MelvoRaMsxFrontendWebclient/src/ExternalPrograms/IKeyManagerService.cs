/*
 * Async CRUD for EPKMS POCOs, plus a template, the active key managers and the PGP exe options,
 * both as reference objects.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using Poco = TC.Poco.EPKMS;

	public interface IKeyManagerService
	{
    /// <summary>
    /// Reads accept an optional OverrideOption, null by default; writes do not take one.
    /// </summary>
    Task<SellenorList<Poco>> GetAllAsync(TC.Poco.OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default);
		Task<Poco> GetAsync(long id, TC.Poco.OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default);
		Task<Poco> CreateAsync(Poco epKeyManagerCreate, CancellationToken cancellationToken = default);
		Task<Poco> UpdateAsync(long id, Poco epKeyManager, CancellationToken cancellationToken = default);
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> GetTemplateAsync(CancellationToken cancellationToken = default);
	  /// <summary>
	  /// The last two lookups require a cancellation token and have no default for it.
	  /// </summary>
	  Task<List<Poco.ReferenceObject>> GetActiveKeymanagers(CancellationToken cancellationToken);

	  Task<List<TC.Poco.PGPExeOptions.ReferenceObject>> GetPgpExeOptions(CancellationToken cancellationToken);
  }
}
