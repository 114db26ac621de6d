/*
 * Async CRUD for crypt channel maps, with paging and bulk update. GetAllAsync takes an optional
 * paged request and returns a SellenorListTotal. Bulk update takes CryptChannelMap4UpdateMultiple
 * items and returns full maps.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Serializing;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using Poco = TC.Poco.CryptChannelMap;
  using UpdateMulitple = TC.Poco.CryptChannelMap4UpdateMultiple;

  public interface IGlobalCryptChannelMapService
  {
    Task<SellenorListTotal<Poco>> GetAllAsync(PagedCryptChannelMapRequest request = null, CancellationToken cancellationToken = default);
    Task<Poco> GetAsync(long id, CancellationToken cancellationToken = default);
    Task<Poco> CreateAsync(Poco poco, CancellationToken cancellationToken = default);
    Task<Poco> UpdateAsync(long id, Poco poco, CancellationToken cancellationToken = default);
    Task<SellenorList<Poco>> UpdateMultipleAsync(IEnumerable<UpdateMulitple> items, CancellationToken cancellationToken = default);
    /// <summary>
    /// Single delete returns a bare Task; bulk delete returns a DeleteMultipleResult.
    /// </summary>
    Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);
    Task<Poco> GetTemplateAsync(CancellationToken cancellationToken = default);
  }
}
