/*
 * Async create, read, update and delete of DLP collect configs. Bulk delete hands back the raw
 * HttpResponseMessage, while single delete returns only a Task.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using TC.Poco;
using PConfig = TC.Poco.DLPCollectConfig;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
  public interface IDlpCollectConfigService
  {
    Task<PConfig> CreateDlpCollectConfigAsync(PConfig config);
    Task<IList<PConfig>> GetAllDlpCollectConfigsAsync();
    Task<PConfig> GetDlpCollectConfigByIdAsync(long id);
    Task<PConfig> UpdateDlpCollectConfigAsync(long id, PConfig config);
    Task DeleteDlpCollectConfigAsync(long id);
    Task<HttpResponseMessage> DeleteDlpCollectConfigsAsync(IEnumerable<long> ids);
  }
}
