/*
 * A plain-text changelog entry whose message is fixed at construction from the given text plus the
 * user's display name. It always reports a change, and AsString ignores the crypt engine and date
 * flag.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    public class GeneralChange : IChangeLogEntry
    {
        private readonly string _text;

        public GeneralChange(ObjAccess.Root.ChangeType changeType, string text, string geminiId, User user)
        {
            Action = (int)changeType;
            // Text "Renamed" with display name "U1" becomes "Renamed by user 'U1'"; a null user
            // throws NullReferenceException.
            _text  = text + " by user '" + user.DisplayName + "'" ;
            GeminiID = geminiId;
        }

        public ITokenRepresentation           Token       { get; set; }
        public long                           Action      { get; }
        public string                         GeminiID    { get; }
        public long                    ContentType => (long)ObjAccess.Root.ChangeLogContentType.PureText;


        public string AsString(SellenorDBICrypt cryptEngine, bool dateAsLocal) => _text;

        public bool HasChanged() => true;
    }
}
