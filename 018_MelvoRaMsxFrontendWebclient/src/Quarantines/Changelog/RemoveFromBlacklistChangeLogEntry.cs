/*
 * Marks a user-list change with action code 24; every other field comes from the base class.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public class RemoveFromBlacklistChangeLogEntry : UserlistChangeLogEntryBase
{
    public RemoveFromBlacklistChangeLogEntry(string data) : base(data)
    {
    }

    public override long Action => 24L;
}
