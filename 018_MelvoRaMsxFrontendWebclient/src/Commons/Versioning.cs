/*
 * Exposes the web client's version as a fixed string.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class Versioning
    {
        public static string WebClientVersion => "25.0";
    }
}
