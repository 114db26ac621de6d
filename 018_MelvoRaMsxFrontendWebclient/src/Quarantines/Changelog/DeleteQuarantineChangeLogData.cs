/*
 * Change-log payload for a deletion, carrying only the item snapshot and direction that the base
 * records.
 */
#region Usings

using TC;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class DeleteQuarantineChangeLogData : QuarantineChangeLogDataBase
{
	#region constructors

	public DeleteQuarantineChangeLogData(TC.QuarantineItem item, Serializing.DirectionOption direction)
		: base(item, direction)
	{
	}

	#endregion
}
