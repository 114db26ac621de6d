/*
 * A userlist change-log entry whose Action is the add-to-blacklist change type; the data string
 * goes straight to the base.
 */
#region Usings

using MelvoRa.Msx.Frontend.Serializing;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public class AddToBlacklistChangeLogEntry : UserlistChangeLogEntryBase
{
	#region constructors

	public AddToBlacklistChangeLogEntry(string data) : base(data)
	{
	}

	#endregion

	#region properties

	public override long Action => (long)ObjAccess.Root.ChangeType.AddToBlacklist;

	#endregion

}
