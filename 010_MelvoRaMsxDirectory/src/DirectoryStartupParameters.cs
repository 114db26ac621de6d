namespace MelvoRa.Msx.Directory
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Directory Startup Parameters.
    /// </summary>
    public class DirectoryStartupParameters : IDirectoryStartupParameters
    {
        /// <summary>
        /// Handed to MethodTimeLogger.SetLogger at startup; null switches timing output off.
        /// </summary>
        public Action<MethodBase, long> MethodTimeLogger { get; set; }
        /// <summary>
        /// Each entry becomes a DirectoryCatalog, so every path must be an existing folder.
        /// </summary>
        public IEnumerable<string> SearchPath { get; set; }

        /// <summary>
        /// Inserted into the plugin file name, so "ad" gives "MelvoRa.Msx.Directory.ad.dll".
        /// </summary>
        public string DirectoryType { get; set; }
    }
}
