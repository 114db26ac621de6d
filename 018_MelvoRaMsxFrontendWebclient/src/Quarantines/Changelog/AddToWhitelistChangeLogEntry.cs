/*
 * A userlist change-log entry whose Action is the add-to-whitelist change type; the data string
 * goes straight to the base.
 */
using MelvoRa.Msx.Frontend.Serializing;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public class AddToWhitelistChangeLogEntry : UserlistChangeLogEntryBase
{
	#region constructors

	public AddToWhitelistChangeLogEntry(string data) : base(data)
	{
	}

	#endregion


	#region properties

	public override long Action => (long)ObjAccess.Root.ChangeType.AddToWhitelist;

	#endregion

}
