/*
 * Async engine tests and updates per server name, either for one engine id or for all engines.
 */
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Engines
{
  public interface IEngineService
  {
    Task<EngineResult> TestAllEngines(string server);
    Task<EngineResult> TestEngineAsync(string server, long engineId);
    Task<EngineResult> UpdateAllEnginesAsync(string server);
    Task<EngineResult> UpdateEngineAsync(string server, long engineId);
  }
}
