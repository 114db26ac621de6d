/*
 * Base log file names for each component. Logger uses the name it is given both as the log file
 * prefix and as the prefix of its per-name Enabled key, so changing a value changes both.
 */
namespace MelvoRa.Msx.Application.Strings
{
    public static class Logging
    {
        public static string TransportAgentLogFileName { get { return "TransportAgent"; } }
        public static string DatabaseScanLogFileName { get { return "DatabaseScan"; } }
        public static string DataCollectorLogFileName { get { return "DataCollector"; } }
        public static string LiveDataProviderLogFileName { get { return "LiveDataProvider"; } }
        public static string LiveDataProviderLocalLogFileName { get { return "LiveDataProviderLocal"; } }
        public static string LdifGeneratorLogFileName { get { return "LdifGenerator"; } }
    }
}
