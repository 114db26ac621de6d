/*
 * Change-log payload for a resend to the current user. It has the same target and recipient fields
 * as the other resend payloads, next to the item and direction.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class ResendToMeQuarantineChangeLogData : QuarantineChangeLogDataBase
{
    public ResendToMeQuarantineChangeLogData(TC.QuarantineItem item, TC.Root.InjectionTarget target, IEnumerable<string> recipients, DirectionOption direction)
        : base(item, direction)
    {
        Recipients = recipients;
        Target = target;
    }

    public TC.Root.InjectionTarget Target { get; }

    public IEnumerable<string> Recipients { get; }
}
