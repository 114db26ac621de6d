/*
 * Collects groups and dynamic distribution lists from the group roots as DirectoryGroup items,
 * optionally limited to mail-enabled entries.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Msx.Directory.AD.Extensions;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class GroupsCollector : AbstractCollector
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DirectoryGroup> _groups = new List<DirectoryGroup>();

        public GroupsCollector(Configuration configuration, bool mailEnabledOnly)
            : base(configuration, mailEnabledOnly)
        {
            DirectorySearchRoot = configuration.DirectorySearchRootGroups;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootGroupExplicitlySet;
            SearchingFor = "group";
            ObjectClasses.Add("group");
            ObjectClasses.Add("msExchDynamicDistributionList");
            DirectorySearchFilter = configuration.ADFilterGroup;
        }

        /// <summary>
        /// Each read drops duplicate DirectoryIdentifiers, for example when several searches
        /// returned the same group, and sorts by display name into a new list.
        /// </summary>
        public List<DirectoryGroup> Groups => _groups.DistinctByDirectoryIdentifier().ToList().SortByDisplayName();

        protected override void Add(SearchResult searchResult)
        {
            DirectoryGroup directoryGroup = Context.CreateDirectoryItem<DirectoryGroup>(searchResult);
            _groups.Add(directoryGroup);
        }
    }
}
