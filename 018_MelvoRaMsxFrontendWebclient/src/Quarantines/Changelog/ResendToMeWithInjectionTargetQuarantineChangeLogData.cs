/*
 * Change-log payload for a resend to the current user with an explicit injection target. It stores
 * the target and recipients next to the item and direction kept by the base class.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class ResendToMeWithInjectionTargetQuarantineChangeLogData : QuarantineChangeLogDataBase
{
    public ResendToMeWithInjectionTargetQuarantineChangeLogData(TC.QuarantineItem item, TC.Root.InjectionTarget target, IEnumerable<string> recipients, DirectionOption direction)
        : base(item, direction)
    {
        Recipients = recipients;
        Target = target;
    }

    public TC.Root.InjectionTarget Target { get; }

    public IEnumerable<string> Recipients { get; }
}
