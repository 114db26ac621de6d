/*
 * Names the General INI section and the keys read from it, each as a read-only property that
 * returns a fixed string.
 */
namespace MelvoRa.Msx.Application.Strings.INI
{
    public static class General
    {
        public static string SectionName { get { return "General"; } }
        public static string AdminPort { get { return "AdminPort"; } }
        public static string AppDataFolder { get { return "AppData"; } }
        public static string BasicConfigurationFinished { get { return "BasicConfigurationFinished"; } }
        public static string SBELastSpamLevel { get { return "SBELastSpamLevel"; } }
        /// <summary>
        /// Logger reads this key to find the base folder under which its Log directory is placed.
        /// </summary>
        public static string CodeFolder { get { return "Code"; } }
        public static string CompressRemoting { get { return "CompressRemoting"; } }
        public static string Config { get { return "Config"; } }
        public static string ConfigDisplayName { get { return "ConfigDisplayName"; } }
        public static string ConfigSecret { get { return "ConfigSecret"; } }
        public static string ConfigType { get { return "ConfigType"; } }
        /// <summary>
        /// The key text differs from the property name: editing the string changes which INI entry
        /// is read, while renaming the property does not.
        /// </summary>
        public static string ConfigDisableLock { get { return "DisableCollisionDetection"; } }
        public static string DataFolder { get { return "Data"; } }
        public static string InQFolder { get { return "InQ"; } }
        public static string OutQFolder { get { return "OutQ"; } }
        /// <summary>
        /// TempFolder and TempFolderName return the same key text.
        /// </summary>
        public static string TempFolder { get { return "Temp"; } }
        public static string TempFolderName { get { return "Temp"; } }
        public static string ProductLanguage { get { return "ProductLanguage"; } }
        public static string SslMode { get { return "SSLMode"; } }
        public static string MultiTenant { get { return "MultiTenant"; } }
        public static string TestProxyWebUrl { get { return "TestProxyWebUrl"; } }
        public static string LDIFFile { get { return "ldif"; } }
    }
}
