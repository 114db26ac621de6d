/*
 * Wraps resend-to-me-with-injection-target data and its quarantine type into a changelog entry;
 * the base class receives both, and this type only supplies its action code.
 */
using System;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
  /// <summary>
  /// Stellt die Protokollierung einer Freigabe/Ablehnung in der Quarantäne dar.
  /// </summary>
  public sealed class ResendToMeWithInjectionTargetQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
  {
    public ResendToMeWithInjectionTargetQuarantineChangeLogEntry(ResendToMeWithInjectionTargetQuarantineChangeLogData data, QuarantineType quarantineType)
      : base(data, quarantineType)
    {
    }

    public override Int64 Action
    {
      get
      {
        // The value is constant, whatever data was passed.
        return 27;
      }
    }
  }
}
