/*
 * Base for user-list change-log entries. It reports a change on every call, returns an empty
 * GeminiID and content type 3, and returns the stored data from AsString unchanged, whatever crypt
 * engine or date flag is passed.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public abstract class UserlistChangeLogEntryBase : IChangeLogEntry
{
    public abstract long Action { get; }

    protected UserlistChangeLogEntryBase(string data)
    {
        Data = data;
    }

    public string Data { get; }

    public bool HasChanged()
    {
        return true;
    }

    public string GeminiID => string.Empty;

    public long ContentType => 3L;

    public string AsString(SellenorDBICrypt cryptEngine, bool dateAsLocal)
    {
        return Data;
    }
}
