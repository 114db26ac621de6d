/*
 * Async, cancellable CRUD for fingerprint categories. Create and update take the full
 * FingerPrintCategory POCO. Deleting many ids returns a DeleteMultipleResult; deleting one returns
 * a bare Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints
{
  using Poco = TC.Poco.FingerPrintCategory;

	public interface IFingerPrintCategoryService
	{
    Task<SellenorList<Poco>> GetAllAsync(CancellationToken cancellationToken = default);
		Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
		Task<Poco> CreateAsync(Poco cat, CancellationToken cancellationToken = default);
		Task<Poco> UpdateAsync(long id, Poco cat, CancellationToken cancellationToken = default);
		Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
	}
}
