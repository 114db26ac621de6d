/*
 * Builds a changelog entry from resend-with-subject data and a quarantine type, both passed
 * straight to the base class.
 */
using System;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
  /// <summary>
  /// Stellt die Protokollierung einer Freigabe/Ablehnung in der Quarantäne dar.
  /// </summary>
  public class ResendWithSubjectQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
  {
    public ResendWithSubjectQuarantineChangeLogEntry(ResendWithSubjectQuarantineChangeLogData data, QuarantineType quarantineType)
      : base(data, quarantineType)
    {
    }

    /// <summary>
    /// The class is not sealed, so a subclass may override this code of 26.
    /// </summary>
    public override Int64 Action
    {
      get
      {
        return 26;
      }
    }
  }
}
