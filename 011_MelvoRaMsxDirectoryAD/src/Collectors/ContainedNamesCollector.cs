/*
 * Searches groups and dynamic distribution lists under the group roots. Across all results it
 * gathers the distinguished names the extractor finds, a numeric id per group, and the dynamic
 * lists that carry a filter. The three sets only grow, so one instance accumulates the union of
 * every search it runs.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using MelvoRa.Extensions.Directory;
using MelvoRa.Msx.Directory.AD.Extensions;
using MelvoRa.Msx.Directory.AD.Extractors;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    /// <summary>
    /// In contrast to <see cref="GroupNamesForUserCollector"/> this class retrieves nested
    /// group data from a group
    /// </summary>
    class ContainedNamesCollector : AbstractCollector
    {
        private readonly IDistinguishedNamesExtractor _extractor;

        /// <summary>
        /// Holds the GetGroupId value of each result. Every result with an empty SID contributes
        /// the same value, 0.
        /// </summary>
        public HashSet<int> ContainedGroupIds { get; } = new HashSet<int>();

        public HashSet<string> ContainedNames { get; } = new HashSet<string>();

        public HashSet<DynamicDistributionList> ContainedSearchStrings { get; } = new HashSet<DynamicDistributionList>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainedNamesCollector"/> class.
        /// </summary>
        /// <param name="configuration">configuration to base the searches on</param>
        /// <param name="extractor">extractor to extract group names from results</param>
        public ContainedNamesCollector(
            Configuration configuration, IDistinguishedNamesExtractor extractor)
            : base(configuration, false)
        {
            _extractor = extractor;
            SearchingFor = "group";
            ObjectClasses.Add("group");
            ObjectClasses.Add("msExchDynamicDistributionList");
            DirectorySearchFilter = configuration.ADFilterGroup;
            DirectorySearchRoot = configuration.DirectorySearchRootGroups;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootGroupExplicitlySet;
        }

        protected override void Add(SearchResult searchResult)
        {
            // Runs for every result, so the set is the union of the names from all matched groups.
            ContainedNames.UnionWith(_extractor.GetDistinguishedNames(searchResult));

            int groupId = GetGroupId(searchResult);
            ContainedGroupIds.Add(groupId);

            // Only results whose msExchDynamicDLFilter has at least one value are recorded as
            // dynamic lists. Plain groups skip this step.
            if (searchResult.Properties["msExchDynamicDLFilter"].Count > 0)
            {
                ContainedSearchStrings.Add(new DynamicDistributionList(searchResult));
            }
        }

        /// <summary>
        /// An empty SID yields 0. Otherwise the last four bytes are read from the end backwards,
        /// each one shifted in, which treats them as a little-endian integer. Example: ending bytes
        /// 01 02 00 00 are taken as 00, 00, 02, 01, giving 2·256 + 1 = 513.
        /// </summary>
        private static int GetGroupId(SearchResult searchResult)
        {
            byte[] rawGroupId = searchResult.GetObjectSid();
            if (rawGroupId.Length == 0)
            {
                return 0;
            }

            int groupId = 0;
            for (int i = rawGroupId.Length - 1; i > rawGroupId.Length - 1 - 4; i--)
            {
                groupId <<= 8;
                groupId += rawGroupId[i];
            }
            return groupId;
        }
    }
}
