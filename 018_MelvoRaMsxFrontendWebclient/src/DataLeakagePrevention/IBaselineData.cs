/*
 * Sinks that receive baseline rows in batches: one for plain rows and one for attachment view
 * rows.
 */
using DBSchema;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
  public interface IBaselineData
  {
    void Add(IEnumerable<DLPBaseline> col);
  }

  public interface IBaselineDataAtta
  {
    void Add(IEnumerable<DLPBaselineAttaView> col);
  }
}
