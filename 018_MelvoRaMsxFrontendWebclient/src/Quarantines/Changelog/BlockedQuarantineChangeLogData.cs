/*
 * Change-log payload for a blocked item: the base records the item snapshot and direction, and
 * this class adds a free-text comment.
 */
#region Usings

using TC;
using QuarantineItem = TC.Poco.QuarantineItem;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class BlockedQuarantineChangeLogData : QuarantineChangeLogDataBase
{
	#region constructors

	public BlockedQuarantineChangeLogData(TC.QuarantineItem item, string comment,
		Serializing.DirectionOption direction)
		: base(item, direction)
	{
		this.Comment = comment;
	}

	#endregion

	#region properties

	public string Comment { get; }

	#endregion

}
