/*
 * Holds a single compile-time constant, DATE_AS_LOCAL, fixed to false.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    public class ChangeLogServices
    {
        public const bool DATE_AS_LOCAL = false;
    }
}
