/*
 * Reads distinguished names from one search result for the collectors.
 */
using System.Collections.Generic;
using System.DirectoryServices;

namespace MelvoRa.Msx.Directory.AD.Extractors
{
    interface IDistinguishedNamesExtractor
    {
        IEnumerable<string> GetDistinguishedNames(SearchResult searchResult);
    }
}
