using System;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
  /// <summary>
  /// Stellt die Protokollierung einer Freigabe/Ablehnung in der Quarantäne dar.
  /// </summary>
  public sealed class ResendToMeQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
  {
    public ResendToMeQuarantineChangeLogEntry(ResendToMeQuarantineChangeLogData data, QuarantineType quarantineType)
      : base(data, quarantineType)
    {
    }

    /// <summary>
    /// Always 18 regardless of the data; keep it distinct from the other codes (14, 19, 20, 26,
    /// 27).
    /// </summary>
    public override Int64 Action
    {
      get
      {
        return 18;
      }
    }
  }
}
