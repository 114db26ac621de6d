using System;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
  /// <summary>
  /// Stellt die Protokollierung einer Freigabe/Ablehnung in der Quarantäne dar.
  /// </summary>
  public sealed class ResendToOwnerQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
  {
    public ResendToOwnerQuarantineChangeLogEntry(ResendToOwnerQuarantineChangeLogData data, QuarantineType quarantineType)
      : base(data, quarantineType)
    {
    }

    /// <summary>
    /// Always 20 for resends to the owner; must not collide with the resend-to-me code 18.
    /// </summary>
    public override Int64 Action
    {
      get
      {
        return 20;
      }
    }
  }
}
