/*
 * Groups redirect path constants: FE holds the user, admin and reviewer quarantine targets, and BE
 * holds two paths that end with a slash.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Routing;

public static class RedirectTargets
{
    public static class FE
    {
        public const string QUARANTINE_USER="user";
        public const string QUARANTINE_ADMIN="adm";
        public const string QUARANTINE_REVIEWER="rev";
    }
    public static class BE
    {
        public const string TASKS="task/";
        public const string IMPERSONATION = "tenant/impersonation/";
    }
}
