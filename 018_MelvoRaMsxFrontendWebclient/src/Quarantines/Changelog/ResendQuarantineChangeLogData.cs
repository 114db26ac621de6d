/*
 * Change-log payload for resending an item to a list of recipients. It adds the injection target
 * and the recipients to the item and direction kept by the base class.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class ResendQuarantineChangeLogData : QuarantineChangeLogDataBase
{
    public ResendQuarantineChangeLogData(TC.QuarantineItem item, TC.Root.InjectionTarget target, IEnumerable<string> recipients, DirectionOption direction)
        : base(item, direction)
    {
        Recipients = recipients;
        Target = target;
    }

    public TC.Root.InjectionTarget Target { get; }

    public IEnumerable<string> Recipients { get; }
}
