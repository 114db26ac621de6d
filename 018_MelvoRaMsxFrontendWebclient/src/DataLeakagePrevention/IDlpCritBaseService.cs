/*
 * Async CRUD for DLPCritBase POCOs. Create needs a schema name, and listing takes one optionally
 * (null by default). Both delete overloads return the raw HttpResponseMessage.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
  public interface IDlpCritBaseService
  {
    Task<DLPCritBase> CreateDlpCritBaseAsync(string schemaname, DLPCritBase poco);
    Task<IList<DLPCritBase>> GetAllDlpCritBasesAsync(string schemaname = null);
    Task<DLPCritBase> GetDlpCritBaseByIdAsync(long id);
    Task<DLPCritBase> UpdateDlpCritBaseAsync(long id, DLPCritBase poco);
    Task<HttpResponseMessage> DeleteDlpCritBaseAsync(long id);
    Task<HttpResponseMessage> DeleteDlpCritBaseAsync(IEnumerable<long> ids);
  }
}
