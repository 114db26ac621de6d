/*
 * Sinks that receive collect rows as database collections: one for plain rows and one for
 * attachment views.
 */
using MelvoRa.Gemini;
using DBSchema;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
  public interface ICollectData
  {
    void Add(SellenorDBCollection<DLPCollect> col);
  }

  public interface ICollectDataAtta
  {
    void Add(SellenorDBCollection<DLPCollectAttaView> col);
  }
}
