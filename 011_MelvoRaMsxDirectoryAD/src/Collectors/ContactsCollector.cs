/*
 * Collects contact entries from the user search roots, using the user filter, and returns them as
 * DirectoryUser items that are flagged as contacts.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Msx.Directory.AD.Extensions;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class ContactsCollector : AbstractCollector
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DirectoryUser> _contacts = new List<DirectoryUser>();

        public ContactsCollector(Configuration configuration, bool mailEnabledOnly)
            : base(configuration, mailEnabledOnly)
        {
            DirectorySearchRoot = configuration.DirectorySearchRootUsers;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootUserExplicitlySet;
            SearchingFor = "contact";
            ObjectClasses.Add("contact");
            DirectorySearchFilter = configuration.ADFilterUser;
        }

        /// <summary>
        /// Rebuilt on every read. Items are de-duplicated by DirectoryIdentifier and then sorted by
        /// display name, so each call returns a new list built from _contacts.
        /// </summary>
        public List<DirectoryUser> Contacts => _contacts.DistinctByDirectoryIdentifier().ToList().SortByDisplayName();

        protected override void Add(SearchResult searchResult)
        {
            DirectoryUser directoryUser = Context.CreateDirectoryItem<DirectoryUser>(searchResult);
            // Contacts share the DirectoryUser type with users, so this flag is the only thing
            // that marks them as contacts.
            directoryUser.IsContact = true;
            _contacts.Add(directoryUser);
        }
    }
}
