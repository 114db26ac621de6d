/*
 * Sinks that receive live rows as database collections, either plain rows or attachment views.
 */
using MelvoRa.Gemini;
using DBSchema;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
  public interface ILiveData
  {
    void Add(SellenorDBCollection<DLPLive> col);
  }

  public interface ILiveDataAtta
  {
    void Add(SellenorDBCollection<DLPLiveAttaView> col);
  }
}
