/*
 * Synchronous listing of proxy servers, in a general variant and an internal variant.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
  using CryptChannelMap = TC.Poco.CryptChannelMap;

  public interface IProxyServerService
  {
    SellenorList<ProxyServer> GetAll();
    SellenorList<ProxyServer> GetAllInternal();    
  }
}
