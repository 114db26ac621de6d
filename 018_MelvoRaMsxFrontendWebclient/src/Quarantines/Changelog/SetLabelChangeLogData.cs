/*
 * Change-log payload that records the label set on an item, next to the item and direction.
 */
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class SetLabelChangeLogData : QuarantineChangeLogDataBase
{
    public SetLabelChangeLogData(TC.QuarantineItem item, string label, DirectionOption direction)
        : base(item, direction)
    {
        Label = label;
    }

    public string Label { get; }
}
