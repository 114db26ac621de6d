/*
 * Holds the directory settings bound from configuration: a search path list, a directory type, an
 * LDIF file name and two nested directory-specific sections.
 */
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class DirectoryConfiguration
    {
        public List<string> MefSearchPath { get; set; }

        public string DirectoryType { get; set; }

        /// <summary>
        /// True only when DirectoryType is not blank and equals "AD" in any letter case, so "ad"
        /// counts, while null or whitespace gives false.
        /// </summary>
        public bool IsActiveDirectory => !String.IsNullOrWhiteSpace(DirectoryType) && DirectoryType.Equals("AD", StringComparison.OrdinalIgnoreCase);

        public string LdifFilename { get; set; }

        public ActiveDirectoryConfiguration ActiveDirectoryConfiguration { get; set; }
        public MicrosoftEntraIdConfiguration EntraIdConfiguration { get; set; }
    }
}
