/*
 * Change-log payload for a release to a mailbox; no direction is passed, so the base's Inbox
 * default applies.
 */
#region Usings

using TC;
using QuarantineItem = TC.Poco.QuarantineItem;

#endregion
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public sealed class ReleasedToMailboxQuarantineChangeLogData : QuarantineChangeLogDataBase
{
	#region constructors

	public ReleasedToMailboxQuarantineChangeLogData(TC.QuarantineItem item)
		: base(item)
	{
	}

	#endregion
}
