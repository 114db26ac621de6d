/*
 * Finds one group or dynamic distribution list under the group roots. The first result is kept as
 * a DirectoryGroup, as a Group carrying its distinguished name and GUID, and as the distinguished
 * name itself. Later results are only counted, so the getters can warn about ambiguous matches.
 */
using System;
using System.DirectoryServices;
using System.Diagnostics;
using MelvoRa.Extensions.Directory;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory.AD.Extensions;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class SingleGroupCollector : AbstractCollector
    {
        private Group _adGroup;
        /// <summary>
        /// Counts every result, including the ones ignored after the first.
        /// </summary>
        private int _count;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DirectoryGroup _group;

        public SingleGroupCollector(Configuration configuration)
            : base(configuration, false)
        {
            // Reads through the Configuration property, which the base constructor has already
            // set.
            DirectorySearchRoot = Configuration.DirectorySearchRootGroups;
            DirectorySearchRootExplicitlySet = Configuration.DirectorySearchRootGroupExplicitlySet;
            SearchingFor = "group";
            ObjectClasses.Add("group");
            ObjectClasses.Add("msExchDynamicDistributionList");
            DirectorySearchFilter = Configuration.ADFilterGroup;
        }

        /// <summary>
        /// Null until a result arrives. When more than one result matched, each read logs which
        /// group was kept.
        /// </summary>
        public DirectoryGroup Group 
        {
            get
            {
                if (_count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectory,
                        $"Found {_count} {SearchingFor}s. " +
                        $"Using {SearchingFor} with ID '{_group.DirectoryIdentifier}'");
                }
                return _group;
            }
        }

        public Group ADGroup
        {
            get
            {
                if (_count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectory,
                        $"Found {_count} {SearchingFor}s. Using {SearchingFor} with ID '{_adGroup.UniqueId}'");
                }
                return _adGroup;
            }
        }

        public string DistinguishedName { get; private set; }

        protected override void Add(SearchResult searchResult)
        {
            _count++;
            // Because the check goes through the getter, the warning is also logged during Add for
            // every result after the first.
            if (Group != null)
            {
                return;
            }
            DistinguishedName = searchResult.GetDistinguishedName();
            _group = Context.CreateDirectoryItem<DirectoryGroup>(searchResult);
            byte[] guidBytes = searchResult.GetObjectGuid();
            // The byte[] constructor requires exactly 16 bytes and reads the first three groups as
            // little-endian.
            Guid guid = new Guid(guidBytes);
            // LegacyIdentifier is the GUID in upper-case 8-4-4-4-12 form, such as
            // 3F2504E0-4F89-11D3-9A0C-0305E82C3301.
            _adGroup = new Group(_group)
            {
                DistinguishedName = DistinguishedName,
                LegacyIdentifier = guid.ToString("D").ToUpperInvariant()
            };
        }
    }
}
