using System;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
  /// <summary>
  /// Stellt die Protokollierung einer Freigabe/Ablehnung in der Quarantäne dar.
  /// </summary>
  public sealed class ResendQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
  {
    public ResendQuarantineChangeLogEntry(ResendQuarantineChangeLogData data, QuarantineType quarantineType)
      : base(data, quarantineType)
    {
    }

    /// <summary>
    /// Always 14, independent of the data and the quarantine type; keep it unique among change-log
    /// action codes.
    /// </summary>
    public override Int64 Action
    {
      get
      {
        return 14;
      }
    }
  }
}
