/*
 * Change-log payload for a copy action, adding a target string to the item snapshot and direction
 * kept by the base.
 */
#region Usings

using TC;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class CopyQuarantineChangeLogData : QuarantineChangeLogDataBase
{
	#region constructors

	public CopyQuarantineChangeLogData(TC.QuarantineItem item, string target,
		Serializing.DirectionOption direction)
		: base(item, direction)
	{
		this.Target = target;
	}

	#endregion

	#region properties

	public string Target { get; }

	#endregion

}
