/*
 * Marks a user-list change with action code 23; every other field comes from the base class.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public class RemoveFromWhitelistChangeLogEntry : UserlistChangeLogEntryBase
{
    public RemoveFromWhitelistChangeLogEntry(string data) : base(data)
    {
    }

    public override long Action => 23L;
}
