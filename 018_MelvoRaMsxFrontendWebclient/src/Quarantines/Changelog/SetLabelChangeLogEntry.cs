/*
 * Records setting a label as a quarantine changelog entry; data and quarantine type go to the
 * base, and Action reports code 19.
 */
using System;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
  public sealed class SetLabelChangeLogEntry : QuarantineChangeLogEntryBase
  {
    public SetLabelChangeLogEntry(SetLabelChangeLogData data, QuarantineType quarantineType)
      : base(data, quarantineType)
    {
    }

    public override Int64 Action
    {
      get
      {
        return 19;
      }
    }
  }
}
