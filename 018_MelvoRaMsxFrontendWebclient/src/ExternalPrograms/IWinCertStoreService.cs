/*
 * Async list, get and update of EPWinCert entries; it offers no create or delete.
 */
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using Poco = TC.Poco.EPWinCert;

	public interface IWinCertStoreService
	{
    Task<SellenorList<Poco>> GetAllAsync(CancellationToken cancellationToken = default);
		Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> UpdateAsync(long id, Poco epWinCert, CancellationToken cancellationToken = default);
  }
}
