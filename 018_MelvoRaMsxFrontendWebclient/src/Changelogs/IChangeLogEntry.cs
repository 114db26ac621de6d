/*
 * Describes one change log entry by its action, content type and id, and renders it as text using
 * a crypt engine and a date option.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    public interface IChangeLogEntry
    {
        bool HasChanged();
        long Action { get; }
        string GeminiID { get; }
        long ContentType { get; }
        string AsString(SellenorDBICrypt cryptEngine, bool dateAsLocal);
    }
}
