namespace MelvoRa.Msx.Oem
{
    /// <summary>
    /// Product specific names. The registry path is the store ConfigINI falls back to when no INI
    /// file is given.
    /// </summary>
    public static class Strings
    {
        public static string RegistryBasePath { get { return @"SOFTWARE\MelvoRa\Msx"; } }

        public static ProductType ProductType { get { return ProductType.GROUP_MSX; } }

        public static string ProductShortName { get { return "Msx"; } }
    }
}
