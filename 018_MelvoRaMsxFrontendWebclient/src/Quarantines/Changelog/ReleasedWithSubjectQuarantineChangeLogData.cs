/*
 * Change-log payload for a release with subject, storing the injection target beside the item
 * snapshot and direction; it is not sealed, so it can be subclassed.
 */
#region Usings

using TC;
using QuarantineItem = TC.Poco.QuarantineItem;

#endregion
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public class ReleasedWithSubjectQuarantineChangeLogData : QuarantineChangeLogDataBase
{
	#region constructors

	public ReleasedWithSubjectQuarantineChangeLogData(TC.QuarantineItem item, Root.InjectionTarget target,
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
