/*
 * Finds a user through SingleUserCollector and gathers the group names that the extractor reads
 * from that user's search result.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using MelvoRa.Msx.Directory.AD.Extractors;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class GroupNamesForUserCollector : SingleUserCollector
    {
        private readonly GroupNameExtractor _extractor;

        public HashSet<string> GroupNames { get; } = new HashSet<string>();

        public GroupNamesForUserCollector(Configuration configuration, GroupNameExtractor extractor)
            : base(configuration)
        {
            _extractor = extractor;
        }
        
        protected override void Add(SearchResult searchResult)
        {
            base.Add(searchResult);
            // base.Add has already counted this result, so a Count above 1 means a later match.
            // Only the first user's group names are collected.
            if (Count > 1)
            {
                return;
            }

            IEnumerable<string> distinguishedNames = _extractor.GetDistinguishedNames(searchResult);
            GroupNames.UnionWith(distinguishedNames);
        }
    }
}
