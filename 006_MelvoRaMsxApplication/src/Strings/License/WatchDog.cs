/*
 * Supplies one constant feature identifier string among the license strings.
 */
namespace MelvoRa.Msx.Application.Strings.License
{
    public static class WatchDog
    {
        public static string FEAT_DBSCAN_GENERAL { get { return "DBSCANGENERAL"; } }
    }
}
