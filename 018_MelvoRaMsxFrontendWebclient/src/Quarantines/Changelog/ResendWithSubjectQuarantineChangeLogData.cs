/*
 * Change-log payload for a resend with the subject extended. It records only the injection target
 * and has no recipient list.
 */
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public class ResendWithSubjectQuarantineChangeLogData : QuarantineChangeLogDataBase
{
    public ResendWithSubjectQuarantineChangeLogData(TC.QuarantineItem item, TC.Root.InjectionTarget target, DirectionOption direction)
        : base(item, direction)
    {
        Target = target;
    }

    public TC.Root.InjectionTarget Target { get; }
}
