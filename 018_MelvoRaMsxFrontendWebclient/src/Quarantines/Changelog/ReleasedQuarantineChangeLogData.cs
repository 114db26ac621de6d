/*
 * Change-log payload for a release, adding the injection target to the item snapshot and direction
 * recorded by the base.
 */
#region Usings

using TC;
using QuarantineItem = TC.Poco.QuarantineItem;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class ReleasedQuarantineChangeLogData : QuarantineChangeLogDataBase
{
	#region constructors

	public ReleasedQuarantineChangeLogData(TC.QuarantineItem item, Root.InjectionTarget target,
		Serializing.DirectionOption direction)
		: base(item, direction)
	{
		this.Target = target;
	}

	#endregion

	#region properties

	public Root.InjectionTarget Target { get; }

	#endregion

}
