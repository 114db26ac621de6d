/*
 * Holds settings for reading an LDIF directory as plain public fields, with defaults set each time
 * an instance is created.
 */
namespace MelvoRa.Msx.Directory.LDIF
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Principal;

    /// <summary>
    /// LDIF configuration.
    /// </summary>
    [DebuggerDisplay("LDIF Config: {Filename}")]
    public class Configuration
    {
        public bool FCT_IgnoreProxyAddresses;

        public bool FCT_CacheAttrib = true;

        public string Filename;

        /// <summary>
        /// Defaults to the name of the machine running the code, read once per new instance.
        /// </summary>
        public string FCT_LOCALServer = Environment.MachineName;

        /// <summary>
        /// Gets or sets the AlternativeIdentifierField.
        /// </summary>
        public string AlternativeIdentifierField { get; set; }
    }
}
