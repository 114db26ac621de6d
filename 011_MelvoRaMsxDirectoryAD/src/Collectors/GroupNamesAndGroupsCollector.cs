/*
 * Extends ContainedNamesCollector so that every result is also kept as a DirectoryGroup in Groups,
 * in search order and without de-duplication.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using MelvoRa.Msx.Directory.AD.Extensions;
using MelvoRa.Msx.Directory.AD.Extractors;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class GroupNamesAndGroupsCollector : ContainedNamesCollector
    {
        public readonly List<DirectoryGroup> Groups = new List<DirectoryGroup>();

        public GroupNamesAndGroupsCollector(Configuration configuration, GroupNameExtractor extractor)
            : base(configuration, extractor)
        {
        }


        protected override void Add(SearchResult searchResult)
        {
            // The base bookkeeping runs first, so names, ids and dynamic lists are recorded for
            // each result as well as the item added below.
            base.Add(searchResult);
            var item = Context.CreateDirectoryItem<DirectoryGroup>(searchResult);
            Groups.Add(item);
        }

    }
}
