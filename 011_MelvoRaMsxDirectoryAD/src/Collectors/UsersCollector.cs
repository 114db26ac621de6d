/*
 * Collects users from the user roots as DirectoryUser items, optionally limited to mail-enabled
 * entries.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Msx.Directory.AD.Extensions;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class UsersCollector : AbstractCollector
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DirectoryUser> _users = new List<DirectoryUser>();

        public UsersCollector(Configuration configuration, bool mailEnabledOnly)
            : base(configuration, mailEnabledOnly)
        {
            DirectorySearchRoot = configuration.DirectorySearchRootUsers;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootUserExplicitlySet;
            SearchingFor = "user";
            ObjectClasses.Add("user");
            DirectorySearchFilter = configuration.ADFilterUser;
        }

        /// <summary>
        /// Rebuilt on every read: duplicate DirectoryIdentifiers are removed and the rest sorted by
        /// display name, so a user returned by several searches appears once.
        /// </summary>
        public List<DirectoryUser> Users => _users.DistinctByDirectoryIdentifier().ToList().SortByDisplayName();

        protected override void Add(SearchResult searchResult)
        {
            DirectoryUser user = Context.CreateDirectoryItem<DirectoryUser>(searchResult);
            _users.Add(user);
        }
    }
}
